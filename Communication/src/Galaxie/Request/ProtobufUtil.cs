using System;

using com.cyrodor.galaxie.api.proto;

using Cyrodor.UI.Core.API.Service;

using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;

using ProtoBuf;

namespace Communication.Galaxie.Request
{
    /// <summary>
    /// Provides a location for various utility and helper methods for working with protocol buffers. This class is meant to be shared with other protocol buffer processing software.
    /// </summary>
    static class ProtobufUtil
    {
        #region Member Data

        /// <summary>
        /// The instance is created lazily on first use and is not locked, so concurrent first calls
        /// may each resolve the service. Only the last assignment is kept.
        /// </summary>
        static ProtobufUtilImpl _impl;

        /// <summary>
        /// The service locator is consulted only once a converter that needs instance state is
        /// called. The static converters below never touch it, which lets them run before injection
        /// is configured.
        /// </summary>
        static ProtobufUtilImpl Impl => _impl ?? (_impl = ServiceLocator.GetService<ProtobufUtilImpl>());

        #endregion Member Data

        #region Methods

        /// <summary>
        /// Convert 'AudioQuality' to 'Communication.Galaxie.AudioQuality'.
        /// </summary>
        /// <param name="audioQuality">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static AudioQuality ToGalaxieAudioQuality( this GAudioQuality.Enum audioQuality )
        {
            // This conversion is static on the implementation class, so it does not resolve the
            // service locator.
            return ProtobufUtilImpl.ToGalaxieAudioQuality(audioQuality);
        }

        /// <summary>
        /// Convert 'GChannelQualifier' to 'Communication.Galaxie.ChannelQualifiers'.
        /// </summary>
        /// <param name="channelQualifier">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static ChannelQualifiers ToGalaxieChannelQualifiers( this GChannelQualifier.Enum channelQualifier )
        {
            return ProtobufUtilImpl.ToGalaxieChannelQualifiers(channelQualifier);
        }

        /// <summary>
        /// Convert 'GChannelType' to 'Communication.Galaxie.ChannelType'.
        /// </summary>
        /// <param name="channelType">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static ChannelType ToGalaxieChannelType( this GChannelType.Enum channelType )
        {
            return ProtobufUtilImpl.ToGalaxieChannelType(channelType);
        }

        /// <summary>
        /// Convert 'Criteria' to 'Communication.Galaxie.DataOption'.
        /// </summary>
        /// <param name="criteria">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static DataOption ToGalaxieDataOption( this GDataOption.Enum criteria )
        {
            return ProtobufUtilImpl.ToGalaxieDataOption(criteria);
        }

        /// <summary>
        /// Convert 'GEventType' to 'Communication.Galaxie.Model.HistoryItem.EventType'.
        /// </summary>
        /// <param name="eventType">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static HistoryItem.EventType ToGalaxieEventType( this GEventType.Enum eventType )
        {
            return ProtobufUtilImpl.ToGalaxieEventType(eventType);
        }

        /// <summary>
        /// Convert 'GLikeableType' to 'Communication.Galaxie.LikeableType'.
        /// </summary>
        /// <param name="likeableType">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static LikeableType ToGalaxieLikeableType( this GLikeableType.Enum likeableType )
        {
            return ProtobufUtilImpl.ToGalaxieLikeableType(likeableType);
        }

        /// <summary>
        /// Convert 'GLikeStatus' to 'Communication.Galaxie.LikeStatus'.
        /// </summary>
        /// <param name="status">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static LikeStatus ToGalaxieLikeStatus( this GLikeStatus.Enum status )
        {
            return ProtobufUtilImpl.ToGalaxieLikeStatus(status);
        }

        /// <summary>
        /// Convert 'GLoginMode' to 'Communication.Galaxie.LogOnMode'.
        /// </summary>
        /// <param name="logonMode">
        /// The protobuf source value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static LogOnMode ToGalaxieLogOnMode( this GLoginMode.Enum logonMode )
        {
            return ProtobufUtilImpl.ToGalaxieLogOnMode(logonMode);
        }

        /// <summary>
        /// Convert 'GLoginType' to 'Communication.Galaxie.LogOnType'.
        /// </summary>
        /// <param name="logOnType">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static LogOnType ToGalaxieLogOnType( this GLoginType.Enum logOnType )
        {
            return ProtobufUtilImpl.ToGalaxieLogOnType(logOnType);
        }

        /// <summary>
        /// Convert 'GLyricsAvailabilityStatus' to 'Communication.Galaxie.LyricsAvailability'.
        /// </summary>
        /// <param name="status">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static LyricsAvailability ToGalaxieLyricsAvailabilityStatus( this GLyricsAvailabilityStatus.Enum status )
        {
            return ProtobufUtilImpl.ToGalaxieLyricsAvailabilityStatus(status);
        }

