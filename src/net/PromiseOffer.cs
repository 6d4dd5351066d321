/*
 * Server event record with a destination, a zeny amount and a back flag.
 */
namespace RO2.Net;

public sealed record PromiseOffer(string Destination, long Zeny, bool Back) : ServerEvent;
