/*
 * Pairs a mailing list with whether the user is subscribed to it.
 */
namespace Communication.Galaxie.Request.Parameters
{
	public class MailingListInfo
	{
		public bool IsSubscribed { get; set; }

		public MailingListType MailingList { get; set; }
	}
}
