/*
 * Declares the enums for brands, audio quality, channel and data kinds, error kinds, feature flags
 * and small page and boolean states. Enums without explicit values are numbered by position from
 * 0, so inserting or reordering members changes the number of every later member, while explicitly
 * numbered members keep theirs. Each enum's default is its 0 member, which is what an unassigned
 * field holds. ChannelQualifiers is the only flags enum here, meant for bitwise combination.
 */
using System;

namespace Communication.Galaxie
{
    /// <summary>
    /// Identifies a specific app brand
    /// </summary>
    public enum AppBrand
    {
        /// <summary>
        /// Default brand
        /// </summary>
        Cyrodor = 0,
        /// <summary>
        /// Explicit values keep each brand's number fixed if the members are reordered; 0 is also
        /// what an unset AppBrand holds.
        /// </summary>
        SELLEZO = 1
    }


    /// <summary>
    ///     Represents an audio quality level constant. See specific definitions below.
    /// </summary>
    public enum AudioQuality
    {
        /// <summary>
        /// Numbers rise with quality, so a comparison such as quality &gt;= High selects both High
        /// and Ultra.
        /// </summary>
        Normal = 0,
        High = 1,
        Ultra = 2
    }

    /// <summary>
    /// None = 0 is the empty set and each qualifier needs its own bit, so a new member should take
    /// 1 &lt;&lt; 1 = 2, then 4; test membership with HasFlag or a bitwise AND.
    /// </summary>
    [Flags]
    public enum ChannelQualifiers
    {
        None = 0,
        Exclusive = 1 << 0
    }

    /// <summary>
    ///     Describes the different channel types supported by the galaxie server.
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        ///     STANDARD channels.
        /// </summary>
        Standard,

