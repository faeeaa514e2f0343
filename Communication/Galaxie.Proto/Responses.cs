/*
 * Protobuf-net contracts for the server's reply bodies, one class per call, each deriving from
 * Extensible so that fields this client has no member for are kept rather than dropped. A member's
 * wire identity is its ProtoMember tag, not its property name. Tags must stay unique within a
 * class and match the server's schema: renaming a property is harmless, but renumbering a tag
 * breaks decoding. Repeated fields are get-only lists created up front, and the deserializer adds
 * items to them. Optional scalars pair a nullable backing field with an XSpecified property, so an
 * absent value can be told apart from a default one.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace com.cyrodor.galaxie.api.proto
{
    // Response messages, one per request. An error answer is a GError (header "Protobuf-Class:
    // ErrorResponse").

    [ProtoContract]
    public class LoginResponse : Extensible
    {
        /// <summary>
        /// Session returned by the call; the same tag-1 GSession shape recurs in the refresh,
        /// agreement, subscription, preference and guest-upgrade replies.
        /// </summary>
        [ProtoMember(1)] public GSession session { get; set; }
    }

    [ProtoContract]
    public class LoginRefreshResponse : Extensible
    {
        [ProtoMember(1)] public GSession session { get; set; }
    }

    [ProtoContract]
    public class ApproveAgreementsResponse : Extensible
    {
        [ProtoMember(1)] public GSession session { get; set; }
    }

    [ProtoContract]
    public class CreateStoreSubscriptionResponse : Extensible
    {
        [ProtoMember(1)] public GSession session { get; set; }
    }

    [ProtoContract]
    public class SendMarketingCommunicationPreferencesResponse : Extensible
    {
        [ProtoMember(1)] public GSession session { get; set; }
    }

    [ProtoContract]
    public class GuestUpgradeToUserPassResponse : Extensible
    {
        [ProtoMember(1)] public GSession session { get; set; }
    }

    [ProtoContract]
    public class GuestUpgradeToFacebookResponse : Extensible
    {
        [ProtoMember(1)] public GSession session { get; set; }
        /// <summary>
        /// Tag 2 is a free-form string that nothing here constrains; the Apple reply uses the same
        /// tag and type.
        /// </summary>
        [ProtoMember(2)] public string account_action { get; set; }
    }

    [ProtoContract]
    public class GuestUpgradeToAppleResponse : Extensible
    {
        [ProtoMember(1)] public GSession session { get; set; }
        [ProtoMember(2)] public string account_action { get; set; }
    }

    /// <summary>
    /// Empty messages: success of the call is the whole answer, and any fields the server does send
    /// end up in the Extensible store.
    /// </summary>
    [ProtoContract]
    public class UserForgotPasswordResponse : Extensible
    {
    }

    [ProtoContract]
    public class ContactUsResponse : Extensible
    {
    }

    [ProtoContract]
    public class SetLikeStatusResponse : Extensible
    {
    }

    [ProtoContract]
    public class DeleteProfileVideoPlaylistTuneHistoryResponse : Extensible
    {
    }

    [ProtoContract]
    public class KaraokeLogStreamingPlayResponse : Extensible
    {
    }

    [ProtoContract]
    public class GetServerInfoResponse : Extensible
    {
        /// <summary>
        /// Version, environment and timestamp all arrive as plain strings; date_time is not parsed
        /// into a date here.
        /// </summary>
        [ProtoMember(1)] public string version { get; set; }
        [ProtoMember(2)] public string environment_name { get; set; }
        [ProtoMember(3)] public string date_time { get; set; }
    }

    [ProtoContract]
    public class GetFaqResponse : Extensible
    {
        [ProtoMember(1)] public string content { get; set; }
    }

    [ProtoContract]
    public class GetPrivacyPolicyResponse : Extensible
    {
        [ProtoMember(1)] public string content { get; set; }
    }

    [ProtoContract]
    public class GetTermsAndConditionsResponse : Extensible
    {
        [ProtoMember(1)] public string content { get; set; }
    }

    [ProtoContract]
    public class GetCommunicationPreferenceCenterUrlResponse : Extensible
    {
        private string _communication_preference_center_url;

        [ProtoMember(1)] public string communication_preference_center_url { get => _communication_preference_center_url; set => _communication_preference_center_url = value; }
        /// <summary>
        /// Reports presence by testing the backing field for null. Setting it to false clears the
        /// URL, while setting it to true is ignored, so an unset URL stays unset. For example,
        /// after any non-null string is assigned it reports true; after it is set to false, the URL
        /// reads null.
        /// </summary>
        public bool communication_preference_center_urlSpecified { get => _communication_preference_center_url != null; set { if (!value) _communication_preference_center_url = null; } }
    }

    [ProtoContract]
    public class GetContactUsCategoriesResponse : Extensible
    {
        /// <summary>
        /// Get-only and initialized, so it is never null: a reply with no categories leaves an
        /// empty list, not a missing one.
        /// </summary>
        [ProtoMember(1)] public List<GContactUsCategory> category { get; } = new List<GContactUsCategory>();
    }

    [ProtoContract]
    public class GetStoreAccountResponse : Extensible
    {
        [ProtoMember(1)] public GStoreAccount store_account { get; set; }
    }

    [ProtoContract]
    public class GetStoreAvailableProductswithTrialsResponse : Extensible
    {
        /// <summary>
        /// Subscription products and one-off purchase products arrive in separate repeated fields
        /// (tags 1 and 2) that share the AvailableProduct type.
        /// </summary>
        [ProtoMember(1)] public List<AvailableProduct> subscription_product { get; } = new List<AvailableProduct>();
        [ProtoMember(2)] public List<AvailableProduct> purchase_product { get; } = new List<AvailableProduct>();
    }

    [ProtoContract]
    public class GetPageStructureResponse : Extensible
    {
        [ProtoMember(1)] public string label { get; set; }
        [ProtoMember(2)] public List<GSection> section { get; } = new List<GSection>();
    }

    [ProtoContract]
    public class GetItemSectionResponse : Extensible
    {
        [ProtoMember(1)] public GSection section { get; set; }
        [ProtoMember(2)] public List<GSectionItem> section_item { get; } = new List<GSectionItem>();
        /// <summary>
        /// Tag 3 flag sent alongside the items; when it is absent on the wire it reads false.
        /// </summary>
        [ProtoMember(3)] public bool items_truncated { get; set; }
    }

    [ProtoContract]
    public class GetMetadataListsResponse : Extensible
    {
        /// <summary>
        /// These three replies carry a repeated set of GPaginatedList, whereas the favorites,
        /// history and get-list replies below carry a single one at the same tag 1. The differing
        /// property names (list, paginated_list) do not matter on the wire.
        /// </summary>
        [ProtoMember(1)] public List<GPaginatedList> list { get; } = new List<GPaginatedList>();
    }

    [ProtoContract]
    public class GetPaginatedListPagesResponse : Extensible
    {
        [ProtoMember(1)] public List<GPaginatedList> list { get; } = new List<GPaginatedList>();
    }

    [ProtoContract]
    public class SearchMetadataResponse : Extensible
    {
        [ProtoMember(1)] public List<GPaginatedList> list { get; } = new List<GPaginatedList>();
    }

    [ProtoContract]
    public class GetFavoritesResponse : Extensible
    {
        [ProtoMember(1)] public GPaginatedList list { get; set; }
    }

    [ProtoContract]
    public class GetProfileVideoPlaylistTuneHistoryResponse : Extensible
    {
        [ProtoMember(1)] public GPaginatedList list { get; set; }
    }

    [ProtoContract]
    public class KaraokeGetListResponse : Extensible
    {
        [ProtoMember(1)] public GPaginatedList paginated_list { get; set; }
    }

    [ProtoContract]
    public class KaraokeArtistGetListResponse : Extensible
    {
        [ProtoMember(1)] public GPaginatedList paginated_list { get; set; }
    }

    [ProtoContract]
    public class LibraryGetListResponse : Extensible
    {
        [ProtoMember(1)] public GPaginatedList paginated_list { get; set; }
    }

    [ProtoContract]
    public class KaraokeGetResponse : Extensible
    {
        [ProtoMember(1)] public List<GKaraoke> karaoke { get; } = new List<GKaraoke>();
    }

    [ProtoContract]
    public class KaraokeGetFilterListValuesResponse : Extensible
    {
        [ProtoMember(1)] public List<GKaraokeGenre> karaoke_genre { get; } = new List<GKaraokeGenre>();
        [ProtoMember(2)] public List<GKaraokeEra> karaoke_era { get; } = new List<GKaraokeEra>();
        [ProtoMember(3)] public List<GKaraokeLanguage> karaoke_language { get; } = new List<GKaraokeLanguage>();
    }

    [ProtoContract]
    public class KaraokeGetFilteredListInfoByIdResponse : Extensible
    {
        [ProtoMember(1)] public GKaraokeFilteredListInfo filtered_list_info { get; set; }
    }

    [ProtoContract]
    public class KaraokeGetPartyMixesByIdsResponse : Extensible
    {
        [ProtoMember(1)] public List<GKaraokePartyMix> party_mixes { get; } = new List<GKaraokePartyMix>();
    }

    [ProtoContract]
    public class KaraokeGetSongQueueLimitResponse : Extensible
    {
        /// <summary>
        /// Plain int with no presence tracking, so a missing value and an explicit 0 both read as
        /// 0.
        /// </summary>
        [ProtoMember(1)] public int value { get; set; }
    }

    [ProtoContract]
    public class KaraokePlayResponse : Extensible
    {
        /// <summary>
        /// Nullable backing fields record whether each enum was ever set or received; the public
        /// getters hide this by falling back to the enum's default.
        /// </summary>
        private GKaraokeMixType.Enum? _mix_type;
        private GKaraokeMixType.Enum? _requested_mix_type;
        private GKaraokeThemeType.Enum? _theme;
        private GKaraokeThemeType.Enum? _requested_theme;
        private GAssetAccess.Enum? _asset_access;

        [ProtoMember(1)] public string requested_karaoke_id { get; set; }
        [ProtoMember(2)] public GPlayLink play_link { get; set; }
        /// <summary>
        /// Options offered as repeated enums, kept apart from the single chosen and requested
        /// values at tags 5 to 8.
        /// </summary>
        [ProtoMember(3)] public List<GKaraokeMixType.Enum> available_mix { get; } = new List<GKaraokeMixType.Enum>();
        [ProtoMember(4)] public List<GKaraokeThemeType.Enum> available_theme { get; } = new List<GKaraokeThemeType.Enum>();

        /// <summary>
        /// IsRequired makes protobuf-net write the member even when it equals the default. Reading
        /// mix_type alone cannot tell an unset field from the default member, so check
        /// mix_typeSpecified. For example, a fresh instance gives mix_type == default with
        /// mix_typeSpecified false; after mix_type = default, the getter returns the same value but
        /// mix_typeSpecified is true.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public GKaraokeMixType.Enum mix_type { get => _mix_type ?? default; set => _mix_type = value; }
        /// <summary>
        /// Setting false nulls the backing field and setting true is ignored; the four enum fields
        /// below follow the same pattern.
        /// </summary>
        public bool mix_typeSpecified { get => _mix_type != null; set { if (!value) _mix_type = null; } }

        [ProtoMember(6, IsRequired = true)]
        public GKaraokeMixType.Enum requested_mix_type { get => _requested_mix_type ?? default; set => _requested_mix_type = value; }
        public bool requested_mix_typeSpecified { get => _requested_mix_type != null; set { if (!value) _requested_mix_type = null; } }

        [ProtoMember(7, IsRequired = true)]
        public GKaraokeThemeType.Enum theme { get => _theme ?? default; set => _theme = value; }
        public bool themeSpecified { get => _theme != null; set { if (!value) _theme = null; } }

        [ProtoMember(8, IsRequired = true)]
        public GKaraokeThemeType.Enum requested_theme { get => _requested_theme ?? default; set => _requested_theme = value; }
        public bool requested_themeSpecified { get => _requested_theme != null; set { if (!value) _requested_theme = null; } }

        [ProtoMember(9, IsRequired = true)]
        public GAssetAccess.Enum asset_access { get => _asset_access ?? default; set => _asset_access = value; }
        public bool asset_accessSpecified { get => _asset_access != null; set { if (!value) _asset_access = null; } }
    }
}
