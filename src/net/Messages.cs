/*
 * Mail data sent by the server: letters with an attached item and zeny, a mailbox snapshot with
 * inbox, sent list, fee and delay, and an unread count.
 */
namespace RO2.Net
{
	public sealed record MailInfo(
		long   Id,
		string Name,
		string Subject,
		string Text,
		int    Item,
		string ItemName,
		int    ItemIcon,
		int    Count,
		long   Zeny,
		long   SentAt,
		long   ArrivesAt,
		long   ExpiresAt,
		bool   Read,
		bool   Taken);

	public sealed record MailBoxOpened(
		MailInfo[] Inbox,
		MailInfo[] Sent,
		long       FeeZeny,
		int        DelayMinutes) : ServerEvent;

	public sealed record MailNew(int Unread) : ServerEvent;
}
