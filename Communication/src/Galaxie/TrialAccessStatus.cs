/*
 * Trial access states; HasAccess is the zero default.
 */
namespace Communication.Galaxie
{
	public enum TrialAccessStatus
	{
		HasAccess,
		IncompatibleSubscriptionPlan,
		NotOfferedByOperator,
		HasStarted,
		HasEnded,
		HasBeenCanceledByUser,
		HasBeenInPreviousSubscription
	}
}
