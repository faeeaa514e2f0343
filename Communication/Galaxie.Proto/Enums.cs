/*
 * Numbered values for the galaxie api proto, each nested as Enum inside a static class, so code
 * names them as GStore.Enum.GPlayStore. Every value is written out, starting at zero with no gaps,
 * so a number read from a message maps to one name and a new member takes the next free number.
 * Several of these match the Communication.Galaxie enums by number, but GDataOption does not match
 * DataOption, so converting between those two has to go by name.
 */
namespace com.cyrodor.galaxie.api.proto
{
    /// <summary>
    /// None is zero, so an access field that was never set reads as None.
    /// </summary>
    public static class GAssetAccess { public enum Enum { None = 0, InSubscription = 1, Purchased = 2, Showcase = 3, Sample = 4 } }

    /// <summary>
    /// Same names and numbers as AudioQuality, so a cast between the two keeps the level: High is 1
    /// in both.
    /// </summary>
    public static class GAudioQuality { public enum Enum { Normal = 0, High = 1, Ultra = 2 } }

    /// <summary>
    /// A plain enum rather than flags; Exclusive is 1, the same value as the
    /// ChannelQualifiers.Exclusive bit, and None is 0 in both.
    /// </summary>
    public static class GChannelQualifier { public enum Enum { None = 0, Exclusive = 1 } }

    /// <summary>
    /// Standard 0 and Vibe 1 match the implicit ordinals of ChannelType.
    /// </summary>
    public static class GChannelType { public enum Enum { Standard = 0, Vibe = 1 } }

