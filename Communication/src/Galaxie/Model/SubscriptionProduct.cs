namespace Communication.Galaxie.Model
{
    /// <summary>
    /// A store product, with durations given in seconds.
    /// </summary>
    public class SubscriptionProduct : DataModel
    {
        /// <summary>
        /// The product duration in seconds.
        /// </summary>
        public long DurationInSec
        {
            get;
            set;
        }


        /// <summary>
        /// Indicates if the product is running on a TRIAL period.
        /// </summary>
        public bool IsTrial
        {
            get;
            set;
        }


        /// <summary>
        /// The Product Id in the CM.
        /// </summary>
        public string ProductId
        {
            get;
            set;
        }

        /// <summary>
        /// The trial duration in seconds.
        /// </summary>
        public long TrialDurationInSec
        {
            get;
            set;
        }

        /// <summary>
        /// Location for purchase-site
        /// </summary>
        public string SubscriptionUrl
        {
            get;
            set;
        }
    }
}