        /// <summary>
        /// Converts 'GMarketingMailingListName' to 'Communication.Galaxie.MailingListType'.
        /// </summary>
        /// <param name="type">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static MailingListType ToGalaxieMailingListType( this GMarketingMailingListName.Enum type )
        {
            return ProtobufUtilImpl.ToGalaxieMailingListType(type);
        }

        /// <summary>
        /// Convert 'GPlatform' to 'Communication.Galaxie.PlatformType'.
        /// </summary>
        /// <param name="platform">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static PlatformType ToGalaxiePlatform( this GPlatform.Enum platform )
        {
            return ProtobufUtilImpl.ToGalaxiePlatform(platform);
        }

        /// <summary>
        /// Convert 'GResponseFlag' to 'Communication.Galaxie.ResponseError'.
        /// </summary>
        /// <param name="responseFlag">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static ResponseError ToGalaxieResponseFlag( this GResponseFlag.Enum responseFlag )
        {
            return ProtobufUtilImpl.ToGalaxieResponseFlag(responseFlag);
        }

        /// <summary>
        /// Convert 'GSessionFlag' to 'Communication.Galaxie.SessionProperties'.
        /// </summary>
        /// <param name="sessionFlag">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static SessionProperties ToGalaxieSessionFlag( this GSessionFlag.Enum sessionFlag )
        {
            return ProtobufUtilImpl.ToGalaxieSessionProperties(sessionFlag);
        }

        /// <summary>
        /// Convert 'GSubscriptionPlan' to 'Communication.Galaxie.SubscriptionPlan'.
        /// </summary>
        /// <param name="plan">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static SubscriptionPlan ToGalaxieSubscriptionPlan( this GSubscriptionPlan.Enum plan )
        {
            return ProtobufUtilImpl.ToGalaxieSubscriptionPlan(plan);
        }

        /// <summary>
        /// Convert 'GSubscriptionType' to 'Communication.Galaxie.SubscriptionType'.
        /// </summary>
        /// <param name="type">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static SubscriptionType ToGalaxieSubscriptionType( this GSubscriptionType.Enum type )
        {
            return ProtobufUtilImpl.ToGalaxieSubscriptionType(type);
        }

        /// <summary>
        /// Convert 'GTagCode' to 'Communication.Galaxie.TagCode'.
        /// </summary>
        /// <param name="tagCode">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static TagCode ToGalaxieTagCode( this GVibeCategoryTagCode.Enum tagCode )
        {
            return ProtobufUtilImpl.ToGalaxieTagCode(tagCode);
        }

        /// <summary>
        /// Convert 'GTrialAccessStatus' to 'Communication.Galaxie.TrialAccessStatus'.
        /// </summary>
        /// <param name="status">
        /// The protobuf source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static TrialAccessStatus ToGalaxieTrialAccessStatus( this GTrialAccessStatus.Enum status )
        {
            return ProtobufUtilImpl.ToGalaxieTrialAccessStatus(status);
        }

        /// <summary>
        /// Converts protobuf enumerated value 'AssetAccess' to 'Communication.Galaxie.KaraokeAssetAccess'.
        /// </summary>
        /// <param name="assetAccess">
        /// The source protobuf value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static KaraokeAssetAccess ToKaraokeAssetAccess( this GAssetAccess.Enum assetAccess )
        {
            // This one goes through the instance from the service locator, so the locator has to
            // be able to supply ProtobufUtilImpl before the first call.
            return Impl.ToKaraokeAssetAccess(assetAccess);
        }

        /// <summary>
        /// Convert 'GKaraokeMixType' to 'Communication.Galaxie.KaraokeMixType'.
        /// </summary>
        /// <param name="mixType">
        /// The protobuf source value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static KaraokeMixType ToKaraokeMixType( this GKaraokeMixType.Enum mixType )
        {
            return Impl.ToKaraokeMixType(mixType);
        }

