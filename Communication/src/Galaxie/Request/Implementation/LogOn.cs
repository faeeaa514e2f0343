/*
 * Builds the Login proto request from device, product, platform, language and client details, then
 * hands the request to the LogOnParameter to fill in the rest. Mandatory fields are set in the
 * object initializer. Optional lists are appended only when non-null, and optional strings only
 * when non-empty. The request always asks for the profile list with add-ons in the response.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Request.Parameters;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Communication.Galaxie.Request.Implementation
{
    internal class LogOn : BaseRequest
    {
        public virtual string ClientApp { get; set; }

        public virtual string ClientIp { private get; set; }

        public virtual DateTime ClientTime { private get; set; }

        public virtual IEnumerable<DataOption> DataOptions { private get; set; }

        public virtual string DeviceId { private get; set; }

        public virtual string Language { private get; set; }

        /// <summary>
        /// This property is required: GetData calls FillProto on it without a null check, so a null
        /// value throws NullReferenceException.
        /// </summary>
        public virtual LogOnParameter LogOnParameter { private get; set; }

        public virtual string MobileNetworkName { private get; set; }

        public virtual string OldSessionToken { private get; set; }

        public virtual List<string> OperatingModes { private get; set; }

        public virtual PlatformType Platform { private get; set; }

        public virtual string Product { private get; set; }

        public virtual IEnumerable<Feature> SupportedFeatures { private get; set; }

        public override Exclusivity Exclusivity => Exclusivity.None;

        public override bool IsSessionDependant => false;

        public override string Path => "Login";

        public override SequentialType SequentialType => SequentialType.Session;

        public override ProtoBuf.IExtensible GetData()
        {
            com.cyrodor.galaxie.api.proto.LoginRequest request = new com.cyrodor.galaxie.api.proto.LoginRequest
            {
                product = new com.cyrodor.galaxie.api.proto.GProduct { name = Product },
                device_id = DeviceId,
                language_code = Language,
                platform = Platform.ToProtoPlatform(),
                client_app = new com.cyrodor.galaxie.api.proto.GClientApp { name = ClientApp },
                get_profile_list = true,
                client_time = ClientTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
            };
            // ProfileListWithAddOns is added before the caller's DataOptions, so it is always the
            // first data_option entry and is present even when the caller passes none.
            request.data_option.Add(com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProfileListWithAddOns);

            if (OperatingModes != null)
            {
                request.operating_mode.AddRange(OperatingModes);
            }

            if (DataOptions != null)
            {
                request.data_option.AddRange(DataOptions.Select(value => value.ToProtoDataOption()));
            }

            if (SupportedFeatures != null)
            {
                request.features.AddRange(SupportedFeatures.Select(value => value.ToProtoFeature()));
            }

            // A null or empty old token leaves account_session_token unset instead of sending an
            // empty string. The same rule applies to the mobile network name and the client IP
            // below.
            if (string.IsNullOrEmpty(OldSessionToken) == false)
            {
                request.account_session_token = OldSessionToken;
            }

            if (string.IsNullOrEmpty(MobileNetworkName) == false)
            {
                request.mobile_network_name = MobileNetworkName;
            }

            if (string.IsNullOrEmpty(ClientIp) == false)
            {
                request.client_ip = ClientIp;
            }

            // The request is passed by ref, so FillProto can modify it or replace it outright.
            // Because it runs last, any field it sets overrides the values assigned above.
            LogOnParameter.FillProto(ref request);
            return request;
        }
    }
}
