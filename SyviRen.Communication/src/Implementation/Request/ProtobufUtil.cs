/*
 * Converts between protobuf enums and messages and the public model types in both directions, as
 * extension methods, so call sites read like value.ToProtoX(). Every method forwards to
 * ProtobufUtilImpl. Some call its static members directly; the others go through the Impl
 * instance, which is fetched from the ServiceLocator on first use and then cached in _impl. The
 * instance-backed conversions therefore need ProtobufUtilImpl available from the service locator
 * when first called. ToStringFormat also feeds request logging in BaseRequest.Send.
 */
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;
using Cyrodor.UI.Core.API.Service;
using hist = com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request
{
    // This class deals with the need of mapping Galaxie-specific proto objects
    // to our public types.
    // Since the Protobuf types are internals only used for Galaxie purposes, we
    // introduced this symetric mapping infra-structure to keep the public API clean
    // of ant Galaxie-specific types
    internal static class ProtobufUtil
    {
        /// <summary>
        /// Cached service-locator instance; it is null until Impl is first read.
        /// </summary>
        private static ProtobufUtilImpl _impl;

        /// <summary>
        /// Despite the prefix, this method and every other one that takes a proto enum as its this
        /// argument maps from the wire type to the public type, as the return types show.
        /// </summary>
        public static AudioQuality ToGalaxieAudioQuality(this com.cyrodor.galaxie.api.proto.GAudioQuality.Enum audioQuality)
        {
            return ProtobufUtilImpl.ToGalaxieAudioQuality(audioQuality);
        }

        public static ChannelQualifiers ToGalaxieChannelQualifiers(this com.cyrodor.galaxie.api.proto.GChannelQualifier.Enum channelQualifier)
        {
            return ProtobufUtilImpl.ToGalaxieChannelQualifiers(channelQualifier);
        }

        public static ChannelType ToGalaxieChannelType(this com.cyrodor.galaxie.api.proto.GChannelType.Enum channelType)
        {
            return ProtobufUtilImpl.ToGalaxieChannelType(channelType);
        }

        public static DataOption ToGalaxieDataOption(this com.cyrodor.galaxie.api.proto.GDataOption.Enum criteria)
        {
            return ProtobufUtilImpl.ToGalaxieDataOption(criteria);
        }

        public static HistoryItem.EventType ToGalaxieEventType(this com.cyrodor.galaxie.api.proto.GEventType.Enum eventType)
        {
            return ProtobufUtilImpl.ToGalaxieEventType(eventType);
        }

        public static LikeableType ToGalaxieLikeableType(this com.cyrodor.galaxie.api.proto.GLikeableType.Enum likeableType)
        {
            return ProtobufUtilImpl.ToGalaxieLikeableType(likeableType);
        }

        public static LikeStatus ToGalaxieLikeStatus(this com.cyrodor.galaxie.api.proto.GLikeStatus.Enum status)
        {
            return ProtobufUtilImpl.ToGalaxieLikeStatus(status);
        }

        public static LogOnMode ToGalaxieLogOnMode(this com.cyrodor.galaxie.api.proto.GLoginMode.Enum logonMode)
        {
            return ProtobufUtilImpl.ToGalaxieLogOnMode(logonMode);
        }

        public static LogOnType ToGalaxieLogOnType(this com.cyrodor.galaxie.api.proto.GLoginType.Enum logOnType)
        {
            return ProtobufUtilImpl.ToGalaxieLogOnType(logOnType);
        }

        public static LyricsAvailability ToGalaxieLyricsAvailabilityStatus(this com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum status)
        {
            return ProtobufUtilImpl.ToGalaxieLyricsAvailabilityStatus(status);
        }

        public static MailingListType ToGalaxieMailingListType(this com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum type)
        {
            return ProtobufUtilImpl.ToGalaxieMailingListType(type);
        }

        public static PlatformType ToGalaxiePlatform(this com.cyrodor.galaxie.api.proto.GPlatform.Enum platform)
        {
            return ProtobufUtilImpl.ToGalaxiePlatform(platform);
        }

        /// <summary>
        /// Maps a proto response flag onto the public ResponseError type.
        /// </summary>
        public static ResponseError ToGalaxieResponseFlag(this com.cyrodor.galaxie.api.proto.GResponseFlag.Enum responseFlag)
        {
            return ProtobufUtilImpl.ToGalaxieResponseFlag(responseFlag);
        }

        /// <summary>
        /// Named after the session flag but forwarded to ToGalaxieSessionProperties; the result is
        /// the public SessionProperties type.
        /// </summary>
        public static SessionProperties ToGalaxieSessionFlag(this com.cyrodor.galaxie.api.proto.GSessionFlag.Enum sessionFlag)
        {
            return ProtobufUtilImpl.ToGalaxieSessionProperties(sessionFlag);
        }

        public static SubscriptionPlan ToGalaxieSubscriptionPlan(this com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum plan)
        {
            return ProtobufUtilImpl.ToGalaxieSubscriptionPlan(plan);
        }

        public static SubscriptionType ToGalaxieSubscriptionType(this com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum type)
        {
            return ProtobufUtilImpl.ToGalaxieSubscriptionType(type);
        }

        public static TagCode ToGalaxieTagCode(this com.cyrodor.galaxie.api.proto.GVibeCategoryTagCode.Enum tagCode)
        {
            return ProtobufUtilImpl.ToGalaxieTagCode(tagCode);
        }

        public static TrialAccessStatus ToGalaxieTrialAccessStatus(
            this com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum status)
        {
            return ProtobufUtilImpl.ToGalaxieTrialAccessStatus(status);
        }

        /// <summary>
        /// The Karaoke conversions, in both directions, go through the locator-supplied Impl
        /// instance and not through static members.
        /// </summary>
        public static KaraokeAssetAccess ToKaraokeAssetAccess(this com.cyrodor.galaxie.api.proto.GAssetAccess.Enum assetAccess)
        {
            return Impl.ToKaraokeAssetAccess(assetAccess);
        }

        public static KaraokeMixType ToKaraokeMixType(this com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum mixType)
        {
            return Impl.ToKaraokeMixType(mixType);
        }

        public static KaraokeThemeType ToKaraokThemeType(this com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum themeType)
        {
            return Impl.ToKaraokThemeType(themeType);
        }

        /// <summary>
        /// Inverse of ToKaraokeAssetAccess; when a value is added to either enum, both directions
        /// have to handle it.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GAssetAccess.Enum ToProtoAssetAccess(this KaraokeAssetAccess assetAccess)
        {
            return Impl.ToProtoAssetAccess(assetAccess);
        }

        /// <summary>
        /// Forwards to a static member, unlike ToProtoAssetAccess above, so it never reads Impl.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GAudioQuality.Enum ToProtoAudioQuality(this AudioQuality audioQuality)
        {
            return ProtobufUtilImpl.ToProtoAudioQuality(audioQuality);
        }

        public static com.cyrodor.galaxie.api.proto.GDataOption.Enum ToProtoDataOption(this DataOption option)
        {
            return Impl.ToProtoDataOption(option);
        }

        public static com.cyrodor.galaxie.api.proto.GEventType.Enum ToProtoEventType(this HistoryItem.EventType eventType)
        {
            return ProtobufUtilImpl.ToProtoEventType(eventType);
        }

        /// <summary>
        /// hist aliases the same proto namespace that is written out in full elsewhere, so
        /// hist.GFeature and the long form name the same type.
        /// </summary>
        public static hist.GFeature ToProtoFeature(this Feature feature)
        {
            return ProtobufUtilImpl.ToProtoFeature(feature);
        }

        /// <summary>
        /// One public SortCriteria maps to four proto enums: this one, ToProtoKaraokeSortCriteria,
        /// ToProtoLibraryGetListSortCriteria and the general ToProtoSortCriteria. The caller picks
        /// the method that matches the request message being built.
        /// </summary>
        public static hist.KaraokeArtistGetListRequest.GSortCriteria.Enum ToProtoKaraokeArtistSortCriteria(
            this SortCriteria criteria)
        {
            return Impl.ToProtoKaraokeArtistSortCriteria(criteria);
        }

        public static hist.KaraokeGetListRequest.GSortCriteria.Enum ToProtoKaraokeSortCriteria(this SortCriteria criteria)
        {
            return Impl.ToProtoKaraokeSortCriteria(criteria);
        }

        public static com.cyrodor.galaxie.api.proto.LibraryGetListRequest.GSortCriteria.Enum ToProtoLibraryGetListSortCriteria(
            this SortCriteria criteria)
        {
            return Impl.ToProtoLibraryGetListSortCriteria(criteria);
        }

        public static com.cyrodor.galaxie.api.proto.GLikeableType.Enum ToProtoLikeableType(this LikeableType likeableType)
        {
            return ProtobufUtilImpl.ToProtoLikeableType(likeableType);
        }

        public static com.cyrodor.galaxie.api.proto.GLikeStatus.Enum ToProtoLikeStatus(this LikeStatus status)
        {
            return ProtobufUtilImpl.ToProtoLikeStatus(status);
        }

        /// <summary>
        /// Builds a whole proto message, not an enum value, from the public MailingListInfo.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GMarketingMailingListSubcriptionInfo ToProtoMailingListInfo(this MailingListInfo info)
        {
            return ProtobufUtilImpl.ToProtoMailingListInfo(info);
        }

        public static com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum ToProtoMailingListType(this MailingListType type)
        {
            return ProtobufUtilImpl.ToProtoMailingListType(type);
        }

        /// <summary>
        /// DataType maps to the Type enum nested in GMetadataListQuery, the message that
        /// ToProtoQuery builds.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum ToProtoMetadataType(this DataType type)
        {
            return Impl.ToProtoMetadataType(type);
        }

        public static com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum ToProtoMixType(this KaraokeMixType mixType)
        {
            return Impl.ToProtoMixType(mixType);
        }

        public static com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum ToProtoNextTracksAction(this NextTrackAction action)
        {
            return ProtobufUtilImpl.ToProtoNextTracksAction(action);
        }

        /// <summary>
        /// Maps ChangePageAction onto the action enum nested in GetPaginatedListPagesRequest.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum ToProtoPaginatedListPagesAction(
            this ChangePageAction action)
        {
            return ProtobufUtilImpl.ToProtoPaginatedListPagesAction(action);
        }

        /// <summary>
        /// Builds a query-parameter message from a PaginatedListOption; ToProtoQuery below does the
        /// same for metadata list queries.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GPaginatedListQueryParam ToProtoParam(this PaginatedListOption option)
        {
            return Impl.ToProtoParam(option);
        }

        public static com.cyrodor.galaxie.api.proto.GPlatform.Enum ToProtoPlatform(this PlatformType platformType)
        {
            return Impl.ToProtoPlatform(platformType);
        }

        public static com.cyrodor.galaxie.api.proto.GMetadataListQuery ToProtoQuery(this QueryParam query)
        {
            return Impl.ToProtoQuery(query);
        }

        /// <summary>
        /// The referrer value sent to the server comes from the app brand, not from a separate
        /// setting.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GReferrer.Enum ToProtoReferrer(this AppBrand appBrand)
        {
            return Impl.ToProtoReferrer(appBrand);
        }

        public static com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum ToProtoSearchAssetType(this SearchType type)
        {
            return Impl.ToProtoSearchAssetType(type);
        }

        public static com.cyrodor.galaxie.api.proto.GSearchField.Enum ToProtoSearchFieldType(this SearchField searchField)
        {
            return Impl.ToProtoSearchFieldType(searchField);
        }

        public static com.cyrodor.galaxie.api.proto.GSortCriteria.Enum ToProtoSortCriteria(this SortCriteria criteria)
        {
            return Impl.ToProtoSortCriteria(criteria);
        }

        public static com.cyrodor.galaxie.api.proto.GSortOrder.Enum ToProtoSortOrder(this SortOrder order)
        {
            return Impl.ToProtoSortOrder(order);
        }

        /// <summary>
        /// Builds one streaming-play event message, nested in KaraokeLogStreamingPlayRequest, from
        /// a public LogPlayItem.
        /// </summary>
        public static hist.KaraokeLogStreamingPlayRequest.StreamingPlayEvent ToProtoStreamingPlayEvent(this LogPlayItem item)
        {
            return ProtobufUtilImpl.ToProtoStreamingPlayEvent(item);
        }

        public static com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum ToProtoThemeType(this KaraokeThemeType themeType)
        {
            return Impl.ToProtoThemeType(themeType);
        }

        /// <summary>
        /// Reverse of ToProtoFeature, from the proto GFeature message back to the public Feature.
        /// </summary>
        public static Feature ToSKFeature(this com.cyrodor.galaxie.api.proto.GFeature feature)
        {
            return ProtobufUtilImpl.ToSKFeature(feature);
        }

        /// <summary>
        /// Renders any protobuf message as text. BaseRequest.Send calls it inside the lambda it
        /// passes to the logger, so the text is built only when the logger runs that lambda.
        /// </summary>
        public static string ToStringFormat(this ProtoBuf.IExtensible protoData)
        {
            return ProtobufUtilImpl.ToStringFormat(protoData);
        }

        /// <summary>
        /// Resolved on first access and reused afterwards; if the locator returns null, _impl stays
        /// null and the next access asks the locator again.
        /// </summary>
        private static ProtobufUtilImpl Impl => _impl ?? (_impl = ServiceLocator.GetService<ProtobufUtilImpl>());
    }
}