        /// <summary>
        /// Convert 'GKaraokeThemeType' to 'Communication.Galaxie.KaraokeThemeType'.
        /// </summary>
        /// <param name="themeType">
        /// The protobuf source value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static KaraokeThemeType ToKaraokThemeType( this GKaraokeThemeType.Enum themeType )
        {
            return Impl.ToKaraokThemeType(themeType);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.KaraokeAssetAccess' to protobuf enumerated value 'AssetAccess'.
        /// </summary>
        /// <param name="assetAccess">
        /// The source value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GAssetAccess.Enum ToProtoAssetAccess( this KaraokeAssetAccess assetAccess )
        {
            // Instance-based like the other asset-access conversion; it needs the service locator.
            return Impl.ToProtoAssetAccess(assetAccess);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.AudioQuality' to 'AudioQuality'.
        /// </summary>
        /// <param name="audioQuality">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GAudioQuality.Enum ToProtoAudioQuality( this AudioQuality audioQuality )
        {
            return ProtobufUtilImpl.ToProtoAudioQuality(audioQuality);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.DataOption' to 'Criteria'.
        /// </summary>
        /// <param name="option">
        /// The source Galaxie value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GDataOption.Enum ToProtoDataOption( this DataOption option )
        {
            // Instance-based, unlike the static reverse DataOption conversion further up.
            return Impl.ToProtoDataOption(option);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.Model.HistoryItem.EventType' to 'GEventType'.
        /// </summary>
        /// <param name="eventType">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GEventType.Enum ToProtoEventType( this HistoryItem.EventType eventType )
        {
            return ProtobufUtilImpl.ToProtoEventType(eventType);
        }

        /// <summary>
        /// Converts Feature instance to its protobuf counterpart GFeature instance.
        /// </summary>
        /// <param name="feature">
        /// The Feature model instance.
        /// </param>
        /// <returns>
        /// The ProtoBuf model instance.
        /// </returns>
        public static GFeature ToProtoFeature( this Feature feature )
        {
            return ProtobufUtilImpl.ToProtoFeature(feature);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.SortCriteria' to 'SortCritieria'.
        /// </summary>
        /// <param name="criteria">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static KaraokeArtistGetListRequest.GSortCriteria.Enum ToProtoKaraokeArtistSortCriteria(this SortCriteria criteria)
        {
            // Each request kind has its own nested sort-criteria enum, so the same SortCriteria
            // value goes through a separate converter for each target request.
            return Impl.ToProtoKaraokeArtistSortCriteria(criteria);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.SortCriteria' to 'SortCritieria'.
        /// </summary>
        /// <param name="criteria">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static KaraokeGetListRequest.GSortCriteria.Enum ToProtoKaraokeSortCriteria( this SortCriteria criteria )
        {
            return Impl.ToProtoKaraokeSortCriteria(criteria);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.SortCriteria' to 'SortCriteria'.
        /// </summary>
        /// <param name="criteria">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static LibraryGetListRequest.GSortCriteria.Enum ToProtoLibraryGetListSortCriteria( this SortCriteria criteria )
        {
            return Impl.ToProtoLibraryGetListSortCriteria(criteria);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.LikeableType' to 'GLikeableType'.
        /// </summary>
        /// <param name="likeableType">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GLikeableType.Enum ToProtoLikeableType( this LikeableType likeableType )
        {
            return ProtobufUtilImpl.ToProtoLikeableType(likeableType);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.LikeStatus' to 'GLikeStatus'.
        /// </summary>
        /// <param name="status">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GLikeStatus.Enum ToProtoLikeStatus( this LikeStatus status )
        {
            return ProtobufUtilImpl.ToProtoLikeStatus(status);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.Request.Parameters.MailingListInfo' to protobuf value 'MailingListSunscriptionInfo'.
        /// </summary>
        /// <param name="info">
        /// The source mailing info value.
        /// </param>
        /// <returns>
        /// The converted value or null if one can not be created from the specified MailingListInfo.
        /// </returns>
        public static GMarketingMailingListSubcriptionInfo ToProtoMailingListInfo( this MailingListInfo info )
        {
            // Per its own documentation this can return null when no message can be built, so
            // callers have to handle a null result.
            return ProtobufUtilImpl.ToProtoMailingListInfo(info);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.MailingListType' to 'GMarketingMailingListName'.
        /// </summary>
        /// <param name="type">
        /// The source value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GMarketingMailingListName.Enum ToProtoMailingListType( this MailingListType type )
        {
            return ProtobufUtilImpl.ToProtoMailingListType(type);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.DataType' to 'GMetadataListQuery.Type'.
        /// </summary>
        /// <param name="type">
        /// The source protobuf value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GMetadataListQuery.Type.Enum ToProtoMetadataType( this DataType type )
        {
            return Impl.ToProtoMetadataType(type);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.KaraokeMixType' to 'GKaraokeMixType'.
        /// </summary>
        /// <param name="mixType">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GKaraokeMixType.Enum ToProtoMixType( this KaraokeMixType mixType )
        {
            return Impl.ToProtoMixType(mixType);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.NextTrackAction' to 'GNextSongActionType'.
        /// </summary>
        /// <param name="action">
        /// The source value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GNextSongActionType.Enum ToProtoNextTracksAction(this NextTrackAction action)
        {
            return ProtobufUtilImpl.ToProtoNextTracksAction(action);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.ChangePageAction' to 'Action'.
        /// </summary>
        /// <param name="action">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GetPaginatedListPagesRequest.Action.Enum ToProtoPaginatedListPagesAction( this ChangePageAction action )
        {
            return ProtobufUtilImpl.ToProtoPaginatedListPagesAction(action);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.Request.Parameters.PaginatedListOption' to 'GPaginatedListQueryParam'.
        /// </summary>
        /// <param name="option">
        /// The source model instance to be converted.
        /// </param>
        /// <returns>
        /// The converted model instance.
        /// </returns>
        public static GPaginatedListQueryParam ToProtoParam( this PaginatedListOption option )
        {
            // Instance-based, so the service locator has to be ready before this is called.
            return Impl.ToProtoParam(option);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.PlatformType' to 'GPlatform'.
        /// </summary>
        /// <param name="platformType">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GPlatform.Enum ToProtoPlatform( this PlatformType platformType )
        {
            return Impl.ToProtoPlatform(platformType);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.Request.Parameters.QueryParam' to 'GMetadataListQuery'.
        /// </summary>
        /// <param name="query">
        /// The model instance to be converted.
        /// </param>
        /// <returns>
        /// The converted model instance.
        /// </returns>
        public static GMetadataListQuery ToProtoQuery( this QueryParam query )
        {
            return Impl.ToProtoQuery(query);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.AppBrand' to 'GReferrer'.
        /// </summary>
        /// <param name="appBrand">
        /// The source value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GReferrer.Enum ToProtoReferrer( this AppBrand appBrand )
        {
            return Impl.ToProtoReferrer(appBrand);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.SearchType' to 'GSearchAssetType'.
        /// </summary>
        /// <param name="type">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GSearchAssetType.Enum ToProtoSearchAssetType( this SearchType type )
        {
            return Impl.ToProtoSearchAssetType(type);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.SearchField' to 'GSearchField'.
        /// </summary>
        /// <param name="searchField">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GSearchField.Enum ToProtoSearchFieldType(this SearchField searchField)
        {
            return Impl.ToProtoSearchFieldType(searchField);
        }

        /// <summary>
        /// This converts to the shared top-level GSortCriteria, not to the per-request nested enums
        /// above.
        /// </summary>
        public static GSortCriteria.Enum ToProtoSortCriteria( this SortCriteria criteria )
        {
            return Impl.ToProtoSortCriteria(criteria);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.SortOrder' to 'GSortOrder'.
        /// </summary>
        /// <param name="order">
        /// The source enum value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GSortOrder.Enum ToProtoSortOrder( this SortOrder order )
        {
            return Impl.ToProtoSortOrder(order);
        }

        /// <summary>
        /// Convert 'Communication.Galaxie.Request.Parameters.LogPlayItem' to 'com.cyrodor.galaxie.api.proto.KaraokeLogStreamingPlayRequest.StreamingPlayEvent'.
        /// </summary>
        /// <param name="item">
        /// The source model instance to be converted.
        /// </param>
        /// <returns>
        /// The converted model instance.
        /// </returns>
        public static KaraokeLogStreamingPlayRequest.StreamingPlayEvent ToProtoStreamingPlayEvent( this LogPlayItem item )
        {
            return ProtobufUtilImpl.ToProtoStreamingPlayEvent(item);
        }

        /// <summary>
        /// Converts 'Communication.Galaxie.KaraokeThemeType' to 'GKaraokeThemeType'.
        /// </summary>
        /// <param name="themeType">
        /// The source value.
        /// </param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public static GKaraokeThemeType.Enum ToProtoThemeType( this KaraokeThemeType themeType )
        {
            return Impl.ToProtoThemeType(themeType);
        }

        /// <summary>
        /// Converts Protobuf GFeature instance to its corresponding Skkit Feature instance.
        /// </summary>
        /// <param name="feature">
        /// The Protobuf feature instance.
        /// </param>
        /// <returns>
        /// The Skkit feature instance.
        /// </returns>
        public static Feature ToSKFeature( this GFeature feature )
        {
            return ProtobufUtilImpl.ToSKFeature( feature );
        }

        /// <summary>
        /// Get a formatted string representing the specified protobuf model.
        /// </summary>
        /// <param name="protoData">
        /// Protobuf data model instance.
        /// </param>
        /// <returns>
        /// Formatted string representing the specified protobuf model or 'null' if the specified param is null.
        /// </returns>
        public static string ToStringFormat(this IExtensible protoData)
        {
            // Returns null for null input, per its documentation, so it can be used in logging
            // without a null check first.
            return ProtobufUtilImpl.ToStringFormat(protoData);
        }

        #endregion Methods
    }
}
