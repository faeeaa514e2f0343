/*
 * Log-on methods; None is the zero default, and Unknown is a separate member.
 */
namespace Communication.Galaxie
{
	public enum LogOnType
	{
		None,
		Facebook,
		UserNamePassword,
		GuestMode,
		Apple,
		Unknown,
	}
}
