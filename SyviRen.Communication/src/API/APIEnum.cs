/*
 * Declares the value sets used by the communication API layer for brands, audio quality, paging
 * direction, error kinds, requested data fields, item kinds and client app identity. No enum
 * assigns explicit numbers, so each member's underlying value is its position counting from zero,
 * and every enum's default is its first member. Inserting, removing or reordering members shifts
 * the numeric value of every later member, which matters wherever these values are stored,
 * compared or sent as integers rather than by name. ChannelQualifiers is the only bit-flag set.
 */
using System;

namespace SyviRen.Communication.API
{
    #region Enums

    /// <summary>
    /// An unset field of this type reads as the first member, value 0.
    /// </summary>
    public enum AppBrand
    {
        Cyrodor,
        SELLEZO
    }

    /// <summary>
    /// Members run from lowest to highest quality: Normal 0, High 1, Ultra 2. Keep that order when
    /// adding levels so that numeric comparisons still rank quality.
    /// </summary>
    public enum AudioQuality
    {
        Normal,
        High,
        Ultra
    }

    /// <summary>
    /// A three-state boolean. Unsetted is 0, so a freshly created field reads as unset rather than
    /// as True or False, a state a plain bool cannot hold.
    /// </summary>
    public enum BooleanValue
    {
        Unsetted,
        True,
        False
    }

    /// <summary>
    /// Names a page relative to the current one: the one before, the one after, or the same page.
    /// </summary>
    public enum ChangePageAction
    {
        Previous,
        Next,
        Current
    }


    public enum ContactUsGoBackPage
    {
        CommunicationAgreement,
        MainPage
    }

    public enum CustomDimension
    {
        Standard,
        DoubleWidth
    }

    /// <summary>
    /// Because AccessDenied is the first member, default(ErrorType) and any never-assigned
    /// ErrorType field read as AccessDenied, not as Unspecified or UnknownError. Code that needs a
    /// neutral value must set one explicitly. New kinds added at the end keep existing numbers,
    /// while inserting them in alphabetical position renumbers everything after.
    /// </summary>
    public enum ErrorType
    {
        AccessDenied,
        AccountUnlinked,
        AlreadyRedeemedPairingCode,
        AppStoreReceiptSubscriptionExpired,
        BadParameter,
        CallNotAllowed,
        CannotPlayAudioWifiOnly,
        CannotStartTrial,
        CannotValidateWithOperator,
        ConcertMediafileAbsent,
        ConcertNotLicensed,
        CurrentProfileIdWasDeleted,
        CurrentProfileIdWasReset,
        DeviceNotFound,
        DynamoDbLowThroughput,
        ExpiredPairingCode,
        ExpiredSecuredToken,
        FacebookCommunication,
        HasBeenUsedInPreviousSubscription,
        HttpRequestFailed,
        IncompatibleSubscriptionPlan,
        InvalidChannelId,
        InvalidCredentials,
        InvalidEmail,
        InvalidMediaToken,
        InvalidOauthAccessToken,
        InvalidOperatorToken,
        InvalidPairingCode,
        InvalidPassword,
        InvalidReceipt,
        InvalidSecuredToken,
        InvalidSessionToken,
        InvalidOrderState,
        InvalidSerialNumber,
        LegacyUserAlreadyMerged,
        LegacyUserNotFound,
        Maintenance,
        MaxGracePeriodUsed,
        MaxNumberProfileReached,
        MediaNotFound,
        NetworkError,
        NoSubscriptionPlan,
        NotEnoughContentToPlayChannel,
        NotOfferedByOperator,
        NoTuneSession,
        NoValidSession,
        OrderPromoMismatch,
        OutdatedClientVersion,
        PayPalError,
        PasswordLengthTooLong,
        PasswordLengthTooSmall,
        PlaylistNameTooLong,
        PremiumOnlyFeature,
        ProfileIdNotFound,
        ProfileNameTooLong,
        ProfileAlreadyLinkedToSameIdentityType,
        ProfileAlreadyPermanent,
        ProfileNotLinkedToIdentity,
        PromoCodeAlreadyUsed,
        PromoCodeExpired,
        PromoCodeInvalid,
        PromoCodeMarkedAsInvalid,
        PromoCodeMaxUserReached,
        PromoCodeUnused,
        PromoCodeWrongContext,
        ReachedFavoritesLimit,
        ReachedSkipLimit,
        ReachedUserPlaylistLimit,
        ReachedUserPlaylistEntriesLimit,
        ReceiptExpired,
        ReceiptIncomplete,
        RoviMetadataAccessDenied,
        SecuredTokenEncryption,
        SellezoModelNotFound,
        SongPositionNotFound,
        TooManyFailedAttempts,
        TooManyOpenSessions,
        TrackLineupEmpty,
        TrialPeriodExpired,
        TrialUnlinked,
        UnableToSendEmail,
        UnableToShare,
        UnimplementedFunctionality,
        UnknownError,
        Unspecified,
        UnsupportedLogOnMode,
        UnsupportedProduct,
        UserAlreadyExists,
        UserDeactivated,
        UserNameAlreadyExists,
        UserNotLoggedOn,
        VideoMediafileAbsent,
        VideoNotLicensed,
        VideoPlaylistEmpty,
        VideoPlaylistModified,
        WatermarkMismatch,
        WatermarkNotAvailable,
        WatermarkNotSupportedUseAlternateMethod,
        LikeStatusFailOnProfileWasDeleted,
        InvalidTime,
        MaintenanceMessage,
        TuneError,
        WasCanceled
    }

