/*
 * Builds the secured LoginRefresh request. It sends the old session token, the is_new_user_session
 * flag, the language and the client time, and always asks for the profile list and the
 * KARAOKE_SONG_INFO data option. It adds any operating modes, features, refresh parameters, mobile
 * network name and client IP. GetExclusivity returns RefreshSession and the sequential type is
 * Session. OnReset blanks the token, language, time, features, network name and parameter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;
using SyviRen.Communication.API.Parameters;
// ReSharper disable PossibleMultipleEnumeration

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class LoginRefresh : BaseRequest
    {
        public LoginRefresh(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.CommunicationError;
        }

        public virtual string ClientIP { private get; set; }
        
        public virtual DateTime ClientTime { private get; set; }

        public virtual string Language { private get; set; }

        public virtual string MobileNetworkName { private get; set; }

        public virtual bool NewSession { private get; set; }

        /// <summary>
        /// GetData puts this value into session_token in place of the base Token.
        /// </summary>
        public virtual string OldToken { private get; set; }

        public virtual List<string> OperatingModes { private get; set; }

        public virtual RefreshParameter RefreshParameter { private get; set; }

        public virtual IEnumerable<Feature> SupportedFeatures { private get; set; }

        public override Exclusivity GetExclusivity()
        {
            // Returns RefreshSession, where LogOn and the other requests here return None.
            return Exclusivity.RefreshSession;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.LoginRefresh;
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
            var protobufRequest = new LoginRefreshRequest
                                  {
                                      is_new_user_session = NewSession,
                                      language_code = Language,
                                      session_token = OldToken,
                                      get_profile_list = true,
                                      client_time = ClientTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
                                  };

			if (OperatingModes != null)
			{
			    protobufRequest.operating_mode.AddRange(OperatingModes);
			}

            // The only data option sent: unlike LogOn, there is no caller-supplied DataOptions
            // list.
            protobufRequest.data_option.Add(GDataOption.Enum.KARAOKE_SONG_INFO);

            if (SupportedFeatures != null)
            {
                protobufRequest.features.AddRange(SupportedFeatures.Select(value => value.ToProtoFeature()));
            }

            // Optional, unlike the required LogOnParameter in LogOn: a null value is skipped. It
            // runs before the mobile network name and client IP are assigned, so those two fields
            // are written after whatever FillProto set.
            RefreshParameter?.FillProto(ref protobufRequest);

            // A null or empty string leaves the field unset; ClientIP below follows the same rule.
            if (!String.IsNullOrEmpty(MobileNetworkName))
            {
                protobufRequest.mobile_network_name = MobileNetworkName;
            }

            if (!String.IsNullOrEmpty(ClientIP))
            {
                protobufRequest.client_ip = ClientIP;
            }

            return protobufRequest;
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
            Language = "";
            NewSession = false;
            OldToken = "";
            ClientTime = DateTime.MinValue;
            SupportedFeatures = null;
            MobileNetworkName = "";
            RefreshParameter = null;
        }

        private static readonly Uri PATH = new Uri("LoginRefresh", UriKind.Relative);
    }
}
