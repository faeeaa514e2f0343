/*
 * Request sequence groups used by IRequestManager.CancelSequence; NotSequential is the zero
 * default.
 */
namespace Communication.Galaxie.Request
{
	public enum SequentialType
	{
		NotSequential,
		PrioritySession,
		Profile,
		Setlike,
		Session
	}
}
