/*
 * Requests the products available on a store, including trials. The store is derived from the
 * platform rather than set directly. GetData sends it with the session token to the
 * GetStoreAvailableProductsWithTrials path.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class GetStoreAvailableProductsRequest : BaseRequest
    {
        /// <summary>
        /// The path and the message both use the WithTrials endpoint, while GetRequestType still
        /// reports GetStoreAvailableProducts.
        /// </summary>
        private static readonly Uri PATH = new Uri("GetStoreAvailableProductsWithTrials", UriKind.Relative);

        public GetStoreAvailableProductsRequest(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            RetryOn = Retry.CommunicationError;
        }

        public virtual PlatformType Platform { private get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.GetStoreAvailableProducts;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            GStore.Enum store;
            // Android and AndroidTablet map to ANDROID_GOOGLE. Every other platform, including the
            // enum's default value, falls back to IOS_APPLE, so no platform value makes this
            // throw.
            switch (Platform)
            {
                case PlatformType.Android:
                case PlatformType.AndroidTablet: store = GStore.Enum.ANDROID_GOOGLE; break;
                default: store = GStore.Enum.IOS_APPLE; break;
            }
            return new GetStoreAvailableProductsWithTrialsRequest
            {
                session_token = Token,
                store = store
            };
        }

        protected override Uri GetPath()
        {
            return PATH;
        }

        protected override bool IsSecurised()
        {
            return false;
        }

        /// <summary>
        /// Platform is left as it was; there is nothing else to clear.
        /// </summary>
        protected override void OnReset()
        {
        }
    }
}
