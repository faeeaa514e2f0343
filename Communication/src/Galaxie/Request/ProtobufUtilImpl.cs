/*
 * Converts enum values both ways between the app's model types and the generated protobuf types,
 * builds a few request messages, and renders any protobuf-net message as indented text for logs.
 * The enum maps are switches in which an unmatched value falls to a fixed fallback instead of
 * throwing, so a ToGalaxie map and its ToProto partner round-trip only for the values both
 * switches name. The only shared state is the injected clock, which ToProtoParam reads.
 * ToProtoQuery chains ToProtoMetadataType and ToProtoParam, and ToProtoParam in turn calls the
 * virtual sort and data-option maps. ToStringFormat walks a message by reflection and recurses
 * into nested messages and lists, widening the indent at each level.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using ProtoBuf;

using Cyrodor.UI.Core.API.Utils.Time;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;

using AudioQuality = Communication.Galaxie.AudioQuality;
using ChannelQualifiers = Communication.Galaxie.ChannelQualifiers;
using ChannelType = Communication.Galaxie.ChannelType;
using DataOption = Communication.Galaxie.DataOption;
using HistoryItem = Communication.Galaxie.Model.HistoryItem;
using KaraokeAssetAccess = Communication.Galaxie.KaraokeAssetAccess;
using KaraokeGetListRequest = com.cyrodor.galaxie.api.proto.KaraokeGetListRequest;
using KaraokeLogStreamingPlayRequest = com.cyrodor.galaxie.api.proto.KaraokeLogStreamingPlayRequest;
using KaraokeMixType = Communication.Galaxie.KaraokeMixType;
using KaraokeArtistGetListRequest = com.cyrodor.galaxie.api.proto.KaraokeArtistGetListRequest;
using KaraokeThemeType = Communication.Galaxie.KaraokeThemeType;
using LibraryGetListRequest = com.cyrodor.galaxie.api.proto.LibraryGetListRequest;
using LikeableType = Communication.Galaxie.LikeableType;
using LikeStatus = Communication.Galaxie.LikeStatus;
using LogOnMode = Communication.Galaxie.LogOnMode;
using LogOnType = Communication.Galaxie.LogOnType;
using LyricsAvailability = Communication.Galaxie.LyricsAvailability;
using MailingListType = Communication.Galaxie.MailingListType;
using NextTrackAction = Communication.Galaxie.NextTrackAction;
using PlatformType = Communication.Galaxie.PlatformType;
using ResponseError = Communication.Galaxie.ResponseError;
using SearchField = Communication.Galaxie.SearchField;
using SearchType = Communication.Galaxie.SearchType;
using SessionProperties = Communication.Galaxie.SessionProperties;
using SubscriptionPlan = Communication.Galaxie.SubscriptionPlan;
using SubscriptionType = Communication.Galaxie.SubscriptionType;
using TagCode = Communication.Galaxie.TagCode;
using TrialAccessStatus = Communication.Galaxie.TrialAccessStatus;

namespace Communication.Galaxie.Request
{
    /// <summary>
    /// Maps between the app's request and model values and the generated protobuf message types,
    /// and renders messages as text for logs. Most enum maps are static and need no state. The
    /// instance members exist because the paged query parameter stamps the client clock, and the
    /// virtual maps can be overridden as a group.
    /// </summary>
    internal class ProtobufUtilImpl
    {
        /// <summary>
        /// Only ToProtoParam reads this, once per call, so each paged query carries the time at
        /// which it was built, not the time it is sent. Two queries built one second apart carry
        /// client_time values one second apart. The field is readonly and set only in the
        /// constructor, so it cannot be swapped later. A test that needs a fixed client_time has to
        /// pass in a provider whose Now() returns that fixed value.
        /// </summary>
        private readonly ISystemTimeProvider timeProvider;

        /// <summary>
        /// The static members of this class never touch the clock and can be called without an
        /// instance, so only the instance members depend on this constructor. The exception is
        /// given the parameter name as a literal string. If the parameter is renamed, the reported
        /// name stays the same until the literal is edited as well.
        /// </summary>
        public ProtobufUtilImpl(ISystemTimeProvider timeProvider)
        {
            // The clock is required up front because every paged query stamps client_time from it.
            this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
        }

        /// <summary>
        /// Unknown qualities read as Normal, matching the fallback of ToProtoAudioQuality.
        /// </summary>
        public static AudioQuality ToGalaxieAudioQuality(com.cyrodor.galaxie.api.proto.GAudioQuality.Enum audioQuality)
        {
            // Only three wire values have cases. Trace: Ultra reads as Ultra, and
            // ToProtoAudioQuality sends it back as Ultra, so Normal, High and Ultra round-trip
            // unchanged. Any other wire value reads as Normal and would go back out as Normal, so
            // the original value cannot be recovered after the trip.
            switch (audioQuality)
            {
                case com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.Normal:
                    return AudioQuality.Normal;
                case com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.High:
                    return AudioQuality.High;
                case com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.Ultra:
                    return AudioQuality.Ultra;
                // This branch catches every value not named above. That includes an integer cast
                // into the enum that has no name, because a C# enum variable can hold any value of
                // its underlying type.
                default:
                    return AudioQuality.Normal;
            }
        }

        /// <summary>
        /// Anything but Exclusive reads as None.
        /// </summary>
        public static ChannelQualifiers ToGalaxieChannelQualifiers(com.cyrodor.galaxie.api.proto.GChannelQualifier.Enum channelQualifier)
        {
            // This switch has no default. A value without a case leaves the switch without
            // returning and reaches the return below it. The explicit None case gives the same
            // result as falling through, so a new qualifier needs its own case here, or it reads
            // as None.
            switch (channelQualifier)
            {
                case com.cyrodor.galaxie.api.proto.GChannelQualifier.Enum.None:
                    return ChannelQualifiers.None;
                case com.cyrodor.galaxie.api.proto.GChannelQualifier.Enum.Exclusive:
                    return ChannelQualifiers.Exclusive;
            }

            // Reached by every qualifier except the two named cases, so None here may mean a real
            // None from the wire or a value this map does not know.
            return ChannelQualifiers.None;
        }

        /// <summary>
        /// Anything but Vibe reads as Standard.
        /// </summary>
        public static ChannelType ToGalaxieChannelType(com.cyrodor.galaxie.api.proto.GChannelType.Enum channelType)
        {
            // Same shape as the qualifier map: there is no default branch, so unmatched values
            // fall through to the Standard return below. Trace: Vibe gives Vibe, while Standard
            // and every other value give Standard. A caller therefore cannot tell a real Standard
            // channel from a type this switch does not list.
            switch (channelType)
            {
                case com.cyrodor.galaxie.api.proto.GChannelType.Enum.Standard:
                    return ChannelType.Standard;
                case com.cyrodor.galaxie.api.proto.GChannelType.Enum.Vibe:
                    return ChannelType.Vibe;
            }

            // Reached by any channel type other than the two named cases.
            return ChannelType.Standard;
        }

        /// <summary>
        /// Unknown wire options become AlbumArtists, the same fallback the reverse map uses, so an
        /// unmapped value is indistinguishable from a real AlbumArtists request.
        /// </summary>
        public static DataOption ToGalaxieDataOption(com.cyrodor.galaxie.api.proto.GDataOption.Enum option)
        {
            // Each case maps a wire option to the app option of the same name. The cases appear in
            // a slightly different order from ToProtoDataOption: ChannelShortDescription,
            // ProviderChannelsHaveNumbers and KaraokePreviewMimeTypeLink sit in different places.
            // That has no effect, because a switch matches by value, not by position. When adding
            // an option, put it in both switches under the same name.
            switch (option)
            {
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumReview:
                    return DataOption.AlbumReview;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumYear:
                    return DataOption.AlbumYear;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumLabel:
                    return DataOption.AlbumLabel;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumTrackCount:
                    return DataOption.AlbumTrackCount;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumArtists:
                    return DataOption.AlbumArtists;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumLikeStatus:
                    return DataOption.AlbumLikeStatus;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistBio:
                    return DataOption.ArtistBio;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedArtists:
                    return DataOption.ArtistRelatedArtists;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistChannels:
                    return DataOption.ArtistChannels;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistLikeStatus:
                    return DataOption.ArtistLikeStatus;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistVideoCount:
                    return DataOption.ArtistVideoCount;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistSearchLink:
                    return DataOption.ArtistSearchLink;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedKaraokeCount:
                    return DataOption.ArtistRelatedKaraokeCount;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedKaraokePackCount:
                    return DataOption.ArtistRelatedKaraokePackCount;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedKaraokeIds:
                    return DataOption.ArtistRelatedKaraokeIds;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedKaraokePackIds:
                    return DataOption.ArtistRelatedKaraokePackIds;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelDescription:
                    return DataOption.ChannelDescription;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelArtistsDescription:
                    return DataOption.ChannelArtistsDescription;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelProgrammer:
                    return DataOption.ChannelProgrammer;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelFavoritesSummary:
                    return DataOption.ChannelFavoritesSummary;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelRecentTracks:
                    return DataOption.ChannelRecentTracks;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelGenre:
                    return DataOption.ChannelGenre;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelLikeStatus:
                    return DataOption.ChannelLikeStatus;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelSmartStatus:
                    return DataOption.ChannelSmartStatus;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIsSmartEnabled:
                    return DataOption.ChannelIsSmartEnabled;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelShortDescription:
                    return DataOption.ChannelShortDescription;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.CurrentChannel:
                    return DataOption.CurrentChannel;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VibeChannelTags:
                    return DataOption.VibeChannelTags;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoArtists:
                    return DataOption.VideoArtists;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoLikeStatus:
                    return DataOption.VideoLikeStatus;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoCoverSmall:
                    return DataOption.VideoCoverSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoCoverMedium:
                    return DataOption.VideoCoverMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoCoverLarge:
                    return DataOption.VideoCoverLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoPlaylistCoverSmall:
                    return DataOption.VideoPlaylistCoverSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoPlaylistCoverMedium:
                    return DataOption.VideoPlaylistCoverMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoPlaylistCoverLarge:
                    return DataOption.VideoPlaylistCoverLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreChannels:
                    return DataOption.GenreChannels;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackArtists:
                    return DataOption.TrackArtists;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackAlbum:
                    return DataOption.TrackAlbum;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackLikeStatus:
                    return DataOption.TrackLikeStatus;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackLyricsAvailability:
                    return DataOption.TrackLyricsAvailability;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackSearchLink:
                    return DataOption.TrackSearchLink;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProfileFavoritesSummary:
                    return DataOption.ProfileFavoritesSummary;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverSmall:
                    return DataOption.AlbumCoverSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverMedium:
                    return DataOption.AlbumCoverMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverLarge:
                    return DataOption.AlbumCoverLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverBorderSmall:
                    return DataOption.AlbumCoverBorderSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverBorderMedium:
                    return DataOption.AlbumCoverBorderMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverBorderLarge:
                    return DataOption.AlbumCoverBorderLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicSmall:
                    return DataOption.ArtistPicSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicMedium:
                    return DataOption.ArtistPicMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicLarge:
                    return DataOption.ArtistPicLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicBorderSmall:
                    return DataOption.ArtistPicBorderSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicBorderMedium:
                    return DataOption.ArtistPicBorderMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicBorderLarge:
                    return DataOption.ArtistPicBorderLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIconSmall:
                    return DataOption.ChannelIconSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIconMedium:
                    return DataOption.ChannelIconMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIconLarge:
                    return DataOption.ChannelIconLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIconLargeWide:
                    return DataOption.ChannelIconLargeWide;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconSmall:
                    return DataOption.GenreIconSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconMedium:
                    return DataOption.GenreIconMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconLarge:
                    return DataOption.GenreIconLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconLabelSmall:
                    return DataOption.GenreIconLabelSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconLabelMedium:
                    return DataOption.GenreIconLabelMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconLabelLarge:
                    return DataOption.GenreIconLabelLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreSilhouetteSmall:
                    return DataOption.GenreSilhouetteSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreSilhouetteMedium:
                    return DataOption.GenreSilhouetteMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreSilhouetteLarge:
                    return DataOption.GenreSilhouetteLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicBorderSmall:
                    return DataOption.ProgrammerPicBorderSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicBorderMedium:
                    return DataOption.ProgrammerPicBorderMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicBorderLarge:
                    return DataOption.ProgrammerPicBorderLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicSmall:
                    return DataOption.ProgrammerPicSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicMedium:
                    return DataOption.ProgrammerPicMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicLarge:
                    return DataOption.ProgrammerPicLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerChannels:
                    return DataOption.ProgrammerChannels;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerFavoriteBands:
                    return DataOption.ProgrammerFavoriteBands;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerInfluences:
                    return DataOption.ProgrammerInfluences;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerInterests:
                    return DataOption.ProgrammerInterests;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerShortDescription:
                    return DataOption.ProgrammerShortDescription;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoColorSmall:
                    return DataOption.ProviderLogoColorSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoColorMedium:
                    return DataOption.ProviderLogoColorMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoColorLarge:
                    return DataOption.ProviderLogoColorLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoWhiteSmall:
                    return DataOption.ProviderLogoWhiteSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoWhiteMedium:
                    return DataOption.ProviderLogoWhiteMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoWhiteLarge:
                    return DataOption.ProviderLogoWhiteLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderChannelsHaveNumbers:
                    return DataOption.ProviderChannelsHaveNumbers;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertArtists:
                    return DataOption.ConcertArtists;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertFeaturedArtists:
                    return DataOption.ConcertFeaturedArtists;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverLarge:
                    return DataOption.ConcertCoverLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverMedium:
                    return DataOption.ConcertCoverMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverPortraitLarge:
                    return DataOption.ConcertCoverPortraitLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverPortraitMedium:
                    return DataOption.ConcertCoverPortraitMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverPortraitSmall:
                    return DataOption.ConcertCoverPortraitSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverSmall:
                    return DataOption.ConcertCoverSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertLikeStatus:
                    return DataOption.ConcertLikeStatus;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertWatchedInfo:
                    return DataOption.ConcertWatchedInfo;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.PairingQrCodeSmall:
                    return DataOption.PairingQrCodeSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.PairingQrCodeMedium:
                    return DataOption.PairingQrCodeMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.PairingQrCodeLarge:
                    return DataOption.PairingQrCodeLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VibeCategoryIconSmall:
                    return DataOption.VibeCategoryIconSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VibeCategoryIconMedium:
                    return DataOption.VibeCategoryIconMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.VibeCategoryIconLarge:
                    return DataOption.VibeCategoryIconLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeArtists:
                    return DataOption.KaraokeArtists;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeLikeStatus:
                    return DataOption.KaraokeLikeStatus;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePurchaseStatus:
                    return DataOption.KaraokePurchaseStatus;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeSample:
                    return DataOption.KaraokeSample;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePackKaraokes:
                    return DataOption.KaraokePackKaraokes;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePackSavings:
                    return DataOption.KaraokePackSavings;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeRelatedKaraokePack:
                    return DataOption.KaraokeRelatedKaraokePack;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePreviewMimeTypeLink:
                    return DataOption.KaraokePreviewMimeTypeLink;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePackPosterArtSmall:
                    return DataOption.KaraokePackPosterArtSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePackPosterArtLarge:
                    return DataOption.KaraokePackPosterArtLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderBackgroundSmall:
                    return DataOption.ProviderBackgroundSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderBackgroundMedium:
                    return DataOption.ProviderBackgroundMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderBackgroundLarge:
                    return DataOption.ProviderBackgroundLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.PreauthorizedOfferSmall:
                    return DataOption.PreauthorizedOfferSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.PreauthorizedOfferMedium:
                    return DataOption.PreauthorizedOfferMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.PreauthorizedOfferLarge:
                    return DataOption.PreauthorizedOfferLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.ObsoleteSongLyrics:
                    return DataOption.ObsoleteSongLyrics;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.OperatorLogoSmall:
                    return DataOption.OperatorLogoSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.OperatorLogoMedium:
                    return DataOption.OperatorLogoMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.OperatorLogoLarge:
                    return DataOption.OperatorLogoLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePartyMixCoverSmall:
                    return DataOption.KaraokePartyMixCoverSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePartyMixCoverMedium:
                    return DataOption.KaraokePartyMixCoverMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePartyMixCoverLarge:
                    return DataOption.KaraokePartyMixCoverLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeFilterArtSmall:
                    return DataOption.KaraokeFilterArtSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeFilterArtMedium:
                    return DataOption.KaraokeFilterArtMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeFilterArtLarge:
                    return DataOption.KaraokeFilterArtLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderFilterArtSmall:
                    return DataOption.KaraokeHeaderFilterArtSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderFilterArtMedium:
                    return DataOption.KaraokeHeaderFilterArtMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderFilterArtLarge:
                    return DataOption.KaraokeHeaderFilterArtLarge;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderPartyMixSmall:
                    return DataOption.KaraokeHeaderPartyMixSmall;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderPartyMixMedium:
                    return DataOption.KaraokeHeaderPartyMixMedium;
                case com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderPartyMixLarge:
                    return DataOption.KaraokeHeaderPartyMixLarge;
                // Trace: a wire option with no case, such as an unnamed integer cast into the
                // enum, returns AlbumArtists. A caller converting a list of options then sees an
                // extra AlbumArtists entry, or a second one if AlbumArtists was already in the
                // list.
                default:
                    return DataOption.AlbumArtists;
            }
        }

        /// <summary>
        /// An unknown wire event is read as TuneAlbum, while the reverse map sends unknown app
        /// events as PlayTrack, so the two fallbacks do not match.
        /// </summary>
        public static HistoryItem.EventType ToGalaxieEventType(com.cyrodor.galaxie.api.proto.GEventType.Enum eventType)
        {
            // The cases run in a different order from ToProtoEventType, which does not change any
            // result. Round-trip trace: an unknown wire event reads as TuneAlbum, and passing that
            // to ToProtoEventType sends TuneAlbum. An unknown app event goes out as PlayTrack and
            // reads back as PlayTrack. Each fallback is therefore stable on its own side but
            // differs from the other side's fallback.
            switch (eventType)
            {
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.PlayTrack:
                    return HistoryItem.EventType.PlayTrack;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneAlbum:
                    return HistoryItem.EventType.TuneAlbum;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneArtist:
                    return HistoryItem.EventType.TuneArtist;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneTrack:
                    return HistoryItem.EventType.TuneTrack;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneChannel:
                    return HistoryItem.EventType.TuneChannel;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneVibeChannel:
                    return HistoryItem.EventType.TuneVibeChannel;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.PlayVideo:
                    return HistoryItem.EventType.PlayVideo;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneVideoPlaylist:
                    return HistoryItem.EventType.TuneVideoPlaylist;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneUserVideoPlaylist:
                    return HistoryItem.EventType.TuneUserVideoPlaylist;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneFavoriteVideos:
                    return HistoryItem.EventType.TuneFavoriteVideos;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.PlayConcert:
                    return HistoryItem.EventType.PlayConcert;
                case com.cyrodor.galaxie.api.proto.GEventType.Enum.PlayKaraoke:
                    return HistoryItem.EventType.PlayKaraoke;

                // Twelve named events have cases here, and the same twelve have cases in
                // ToProtoEventType, so all twelve round-trip. Only values outside them reach this
                // branch.
                default:
                    return HistoryItem.EventType.TuneAlbum;
            }
        }

        /// <summary>
        /// Unknown types read as Artist, matching the fallback of ToProtoLikeableType.
        /// </summary>
        public static LikeableType ToGalaxieLikeableType(com.cyrodor.galaxie.api.proto.GLikeableType.Enum likeableType)
        {
            // There is no default, so unmatched values leave the switch and hit the Artist return
            // below. The five cases match ToProtoLikeableType exactly, so Artist, Track, Channel,
            // Concert and KaraokeSong each round-trip. Anything else reads as Artist and would be
            // sent back as Artist, so a like on an unrecognised type comes back attached to the
            // artist type.
            switch (likeableType)
            {
                case com.cyrodor.galaxie.api.proto.GLikeableType.Enum.Artist:
                    return LikeableType.Artist;
                case com.cyrodor.galaxie.api.proto.GLikeableType.Enum.Track:
                    return LikeableType.Track;
                case com.cyrodor.galaxie.api.proto.GLikeableType.Enum.Channel:
                    return LikeableType.Channel;
                case com.cyrodor.galaxie.api.proto.GLikeableType.Enum.Concert:
                    return LikeableType.Concert;
                case com.cyrodor.galaxie.api.proto.GLikeableType.Enum.KaraokeSong:
                    return LikeableType.KaraokeSong;
            }

            // Reached only by a likeable type that none of the five cases names.
            return LikeableType.Artist;
        }

        /// <summary>
        /// An unrecognised wire value becomes Unsetted, the one app status that is never sent as
        /// itself.
        /// </summary>
        public static LikeStatus ToGalaxieLikeStatus(com.cyrodor.galaxie.api.proto.GLikeStatus.Enum status)
        {
            // Trace: Liked and Banned round-trip as themselves, and Unspecified reads as
            // Unspecified. An unknown wire value reads as Unsetted. If that result is later sent,
            // ToProtoLikeStatus turns it into Unspecified, so reading the echo gives Unspecified
            // rather than Unsetted. A caller can use Unsetted to spot a value this map did not
            // recognise, but only until it has been sent once.
            switch (status)
            {
                case com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.Banned:
                    return LikeStatus.Banned;
                case com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.Liked:
                    return LikeStatus.Liked;
                case com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.Unspecified:
                    return LikeStatus.Unspecified;
                default:
                    return LikeStatus.Unsetted;
            }
        }

        /// <summary>
        /// One case per named wire login mode. Because the fallback is Guest, a caller cannot tell
        /// a real Guest login from an unrecognised mode, and any logic keyed on Guest also runs for
        /// modes this switch does not list. Adding a new mode means adding a case here before
        /// callers can react to it separately.
        /// </summary>
        public static LogOnMode ToGalaxieLogOnMode(com.cyrodor.galaxie.api.proto.GLoginMode.Enum logonMode)
        {
            // The wire and app names are the same except for ANID, which is marked below. The case
            // order has no effect on the result.
            switch (logonMode)
            {
                case com.cyrodor.galaxie.api.proto.GLoginMode.Enum.SSO:
                    return LogOnMode.SSO;
                case com.cyrodor.galaxie.api.proto.GLoginMode.Enum.AdobePass:
                    return LogOnMode.AdobePass;
                case com.cyrodor.galaxie.api.proto.GLoginMode.Enum.AccountId:
                    return LogOnMode.AccountId;
                case com.cyrodor.galaxie.api.proto.GLoginMode.Enum.InternalStore:
                    return LogOnMode.InternalStore;
                // The wire name ANID maps to the app's DeviceId.
                case com.cyrodor.galaxie.api.proto.GLoginMode.Enum.ANID:
                    return LogOnMode.DeviceId;
                case com.cyrodor.galaxie.api.proto.GLoginMode.Enum.Guest:
                    return LogOnMode.Guest;
                case com.cyrodor.galaxie.api.proto.GLoginMode.Enum.Watermark:
                    return LogOnMode.Watermark;
                case com.cyrodor.galaxie.api.proto.GLoginMode.Enum.PairingCode:
                    return LogOnMode.PairingCode;
                case com.cyrodor.galaxie.api.proto.GLoginMode.Enum.Preauthorized:
                    return LogOnMode.Preauthorized;
                // Any unknown login mode is treated as Guest.
                default:
                    return LogOnMode.Guest;
            }
        }

        /// <summary>
        /// Four wire types have cases. Unlike LogOnMode, whose fallback Guest is also a real mode,
        /// the fallback here is a value set aside for the purpose. A caller can therefore test for
        /// LogOnType.Unknown and know the wire sent something this switch does not name.
        /// </summary>
        public static LogOnType ToGalaxieLogOnType(com.cyrodor.galaxie.api.proto.GLoginType.Enum logOnType)
        {
            switch (logOnType)
            {
                case com.cyrodor.galaxie.api.proto.GLoginType.Enum.Facebook:
                    return LogOnType.Facebook;
                case com.cyrodor.galaxie.api.proto.GLoginType.Enum.UserNamePassword:
                    return LogOnType.UserNamePassword;
                case com.cyrodor.galaxie.api.proto.GLoginType.Enum.GuestMode:
                    return LogOnType.GuestMode;
                case com.cyrodor.galaxie.api.proto.GLoginType.Enum.Apple:
                    return LogOnType.Apple;
                // Unknown login types become Unknown, not a real type.
                default:
                    return LogOnType.Unknown;
            }
        }

        /// <summary>
        /// An unknown lyrics status reads as InternalError.
        /// </summary>
        public static LyricsAvailability ToGalaxieLyricsAvailabilityStatus(com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum status)
        {
            // Available, Instrumental, NotViewable and Unavailable pass through by name. Because
            // an unknown status folds into InternalError, a caller seeing InternalError cannot
            // tell a real InternalError from the wire apart from a value this switch does not
            // list. Code that retries or reports on InternalError also runs for those unlisted
            // values.
            switch (status)
            {
                case com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.Available:
                    return LyricsAvailability.Available;
                case com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.Instrumental:
                    return LyricsAvailability.Instrumental;
                case com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.InternalError:
                    return LyricsAvailability.InternalError;
                case com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.NotViewable:
                    return LyricsAvailability.NotViewable;
                case com.cyrodor.galaxie.api.proto.GLyricsAvailabilityStatus.Enum.Unavailable:
                    return LyricsAvailability.Unavailable;
                default:
                    return LyricsAvailability.InternalError;
            }
        }

        /// <summary>
        /// Unknown lists become GalaxieSpecialOffers in both directions.
        /// </summary>
        public static MailingListType ToGalaxieMailingListType(com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum type)
        {
            // Five lists have cases, and ToProtoMailingListType names the same five with the same
            // fallback, so each named list round-trips. Trace: a wire KaraokeNewsletter reads as
            // KaraokeNewsletter and goes back unchanged through ToProtoMailingListInfo. An unnamed
            // wire list reads as the fallback, so a subscription flag paired with it would be sent
            // back against the fallback list instead.
            switch (type)
            {
                case com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GalaxieNewsletter:
                    return MailingListType.GalaxieNewsletter;
                case com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GalaxieSpecialOffers:
                    return MailingListType.GalaxieSpecialOffers;
                case com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.Sd3RdPartyNewAndOffers:
                    return MailingListType.Sd3RdPartyNewAndOffers;
                case com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.KaraokeNewsletter:
                    return MailingListType.KaraokeNewsletter;
                case com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.KaraokeSpecialOffers:
                    return MailingListType.KaraokeSpecialOffers;
                default:
                    return MailingListType.GalaxieSpecialOffers;
            }
        }

        /// <summary>
        /// Unknown wire platforms read as Web, matching the fallback of ToProtoPlatform.
        /// </summary>
        public static PlatformType ToGalaxiePlatform(com.cyrodor.galaxie.api.proto.GPlatform.Enum platform)
        {
            // Every case maps a wire platform to the app platform of the same name, one to one
            // with ToProtoPlatform. That includes the three FuturePlatform values, which map by
            // name like the rest. Trace: WebBusiness reads as WebBusiness and is sent back as
            // WebBusiness.
            switch (platform)
            {
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Ipad:
                    return PlatformType.Ipad;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Iphone:
                    return PlatformType.Iphone;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Android:
                    return PlatformType.Android;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.AndroidTablet:
                    return PlatformType.AndroidTablet;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.DreamGallery:
                    return PlatformType.DreamGallery;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.GalaxieWebsite:
                    return PlatformType.GalaxieWebsite;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Mediaroom:
                    return PlatformType.Mediaroom;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Metrological:
                    return PlatformType.Metrological;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Web:
                    return PlatformType.Web;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Arris:
                    return PlatformType.Arris;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Espial:
                    return PlatformType.Espial;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.SmartTvDemo:
                    return PlatformType.SmartTvDemo;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.PseudoGenerator:
                    return PlatformType.PseudoGenerator;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Sonos:
                    return PlatformType.Sonos;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Watermark:
                    return PlatformType.Watermark;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Tivo:
                    return PlatformType.Tivo;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Embed:
                    return PlatformType.Embed;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.SellezoUsb:
                    return PlatformType.SellezoUsb;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Adth:
                    return PlatformType.Adth;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Chromecast:
                    return PlatformType.Chromecast;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.Teo:
                    return PlatformType.Teo;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.FuturePlatform1:
                    return PlatformType.FuturePlatform1;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.FuturePlatform2:
                    return PlatformType.FuturePlatform2;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.FuturePlatform3:
                    return PlatformType.FuturePlatform3;
                case com.cyrodor.galaxie.api.proto.GPlatform.Enum.WebBusiness:
                    return PlatformType.WebBusiness;

                // Web is both a named case and the fallback, so a Web result does not prove the
                // wire said Web.
                default:
                    return PlatformType.Web;
            }
        }

        /// <summary>
        /// Only two flags are known. Any other value is reported as CurrentProfileReset.
        /// </summary>
        public static ResponseError ToGalaxieResponseFlag(com.cyrodor.galaxie.api.proto.GResponseFlag.Enum responseFlag)
        {
            // There is no default. The two named flags return directly, and everything else falls
            // out to the return after the switch. Trace: CurrentProfileDeleted gives
            // CurrentProfileDeleted. An unknown flag gives the same value as a real reset, so
            // handling written for CurrentProfileReset also runs for flags this map does not know.
            switch (responseFlag)
            {
                case com.cyrodor.galaxie.api.proto.GResponseFlag.Enum.CurrentProfileDeleted:
                    return ResponseError.CurrentProfileDeleted;
                case com.cyrodor.galaxie.api.proto.GResponseFlag.Enum.CurrentProfileReset:
                    return ResponseError.CurrentProfileReset;
            }

            // Reached by any response flag other than the two named cases.
            return ResponseError.CurrentProfileReset;
        }

        /// <summary>
        /// An unknown session flag is reported as HasTemporaryProfile.
        /// </summary>
        public static SessionProperties ToGalaxieSessionProperties(com.cyrodor.galaxie.api.proto.GSessionFlag.Enum sessionFlag)
        {
            // Each named wire flag maps to the app flag of the same name. Because an unknown flag
            // becomes HasTemporaryProfile, a caller reacting to that property also reacts to any
            // flag added to the wire enum without a case here. Adding a case is the only way to
            // keep a new flag distinct.
            switch (sessionFlag)
            {
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.NoOperator:
                    return SessionProperties.NoOperator;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.CurrentAccountUnlinked:
                    return SessionProperties.CurrentAccountUnlinked;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.CurrentAccountChanged:
                    return SessionProperties.CurrentAccountChanged;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.SubscriptionPlanChanged:
                    return SessionProperties.SubscriptionPlanChanged;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.HasTemporaryProfile:
                    return SessionProperties.HasTemporaryProfile;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.MailingListSelectionRequired:
                    return SessionProperties.MailingListSelectionRequired;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.AgreementsApprovalRequired:
                    return SessionProperties.AgreementsApprovalRequired;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.ProductRegistrationRequired:
                    return SessionProperties.ProductRegistrationRequired;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.PreauthorizationAvailable:
                    return SessionProperties.PreauthorizationAvailable;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.HasExclusivityAvailable:
                    return SessionProperties.HasExclusivityAvailable;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.LegacyStoreMergeRequestRequired:
                    return SessionProperties.LegacyStoreMergeRequestRequired;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.RedeemPromotionCodeSuggested:
                    return SessionProperties.RedeemPromotionCodeSuggested;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.SelectFileFormatRequired:
                    return SessionProperties.SelectFileFormatRequired;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.HasFreeBandwidthPlan:
                    return SessionProperties.HasFreeBandwidthPlan;
                case com.cyrodor.galaxie.api.proto.GSessionFlag.Enum.HasValidCyrodorEmail:
                    return SessionProperties.HasValidCyrodorEmail;
                default:
                    return SessionProperties.HasTemporaryProfile;
            }
        }

        /// <summary>
        /// The names differ across the boundary: BasicFree maps to Basic and PremiumUnadvertised to
        /// Premium. Both the obsolete no-plan value and any unknown value give None.
        /// </summary>
        public static SubscriptionPlan ToGalaxieSubscriptionPlan(com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum subscriptionPlan)
        {
            // Five wire plans have cases, and the rest reach the default below. Trace:
            // PremiumTrial maps to PremiumTrial unchanged, and PremiumUnadvertised yields Premium.
            // Code comparing app plans therefore never sees the wire names. A None result may come
            // from NoPlan_OBSOLETE or from an unnamed wire value, and the two cannot be told apart
            // afterwards.
            switch (subscriptionPlan)
            {
                case com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.BasicFree:
                    return SubscriptionPlan.Basic;
                case com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.Guest:
                    return SubscriptionPlan.Guest;
                case com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.NoPlan_OBSOLETE:
                    return SubscriptionPlan.None;
                case com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.PremiumUnadvertised:
                    return SubscriptionPlan.Premium;
                case com.cyrodor.galaxie.api.proto.GSubscriptionPlan.Enum.PremiumTrial:
                    return SubscriptionPlan.PremiumTrial;

                default:
                    return SubscriptionPlan.None;
            }
        }

        /// <summary>
        /// Several names differ: Sd3_Partner maps to Cms, PremiumTrial to CyrodorTrial, and
        /// PromotionCode to PromoCode. Unknown values give None.
        /// </summary>
        public static SubscriptionType ToGalaxieSubscriptionType(com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum subscriptionType)
        {
            // Besides the renames in the summary, OperatorSSO becomes OperatorSso, which differs
            // only in letter case. Searching either enum by the other's spelling misses it. The
            // wire None and any unknown value both give None, so a None result does not show
            // whether the wire sent None or something unlisted.
            switch (subscriptionType)
            {
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.OperatorSSO:
                    return SubscriptionType.OperatorSso;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.OperatorAccount:
                    return SubscriptionType.OperatorAccount;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.Watermark:
                    return SubscriptionType.Watermark;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.GracePeriod:
                    return SubscriptionType.GracePeriod;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.InternalStore:
                    return SubscriptionType.InternalStore;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.AdobePass:
                    return SubscriptionType.AdobePass;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.AppStore:
                    return SubscriptionType.AppStore;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.Playstore:
                    return SubscriptionType.PlayStore;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.PremiumTrial:
                    return SubscriptionType.CyrodorTrial;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.Sd3_Partner:
                    return SubscriptionType.Cms;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.Guest:
                    return SubscriptionType.Guest;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.None:
                    return SubscriptionType.None;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.PromotionCode:
                    return SubscriptionType.PromoCode;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.OperatorDevice: 
                    return SubscriptionType.OperatorDevice;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.SecuredToken:
                    return SubscriptionType.SecuredToken;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.Anonymous:
                    return SubscriptionType.Anonymous;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.Preauthorized:
                    return SubscriptionType.Preauthorized;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.OperatorOAuth:
                    return SubscriptionType.OperatorOAuth;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.Softslate:
                    return SubscriptionType.Softslate;
                case com.cyrodor.galaxie.api.proto.GSubscriptionType.Enum.Recurly:
                    return SubscriptionType.Recurly;

                default:
                    return SubscriptionType.None;
            }
        }

        /// <summary>
        /// Unknown tag codes read as NoVibesFound.
        /// </summary>
        public static TagCode ToGalaxieTagCode(com.cyrodor.galaxie.api.proto.GVibeCategoryTagCode.Enum tagCode)
        {
            // AllGoodVibes and MaxTagSelected pass through by name. NoVibesFound is both a real
            // case and the fallback, so a caller cannot tell a real NoVibesFound from a tag code
            // this switch does not list.
            switch (tagCode)
            {
                case com.cyrodor.galaxie.api.proto.GVibeCategoryTagCode.Enum.AllGoodVibes:
                    return TagCode.AllGoodVibes;
                case com.cyrodor.galaxie.api.proto.GVibeCategoryTagCode.Enum.NoVibesFound:
                    return TagCode.NoVibesFound;
                case com.cyrodor.galaxie.api.proto.GVibeCategoryTagCode.Enum.MaxTagSelected:
                    return TagCode.MaxTagSelected;
                default:
                    return TagCode.NoVibesFound;
            }
        }

        /// <summary>
        /// An unknown trial status is reported as HasBeenCanceledByUser.
        /// </summary>
        public static TrialAccessStatus ToGalaxieTrialAccessStatus(com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum status)
        {
            // HasBeenCanceledByUser serves as both a real status and the fallback. Trace:
            // HasStarted reads as HasStarted. An unnamed wire status reads as
            // HasBeenCanceledByUser, so any logic keyed on that status also runs for statuses this
            // map does not name.
            switch (status)
            {
                case com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HasAccess:
                    return TrialAccessStatus.HasAccess;
                case com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.IncompatibleSubscriptionPlan:
                    return TrialAccessStatus.IncompatibleSubscriptionPlan;
                case com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HasBeenCanceledByUser:
                    return TrialAccessStatus.HasBeenCanceledByUser;
                case com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HasBeenInPreviousSubscription:
                    return TrialAccessStatus.HasBeenInPreviousSubscription;
                case com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HasEnded:
                    return TrialAccessStatus.HasEnded;
                case com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.HasStarted:
                    return TrialAccessStatus.HasStarted;
                case com.cyrodor.galaxie.api.proto.GTrialAccessStatus.Enum.NotOfferedByOperator:
                    return TrialAccessStatus.NotOfferedByOperator;
                default:
                    return TrialAccessStatus.HasBeenCanceledByUser;
            }
        }

        /// <summary>
        /// Reverse of ToGalaxieAudioQuality, with the same three cases and the same Normal
        /// fallback, so Normal, High and Ultra round-trip in both directions. An app value outside
        /// those three, such as an integer cast into AudioQuality, is sent as Normal. Nothing
        /// signals that the requested quality was changed.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GAudioQuality.Enum ToProtoAudioQuality(AudioQuality audioQuality)
        {
            switch (audioQuality)
            {
                case AudioQuality.Normal:
                    return com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.Normal;
                case AudioQuality.High:
                    return com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.High;
                case AudioQuality.Ultra:
                    return com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.Ultra;
                default:
                    return com.cyrodor.galaxie.api.proto.GAudioQuality.Enum.Normal;
            }
        }

        /// <summary>
        /// Unknown app events are sent as PlayTrack.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GEventType.Enum ToProtoEventType(HistoryItem.EventType eventType)
        {
            // Each of the twelve app events maps by name to the wire event of the same name.
            // Trace: TuneAlbum sent here arrives as TuneAlbum. An unnamed app value is sent as
            // PlayTrack and reads back as PlayTrack, so the original value is lost after one trip.
            switch (eventType)
            {
                case HistoryItem.EventType.PlayTrack:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.PlayTrack;
                case HistoryItem.EventType.TuneArtist:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneArtist;
                case HistoryItem.EventType.TuneChannel:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneChannel;
                case HistoryItem.EventType.TuneVibeChannel:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneVibeChannel;
                case HistoryItem.EventType.TuneTrack:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneTrack;
                case HistoryItem.EventType.TuneAlbum:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneAlbum;
                case HistoryItem.EventType.PlayVideo:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.PlayVideo;
                case HistoryItem.EventType.TuneVideoPlaylist:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneVideoPlaylist;
                case HistoryItem.EventType.TuneUserVideoPlaylist:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneUserVideoPlaylist;
                case HistoryItem.EventType.TuneFavoriteVideos:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.TuneFavoriteVideos;
                case HistoryItem.EventType.PlayConcert:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.PlayConcert;
                case HistoryItem.EventType.PlayKaraoke:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.PlayKaraoke;
                default:
                    return com.cyrodor.galaxie.api.proto.GEventType.Enum.PlayTrack;
            }
        }

        /// <summary>
        /// Returns null for any feature with no wire name, including None, AdsPrerollPeriod and
        /// HoneymoonPeriod, so callers must check before adding the result to a message. Each call
        /// builds a new GFeature.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GFeature ToProtoFeature(Feature featureType)
        {
            // The match is on the app value, and each case sets only the name of the new GFeature.
            // Trace: Feature.FreeMode gives a GFeature named "FREE_MODE", and ToSKFeature maps
            // "FREE_MODE" back to FreeMode. All eleven features with a case here round-trip
            // through ToSKFeature only while both string tables spell every name identically.
            switch (featureType)
            {
                case Feature.KaraokeShowAlbumCover:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "KARAOKE_ALBUM_COVERS" };
                case Feature.KaraokeShowMinimalInTheStyleOf:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "KARAOKE_MINIMAL_IN_STYLE_OF" };
                case Feature.KaraokePaymentMode:
                    // This wire name is lower case, unlike the others. ToSKFeature matches it
                    // exactly, so the two tables must stay in step.
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "payment_mode" };
                case Feature.FreeMode:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "FREE_MODE" };
                case Feature.AdsBanner:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "ADS_BANNER" };
                case Feature.AdsPreroll:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "ADS_PREROLL" };
                case Feature.LeadVocalUnavailable:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "LEAD_VOCAL_UNAVAILABLE" };
                case Feature.VideoBackgroundDisabled:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "VIDEO_BACKGROUND_DISABLED" };
                case Feature.MyPreferences:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "MY_PREFERENCES" };
                case Feature.MyHistory:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "MY_HISTORY" };
                case Feature.LimitedSongQueue:
                    return new com.cyrodor.galaxie.api.proto.GFeature { name = "LIMITED_SONG_QUEUE" };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reverse of ToGalaxieLikeableType, with the same five cases and the same Artist fallback.
        /// The five named types round-trip, and any other value becomes Artist in both directions.
        /// A request built from an unnamed app type therefore addresses the artist type on the
        /// wire.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GLikeableType.Enum ToProtoLikeableType(LikeableType likeableType)
        {
            switch (likeableType)
            {
                case LikeableType.Artist:
                    return com.cyrodor.galaxie.api.proto.GLikeableType.Enum.Artist;
                case LikeableType.Track:
                    return com.cyrodor.galaxie.api.proto.GLikeableType.Enum.Track;
                case LikeableType.Channel:
                    return com.cyrodor.galaxie.api.proto.GLikeableType.Enum.Channel;
                case LikeableType.Concert:
                    return com.cyrodor.galaxie.api.proto.GLikeableType.Enum.Concert;
                case LikeableType.KaraokeSong:
                    return com.cyrodor.galaxie.api.proto.GLikeableType.Enum.KaraokeSong;
                default:
                    return com.cyrodor.galaxie.api.proto.GLikeableType.Enum.Artist;
            }
        }

        /// <summary>
        /// Unsetted has no wire value of its own, so it is sent as Unspecified. Reading it back
        /// gives Unspecified, not Unsetted.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GLikeStatus.Enum ToProtoLikeStatus(LikeStatus status)
        {
            // Three inputs share the wire value Unspecified: Unspecified itself, Unsetted, and any
            // unnamed value. Only Banned and Liked are sent as something else, so the wire cannot
            // carry the difference between Unsetted and Unspecified.
            switch (status)
            {
                case LikeStatus.Banned:
                    return com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.Banned;
                case LikeStatus.Liked:
                    return com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.Liked;
                case LikeStatus.Unspecified:
                    return com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.Unspecified;
                case LikeStatus.Unsetted:
                    return com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.Unspecified;
                default:
                    return com.cyrodor.galaxie.api.proto.GLikeStatus.Enum.Unspecified;
            }
        }

        /// <summary>
        /// info must not be null. The list name goes through the same map as
        /// ToProtoMailingListType.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GMarketingMailingListSubcriptionInfo ToProtoMailingListInfo(global::Communication.Galaxie.Request.Parameters.MailingListInfo info) {
            // Builds a new message on each call and sets two fields. Trace: info with IsSubscribed
            // true and MailingList KaraokeNewsletter gives isSubscribed true and
            // marketing_mailing_list_name KaraokeNewsletter. A null info throws when IsSubscribed
            // is read, before any field is set.
            return new com.cyrodor.galaxie.api.proto.GMarketingMailingListSubcriptionInfo {
                isSubscribed = info.IsSubscribed,
                marketing_mailing_list_name = ToProtoMailingListType(info.MailingList)
            };
        }

        /// <summary>
        /// Reverse of ToGalaxieMailingListType, with the same five cases and the same fallback. It
        /// is static, so ToProtoMailingListInfo, which is also static, can call it without an
        /// instance.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum ToProtoMailingListType(MailingListType type)
        {
            switch (type)
            {
                case MailingListType.GalaxieNewsletter:
                    return com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GalaxieNewsletter;
                case MailingListType.GalaxieSpecialOffers:
                    return com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GalaxieSpecialOffers;
                case MailingListType.Sd3RdPartyNewAndOffers:
                    return com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.Sd3RdPartyNewAndOffers;
                case MailingListType.KaraokeNewsletter:
                    return com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.KaraokeNewsletter;
                case MailingListType.KaraokeSpecialOffers:
                    return com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.KaraokeSpecialOffers;
                default:
                    return com.cyrodor.galaxie.api.proto.GMarketingMailingListName.Enum.GalaxieSpecialOffers;
            }
        }

        /// <summary>
        /// An unlisted action is sent as SkipError.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum ToProtoNextTracksAction(NextTrackAction action)
        {
            // Each of the eight app actions maps to the wire action of the same name. An unlisted
            // action is not rejected: it still produces a request, which carries the same value as
            // a real SkipError. The server cannot tell the two apart.
            switch (action)
            {
                case NextTrackAction.BanAlbum:
                    return com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.BanAlbum;
                case NextTrackAction.BanArtist:
                    return com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.BanArtist;
                case NextTrackAction.BanTrack:
                    return com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.BanTrack;
                case NextTrackAction.Next:
                    return com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.Next;
                case NextTrackAction.Skip:
                    return com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.Skip;
                case NextTrackAction.SkipError:
                    return com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.SkipError;
                case NextTrackAction.SkipNotPlayed:
                    return com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.SkipNotPlayed;
                case NextTrackAction.SmartTune:
                    return com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.SmartTune;
                default:
                    return com.cyrodor.galaxie.api.proto.GNextSongActionType.Enum.SkipError;
            }
        }

        /// <summary>
        /// An unlisted page action is sent as Previous.
        /// </summary>
        public static com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum ToProtoPaginatedListPagesAction(global::Communication.Galaxie.ChangePageAction action)
        {
            // Only three actions have cases. Trace: Next gives Next and Current gives Current. An
            // unnamed value gives Previous, the same as a real Previous. The case labels name
            // ChangePageAction without a namespace. They resolve through the enclosing
            // Communication.Galaxie namespace to the same type as the fully qualified parameter.
            switch(action) {
                case ChangePageAction.Previous:
                    return com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum.Previous;
                case ChangePageAction.Next:
                    return com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum.Next;
                case ChangePageAction.Current:
                    return com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum.Current;
                default:
                    return com.cyrodor.galaxie.api.proto.GetPaginatedListPagesRequest.Action.Enum.Previous;
            }
        }

        /// <summary>
        /// time_played uses the same invariant "yyyy-MM-ddTHH:mm:ss" form as client_time, with no
        /// zone. Both durations are in seconds, going by the field names. The mix, theme and access
        /// values go through ProtobufUtil's maps, not this instance's.
        /// </summary>
        public static KaraokeLogStreamingPlayRequest.StreamingPlayEvent ToProtoStreamingPlayEvent(LogPlayItem item) {
            // Being static, this method has no instance through which to reach this class's own
            // ToProtoMixType, ToProtoThemeType and ToProtoAssetAccess, which are instance members.
            // Ids and durations are assigned with no conversion. In the format, T is copied
            // literally and HH is a two-digit 24-hour hour, so a 9:05:03 pm start ends in
            // "T21:05:03". Fractional seconds are dropped, so two plays in the same second share a
            // time_played. A null item throws on its first property read.
            return new KaraokeLogStreamingPlayRequest.StreamingPlayEvent() {
                requested_mix_type = ProtobufUtil.ToProtoMixType(item.MixTypeRequested),
                requested_theme = ProtobufUtil.ToProtoThemeType(item.ThemeRequested),
                mix_type = ProtobufUtil.ToProtoMixType(item.MixType),
                theme = ProtobufUtil.ToProtoThemeType(item.Theme),
                asset_access = ProtobufUtil.ToProtoAssetAccess(item.KaraokeAssetAccess),
                duration_played_sec = item.DurationPlayed,
                duration_karaoke_sec = item.SongDuration,
                karaoke_id = item.SongId,
                time_played = item.StartTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
            };
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and the wire names mix upper and lower case
        /// ("payment_mode" against "FREE_MODE"). An unknown name gives Feature.None. A null
        /// featureType throws.
        /// </summary>
        public static Feature ToSKFeature(com.cyrodor.galaxie.api.proto.GFeature featureType)
        {
            // Trace: a GFeature named "payment_mode" gives KaraokePaymentMode, but "PAYMENT_MODE"
            // or "Free_Mode" gives Feature.None. A GFeature whose name is null matches no case,
            // because a C# string switch does not compare null equal to any non-null constant, so
            // it also returns None instead of throwing.
            switch (featureType.name)
            {
                case "KARAOKE_ALBUM_COVERS":
                    return Feature.KaraokeShowAlbumCover;
                case "KARAOKE_MINIMAL_IN_STYLE_OF":
                    return Feature.KaraokeShowMinimalInTheStyleOf;
                case "payment_mode":
                    return Feature.KaraokePaymentMode;
                case "FREE_MODE":
                    return Feature.FreeMode;
                case "ADS_BANNER":
                    return Feature.AdsBanner;
                case "ADS_PREROLL":
                    return Feature.AdsPreroll;
                // These two names can be read from the wire, but ToProtoFeature has no case for
                // them, so they never round-trip back.
                case "ads_preroll_period":
                    return Feature.AdsPrerollPeriod;
                case "honeymoon_period":
                    return Feature.HoneymoonPeriod;
                case "LEAD_VOCAL_UNAVAILABLE":
                    return Feature.LeadVocalUnavailable;
                case "VIDEO_BACKGROUND_DISABLED":
                    return Feature.VideoBackgroundDisabled;
                case "MY_PREFERENCES":
                    return Feature.MyPreferences;
                case "MY_HISTORY":
                    return Feature.MyHistory;
                case "LIMITED_SONG_QUEUE":
                    return Feature.LimitedSongQueue;
            }

            // Reached by any name without a case. ToProtoFeature turns Feature.None into null, so
            // a feature read as None cannot be sent back. The caller gets the same None for an
            // unknown name, an empty name or a null name.
            return Feature.None;
        }

        /// <summary>
        /// Log rendering entry point. It starts with no indent. A null message throws when its type
        /// is read.
        /// </summary>
        public static string ToStringFormat(IExtensible protoData) {
            // The empty prefix makes the top-level header start at column zero, right after the
            // leading line break. Deeper blocks get their indent from the recursive calls, not
            // from this call. The result is meant for logs and is not a format that any code here
            // parses back.
            return ToStringFormat(protoData, "");
        }

        /// <summary>
        /// Must mirror ToGalaxieDataOption case for case. An option missing from either switch
        /// silently turns into AlbumArtists instead of failing.
        /// </summary>
        public virtual com.cyrodor.galaxie.api.proto.GDataOption.Enum ToProtoDataOption(DataOption option)
        {
            // This map is an instance method and virtual, while ToGalaxieDataOption is static. A
            // subclass that overrides this map changes how options are sent, but not how they are
            // read back, so the two directions can drift apart within one subclass. ToProtoParam
            // calls this map for each option in a paged request.
            switch (option)
            {
                case DataOption.AlbumReview:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumReview;
                case DataOption.AlbumYear:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumYear;
                case DataOption.AlbumLabel:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumLabel;
                case DataOption.AlbumTrackCount:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumTrackCount;
                case DataOption.AlbumArtists:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumArtists;
                case DataOption.AlbumLikeStatus:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumLikeStatus;
                case DataOption.ArtistBio:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistBio;
                case DataOption.ArtistRelatedArtists:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedArtists;
                case DataOption.ArtistChannels:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistChannels;
                case DataOption.ArtistLikeStatus:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistLikeStatus;
                case DataOption.ArtistVideoCount:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistVideoCount;
                case DataOption.ArtistSearchLink:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistSearchLink;
                case DataOption.ArtistRelatedKaraokeCount:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedKaraokeCount;
                case DataOption.ArtistRelatedKaraokePackCount:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedKaraokePackCount;
                case DataOption.ArtistRelatedKaraokeIds:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedKaraokeIds;
                case DataOption.ArtistRelatedKaraokePackIds:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistRelatedKaraokePackIds;
                case DataOption.ChannelDescription:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelDescription;
                case DataOption.ChannelShortDescription:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelShortDescription;
                case DataOption.ChannelArtistsDescription:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelArtistsDescription;
                case DataOption.ChannelProgrammer:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelProgrammer;
                case DataOption.ChannelFavoritesSummary:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelFavoritesSummary;
                case DataOption.ChannelRecentTracks:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelRecentTracks;
                case DataOption.ChannelGenre:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelGenre;
                case DataOption.ChannelLikeStatus:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelLikeStatus;
                case DataOption.ChannelSmartStatus:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelSmartStatus;
                case DataOption.ChannelIsSmartEnabled:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIsSmartEnabled;
                case DataOption.CurrentChannel:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.CurrentChannel;
                case DataOption.VibeChannelTags:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VibeChannelTags;
                case DataOption.VideoArtists:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoArtists;
                case DataOption.VideoLikeStatus:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoLikeStatus;
                case DataOption.VideoCoverSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoCoverSmall;
                case DataOption.VideoCoverMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoCoverMedium;
                case DataOption.VideoCoverLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoCoverLarge;
                case DataOption.VideoPlaylistCoverSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoPlaylistCoverSmall;
                case DataOption.VideoPlaylistCoverMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoPlaylistCoverMedium;
                case DataOption.VideoPlaylistCoverLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VideoPlaylistCoverLarge;
                case DataOption.GenreChannels:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreChannels;
                case DataOption.TrackArtists:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackArtists;
                case DataOption.TrackAlbum:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackAlbum;
                case DataOption.TrackLikeStatus:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackLikeStatus;
                case DataOption.TrackLyricsAvailability:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackLyricsAvailability;
                case DataOption.TrackSearchLink:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.TrackSearchLink;
                case DataOption.ProfileFavoritesSummary:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProfileFavoritesSummary;
                case DataOption.AlbumCoverSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverSmall;
                case DataOption.AlbumCoverMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverMedium;
                case DataOption.AlbumCoverLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverLarge;
                case DataOption.AlbumCoverBorderSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverBorderSmall;
                case DataOption.AlbumCoverBorderMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverBorderMedium;
                case DataOption.AlbumCoverBorderLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumCoverBorderLarge;
                case DataOption.ArtistPicSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicSmall;
                case DataOption.ArtistPicMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicMedium;
                case DataOption.ArtistPicLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicLarge;
                case DataOption.ArtistPicBorderSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicBorderSmall;
                case DataOption.ArtistPicBorderMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicBorderMedium;
                case DataOption.ArtistPicBorderLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ArtistPicBorderLarge;
                case DataOption.ChannelIconSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIconSmall;
                case DataOption.ChannelIconMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIconMedium;
                case DataOption.ChannelIconLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIconLarge;
                case DataOption.ChannelIconLargeWide:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ChannelIconLargeWide;
                case DataOption.GenreIconSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconSmall;
                case DataOption.GenreIconMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconMedium;
                case DataOption.GenreIconLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconLarge;
                case DataOption.GenreIconLabelSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconLabelSmall;
                case DataOption.GenreIconLabelMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconLabelMedium;
                case DataOption.GenreIconLabelLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreIconLabelLarge;
                case DataOption.GenreSilhouetteSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreSilhouetteSmall;
                case DataOption.GenreSilhouetteMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreSilhouetteMedium;
                case DataOption.GenreSilhouetteLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.GenreSilhouetteLarge;
                case DataOption.ProgrammerPicBorderSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicBorderSmall;
                case DataOption.ProgrammerPicBorderMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicBorderMedium;
                case DataOption.ProgrammerPicBorderLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicBorderLarge;
                case DataOption.ProgrammerPicSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicSmall;
                case DataOption.ProgrammerPicMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicMedium;
                case DataOption.ProgrammerPicLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerPicLarge;
                case DataOption.ProgrammerChannels:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerChannels;
                case DataOption.ProgrammerFavoriteBands:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerFavoriteBands;
                case DataOption.ProgrammerInfluences:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerInfluences;
                case DataOption.ProgrammerInterests:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerInterests;
                case DataOption.ProgrammerShortDescription:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProgrammerShortDescription;
                case DataOption.ProviderLogoColorSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoColorSmall;
                case DataOption.ProviderLogoColorMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoColorMedium;
                case DataOption.ProviderLogoColorLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoColorLarge;
                case DataOption.ProviderLogoWhiteSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoWhiteSmall;
                case DataOption.ProviderLogoWhiteMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoWhiteMedium;
                case DataOption.ProviderLogoWhiteLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderLogoWhiteLarge;
                case DataOption.ConcertArtists:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertArtists;
                case DataOption.ConcertFeaturedArtists:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertFeaturedArtists;
                case DataOption.ConcertCoverLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverLarge;
                case DataOption.ConcertCoverMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverMedium;
                case DataOption.ConcertCoverPortraitLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverPortraitLarge;
                case DataOption.ConcertCoverPortraitMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverPortraitMedium;
                case DataOption.ConcertCoverPortraitSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverPortraitSmall;
                case DataOption.ConcertCoverSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertCoverSmall;
                case DataOption.ConcertLikeStatus:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertLikeStatus;
                case DataOption.ConcertWatchedInfo:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ConcertWatchedInfo;
                case DataOption.PairingQrCodeSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.PairingQrCodeSmall;
                case DataOption.PairingQrCodeMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.PairingQrCodeMedium;
                case DataOption.PairingQrCodeLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.PairingQrCodeLarge;
                case DataOption.VibeCategoryIconSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VibeCategoryIconSmall;
                case DataOption.VibeCategoryIconMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VibeCategoryIconMedium;
                case DataOption.VibeCategoryIconLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.VibeCategoryIconLarge;
                case DataOption.KaraokeArtists:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeArtists;
                case DataOption.KaraokeLikeStatus:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeLikeStatus;
                case DataOption.KaraokePurchaseStatus:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePurchaseStatus;
                case DataOption.KaraokeSample:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeSample;
                case DataOption.KaraokePackKaraokes:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePackKaraokes;
                case DataOption.KaraokePackSavings:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePackSavings;
                case DataOption.KaraokeRelatedKaraokePack:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeRelatedKaraokePack;
                case DataOption.KaraokePackPosterArtSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePackPosterArtSmall;
                case DataOption.KaraokePackPosterArtLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePackPosterArtLarge;
                case DataOption.KaraokePreviewMimeTypeLink:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePreviewMimeTypeLink;
                case DataOption.ProviderBackgroundSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderBackgroundSmall;
                case DataOption.ProviderBackgroundMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderBackgroundMedium;
                case DataOption.ProviderBackgroundLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderBackgroundLarge;
                case DataOption.ProviderChannelsHaveNumbers:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ProviderChannelsHaveNumbers;
                case DataOption.PreauthorizedOfferSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.PreauthorizedOfferSmall;
                case DataOption.PreauthorizedOfferMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.PreauthorizedOfferMedium;
                case DataOption.PreauthorizedOfferLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.PreauthorizedOfferLarge;
                case DataOption.ObsoleteSongLyrics:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.ObsoleteSongLyrics;
                case DataOption.OperatorLogoSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.OperatorLogoSmall;
                case DataOption.OperatorLogoMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.OperatorLogoMedium;
                case DataOption.OperatorLogoLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.OperatorLogoLarge;
                case DataOption.KaraokePartyMixCoverSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePartyMixCoverSmall;
                case DataOption.KaraokePartyMixCoverMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePartyMixCoverMedium;
                case DataOption.KaraokePartyMixCoverLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokePartyMixCoverLarge;
                case DataOption.KaraokeFilterArtSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeFilterArtSmall;
                case DataOption.KaraokeFilterArtMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeFilterArtMedium;
                case DataOption.KaraokeFilterArtLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeFilterArtLarge;
                case DataOption.KaraokeHeaderFilterArtSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderFilterArtSmall;
                case DataOption.KaraokeHeaderFilterArtMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderFilterArtMedium;
                case DataOption.KaraokeHeaderFilterArtLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderFilterArtLarge;
                case DataOption.KaraokeHeaderPartyMixSmall:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderPartyMixSmall;
                case DataOption.KaraokeHeaderPartyMixMedium:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderPartyMixMedium;
                case DataOption.KaraokeHeaderPartyMixLarge:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.KaraokeHeaderPartyMixLarge;
                // An unnamed DataOption is sent as AlbumArtists. Inside ToProtoParam that adds an
                // AlbumArtists entry to data_option for each such value. A list with two unnamed
                // options therefore sends AlbumArtists twice.
                default:
                    return com.cyrodor.galaxie.api.proto.GDataOption.Enum.AlbumArtists;
            }
        }

        /// <summary>
        /// The karaoke list has ArtistAlphabetical but no NaturalOrder, so NaturalOrder falls back
        /// to Alphabetical here.
        /// </summary>
        public virtual KaraokeGetListRequest.GSortCriteria.Enum ToProtoKaraokeSortCriteria(SortCriteria criteria)
        {
            // Trace: ArtistAlphabetical is sent as ArtistAlphabetical here, while
            // ToProtoSortCriteria, which builds generic paged lists, turns it into Alphabetical.
            // The same app value is sent differently depending on which request is built.
            // ArtistName, Genre, Language and any other unlisted criterion also fall back to
            // Alphabetical here.
            switch (criteria)
            {
                case SortCriteria.Alphabetical:
                    return KaraokeGetListRequest.GSortCriteria.Enum.Alphabetical;
                case SortCriteria.DateAdded:
                    return KaraokeGetListRequest.GSortCriteria.Enum.DateAdded;
                case SortCriteria.Popularity:
                    return KaraokeGetListRequest.GSortCriteria.Enum.Popularity;
                case SortCriteria.ReleaseYear:
                    return KaraokeGetListRequest.GSortCriteria.Enum.ReleaseYear;
                case SortCriteria.ArtistAlphabetical:
                    return KaraokeGetListRequest.GSortCriteria.Enum.ArtistAlphabetical;
                default:
                    return KaraokeGetListRequest.GSortCriteria.Enum.Alphabetical;
            }
        }

        /// <summary>
        /// DataType.KaraokeSong maps to the wire's Karaoke. Unknown types are sent as Album.
        /// </summary>
        public virtual com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum ToProtoMetadataType(DataType type)
        {
            // ToProtoQuery calls this twice, once for the parent and once for the child, so both
            // share the Album fallback. Trace: a query with parent Artist and an unnamed child
            // type goes out with parent_type Artist and child_type Album.
            switch (type)
            {
                case DataType.Album:
                    return com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.Album;
                case DataType.Artist:
                    return com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.Artist;
                case DataType.Channel:
                    return com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.Channel;
                case DataType.Track:
                    return com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.Track;
                case DataType.Related:
                    return com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.Related;
                case DataType.KaraokeSong:
                    return com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.Karaoke;
                default:
                    return com.cyrodor.galaxie.api.proto.GMetadataListQuery.Type.Enum.Album;
            }
        }

        /// <summary>
        /// option must not be null, because its sort fields are read first.
        /// </summary>
        public virtual com.cyrodor.galaxie.api.proto.GPaginatedListQueryParam ToProtoParam(PaginatedListOption option)
        {
            // client_time uses the invariant culture with a 24-hour clock and no zone or offset.
            // For example, a clock at 14:07:09 ends the value in "T14:07:09" whatever the device
            // locale is.
            com.cyrodor.galaxie.api.proto.GPaginatedListQueryParam paginatedListQueryParam = new com.cyrodor.galaxie.api.proto.GPaginatedListQueryParam
            {
                sort_order = ToProtoSortOrder(option.SortOrder),
                sort_criteria = ToProtoSortCriteria(option.SortCriteria),
                client_time = timeProvider.Now().ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
            };
            // Zero counts as "not given". In that case max_items_to_get is left as the generated
            // message built it, not set to 0.
            if (option.MaxItem != 0)
            {
                // Only exactly 0 means "not given". A negative MaxItem is nonzero, so it is
                // assigned as is, with no range check.
                paginatedListQueryParam.max_items_to_get = option.MaxItem;
            }
            // Same rule as MaxItem: a page size of 0 leaves the field untouched.
            if (option.PageSize != 0)
            {
                // Trace: PageSize 25 sets page_size to 25. PageSize 0 leaves page_size at whatever
                // the newly built message already holds. A negative page size is assigned like any
                // other nonzero value.
                paginatedListQueryParam.page_size = option.PageSize;
            }
            // A null option list is allowed and adds nothing. Duplicates are added as often as
            // they appear, in list order.
            if (option.DataOption != null)
            {
                // The list is enumerated once. An empty list adds nothing, just like a null list.
                // Each entry becomes one wire option, so a list of three options adds three
                // entries to data_option.
                foreach (DataOption current in option.DataOption)
                {
                    // Each option goes through the virtual map, so an override changes every paged
                    // request built here.
                    paginatedListQueryParam.data_option.Add(ToProtoDataOption(current));
                }
            }
            // The returned message has no filter. ToProtoQuery sets param.filter after this
            // returns, and any other caller gets the filter field as the generated message left
            // it.
            return paginatedListQueryParam;
        }

        /// <summary>
        /// Must stay case for case with ToGalaxiePlatform. Unknown values are sent as Web.
        /// </summary>
        public virtual com.cyrodor.galaxie.api.proto.GPlatform.Enum ToProtoPlatform(PlatformType platformType)
        {
            // This is the reverse of ToGalaxiePlatform with the same names and the same Web
            // fallback. Trace: WebBusiness is sent as WebBusiness and reads back as WebBusiness.
            // This map is virtual while the reading map is static, so an override here changes
            // only the sending direction.
            switch (platformType)
            {
                case PlatformType.Ipad:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Ipad;
                case PlatformType.Iphone:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Iphone;
                case PlatformType.Android:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Android;
                case PlatformType.AndroidTablet:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.AndroidTablet;
                case PlatformType.DreamGallery:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.DreamGallery;
                case PlatformType.GalaxieWebsite:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.GalaxieWebsite;
                case PlatformType.Mediaroom:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Mediaroom;
                case PlatformType.Metrological:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Metrological;
                case PlatformType.Web:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Web;
                case PlatformType.Arris:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Arris;
                case PlatformType.Espial:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Espial;
                case PlatformType.SmartTvDemo:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.SmartTvDemo;
                case PlatformType.PseudoGenerator:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.PseudoGenerator;
                case PlatformType.Sonos:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Sonos;
                case PlatformType.Watermark:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Watermark;
                case PlatformType.Tivo:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Tivo;
                case PlatformType.Embed:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Embed;
                case PlatformType.SellezoUsb:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.SellezoUsb;
                case PlatformType.Adth:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Adth;
                case PlatformType.Chromecast:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Chromecast;
                case PlatformType.Teo:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Teo;
                case PlatformType.FuturePlatform1:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.FuturePlatform1;
                case PlatformType.FuturePlatform2:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.FuturePlatform2;
                case PlatformType.FuturePlatform3:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.FuturePlatform3;
                case PlatformType.WebBusiness:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.WebBusiness;
                default:
                    return com.cyrodor.galaxie.api.proto.GPlatform.Enum.Web;
            }
        }

        /// <summary>
        /// Unlisted search types are sent as KaraokeSong, not as a generic type.
        /// </summary>
        public virtual com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum ToProtoSearchAssetType(SearchType type)
        {
            // Seven search types have cases. Trace: VibeTag is sent as VibeTag. An unnamed
            // SearchType is sent as KaraokeSong, the same as a real KaraokeSong search, so the
            // server cannot tell the two apart.
            switch (type)
            {
                case SearchType.Video:
                    return com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.Video;
                case SearchType.Track:
                    return com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.Track;
                case SearchType.Artist:
                    return com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.Artist;
                case SearchType.Concert:
                    return com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.Concert;
                case SearchType.Channel:
                    return com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.Channel;
                case SearchType.VibeTag:
                    return com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.VibeTag;
                case SearchType.KaraokeSong:
                    return com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.KaraokeSong;
                default:
                    return com.cyrodor.galaxie.api.proto.GSearchAssetType.Enum.KaraokeSong;
            }
        }

        /// <summary>
        /// Unlisted fields search by Title.
        /// </summary>
        public virtual com.cyrodor.galaxie.api.proto.GSearchField.Enum ToProtoSearchFieldType(SearchField searchField)
        {
            // Four fields map by name. Trace: SearchField.Lyrics gives Lyrics, and an unnamed
            // field gives Title, the same as a real Title search.
            switch (searchField)
            {
                case SearchField.Title:
                    return com.cyrodor.galaxie.api.proto.GSearchField.Enum.Title;
                case SearchField.Artists:
                    return com.cyrodor.galaxie.api.proto.GSearchField.Enum.Artists;
                case SearchField.Lyrics:
                    return com.cyrodor.galaxie.api.proto.GSearchField.Enum.Lyrics;
                case SearchField.Name:
                    return com.cyrodor.galaxie.api.proto.GSearchField.Enum.Name;
                default:
                    return com.cyrodor.galaxie.api.proto.GSearchField.Enum.Title;
            }
        }

        /// <summary>
        /// Only these five criteria exist for generic lists. ArtistAlphabetical, ArtistName, Genre
        /// and Language all fall back to Alphabetical.
        /// </summary>
        public virtual com.cyrodor.galaxie.api.proto.GSortCriteria.Enum ToProtoSortCriteria(SortCriteria criteria)
        {
            // ToProtoParam calls this map, so every paged query built by this class goes through
            // it. Trace: ArtistAlphabetical gives Alphabetical here, while
            // ToProtoKaraokeSortCriteria and ToProtoKaraokeArtistSortCriteria keep it as
            // ArtistAlphabetical. The sort a caller asks for can therefore change depending on
            // which request type is built.
            switch (criteria)
            {
                case SortCriteria.Alphabetical:
                    return com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.Alphabetical;
                case SortCriteria.DateAdded:
                    return com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.DateAdded;
                case SortCriteria.Popularity:
                    return com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.Popularity;
                case SortCriteria.NaturalOrder:
                    return com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.NaturalOrder;
                case SortCriteria.ReleaseYear:
                    return com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.ReleaseYear;
                default:
                    return com.cyrodor.galaxie.api.proto.GSortCriteria.Enum.Alphabetical;
            }
        }

        /// <summary>
        /// Any value other than the two listed is sent as Ascending.
        /// </summary>
        public virtual com.cyrodor.galaxie.api.proto.GSortOrder.Enum ToProtoSortOrder(SortOrder order)
        {
            // There is no default branch, so unmatched orders fall through to the return below.
            // Trace: Descending gives Descending. An unnamed order gives Ascending, which the wire
            // cannot tell apart from a real Ascending request.
            switch (order)
            {
                case SortOrder.Ascending:
                    return com.cyrodor.galaxie.api.proto.GSortOrder.Enum.Ascending;
                case SortOrder.Descending:
                    return com.cyrodor.galaxie.api.proto.GSortOrder.Enum.Descending;
            }

            // Reached by any sort order other than the two named cases.
            return com.cyrodor.galaxie.api.proto.GSortOrder.Enum.Ascending;
        }

        /// <summary>
        /// Unknown access values read as None, the same fallback used when sending.
        /// </summary>
        public KaraokeAssetAccess ToKaraokeAssetAccess(com.cyrodor.galaxie.api.proto.GAssetAccess.Enum assetAccess)
        {
            // This method reads no field, but it is an instance member, so a caller needs a
            // constructed instance, and thus a clock, to reach it. The five named values
            // round-trip with ToProtoAssetAccess. An unnamed wire value reads as None, the same as
            // a real None.
            switch (assetAccess)
            {
                case com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.None:
                    return KaraokeAssetAccess.None;
                case com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.InSubscription:
                    return KaraokeAssetAccess.InSubscription;
                case com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.Purchased:
                    return KaraokeAssetAccess.Purchased;
                case com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.Showcase:
                    return KaraokeAssetAccess.Showcase;
                case com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.Sample:
                    return KaraokeAssetAccess.Sample;
                default:
                    return KaraokeAssetAccess.None;
            }
        }

        /// <summary>
        /// Unknown mixes read as AMix, and the app's AMix is sent as the wire's Amix.
        /// </summary>
        public KaraokeMixType ToKaraokeMixType(com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum mixType)
        {
            // The wire names differ from the app names only in letter case: Amix, Cmix and Acmix
            // become AMix, CMix and ACMix. Trace: Cmix reads as CMix, and ToProtoMixType sends it
            // back as Cmix. An unknown wire mix reads as AMix and goes back out as Amix.
            switch (mixType)
            {
                case com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.Amix:
                    return KaraokeMixType.AMix;
                case com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.Cmix:
                    return KaraokeMixType.CMix;
                case com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.Acmix:
                    return KaraokeMixType.ACMix;
                default:
                    return KaraokeMixType.AMix;
            }
        }

        /// <summary>
        /// Anything but Animated reads as Black, the same fallback used when sending.
        /// </summary>
        public KaraokeThemeType ToKaraokThemeType(com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum themeType)
        {
            // There is no default. ThemeTypeBlack and any unnamed value both reach the Black
            // return below. The wire names carry a ThemeType prefix that the app names drop, so
            // searching by the app name alone misses the wire cases.
            switch (themeType)
            {
                case com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.ThemeTypeBlack:
                    return KaraokeThemeType.Black;
                case com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.ThemeTypeAnimated:
                    return KaraokeThemeType.Animated;
            }

            // Reached by any theme other than the two named cases.
            return KaraokeThemeType.Black;
        }

        /// <summary>
        /// The five named values map by name, and an unnamed app value is sent as None. It reads
        /// back as None through ToKaraokeAssetAccess, so the trip is stable, but the original value
        /// is lost.
        /// </summary>
        public com.cyrodor.galaxie.api.proto.GAssetAccess.Enum ToProtoAssetAccess(KaraokeAssetAccess assetAccess)
        {
            switch (assetAccess)
            {
                case KaraokeAssetAccess.None:
                    return com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.None;
                case KaraokeAssetAccess.InSubscription:
                    return com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.InSubscription;
                case KaraokeAssetAccess.Purchased:
                    return com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.Purchased;
                case KaraokeAssetAccess.Showcase:
                    return com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.Showcase;
                case KaraokeAssetAccess.Sample:
                    return com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.Sample;
                default:
                    return com.cyrodor.galaxie.api.proto.GAssetAccess.Enum.None;
            }
        }

        /// <summary>
        /// Artist lists know only Popularity and ArtistAlphabetical. Every other criterion becomes
        /// Popularity.
        /// </summary>
        public KaraokeArtistGetListRequest.GSortCriteria.Enum ToProtoKaraokeArtistSortCriteria(SortCriteria criteria)
        {
            // Only two criteria have cases. Trace: ArtistAlphabetical gives ArtistAlphabetical,
            // while plain Alphabetical is sent as Popularity rather than as any alphabetical sort.
            // A caller wanting names in order must pass ArtistAlphabetical.
            switch (criteria)
            {
                case SortCriteria.Popularity:
                    return KaraokeArtistGetListRequest.GSortCriteria.Enum.Popularity;
                case SortCriteria.ArtistAlphabetical:
                    return KaraokeArtistGetListRequest.GSortCriteria.Enum.ArtistAlphabetical;
            }

            // Reached by every criterion except Popularity and ArtistAlphabetical. That includes
            // DateAdded, ReleaseYear and NaturalOrder.
            return KaraokeArtistGetListRequest.GSortCriteria.Enum.Popularity;
        }

        /// <summary>
        /// ReleaseYear maps to the wire's Year. Anything unlisted, including Alphabetical and
        /// Popularity, becomes DateAdded.
        /// </summary>
        public LibraryGetListRequest.GSortCriteria.Enum ToProtoLibraryGetListSortCriteria(SortCriteria criteria)
        {
            // DateAdded is both a named case and the fallback, so a DateAdded request on the wire
            // may have started as any unlisted criterion, including NaturalOrder and
            // ArtistAlphabetical. Trace: Genre gives Genre, and Popularity gives DateAdded.
            switch (criteria)
            {
                case SortCriteria.ArtistName:
                    return LibraryGetListRequest.GSortCriteria.Enum.ArtistName;
                case SortCriteria.DateAdded:
                    return LibraryGetListRequest.GSortCriteria.Enum.DateAdded;
                case SortCriteria.Genre:
                    return LibraryGetListRequest.GSortCriteria.Enum.Genre;
                case SortCriteria.Language:
                    return LibraryGetListRequest.GSortCriteria.Enum.Language;
                case SortCriteria.ReleaseYear:
                    return LibraryGetListRequest.GSortCriteria.Enum.Year;
                default:
                    return LibraryGetListRequest.GSortCriteria.Enum.DateAdded;
            }
        }

        /// <summary>
        /// This is the reverse of ToKaraokeMixType, with the same three cases. An unnamed app mix
        /// is sent as Amix and reads back as AMix, so the fallbacks on the two sides agree.
        /// </summary>
        public com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum ToProtoMixType(KaraokeMixType mixType)
        {
            switch (mixType)
            {
                case KaraokeMixType.AMix:
                    return com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.Amix;
                case KaraokeMixType.CMix:
                    return com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.Cmix;
                case KaraokeMixType.ACMix:
                    return com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.Acmix;
                default:
                    return com.cyrodor.galaxie.api.proto.GKaraokeMixType.Enum.Amix;
            }
        }

        /// <summary>
        /// query.PaginatedListOptions must be non-null, because ToProtoParam reads it without a
        /// check.
        /// </summary>
        public com.cyrodor.galaxie.api.proto.GMetadataListQuery ToProtoQuery(QueryParam query)
        {
            // Trace: ParentType Artist and ChildType Track give parent_type Artist and child_type
            // Track, and parent_id is assigned from ParentId. param comes from ToProtoParam, which
            // stamps client_time at this moment. A null query throws when its first property is
            // read.
            com.cyrodor.galaxie.api.proto.GMetadataListQuery gMetadataListQuery = new com.cyrodor.galaxie.api.proto.GMetadataListQuery
            {
                parent_type = ToProtoMetadataType(query.ParentType),
                parent_id = query.ParentId,
                child_type = ToProtoMetadataType(query.ChildType),
                param = ToProtoParam(query.PaginatedListOptions)
            };
            // The filter is set after construction because param only exists once ToProtoParam has
            // returned.
            gMetadataListQuery.param.filter = query.Filters;
            // Filters is assigned whatever it holds, null included. The returned message is new on
            // each call.
            return gMetadataListQuery;
        }

        /// <summary>
        /// Any brand other than SELLEZO is sent as Cyrodor.
        /// </summary>
        public com.cyrodor.galaxie.api.proto.GReferrer.Enum ToProtoReferrer(AppBrand appBrand)
        {
            // There is no default. Each of the two named brands returns its own referrer, and
            // every other brand falls through to the same value as the first case.
            switch (appBrand)
            {
                case AppBrand.Cyrodor:
                    return com.cyrodor.galaxie.api.proto.GReferrer.Enum.Cyrodor;
                case AppBrand.SELLEZO:
                    return com.cyrodor.galaxie.api.proto.GReferrer.Enum.SELLEZO;
            }
            // Reached by any brand other than the two named cases.
            return com.cyrodor.galaxie.api.proto.GReferrer.Enum.Cyrodor;
        }

        /// <summary>
        /// This is the reverse of ToKaraokThemeType, with no default. Black and any unnamed theme
        /// are sent as ThemeTypeBlack, which reads back as Black.
        /// </summary>
        public com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum ToProtoThemeType(KaraokeThemeType themeType)
        {
            switch (themeType)
            {
                case KaraokeThemeType.Black:
                    return com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.ThemeTypeBlack;
                case KaraokeThemeType.Animated:
                    return com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.ThemeTypeAnimated;
            }

            // Reached by any theme other than Black and Animated.
            return com.cyrodor.galaxie.api.proto.GKaraokeThemeType.Enum.ThemeTypeBlack;
        }

        /// <summary>
        /// Walks a protobuf-net message by reflection and prints every runtime property, recursing
        /// into nested messages. depthLevelSeparator is the indent prefix for this level. A nested
        /// message gets four more spaces, and a list element gets eight.
        /// </summary>
        private static string ToStringFormat(IExtensible protoData, string depthLevelSeparator) {
            // GetType gives the runtime type, not the declared IExtensible, so a derived message
            // prints under its own name and with its own properties. A null protoData throws here,
            // before anything is written.
            Type protoDataType = protoData.GetType();
            // Every property returned is printed, with no filter for members marked for
            // serialization. The printed order is whatever reflection returns, which the code does
            // not sort.
            IEnumerable<PropertyInfo> properties = protoDataType.GetRuntimeProperties();
            // The text starts with a line break, so a nested block begins on its own line after
            // the "name: " its parent has already written.
            StringBuilder sbFormatter = new StringBuilder("\r\n");

            // Header trace: for a type named X at top level with an empty prefix, the builder now
            // holds "\r\nProtobuf Type: X\r\n{\r\n". In the format string, a doubled brace is how
            // AppendFormat writes one literal brace, so "{{" becomes "{".
            sbFormatter.AppendFormat(CultureInfo.InvariantCulture,"{0}Protobuf Type: {1}\r\n{2}{{\r\n", depthLevelSeparator,
                protoDataType.Name, depthLevelSeparator);

            // Each property writes a "name: " prefix at the prefix plus four spaces, and its value
            // decides what follows. Trace for a nested message property "child" of type Y at top
            // level: "    child: " is followed by the text from the recursive call, which begins
            // with a line break. "Protobuf Type: Y" therefore appears on the next line, indented
            // four spaces, and the child's closing brace is followed by the line break from
            // AppendLine.
            foreach (PropertyInfo propertyInfo in properties) {
                sbFormatter.AppendFormat(CultureInfo.InvariantCulture,"{0}    {1}: ", depthLevelSeparator, propertyInfo.Name);

                // GetValue with no index arguments reads a non-indexed property and boxes value
                // types. A Nullable property with a value arrives as its underlying type, and one
                // without a value arrives as null, which prints "null".
                object propertyValue = propertyInfo.GetValue(protoData, null);
                // A non-null value takes one of two paths. Generic values are treated as lists,
                // and all others print inline. Inline values use their own ToString(), which
                // follows the current culture, while list elements go through AppendFormat with
                // the invariant culture. A double 1.5 can therefore print as "1,5" inline but as
                // "1.5" inside a list when the current culture uses a comma decimal mark.
                if (propertyValue != null) {
                    // The value's runtime type is checked, not the property's declared type, so a
                    // property declared as object or as an interface is classified by what it
                    // actually holds.
                    System.Type propertyType = propertyValue.GetType();
                    // Only generic types are treated as lists here. An IExtensible value is never
                    // generic, so it always takes the else branch below and is printed as a nested
                    // block.
                    if (propertyType.GetTypeInfo().IsGenericType) {
                        // A generic list such as List<int> passes this test and is printed element
                        // by element between braces.
                        if (propertyValue is System.Collections.IEnumerable protoEnumerable) {
                            // The non-generic enumerator yields elements as object, so value-type
                            // elements arrive boxed and are never null. Only reference-type
                            // elements can be dropped by the null check below.
                            System.Collections.IEnumerator protoEnumerator = protoEnumerable.GetEnumerator();
                            // Trace: for a property "ids" holding [3, 4] at top level, the output
                            // after "    ids: " is "\r\n    {\r\n        3\r\n        4\r\n
                            // }\r\n". The braces sit at the prefix plus four spaces and the
                            // elements at the prefix plus eight. An empty list still prints both
                            // brace lines with nothing between them.
                            sbFormatter.AppendFormat(CultureInfo.InvariantCulture,"\r\n{0}    {{", depthLevelSeparator);
                            while (protoEnumerator.MoveNext()) {
                                // Null list elements are skipped entirely, so the printed list can
                                // be shorter than the real one.
                                if (protoEnumerator.Current != null) {
                                    // A message element is printed as an indented nested block.
                                    // Any other element goes on its own line through its
                                    // ToString().
                                    if (protoEnumerator.Current is IExtensible extensibleProtoValue) {
                                        // Trace for a message element at top level: eight spaces
                                        // are written first, then the nested text, which opens
                                        // with a line break. The eight spaces therefore end the
                                        // current line as trailing blanks, and the element's
                                        // header starts on the next line, indented eight spaces.
                                        // The nested block ends with its brace and no line break,
                                        // so the next element or the list's closing line supplies
                                        // the break.
                                        sbFormatter.AppendFormat(CultureInfo.InvariantCulture,
                                            "{0}        {1}", depthLevelSeparator,
                                            ToStringFormat(extensibleProtoValue, "        " + depthLevelSeparator));
                                    }
                                    else {
                                        // Non-message elements are formatted with the invariant
                                        // culture, so a double prints as "1.5" in any locale, and
                                        // an enum element prints its name, or its number when it
                                        // has no name. Each element starts with its own line break
                                        // and so sits on its own line.
                                        sbFormatter.AppendFormat(CultureInfo.InvariantCulture,
                                            "\r\n{0}        {1}", depthLevelSeparator, protoEnumerator.Current);
                                    }
                                }
                            }

                            // Closes the list. The trailing line break ends the property's entry,
                            // so the next property's "name: " starts on a fresh line.
                            sbFormatter.AppendFormat(CultureInfo.InvariantCulture,"\r\n{0}    }}\r\n", depthLevelSeparator);
                        }
                    }
                    else {
                        // AppendLine ends a nested block with a newline, because the block's
                        // closing brace line is written without one.
                        sbFormatter.AppendLine(propertyValue is IExtensible extensiblePropertyValue
                            ? ToStringFormat(extensiblePropertyValue, "    " + depthLevelSeparator)
                            : propertyValue.ToString());
                    }
                }
                else {
                    // A null property still gets its name line, so every property of the type
                    // always appears in the output.
                    sbFormatter.AppendLine("null");
                }
            }

            // No trailing newline here, so each caller decides how the block ends.
            sbFormatter.AppendFormat(CultureInfo.InvariantCulture,"{0}}}", depthLevelSeparator);
            // Trace: a message X with a single int property id = 5 at top level returns a leading
            // line break, "Protobuf Type: X", an opening brace line, "    id: 5" followed by a
            // line break, and a final "}" with nothing after it.
            return sbFormatter.ToString();
        }
    }
}