        /// <summary>
        ///     VIBE channels.
        /// </summary>
        Vibe
    }

    /// <summary>
    /// Client application type
    /// </summary>
    public enum ClientApp
    {
        /// <summary>
        /// Option for karaoke android/apple endpoints.
        /// </summary>
        KARAOKE_MOBILE = 0,

        /// <summary>
        /// Option for karaoke SELLEZO endpoints
        /// </summary>
        KARAOKE_MOBILE_SELLEZO = 1
    }


    /// <summary>
    /// Positional values: CommunicationAgreement is 0 and MainPage is 1, so an unassigned value
    /// reads as CommunicationAgreement.
    /// </summary>
    public enum ContactUsGoBackPage
    {
        CommunicationAgreement,
        MainPage
    }

    /// <summary>
    ///     Represents the dimensions of the metadata images.
    /// </summary>
    public enum CustomDimension
    {
        /// <summary>
        ///     Normal width image.
        /// </summary>
        Standard,

        /// <summary>
        ///     Double width image.
        /// </summary>
        DoubleWidth
    }

    /// <summary>
    ///     Represents the items you can require within a metadata item (CHANNEL/TRACK/ALBUM/ARTIST). See specific definitions
    ///     below.
    /// </summary>
    public enum DataOption
    {
        /// <summary>
        /// Numbering starts here at 0 and runs to 133 for KaraokeHeaderPartyMixLarge, 134 members
        /// in all; AlbumCoverSmall, for example, is 43, and a member inserted above it shifts it
        /// and everything after it by one.
        /// </summary>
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
        /// <summary>
        /// Image options come in Small, Medium and Large sets listed smallest first; the video
        /// cover set starts at 37.
        /// </summary>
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
        /// <summary>
        /// The one image option outside the Small, Medium and Large pattern, placed right after
        /// ChannelIconLarge.
        /// </summary>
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
        /// <summary>
        /// Here the bordered set comes before the plain ProgrammerPic set, the reverse of the album
        /// cover and artist picture order above.
        /// </summary>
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
        /// <summary>
        /// Pack poster art has only two sizes, Small at 114 and Large at 115, with no Medium
        /// member.
        /// </summary>
        KaraokePackPosterArtSmall,
        KaraokePackPosterArtLarge,
        KaraokeRelatedKaraokePack,
        KaraokePreviewMimeTypeLink,
        /// <summary>
        /// Still occupies position 118; removing it would shift the value of every member after it.
        /// </summary>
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
    ///     Represents the different data types of the channel/track/album/artist metadata. See specific definitions below.
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// Positional values from Artist = 0 to KaraokeSong = 8; appending keeps the earlier
        /// values.
        /// </summary>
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


    /// <summary>
    ///     Identifies all possible errors which may spread.
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// AccessDenied is 0 and each following member adds one, reaching 104 at WasCanceled.
        /// </summary>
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
        /// <summary>
        /// This is 19, while LogErrorType.HttpRequestFailed is 2, and SSLError is 99 here but 10
        /// there; the two enums share names but not numbers, so converting between them must go by
        /// name.
        /// </summary>
        HttpRequestFailed,
        HttpTimeout,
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
        SSLError,
        LikeStatusFailOnProfileWasDeleted,
        InvalidTime,
        MaintenanceMessage,
        TuneError,
        WasCanceled,

        // Kinds the app's alert messages name; the app sets the client ones (SplashScreen, GenericError, ParserError) itself.
        SplashScreen,
        /// <summary>
        /// SplashScreen continues the count at 105 after WasCanceled, making GenericError 106 and
        /// ParserError 107.
        /// </summary>
        GenericError,
        ParserError,
        /// <summary>
        /// Despite its name, this is 108; an unassigned ErrorType holds 0, which is AccessDenied.
        /// </summary>
        DefaultErrorType,
        AmazonError,
        NoDJError,
        AmazonAccountInvalid,
        DateTimeError,
        AlreadyInUse,
        VideoIdNameMismatchError,
        InvalidSongIdsError,
        NoPreference,
        FacebookLogInError,
        FacebookTokenExpiredError,
        FacebookOwnerError,
        InvalidChangePreference,
        NoPlaylistAvailableError,
        NoFriendError,
        CannotFetchPlaylist,
        PlaylistLengthExceeded,
        PlaylistDuplicateEntry,
        OutOfChances,
        ChallengeFinished,
        CannotValidateScoresYet,
        MobileAppMissingInIdmb,
        ChallengeExpired,
        VoteLimit,
        OpenGraphDisabled,
        UserDoesntExist,
        InvalidPromotion,
        SetUpStreamingError,
        StreamingPaymentError,
        ChallengeBlocked,
        IasMessage,
        RedemptionMissingOffer,
        RedemptionCodeNotFound,
        RedemptionNoVersion,
        RedemptionCodeUsed,
        RedemptionCodeExpired,
        RedemptionOfferPickedExpired,
        RedemptionPromoCodeAlreadyUsed,
        RedemptionPromoCodeExpired,
        RedemptionBadInput,
        InvalidEndorsementSongs,
        ContestNotFound,
        ContestNoValidPlaylistForUser,
        ContestNotEnoughSongsAvailableForUser,
        ContestPlaylistIdDuplicated,
        ContestPlaylistInvalidNumberOfSongs,
        ContestNotLiveYet,
        ContestIsClosed,
        ContestAlreadyJoined,
        DefaultCommandNotAllowed,
        ContestMaxPlayerReached,
        ContestDataNotCompleted,
        PreviewModeCommandNotAllowed,
        FreePromotion,
        JSONFormatError,
        ServerUnavailableError,
        OfflineError,
        UnexpectedStatusCode,
        CommandUnavailableError,
        InvalidAccountError,
        ForbiddenError,
        EmptyInput,
        WrongFormat,
        Unauthorized,
        AuthenticationError,
        ExpiredSessionError,
        /// <summary>
        /// These upper-case members, 174 to 176, follow the same positional count as the others.
        /// </summary>
        MISSING_PARAMETER,
        TYPE_ERROR,
        INVALID_PARAMETER,
        NameTooShort,
        NameTooLong,
        DuplicatedName,
        InvalidCharacters,
        ObsceneText,
        WrongPassword,
        ApplicationError,
        Invalid,
        TooManyRequests,
        BadNetwork,
        BadDevice,
        UnableToAcquireChangePin,
        ServerFailure,
        CannotConfirmOrder,
        MobileAllowedTimeout,
        MobileNoPayment,
        MobileOfflineCard,
        MobileAuthorizationWrongFormat,
        MobileAuthorizationNotPresent,
        MobileAdyenFailed,
        MobileAdyenActionFailed,
        MobileAdyenActionNotFound,
        MobileMissingPaymentAuthorization,
        E4PostalCodeError,
        E4NoAuthMethodProvided,
        E4AuthError,
        E4ThreeDSecureAmountError,
        E4ThreeDSecureDetailsError,
        E4DuplicateReferenceID,
        MalformedResponse,
        PlaylistDataTooBig,
        InvalidMobile,
        CampaignExpiredError,
        NoMoreSkip,
        NoMoreCustomizePlaylist,
        RequestProposalControlPreferenceError,
        BlockedByParent,
        MobileIllegalModelName,
        Expired,
        OrderError,
        PayPerUserAlreadyPaid,
        InvalidPhotoIndex,
        AssetNotFound,
        MobileForceLogoutVideoPlayFailed,
        InvalidPaymentToken,
        MobilePaymentSessionAlreadyEnded,
        MobileMissingPaymentSession,
        MobilePaymentSessionNotAcquired,
        OrderDataMissing,
        RoundNotFound,
        RoundEnded,
        MobileMissingPaymentInformation,
        OfflineKaraokePlayFailed,
        PartyModeNotEnabled,
        PartyModeCommandNotAllowed,
        GroupsActionNotAllowed,
        GroupsServiceNotAllowed,
        EULARequired,
        /// <summary>
        /// Last member, value 235, giving 236 error kinds; kinds appended after it leave every
        /// existing value unchanged.
        /// </summary>
        SSOInvalidGrant
    }

    /// <summary>
    /// Represents all galaxie features, used for feature flags.
    /// </summary>
    public enum Feature
    {
        /// <summary>
        /// Every member has an explicit number, so a new flag needs the next unused one, 14; the
        /// compiler accepts duplicate values, so a reused number would not be reported.
        /// </summary>
        None = 0,

        //Allow backend to disable features
        KaraokeShowAlbumCover = 1,
        KaraokeShowMinimalInTheStyleOf = 2,
        KaraokePaymentMode = 3,

        //Allow front to enable feature flags with feature flags
        FreeMode = 4,
        /// <summary>
        /// The second group runs from 4 to 13 with no gaps.
        /// </summary>
        AdsBanner = 5,
        AdsPreroll = 6,
        VideoBackgroundDisabled = 7,
        LeadVocalUnavailable = 8,
        MyPreferences = 9,
        MyHistory = 10,
        HoneymoonPeriod = 11,
        AdsPrerollPeriod = 12,
        LimitedSongQueue = 13
    }


    /// <summary>
    ///     Represents the frequency at which an album is released.
    /// </summary>
    public enum Frequency
    {
        /// <summary>
        /// None = 0 is what an unassigned Frequency holds; Custom is 5.
        /// </summary>
        None,
        Daily,
        Weekly,
        Monthly,
        Yearly,
        Custom
    }

    /// <summary>
    /// Three states where the default 0 means unset, so a never-assigned value differs from False;
    /// because False is 2 rather than 0, converting from bool needs an explicit mapping, not a
    /// cast.
    /// </summary>
    public enum BooleanValue
    {
        Unsetted = 0,
        True = 1,
        False = 2
    }

    /// <summary>
    /// Positional values: Previous is 0, Next 1 and Current 2; the trailing comma after Current is
    /// allowed and adds no member.
    /// </summary>
    public enum ChangePageAction
    {
        Previous,
        Next,
        Current,
    }


}
