
/*
 * Writes Play Store purchase data and signature into a CreateStoreSubscriptionRequest, replacing
 * any play_store_parameters that were already set. Only that one field of the ref proto is
 * assigned.
 */
namespace Communication.Galaxie.Request.Parameters
{
  internal class PlayStoreParameter
  {
#region User Properties
    public string PurchaseData { get; set; }

    public string Signature { get; set; }
#endregion User Properties

#region User Methods
    public void FillProto(ref com.cyrodor.galaxie.api.proto.CreateStoreSubscriptionRequest proto)
    {
      proto.play_store_parameters = new com.cyrodor.galaxie.api.proto.GPlayStoreParameters()
                                    {
                                      purchase_data = PurchaseData,
                                      signature = Signature
                                    };
    }
#endregion User Methods
  }
}
