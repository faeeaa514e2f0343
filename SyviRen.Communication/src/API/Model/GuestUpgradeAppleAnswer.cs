/*
 * Model pairing an account action string with a Session for the Apple guest upgrade answer.
 */
namespace SyviRen.Communication.API.Model
{
	public class GuestUpgradeAppleAnswer : DataModel
	{
		
		public string AccountAction { get; set; }
		public Session Session { get; set; }

	}
}
