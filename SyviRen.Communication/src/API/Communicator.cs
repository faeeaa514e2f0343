/*
 * Exposes a mutable static HttpsEnabled flag, true by default, that is shared across the whole
 * process.
 */
namespace SyviRen.Communication.API
{
	public class Communicator
	{
		public Communicator ()
		{
		}

		public static bool HttpsEnabled = true;
	}
}
