/*
 * Model pairing an account action string with a Session for the Facebook guest upgrade answer.
 */
namespace SyviRen.Communication.API.Model
{
	public class GuestUpgradeFacebookAnswer : DataModel
	{
		public string AccountAction { get; set; }
		public Session Session { get; set; }
	}
}
