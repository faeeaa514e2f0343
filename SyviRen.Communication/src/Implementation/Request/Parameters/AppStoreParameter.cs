/*
 * Holds App Store purchase data and writes it into a store subscription request as a new App Store
 * parameters block.
 */
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
	internal class AppStoreParameter
	{
		public string PurchaseData { get; set; }

		public void FillProto(ref CreateStoreSubscriptionRequest proto)
		{
			proto.app_store_parameters = new GAppStoreParameters
			{
				purchase_data = PurchaseData
			};
		}
	}
}
