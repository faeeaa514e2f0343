/*
 * Builds the SendMarketingCommunicationPreferences proto request, which carries the user's mailing
 * list subscription choices and asks for the profile list with add-ons in the same call.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Request.Parameters;
using System.Collections.Generic;
using System.Linq;

namespace Communication.Galaxie.Request.Implementation
{
    internal class SendMarketingCommunicationPreferences : BaseRequest
    {
        /// <summary>
        /// A null value sends no subscription entries. Otherwise each item is converted with
        /// ToProtoMailingListInfo.
        /// </summary>
        public virtual IEnumerable<MailingListInfo> MailingListInfos { private get; set; }

        public override Exclusivity Exclusivity => Exclusivity.None;

        public override string Path => "SendMarketingCommunicationPreferences";

        public override SequentialType SequentialType => SequentialType.Session;

        public override ProtoBuf.IExtensible GetData()
        {
            com.cyrodor.galaxie.api.proto.SendMarketingCommunicationPreferencesRequest request =
                new com.cyrodor.galaxie.api.proto.SendMarketingCommunicationPreferencesRequest
                {
                    get_profile_list = true,
                    session_token = Token
                };
            // get_profile_list together with the ProfileListWithAddOns data option matches the
            // LogOn and LoginRefresh requests in this document.
            request.data_option.Add(com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProfileListWithAddOns);
            if(MailingListInfos != null)
            {
                request.marketing_mailing_list_subcription_info.AddRange(MailingListInfos.Select(value => value.ToProtoMailingListInfo()));
            }
            return request;
        }
    }
}
