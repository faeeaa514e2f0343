/*
 * Bit flags describing session state, so several can be set at once. Each member is a distinct
 * power of two, from 1 for NoOperator to 32768 for HasValidCyrodorEmail, and None is 0.
 */
using System;

namespace Communication.Galaxie
{
	[Flags]
	public enum SessionProperties
	{
		None,
		NoOperator = 1 << 0,
		CurrentAccountUnlinked = 1 << 1,
		CurrentAccountChanged = 1 << 2,
		SubscriptionPlanChanged = 1 << 3,
		HasTemporaryProfile = 1 << 4,
		AgreementsApprovalRequired = 1 << 5,
		MailingListSelectionRequired = 1 << 6,
		ProductRegistrationRequired = 1 << 7,
		PreauthorizationAvailable = 1 << 8,
		HasExclusivityAvailable = 1 << 9,
		LegacyStoreMergeRequestRequired = 1 << 10,
		RedeemPromotionCodeSuggested = 1 << 11,
		SelectFileFormatRequired = 1 << 12,
		HasFreeBandwidthPlan = 1 << 13,
		NoCyrodorAccount = 1 << 14,
		HasValidCyrodorEmail = 1 << 15
	}
}
