namespace SyviRen.Communication.API
{
    /// <summary>
    /// Session / account type identifier
    /// </summary>
    public enum SubscriptionType
    {
        /// <summary>
        /// No Session
        /// </summary>
        None,

        /// <summary>
        /// Operator SSO Account
        /// </summary>
        OperatorSso,

        /// <summary>
        /// Operator Account
        /// </summary>
        OperatorAccount,

        /// <summary>
        /// Watermark SSO account
        /// </summary>
        Watermark,

        /// <summary>
        /// Grace Period
        /// </summary>
        GracePeriod,

        /// <summary>
        /// Internal store account
        /// </summary>
        InternalStore,

        /// <summary>
        /// Adobe Pass account
        /// </summary>
        AdobePass,

        /// <summary>
        /// App Store purchase
        /// </summary>
        AppStore,

        /// <summary>
        /// Play store purchase
        /// </summary>
        PlayStore,

        /// <summary>
        /// Account created in conjunction with a trial offer
        /// </summary>
        CyrodorTrial,

        /// <summary>
        /// CMS
        /// </summary>
        Cms,

        /// <summary>
        /// Guest account
        /// </summary>
        Guest,

        /// <summary>
        /// VIP fixed trial
        /// </summary>
        VipFixedTrial,

        /// <summary>
        /// VIP Interval Trial
        /// </summary>
        VipIntervalTrial,

        /// <summary>
        /// Login by promo code
        /// </summary>
        PromoCode,

        /// <summary>
        /// Operator device
        /// </summary>
        OperatorDevice,

        /// <summary>
        /// Secured token
        /// </summary>
        SecuredToken,

        /// <summary>
        /// Anonymous
        /// </summary>
        Anonymous,

        /// <summary>
        /// Preauthorized
        /// </summary>
        Preauthorized,

        /// <summary>
        /// Operator using OAuth flow.
        /// </summary>
        OperatorOAuth,

        /// <summary>
        /// Color scheme override
        /// </summary>
        Softslate,

        /// <summary>
        /// Recurly external accounts
        /// </summary>
        Recurly
    }
}
