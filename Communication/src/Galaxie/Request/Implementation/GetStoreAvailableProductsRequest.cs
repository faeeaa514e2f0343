/*
 * Requests the available store products, trials included, through the
 * GetStoreAvailableProductsWithTrials path. The store is derived from the caller's platform.
 */
using System;
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetStoreAvailableProductsRequest : BaseRequest
  {
    public virtual PlatformType Platform { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetStoreAvailableProductsWithTrials"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      // Android and AndroidTablet map to the Play Store. Every other PlatformType value maps to
      // the App Store.
      var lRequest = new GetStoreAvailableProductsWithTrialsRequest
                     {
                       session_token = Token,
                       store         = Platform == PlatformType.Android ||
                                       Platform == PlatformType.AndroidTablet
                                         ? GStore.Enum.GPlayStore
                                         : GStore.Enum.GAppStore
                     };
      return lRequest;
    }
  }
}