    #region Tuner

    /// <summary>
    /// Bit flags: None is 0 and Exclusive is 1. Implicit numbering gives powers of two only for
    /// these two members. A third member would get 2 and a fourth 3, which equals Exclusive | 2, so
    /// further members need explicit power-of-two values.
    /// </summary>
    [Flags]
    public enum ChannelQualifiers
    {
        None,
        Exclusive
    }

    #endregion

    /// <summary>
    /// Selects which related data or which image size to request for an item, with blank lines
    /// grouping members by item kind. Each value is the member's position in this long list, so
    /// adding a member in the middle of a group renumbers all members below it.
    /// </summary>
    public enum DataOption
    {
        AlbumReview,
        AlbumYear,
        AlbumLabel,
        AlbumTrackCount,
        AlbumArtists,
        AlbumLikeStatus,

        ArtistBio,
        ArtistRelatedArtists,
        ArtistChannels,
        ArtistLikeStatus,
        ArtistVideoCount,
        ArtistSearchLink,

        ArtistRelatedKaraokePackCount,
        ArtistRelatedKaraokeCount,
        ArtistRelatedKaraokeIds,
        ArtistRelatedKaraokePackIds,

        ChannelDescription,
        ChannelArtistsDescription,
        ChannelProgrammer,
        ChannelFavoritesSummary,
        ChannelRecentTracks,
        ChannelGenre,
        ChannelLikeStatus,
        ChannelSmartStatus,
        ChannelIsSmartEnabled,
        ChannelShortDescription,

        GenreChannels,

        TrackArtists,
        TrackAlbum,
        TrackLikeStatus,
        TrackLyricsAvailability,
        TrackSearchLink,

        ProfileFavoritesSummary,

        CurrentChannel,

        VibeChannelTags,

        VideoArtists,
        VideoLikeStatus,

        VideoCoverSmall,
        VideoCoverMedium,
        VideoCoverLarge,
        VideoPlaylistCoverSmall,
        VideoPlaylistCoverMedium,
        VideoPlaylistCoverLarge,

        AlbumCoverSmall,
        AlbumCoverMedium,
        AlbumCoverLarge,
        AlbumCoverBorderSmall,
        AlbumCoverBorderMedium,
        AlbumCoverBorderLarge,

