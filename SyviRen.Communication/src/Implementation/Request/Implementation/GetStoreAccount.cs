/*
 * Fetches the user's account on one store for the current session. The public Store property
 * selects the store, and GetData maps it to the protobuf store enum through GetStore and sends it
 * with the session token. The request is session dependent and secured. OnReset leaves Store as it
 * was.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    // Inherit from BaseRequest
    internal class GetStoreAccount : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GetStoreAccount", UriKind.Relative);

        public GetStoreAccount(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            RetryOn = Retry.CommunicationError;
        }

        /// <summary>
        /// Unlike most properties in this set, it can be read as well as written.
        /// </summary>
        public virtual StoreType Store { get; set; }

        // Override
        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.GetStoreAccount;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        public override bool IsSessionDependant()
        {
            return true;
        }

        protected override IExtensible GetData()
        {
            return new GetStoreAccountRequest
            {
                session_token = Token,
                store = GetStore(Store)
            };
        }

        protected override Uri GetPath()
        {
            return PATH;
        }

        protected override bool IsSecurised()
        {
            return true;
        }

        protected override void OnReset()
        {
        }

        // Private methods
        private static GStore.Enum GetStore(StoreType store)
        {
            switch (store)
            {
                case StoreType.AppStore: return GStore.Enum.IOS_APPLE;
                case StoreType.PlayStore: return GStore.Enum.ANDROID_GOOGLE;
                case StoreType.Recurly: return GStore.Enum.WEB_RECURLY;
            }

            // Any other StoreType value, including one cast from an unnamed integer, throws
            // ArgumentException naming that value.
            throw new ArgumentException("Unsupported store value=" + store);
        }
    }
}
