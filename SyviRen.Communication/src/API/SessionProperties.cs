using System;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Session property modifiers
    /// </summary>
    [Flags]
    public enum SessionProperties
    {
        /// <summary>
        /// No set session properties
        /// </summary>
        None = 0,

        /// <summary>
        /// Set if no operator context where found.
        /// </summary>
		NoOperator = 1,

		/// <summary>
        /// Set if the change account operation removed the provider.
        /// </summary>
		CurrentAccountUnlinked = 2,

		/// <summary>
        /// Set if the change account operation changed the provider.
        /// </summary>
		CurrentAccountChanged = 4,

		/// <summary>
        /// Set if the change account operation changed the subscription plan type.
        /// </summary>
		SubscriptionPlanChanged = 8,

		/// <summary>
        /// Set if the current profile is of type TemporaryProfile (For display a DISCARD button in MyGalaxieMenu).
        /// </summary>
		HasTemporaryProfile = 16,

		/// <summary>
        /// Set if current profile still needs to approve some new agreements.
        /// </summary>
		AgreementsApprovalRequired = 32, 

		/// <summary>
        /// Set if current profile has never logged a marketing choice.
        /// </summary>
		MailingListSelectionRequired = 64,

		/// <summary>
        /// Set if operator requires product registration.
        /// </summary>
		ProductRegistrationRequired = 128,

		/// <summary>
        /// Set if an hybrid subscription exists and later preauthorizes this operator account.
        /// </summary>
		PreauthorizationAvailable = 256,

		/// <summary>
        /// Set if a subscription has exclusivity plan with another operator.
        /// </summary>
		HasExclusivityAvailable = 512,

		/// <summary>
        /// Set if user needs to merge legacy store as new store.
        /// </summary>
		LegacyStoreMergeRequestRequired = 1024,

        /// <summary>
        /// Set if redeeming a promotion code is suggested.
        /// </summary>
        RedeemPromotionCodeSuggested = 2048,

        /// <summary>
        /// Set if operator supports the operator file format and still requires format selection.
        /// </summary>
        SelectFileFormatRequired = 4096,

        /// <summary>
        /// Set if a bandwidth free plan is found.
        /// </summary>
        HasFreeBandwidthPlan = 8192,

        /// <summary>
        /// User has no account
        /// </summary>
        NoCyrodorAccount = 16384,

        /// <summary>
        /// User has a valid account email
        /// </summary>
        HasValidCyrodorEmail = 32768
    }
}
