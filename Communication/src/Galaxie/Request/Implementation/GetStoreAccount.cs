/*
 * Asks for the session's store account and names the store by mapping the caller's StoreType to
 * the proto GStore enum.
 */
using System;
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetStoreAccount : BaseRequest
  {
    public virtual StoreType Store { get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetStoreAccount"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      var lRequest =
          new GetStoreAccountRequest
          {
            session_token = Token,
            store         = GetStore(Store),
          };
      return lRequest;
    }

    /// <summary>
    /// Maps AppStore, PlayStore and Recurly one to one. Any other StoreType value throws
    /// ArgumentException, which surfaces from GetData.
    /// </summary>
    private static GStore.Enum GetStore(StoreType store)
    {
      switch (store)
      {
        case StoreType.AppStore:
          return GStore.Enum.GAppStore;
        case StoreType.PlayStore:
          return GStore.Enum.GPlayStore;
        case StoreType.Recurly:
          return GStore.Enum.GRecurly;
        default:
          throw new ArgumentException($"Unsupported store value={store}");
      }
    }
  }
}
