/*
 * Subscription state for one mailing list: which list it is and whether the user is subscribed.
 */
namespace SyviRen.Communication.API.Parameters
{
	public class MailingListInfo
	{
		public bool IsSubscribed { get; set;}

		public MailingListType MailingList { get; set; }
	}
}
