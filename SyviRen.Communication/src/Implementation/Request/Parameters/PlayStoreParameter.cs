/*
 * Holds Play Store purchase data and its signature, and writes both into a store subscription
 * request as a new Play Store block.
 */
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    internal class PlayStoreParameter
	{
		public string PurchaseData { get; set; }
		public string Signature { get; set; }
		
		public void FillProto(ref CreateStoreSubscriptionRequest proto)
		{
			proto.play_store_parameters = new GPlayStoreParameters
			{
				purchase_data = PurchaseData,
				signature = Signature
			};
		}
	}
}
