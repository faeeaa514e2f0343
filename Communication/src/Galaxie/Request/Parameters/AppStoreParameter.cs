/*
 * Holds the purchase data for a store subscription request, and FillProto copies it into a new app
 * store parameters block on that request.
 */
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Parameters
{
	internal class AppStoreParameter
	{
		public string PurchaseData
		{
			get;
			set;
		}

		public void FillProto(ref CreateStoreSubscriptionRequest proto)
		{
			proto.app_store_parameters = new GAppStoreParameters
			{
				purchase_data = PurchaseData
			};
		}
	}
}
