/*
 * Holds a static switch that makes GalaxieCommunicator build either an https or an http server
 * URL.
 */
namespace Communication.Galaxie
{
	public class Communicator
	{
		public Communicator () { }

		public static bool HttpsEnabled = true;
	}
}
