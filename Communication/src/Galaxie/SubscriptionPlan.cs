/*
 * Subscription plan tiers; None is the zero default.
 */
namespace Communication.Galaxie
{
	public enum SubscriptionPlan
	{
		None,
		Guest,
		Basic,
		Premium,
		PremiumTrial,
	}
}