    public static class GDataOption
    {
        public enum Enum
        {
            /// <summary>
            /// Numbers part from DataOption's implicit ordinals after ArtistSearchLink at 11: here
            /// ArtistRelatedKaraokeCount is 12, while DataOption lists
            /// ArtistRelatedKaraokePackCount first at 12, so a cast would swap the two.
            /// </summary>
            AlbumReview = 0, AlbumYear = 1, AlbumLabel = 2, AlbumTrackCount = 3, AlbumArtists = 4,
            AlbumLikeStatus = 5, ArtistBio = 6, ArtistRelatedArtists = 7, ArtistChannels = 8,
            ArtistLikeStatus = 9, ArtistVideoCount = 10, ArtistSearchLink = 11,
            ArtistRelatedKaraokeCount = 12, ArtistRelatedKaraokePackCount = 13, ArtistRelatedKaraokeIds = 14,
            ArtistRelatedKaraokePackIds = 15, ChannelDescription = 16, ChannelArtistsDescription = 17,
            ChannelProgrammer = 18, ChannelFavoritesSummary = 19, ChannelRecentTracks = 20, ChannelGenre = 21,
            ChannelLikeStatus = 22, ChannelSmartStatus = 23, ChannelIsSmartEnabled = 24,
            /// <summary>
            /// CurrentChannel is 26 here, but ordinal 26 in DataOption is GenreChannels, another
            /// case where a cast picks the wrong option.
            /// </summary>
            ChannelShortDescription = 25, CurrentChannel = 26, VibeChannelTags = 27, VideoArtists = 28,
            VideoLikeStatus = 29, VideoCoverSmall = 30, VideoCoverMedium = 31, VideoCoverLarge = 32,
            VideoPlaylistCoverSmall = 33, VideoPlaylistCoverMedium = 34, VideoPlaylistCoverLarge = 35,
            GenreChannels = 36, TrackArtists = 37, TrackAlbum = 38, TrackLikeStatus = 39,
            TrackLyricsAvailability = 40, TrackSearchLink = 41, ProfileFavoritesSummary = 42,
            AlbumCoverSmall = 43, AlbumCoverMedium = 44, AlbumCoverLarge = 45, AlbumCoverBorderSmall = 46,
            AlbumCoverBorderMedium = 47, AlbumCoverBorderLarge = 48, ArtistPicSmall = 49,
            ArtistPicMedium = 50, ArtistPicLarge = 51, ArtistPicBorderSmall = 52, ArtistPicBorderMedium = 53,
            ArtistPicBorderLarge = 54, ChannelIconSmall = 55, ChannelIconMedium = 56, ChannelIconLarge = 57,
            ChannelIconLargeWide = 58, GenreIconSmall = 59, GenreIconMedium = 60, GenreIconLarge = 61,
            GenreIconLabelSmall = 62, GenreIconLabelMedium = 63, GenreIconLabelLarge = 64,
            GenreSilhouetteSmall = 65, GenreSilhouetteMedium = 66, GenreSilhouetteLarge = 67,
            ProgrammerPicBorderSmall = 68, ProgrammerPicBorderMedium = 69, ProgrammerPicBorderLarge = 70,
            ProgrammerPicSmall = 71, ProgrammerPicMedium = 72, ProgrammerPicLarge = 73,
            ProgrammerChannels = 74, ProgrammerFavoriteBands = 75, ProgrammerInfluences = 76,
            ProgrammerInterests = 77, ProgrammerShortDescription = 78, ProviderLogoColorSmall = 79,
            ProviderLogoColorMedium = 80, ProviderLogoColorLarge = 81, ProviderLogoWhiteSmall = 82,
            ProviderLogoWhiteMedium = 83, ProviderLogoWhiteLarge = 84, ProviderChannelsHaveNumbers = 85,
            ConcertArtists = 86, ConcertFeaturedArtists = 87, ConcertCoverLarge = 88, ConcertCoverMedium = 89,
            ConcertCoverPortraitLarge = 90, ConcertCoverPortraitMedium = 91, ConcertCoverPortraitSmall = 92,
            ConcertCoverSmall = 93, ConcertLikeStatus = 94, ConcertWatchedInfo = 95, PairingQrCodeSmall = 96,
            PairingQrCodeMedium = 97, PairingQrCodeLarge = 98, VibeCategoryIconSmall = 99,
            VibeCategoryIconMedium = 100, VibeCategoryIconLarge = 101, KaraokeArtists = 102,
            KaraokeLikeStatus = 103, KaraokePurchaseStatus = 104, KaraokeSample = 105,
            KaraokePackKaraokes = 106, KaraokePackSavings = 107, KaraokeRelatedKaraokePack = 108,
            KaraokePreviewMimeTypeLink = 109, KaraokePackPosterArtSmall = 110,
            /// <summary>
            /// The ProviderBackground sizes sit at 112 to 114 here, while DataOption places them
            /// straight after ProviderChannelsHaveNumbers.
            /// </summary>
            KaraokePackPosterArtLarge = 111, ProviderBackgroundSmall = 112, ProviderBackgroundMedium = 113,
            ProviderBackgroundLarge = 114, PreauthorizedOfferSmall = 115, PreauthorizedOfferMedium = 116,
            PreauthorizedOfferLarge = 117, ObsoleteSongLyrics = 118, OperatorLogoSmall = 119,
            OperatorLogoMedium = 120, OperatorLogoLarge = 121, KaraokePartyMixCoverSmall = 122,
            KaraokePartyMixCoverMedium = 123, KaraokePartyMixCoverLarge = 124, KaraokeFilterArtSmall = 125,
            KaraokeFilterArtMedium = 126, KaraokeFilterArtLarge = 127, KaraokeHeaderFilterArtSmall = 128,
            KaraokeHeaderFilterArtMedium = 129, KaraokeHeaderFilterArtLarge = 130,
            KaraokeHeaderPartyMixSmall = 131, KaraokeHeaderPartyMixMedium = 132,
            /// <summary>
            /// Members from 134 up to 145 have no same-named member in DataOption, so a mapping by
            /// name finds no match for them.
            /// </summary>
            KaraokeHeaderPartyMixLarge = 133, MOBILE_LANDSCAPE_ARTIST_ICON = 134,
            MOBILE_LANDSCAPE_PLAYER_ARTIST_ICON = 135, MOBILE_TABLET_LANDSCAPE_BRAND_HOME = 136,
            MOBILE_TABLET_LANDSCAPE_PLAYER_ART = 137, MOBILE_LANDSCAPE_COVER_SMALL = 138,
            MOBILE_LANDSCAPE_COVER_MEDIUM = 139, GProfile = 140, All_Banner = 141,
            ProfileListWithAddOns = 142, UserGeneratedRatingInfo = 143, RatingUserStatistic = 144,
            MediaSetGroupingOnDemandAssetShortInfo = 145,
        }
    }

