/*
 * Builds a CreateStoreSubscription protobuf request from the session token, asking for the profile
 * list and all banner data. Optional features and a PlayStoreParameter then fill in the rest.
 */
namespace Communication.Galaxie.Request.Implementation
{
    using com.cyrodor.galaxie.api.proto;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Parameters;
    internal class CreatePlayStoreSubscription : BaseRequest
    {
        public override Exclusivity Exclusivity => Exclusivity.None;

        public override string Path
        {
            get
            {
                // Same path as CreateAppStoreSubscription; the two requests differ only in their
                // parameter type.
                return "CreateStoreSubscription";
            }
        }

        public override SequentialType SequentialType => SequentialType.Session;

        public virtual PlayStoreParameter Parameter { private get; set; }

        public virtual IEnumerable<Feature> SupportedFeatures { private get; set; }

        public override ProtoBuf.IExtensible GetData()
        {
            var request = new CreateStoreSubscriptionRequest
            {
                session_token = base.Token,
                get_profile_list = true
            };

            request.data_option.Add(GDataOption.Enum.All_Banner);
            if (SupportedFeatures != null)
            {
                // Runs only when SupportedFeatures was set. Each value is converted with
                // ProtobufUtil.ToProtoFeature.
                request.features.AddRange(SupportedFeatures.Select(value => ProtobufUtil.ToProtoFeature(value)));
            }
            // FillProto receives the request by ref and adds its fields after the common ones.
            Parameter.FillProto(ref request);

            return request;
        }
    }
}
