/*
 * Server event record with an id, a duration in seconds and a kind.
 */
namespace RO2.Net;

public sealed record Casting(int Id, float Seconds, int Kind) : ServerEvent;
