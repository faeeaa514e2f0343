/*
 * Creates a store subscription on the session. GetData sets the session token and asks for the
 * profile list, then passes the proto by ref to StoreSubscriptionParameter.FillProto, which adds
 * the store-specific purchase, payment and attribution fields.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Request.Parameters;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
    internal class CreateStoreSubscription : BaseRequest
    {
        public virtual StoreSubscriptionParameter StoreSubscriptionParameter { private get; set; }

        public override Exclusivity Exclusivity
        {
            get { return Exclusivity.None; }
        }

        public override string Path
        {
            get { return "CreateStoreSubscription"; }
        }

        public override SequentialType SequentialType
        {
            get { return SequentialType.Session; }
        }

        public override IExtensible GetData()
        {
            var request = new CreateStoreSubscriptionRequest
            {
                session_token = Token,
                get_profile_list = true
            };

            // StoreSubscriptionParameter must be set before GetData, or this line throws
            // NullReferenceException. FillProto also throws ArgumentException for a platform it
            // does not support.
            this.StoreSubscriptionParameter.FillProto(ref request);

            return request;
        }
    }
}
