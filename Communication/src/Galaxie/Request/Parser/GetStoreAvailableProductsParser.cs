/*
 * Builds the store's product offer from the answer, putting purchase products into
 * NonSubscriptionProducts and subscription products into SubscriptionProducts, both as
 * SubscriptionProduct entries.
 */
using System.Collections.Generic;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetStoreAvailableProductsParser : ProtoParser<GetStoreAvailableProductswithTrialsResponse>
	{
		protected override DataModel Parse(GetStoreAvailableProductswithTrialsResponse response)
		{
			StoreAvailableProducts model = new StoreAvailableProducts();
			// A null response gives an empty model rather than an exception.
			if (response != null)
			{
				foreach (AvailableProduct nonSubscriptionProduct in response.purchase_product)
				{
					AddProductToProductList(model.NonSubscriptionProducts, nonSubscriptionProduct);
				}
				foreach (AvailableProduct subscriptionProduct in response.subscription_product)
				{
					AddProductToProductList(model.SubscriptionProducts, subscriptionProduct);
				}
			}
			return model;
		}

		private static void AddProductToProductList(ICollection<SubscriptionProduct> productList, AvailableProduct product)
		{
			// Products with no name are skipped, since the name becomes ProductId.
			if (!string.IsNullOrEmpty(product.product_name))
			{
				// Fields the server did not mark as specified fall back to 0, false or an empty
				// URL; a product sent without trial_duration_in_sec, for example, gets
				// TrialDurationInSec 0.
				productList.Add(new SubscriptionProduct
				{
					DurationInSec = (product.duration_in_secSpecified ? product.duration_in_sec : 0),
					IsTrial = (product.is_trialSpecified && product.is_trial),
					ProductId = product.product_name,
					TrialDurationInSec = (product.trial_duration_in_secSpecified ? product.trial_duration_in_sec : 0),
					SubscriptionUrl = (product.subscription_urlSpecified ? product.subscription_url : "")
				});
			}
		}
	}
}
