/*
 * Subscription sources, each tagged with a Description string. None, Guest and Anonymous carry
 * their own strings, VOID, GUEST and ANONYMOUS. Every other member carries
 * CHECK_AGREEMENT_VERSION.
 */
using MobileAPI.CyrodorPlayerService;
using System.ComponentModel;

namespace Communication.Galaxie
{
	public enum SubscriptionType
	{
		[Description ("VOID")]
		None,
		/// <summary>
		/// Members that share CHECK_AGREEMENT_VERSION cannot be told apart by Description alone;
		/// compare the enum value itself to distinguish them.
		/// </summary>
		[Description ("CHECK_AGREEMENT_VERSION")]
		OperatorSso,
		[Description ("CHECK_AGREEMENT_VERSION")]
		OperatorAccount,
		[Description ("CHECK_AGREEMENT_VERSION")]
		Watermark,
		[Description ("CHECK_AGREEMENT_VERSION")]
		GracePeriod,
		[Description ("CHECK_AGREEMENT_VERSION")]
		InternalStore,
		[Description ("CHECK_AGREEMENT_VERSION")]
		AdobePass,
		[Description ("CHECK_AGREEMENT_VERSION")]
		AppStore,
		[Description ("CHECK_AGREEMENT_VERSION")]
		PlayStore,
		[Description ("CHECK_AGREEMENT_VERSION")]
		CyrodorTrial,
		[Description ("CHECK_AGREEMENT_VERSION")]
		Cms,
		[Description ("GUEST")]
		Guest,
		[Description ("CHECK_AGREEMENT_VERSION")]
		VipFixedTrial,
		[Description ("CHECK_AGREEMENT_VERSION")]
		VipIntervalTrial,
		[Description ("CHECK_AGREEMENT_VERSION")]
		PromoCode,
		[Description ("CHECK_AGREEMENT_VERSION")]
		OperatorDevice,
		[Description ("CHECK_AGREEMENT_VERSION")]
		SecuredToken,
		[Description ("ANONYMOUS")]
		Anonymous,
		[Description ("CHECK_AGREEMENT_VERSION")]
		Preauthorized,
		[Description ("CHECK_AGREEMENT_VERSION")]
		OperatorOAuth,
		[Description ("CHECK_AGREEMENT_VERSION")]
		Softslate,
		[Description ("CHECK_AGREEMENT_VERSION")]
		Recurly,
	}
}
