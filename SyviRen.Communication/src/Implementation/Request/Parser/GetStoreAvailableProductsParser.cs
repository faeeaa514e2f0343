/*
 * Converts one AvailableProduct proto into a SubscriptionProduct and appends it to a caller's
 * list, skipping products that have no name.
 */
using System;
using System.Collections.Generic;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request.Translate.Model;
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class GetStoreAvailableProductsParser : IParser
    {
        private static void AddProductToProductList(ICollection<SubscriptionProduct> productList, AvailableProduct product) {
            // A null or empty product_name drops the product, so every added entry has a non-empty
            // ProductId.
            if(!String.IsNullOrEmpty(product.product_name)) { 
                // Each optional field falls back when its Specified flag is false: durations to 0,
                // trial to false and URL to empty. For example, an unset trial duration gives
                // TrialDurationInSec 0.
                productList.Add(new SubscriptionProduct
                {
                    DurationInSec = product.duration_in_secSpecified ? product.duration_in_sec : 0,
                    IsTrial = product.is_trialSpecified && product.is_trial,
                    ProductId = product.product_name,
                    TrialDurationInSec = product.trial_duration_in_secSpecified ? product.trial_duration_in_sec : 0,
                    SubscriptionUrl = product.subscription_urlSpecified ? product.subscription_url : ""
                });
            }
        }
    }
}
