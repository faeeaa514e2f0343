/*
 * Builds the LoginRefresh proto request, which renews a session from its old token. Core fields
 * are set first. Then operating modes, the profile-list data option and supported features are
 * appended, the optional RefreshParameter fills in its part, and finally a non-empty mobile
 * network name and client IP are added. PriorityLoginRefresh reuses this payload unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Communication.Galaxie.Request.Parameters;
using System.Linq;

namespace Communication.Galaxie.Request.Implementation
{
    internal class LoginRefresh : BaseRequest
    {
        public virtual string ClientIp { private get; set; }

        public virtual DateTime ClientTime { private get; set; }

        public virtual string Language { private get; set; }

        public virtual string MobileNetworkName { private get; set; }

        /// <summary>
        /// Sent as is_new_user_session, and false when it is never set.
        /// </summary>
        public virtual bool NewSession { private get; set; }

        public virtual string OldToken { private get; set; }

        public virtual List<string> OperatingModes { private get; set; }

        /// <summary>
        /// Optional, unlike LogOnParameter in LogOn: GetData skips it when it is null.
        /// </summary>
        public virtual RefreshParameter RefreshParameter { private get; set; }

        public virtual IEnumerable<Feature> SupportedFeatures { private get; set; }

        public override Exclusivity Exclusivity => Exclusivity.RefreshSession;

        public override bool IsSessionDependant => false;

        public override string Path => "LoginRefresh";

        public override SequentialType SequentialType => SequentialType.Session;

        public override ProtoBuf.IExtensible GetData()
        {
            // OldToken goes into session_token; the Token from the base class is not used here.
            com.cyrodor.galaxie.api.proto.LoginRefreshRequest request =
                new com.cyrodor.galaxie.api.proto.LoginRefreshRequest
                {
                    is_new_user_session = NewSession,
                    language_code = Language,
                    session_token = OldToken,
                    get_profile_list = true,
                    client_time = ClientTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
                };
            if (OperatingModes != null)
            {
                request.operating_mode.AddRange(OperatingModes);
            }

            request.data_option.Add(com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProfileListWithAddOns);

            if (SupportedFeatures != null)
            {
                request.features.AddRange(SupportedFeatures.Select(value => value.ToProtoFeature()));
            }

            // The request is passed by ref, so FillProto can change or replace it. It runs before
            // the mobile network name and client IP are set, so a non-empty value for either
            // overrides anything it wrote to those fields.
            RefreshParameter?.FillProto(ref request);

            if (string.IsNullOrEmpty(MobileNetworkName) == false)
            {
                request.mobile_network_name = MobileNetworkName;
            }

            if (string.IsNullOrEmpty(ClientIp) == false)
            {
                request.client_ip = ClientIp;
            }

            return request;
        }
    }
}