    public static class GEventType
    {
        public enum Enum
        {
            /// <summary>
            /// Play and Tune actions are numbered together from 0 to 11, so the next free value is
            /// 12.
            /// </summary>
            PlayTrack = 0, TuneAlbum = 1, TuneArtist = 2, TuneTrack = 3, TuneChannel = 4, TuneVibeChannel = 5,
            PlayVideo = 6, TuneVideoPlaylist = 7, TuneUserVideoPlaylist = 8, TuneFavoriteVideos = 9,
            PlayConcert = 10, PlayKaraoke = 11,
        }
    }

    public static class GKaraokeMixType { public enum Enum { Amix = 0, Cmix = 1, Acmix = 2 } }

    public static class GKaraokeThemeType { public enum Enum { ThemeTypeBlack = 0, ThemeTypeAnimated = 1 } }

    /// <summary>
    /// Unspecified is 0, so a like status that was never set reads as neither Banned nor Liked.
    /// </summary>
    public static class GLikeStatus { public enum Enum { Unspecified = 0, Banned = 1, Liked = 2 } }

    public static class GLikeableType { public enum Enum { Artist = 0, Track = 1, Channel = 2, Concert = 3, KaraokeSong = 4 } }

    public static class GLoginMode
    {
        public enum Enum
        {
            /// <summary>
            /// Numbered apart from GLoginType below: Guest is 5 here, while GLoginType.GuestMode is
            /// 2, so the two cannot be cast into each other.
            /// </summary>
            SSO = 0, AdobePass = 1, AccountId = 2, InternalStore = 3, ANID = 4, Guest = 5, Watermark = 6,
            PairingCode = 7, Preauthorized = 8,
        }
    }

    public static class GLoginType { public enum Enum { Facebook = 0, UserNamePassword = 1, GuestMode = 2, Apple = 3 } }

    public static class GLyricsAvailabilityStatus { public enum Enum { Available = 0, Instrumental = 1, InternalError = 2, NotViewable = 3, Unavailable = 4 } }

    public static class GMarketingMailingListName { public enum Enum { GalaxieNewsletter = 0, GalaxieSpecialOffers = 1, Sd3RdPartyNewAndOffers = 2, KaraokeNewsletter = 3, KaraokeSpecialOffers = 4 } }

    public static class GNextSongActionType
    {
        public enum Enum
        {
            BanAlbum = 0, BanArtist = 1, BanTrack = 2, Next = 3, Skip = 4, SkipError = 5, SkipNotPlayed = 6,
            SmartTune = 7,
        }
    }

    public static class GPlatform
    {
        public enum Enum
        {
            /// <summary>
            /// Unsupported is 0, so a platform value left at its default reads as Unsupported;
            /// Iphone 2 and Ios 26 are separate values.
            /// </summary>
            Unsupported = 0, Ipad = 1, Iphone = 2, Android = 3, AndroidTablet = 4, DreamGallery = 5,
            GalaxieWebsite = 6, Mediaroom = 7, Metrological = 8, Web = 9, Arris = 10, Espial = 11,
            SmartTvDemo = 12, PseudoGenerator = 13, Sonos = 14, Watermark = 15, Tivo = 16, Embed = 17,
            SellezoUsb = 18, Adth = 19, Chromecast = 20, Teo = 21, FuturePlatform1 = 22, FuturePlatform2 = 23,
            FuturePlatform3 = 24, WebBusiness = 25, Ios = 26, Other = 27,
        }
    }

    /// <summary>
    /// Cyrodor 0 and SELLEZO 1 match the explicit values of AppBrand.
    /// </summary>
    public static class GReferrer { public enum Enum { Cyrodor = 0, SELLEZO = 1 } }