        ArtistPicSmall,
        ArtistPicMedium,
        ArtistPicLarge,
        ArtistPicBorderSmall,
        ArtistPicBorderMedium,
        ArtistPicBorderLarge,

        ChannelIconSmall,
        ChannelIconMedium,
        ChannelIconLarge,
        ChannelIconLargeWide,

        GenreIconSmall,
        GenreIconMedium,
        GenreIconLarge,
        GenreIconLabelSmall,
        GenreIconLabelMedium,
        GenreIconLabelLarge,
        GenreSilhouetteSmall,
        GenreSilhouetteMedium,
        GenreSilhouetteLarge,

        PreauthorizedOfferSmall,
        PreauthorizedOfferMedium,
        PreauthorizedOfferLarge,

        ProgrammerPicBorderSmall,
        ProgrammerPicBorderMedium,
        ProgrammerPicBorderLarge,
        ProgrammerPicSmall,
        ProgrammerPicMedium,
        ProgrammerPicLarge,
        ProgrammerChannels,
        ProgrammerFavoriteBands,
        ProgrammerInfluences,
        ProgrammerInterests,
        ProgrammerShortDescription,

        ProviderLogoColorSmall,
        ProviderLogoColorMedium,
        ProviderLogoColorLarge,
        ProviderLogoWhiteSmall,
        ProviderLogoWhiteMedium,
        ProviderLogoWhiteLarge,
        ProviderChannelsHaveNumbers,
        ProviderBackgroundSmall,
        ProviderBackgroundMedium,
        ProviderBackgroundLarge,

        ConcertCoverSmall,
        ConcertCoverMedium,
        ConcertCoverLarge,
        ConcertCoverPortraitSmall,
        ConcertCoverPortraitMedium,
        ConcertCoverPortraitLarge,
        ConcertArtists,
        ConcertFeaturedArtists,
        ConcertLikeStatus,
        ConcertWatchedInfo,

        PairingQrCodeSmall,
        PairingQrCodeMedium,
        PairingQrCodeLarge,

        VibeCategoryIconSmall,
        VibeCategoryIconMedium,
        VibeCategoryIconLarge,

        KaraokeArtists,
        KaraokeLikeStatus,
        KaraokePurchaseStatus,
        KaraokeSample,
        KaraokePackKaraokes,
        KaraokePackSavings,
        KaraokePackPosterArtSmall,
        KaraokePackPosterArtLarge,
        KaraokeRelatedKaraokePack,
        KaraokePreviewMimeTypeLink,
        ObsoleteSongLyrics,
        OperatorLogoSmall,
        OperatorLogoMedium,
        OperatorLogoLarge,
        KaraokePartyMixCoverSmall,
        KaraokePartyMixCoverMedium,
        KaraokePartyMixCoverLarge,
        KaraokeFilterArtSmall,
        KaraokeFilterArtMedium,
        KaraokeFilterArtLarge,
        KaraokeHeaderFilterArtSmall,
        KaraokeHeaderFilterArtMedium,
        KaraokeHeaderFilterArtLarge,
        KaraokeHeaderPartyMixSmall,
        KaraokeHeaderPartyMixMedium,
        KaraokeHeaderPartyMixLarge
    }

    /// <summary>
    /// PaginatedListItem sets this from the runtime type of its data. Its default is Artist, value
    /// 0.
    /// </summary>
    public enum DataType
    {
        Artist,
        Album,
        Track,
        Channel,
        VibeTag,
        Video,
        Related,
        Recommendation,
        KaraokeSong
    }

    public enum ChannelType
    {
        Standard,
        Vibe
    }

    /// <summary>
    /// Enum.ToString yields these exact uppercase spellings, so renaming a member changes any text
    /// derived from it.
    /// </summary>
    public enum ClientApp
    {
        KARAOKE_MOBILE,
        KARAOKE_MOBILE_SELLEZO
    }

    #endregion
}
