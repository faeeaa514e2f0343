/*
 * Builds the secured Login request that opens a session from product, device, language, platform,
 * client app and client time. GetData always asks for the profile list and the KARAOKE_SONG_INFO
 * data option. It then appends any operating modes, data options and features, and sets the old
 * session token, mobile network name and client IP only when they are non-empty. Finally it lets
 * LogOnParameter fill its own fields through a ref call. The request is sequenced as Session, does
 * not depend on an existing session, and retries only on Retry.CommunicationError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;
using SyviRen.Communication.API.Parameters;
// ReSharper disable PossibleMultipleEnumeration

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class LogOn : BaseRequest
    {
        public LogOn(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.CommunicationError;
        }

        /// <summary>
        /// The only property here with a public getter.
        /// </summary>
        public virtual string ClientApp { get; set; }

        public virtual string ClientIP { private get; set; }

        public virtual DateTime ClientTime { private get; set; }

        public virtual IEnumerable<DataOption> DataOptions { private get; set; }

        public virtual string DeviceId { private get; set; }

        public virtual string Language { private get; set; }

        /// <summary>
        /// Required: GetData calls FillProto on it without a null check, and OnReset sets it to
        /// null. It must therefore be assigned before every GetData that follows a reset.
        /// </summary>
        public virtual LogOnParameter LogOnParameter { private get; set; }

        public virtual string MobileNetworkName { private get; set; }

        /// <summary>
        /// Sent as account_session_token only when non-empty; null and "" both leave the field
        /// unset.
        /// </summary>
        public virtual string OldSessionToken { private get; set; }

        public virtual List<string> OperatingModes { private get; set; }

        public virtual PlatformType Platform { private get; set; }

        public virtual string Product { private get; set; }

        public virtual IEnumerable<Feature> SupportedFeatures { private get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.LogOn;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.Session;
        }

        public override bool IsSessionDependant()
        {
            return false;
        }

        protected override IExtensible GetData()
        {
            // client_time uses the invariant culture at second precision, so the text does not
            // vary with the device locale.
            var protobufRequest = new LoginRequest
                                  {
                                      product = new GProduct {name = Product},
                                      device_id = DeviceId,
                                      language_code = Language,
                                      platform = Platform.ToProtoPlatform(),
                                      client_app = new GClientApp {name = ClientApp},
                                      get_profile_list = true,
                                      client_time = ClientTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
                                  };

            // Added before the caller's DataOptions and not deduplicated. If DataOptions also maps
            // to KARAOKE_SONG_INFO, the option appears twice.
            protobufRequest.data_option.Add(GDataOption.Enum.KARAOKE_SONG_INFO);

		    if (OperatingModes != null)
            {
                protobufRequest.operating_mode.AddRange(OperatingModes);
            }

            if (DataOptions != null)
            {
                protobufRequest.data_option.AddRange(DataOptions.Select(value => value.ToProtoDataOption()));
            }

            if (SupportedFeatures != null)
            {
                protobufRequest.features.AddRange(SupportedFeatures.Select(value => value.ToProtoFeature()));
            }

            // This field and the two below follow the same rule: a null or empty string means the
            // field is never assigned.
            if (!String.IsNullOrEmpty(OldSessionToken))
            {
                protobufRequest.account_session_token = OldSessionToken;
            }

            if (!String.IsNullOrEmpty(MobileNetworkName))
            {
                protobufRequest.mobile_network_name = MobileNetworkName;
            }

            if (!String.IsNullOrEmpty(ClientIP))
            {
                protobufRequest.client_ip = ClientIP;
            }

            // Runs last and by ref, so it can overwrite any field set above or replace the message
            // instance. The method returns whatever protobufRequest refers to after this call.
            LogOnParameter.FillProto(ref protobufRequest);

            return protobufRequest;
        }

        protected override Uri GetPath()
        {
            return PATH;
        }
        
        protected override bool IsSecurised()
        {
            // Login is marked as secured, unlike the karaoke and log requests in this folder.
            return true;
        }

        protected override void OnReset()
        {
            DeviceId = "";
            Language = "";
            OldSessionToken = "";
            ClientTime = DateTime.MinValue;
            LogOnParameter = null;
            DataOptions = null;
            SupportedFeatures = null;
            MobileNetworkName = "";
            Product = "";
        }

        private static readonly Uri PATH = new Uri("Login", UriKind.Relative);
    }
}