    public static class GResponseFlag { public enum Enum { CurrentProfileDeleted = 0, CurrentProfileReset = 1 } }

    public static class GSearchAssetType
    {
        public enum Enum
        {
            Video = 0, Track = 1, Artist = 2, Concert = 3, Channel = 4, VibeTag = 5, KaraokeSong = 6,
        }
    }

    public static class GSearchField { public enum Enum { Title = 0, Artists = 1, Lyrics = 2, Name = 3 } }

    public static class GSessionFlag
    {
        public enum Enum
        {
            NoOperator = 0, CurrentAccountUnlinked = 1, CurrentAccountChanged = 2,
            SubscriptionPlanChanged = 3, HasTemporaryProfile = 4, MailingListSelectionRequired = 5,
            AgreementsApprovalRequired = 6, ProductRegistrationRequired = 7, PreauthorizationAvailable = 8,
            HasExclusivityAvailable = 9, LegacyStoreMergeRequestRequired = 10,
            RedeemPromotionCodeSuggested = 11, SelectFileFormatRequired = 12, HasFreeBandwidthPlan = 13,
            HasValidCyrodorEmail = 14,
        }
    }

    /// <summary>
    /// Alphabetical is 0, so a sort left at its default is alphabetical; GSortOrder's default 0 is
    /// Ascending.
    /// </summary>
    public static class GSortCriteria { public enum Enum { Alphabetical = 0, DateAdded = 1, Popularity = 2, NaturalOrder = 3, ReleaseYear = 4 } }

    public static class GSortOrder { public enum Enum { Ascending = 0, Descending = 1 } }

    /// <summary>
    /// GAppStore is 0, so a store field left unset reads as GAppStore rather than as no store.
    /// </summary>
    public static class GStore { public enum Enum { GAppStore = 0, GPlayStore = 1, GRecurly = 2 } }

    /// <summary>
    /// Zero is NoPlan_OBSOLETE, so an unset plan reads as that name, not as BasicFree at 1.
    /// </summary>
    public static class GSubscriptionPlan { public enum Enum { NoPlan_OBSOLETE = 0, BasicFree = 1, Guest = 2, PremiumUnadvertised = 3, PremiumTrial = 4 } }

    public static class GSubscriptionType
    {
        public enum Enum
        {
            /// <summary>
            /// None is 0; AppStore 7 and Playstore 8 are numbered apart from GStore, where
            /// GAppStore is 0 and GPlayStore is 1.
            /// </summary>
            None = 0, OperatorSSO = 1, OperatorAccount = 2, Watermark = 3, GracePeriod = 4, InternalStore = 5,
            AdobePass = 6, AppStore = 7, Playstore = 8, PremiumTrial = 9, Sd3_Partner = 10, Guest = 11,
            PromotionCode = 12, OperatorDevice = 13, SecuredToken = 14, Anonymous = 15, Preauthorized = 16,
            OperatorOAuth = 17, Softslate = 18, Recurly = 19,
        }
    }

    /// <summary>
    /// A single member at 0, so every value of this enum, the default included, is GFrequency.
    /// </summary>
    public static class GTimeUnit { public enum Enum { GFrequency = 0 } }

    public static class GTrialAccessStatus
    {
        public enum Enum
        {
            /// <summary>
            /// HasAccess is 0, so a status field left at its default reads as HasAccess.
            /// </summary>
            HasAccess = 0, IncompatibleSubscriptionPlan = 1, HasBeenCanceledByUser = 2,
            HasBeenInPreviousSubscription = 3, HasEnded = 4, HasStarted = 5, NotOfferedByOperator = 6,
        }
    }

    /// <summary>
    /// AllGoodVibes is 0, so an unset tag code reads as AllGoodVibes rather than NoVibesFound.
    /// </summary>
    public static class GVibeCategoryTagCode { public enum Enum { AllGoodVibes = 0, NoVibesFound = 1, MaxTagSelected = 2 } }
}
