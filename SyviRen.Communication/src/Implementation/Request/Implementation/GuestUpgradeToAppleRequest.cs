/*
 * Upgrades a guest session to an Apple-linked account. GetData builds the message with the session
 * token, asks for the profile list, adds the ANDROID_STORE data option and any supported features.
 * It then lets the GuestUpgradeToAppleParameter fill in the remaining fields. Parameter must be
 * set again after every reset, because OnReset sets it to null and GetData uses it without a
 * check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class GuestUpgradeToAppleRequest : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GuestUpgradeToApple", UriKind.Relative);

        public GuestUpgradeToAppleRequest(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            RetryOn = Retry.CommunicationError;
        }

        public virtual GuestUpgradeToAppleParameter Parameter { private get; set; }
        public virtual IEnumerable<Feature> SupportedFeatures { private get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.GuestUpgradeApple;
        }

        public override SequentialType GetSequentialType()
        {
            // Session sequencing, shared by all three guest upgrade requests.
            return SequentialType.Session;
        }

        protected override IExtensible GetData()
        {
            var request = new com.cyrodor.galaxie.api.proto.GuestUpgradeToAppleRequest
            {
                session_token = Token,
                get_profile_list = true
            };
            // This data option is added on every build, whatever the platform.
            request.data_option.Add(GDataOption.Enum.ANDROID_STORE);

            // Null sends no features. Otherwise the Select is consumed at once by AddRange.
            if (SupportedFeatures != null)
            {
                request.features.AddRange(SupportedFeatures.Select(value => ProtobufUtil.ToProtoFeature(value)));
            }

            // Runs last, so the parameter can override any field set above. Because request is
            // passed by ref, whatever it holds afterwards is what gets returned.
            Parameter.FillProto(ref request);

            return request;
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
            // Only Parameter is cleared; SupportedFeatures keeps its value across resets.
            Parameter = null;
        }
    }
}
