/*
 * Describes a request for the favorites list, filtered by channel, like status and likeable types,
 * and paged by a list option. Callers set the properties and add types to LikeableTypes. GetData
 * then turns them into a protobuf GetFavoritesRequest that carries the inherited session token.
 * OnReset returns every filter to its empty state so the same object can be reused.
 */
using System;
using System.Collections.Generic;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class GetFavorites : BaseRequest
    {
        /// <summary>
        /// Relative path to the endpoint; it is static, so every instance shares it.
        /// </summary>
        private static readonly Uri PATH = new Uri ("GetFavorites", UriKind.Relative);

        public GetFavorites (IParserFactory parserFactory, IErrorParser errorParser) : base (parserFactory, errorParser)
        {
            // The list is created once here and never replaced, because its setter is private.
            // Callers fill it in place, and OnReset clears it rather than reallocating it.
            LikeableTypes = new List<LikeableType> ();
        }

        public virtual string ChannelId { private get; set; }

        public virtual IList<LikeableType> LikeableTypes { get; private set;  }

        public virtual LikeStatus LikeStatus { private get; set; }

        public virtual PaginatedListOption Option { private get; set; }

        public override Exclusivity GetExclusivity ()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType ()
        {
            return RequestType.GetFavorites;
        }

        public override SequentialType GetSequentialType ()
        {
            return SequentialType.Setlike;
        }

        protected override ProtoBuf.IExtensible GetData ()
        {
            var result = new com.cyrodor.galaxie.api.proto.GetFavoritesRequest 
            {
                session_token = Token,
                channel_id = ChannelId,
                like_status = ProtobufUtil.ToProtoLikeStatus (LikeStatus),
                param = ProtobufUtil.ToProtoParam (Option)
            };

            // Each LikeableType is converted in turn into the repeated likeable_type field; an
            // empty list sends none.
            foreach (var likeableType in  LikeableTypes)
            {
                result.likeable_type.Add (ProtobufUtil.ToProtoLikeableType (likeableType));
            }

            return result;
        }

        protected override Uri GetPath ()
        {
            return PATH;
        }

        protected override bool IsSecurised ()
        {
            return false;
        }

        protected override void OnReset ()
        {
            ChannelId = string.Empty;
            // Unsetted rather than a real status, so a reused request applies no like filter until
            // a new status is set.
            LikeStatus = LikeStatus.Unsetted;
            LikeableTypes.Clear ();
            Option = default(PaginatedListOption);
        }
    }
}
