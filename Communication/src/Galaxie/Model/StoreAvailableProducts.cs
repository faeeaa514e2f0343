/*
 * Splits available store products into subscription and non-subscription lists, both get-only and
 * created empty, so callers fill them in place.
 */
using System.Collections.Generic;



namespace Communication.Galaxie.Model
{
    public class StoreAvailableProducts : DataModel
    {
        public List<SubscriptionProduct> NonSubscriptionProducts { get; } = new List<SubscriptionProduct>();

        public List<SubscriptionProduct> SubscriptionProducts { get; } = new List<SubscriptionProduct>();
    }
}
