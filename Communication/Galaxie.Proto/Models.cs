/*
 * Defines the protobuf-net contracts for the nested messages that several requests and responses
 * carry: errors, sessions with their account and subscription, karaoke catalogue items, paginated
 * lists, page sections, store accounts and products. Each property is bound to a wire field number
 * by ProtoMember, and the number, not the property name, identifies the field, so renaming a
 * property leaves the wire format unchanged while renumbering breaks existing peers. Deriving from
 * Extensible lets each message keep fields it does not declare and write them out again when it is
 * re-serialized. Messages nest by reference: GSession holds GAccount, which holds GSubscription,
 * and GPaginatedList holds items that point to artists, karaoke entries, history entries and
 * library entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace com.cyrodor.galaxie.api.proto
{
    // Messages shared by several requests and responses. A field read through its "...Specified"
    // twin keeps whether it was set; it is then written even when it holds its default value.

    [ProtoContract]
    public class GError : Extensible
    {
        /// <summary>
        /// Type is a nested static class that only holds Enum, so inside GError the name Type means
        /// this class and hides System.Type; code added here that needs System.Type must write it
        /// in full.
        /// </summary>
        public static class Type
        {
            public enum Enum
            {
                /// <summary>
                /// These numbers are the wire values, so reordering or renumbering changes what a
                /// stored or received error means. UNKNOWN_ERROR is 0, the enum default, so an
                /// error whose type field never arrived reads as UNKNOWN_ERROR.
                /// </summary>
                UNKNOWN_ERROR = 0, ACCESS_DENIED = 1, APP_STORE_RECEIPT_SUBSCRIPTION_EXPIRED = 2,
                BAD_PARAMETER = 3, CALL_NOT_ALLOWED = 4, CANNOT_START_TRIAL = 5,
                CANNOT_VALIDATE_WITH_OPERATOR = 6, CURRENT_PROFILE_ID_WAS_DELETED = 7,
                CURRENT_PROFILE_ID_WAS_RESET = 8, DYNAMODB_LOW_THROUGHPUT = 9, FACEBOOK_COMMUNICATION = 10,
                HAS_BEEN_USED_IN_PREVIOUS_SUBSCRIPTION = 11, INCOMPATIBLE_SUBSCRIPTION_PLAN = 12,
                INVALID_CHANNEL_ID = 13, INVALID_CREDENTIALS = 14, INVALID_EMAIL = 15,
                INVALID_MEDIA_TOKEN = 16, INVALID_OPERATOR_TOKEN = 17, INVALID_PASSWORD = 18,
                INVALID_RECEIPT = 19, INVALID_SERIAL_NUMBER = 20, LEGACY_USER_ALEADY_MERGED = 21,
                LEGACY_USER_NOT_FOUND = 22, INVALID_SESSION_TOKEN = 23, SESSION_EXPIRED = 24,
                ANONYMOUS_MIGRATION = 25, MAINTENANCE = 26, MAX_GRACE_PERIOD_USED = 27,
                MAX_NUMBER_PROFILE_REACHED = 28, NOT_ENOUGH_CONTENT_TO_PLAY_CHANNEL = 29,
                NOT_OFFERED_BY_OPERATOR = 30, OUTDATED_CLIENT_VERSION = 31, PASSWORD_LENGTH_TOO_LONG = 32,
                PASSWORD_LENGTH_TOO_SMALL = 33, PLAYLIST_NAME_TOO_LONG = 34, PROFILE_ID_NOT_FOUND = 35,
                PROFILE_NAME_TOO_LONG = 36, PROFILE_IS_ALREADY_LINKED_TO_SAME_IDENTITY_TYPE = 37,
                PROFILE_IS_ALREADY_PERMANENT = 38, PROFILE_NOT_LINKED_TO_IDENTITY = 39,
                REACHED_FAVORITES_LIMIT = 40, REACHED_SKIP_LIMIT = 41, REACHED_USER_PLAYLIST_LIMIT = 42,
                REACHED_USER_PLAYLIST_ENTRIES_LIMIT = 43, ROVI_METADATA_ACCESS_DENIED = 44,
                SONG_POSITION_NOT_FOUND = 45, TOO_MANY_FAILED_ATTEMPTS = 46, TOO_MANY_OPEN_SESSIONS = 47,
                TRIAL_PERIOD_EXPIRED = 48, UNABLE_TO_SEND_EMAIL = 49, UNIMPLEMENTED_FUNCTIONALITY = 50,
                TRIAL_UNLINKED = 51, UNSUPPORTED_LOG_ON_MODE = 52, USER_ALREADY_EXISTS = 53,
                USER_DEACTIVATED = 54, USER_NAME_ALREADY_EXISTS = 55, USER_NOT_LOGGED_ON = 56,
                VIDEO_MEDIAFILE_ABSENT = 57, VIDEO_NOT_LICENSED = 58, VIDEO_PLAYLIST_EMPTY = 59,
                VIDEO_PLAYLIST_MODIFIED = 60, WATERMARK_MISMATCH = 61, WATERMARK_NOT_AVAILABLE = 62,
                WATERMARK_NOT_SUPPORTED_USE_ALTERNATE_METHOD = 63, CONCERT_MEDIAFILE_ABSENT = 64,
                INVALID_PAIRING_CODE = 65, ALREADY_REDEEMED_PAIRING_CODE = 66, EXPIRED_PAIRING_CODE = 67,
                DEVICE_NOT_FOUND = 68, SECURED_TOKEN_ENCRYPTION = 69, INVALID_SECURED_TOKEN = 70,
                EXPIRED_SECURED_TOKEN = 71, UNSUPPORTED_PRODUCT = 72, PAY_PAL_ERROR = 73,
                INVALID_ORDER_STATE = 74, ORDER_PROMO_MISMATCH = 75, MEDIA_NOT_FOUND = 76,
                PROMOCODE_ALREADY_USED = 77, PROMOCODE_EXPIRED = 78, PROMOCODE_INVALID = 79,
                PROMOCODE_MARKED_AS_INVALID = 80, PROMOCODE_MAX_USER_REACHED = 81, PROMOCODE_UNUSED = 82,
                PROMOCODE_WRONG_CONTEXT = 83, CONCERT_NOT_LICENSED = 84, SELLEZO_MODEL_NOT_FOUND = 85,
                INVALID_OAUTH_ACCESS_TOKEN = 86, RECEIPT_EXPIRED = 87, RECEIPT_INCOMPLETE = 88,
            }
        }

        [ProtoMember(1)] public string message { get; set; }
        /// <summary>
        /// A plain enum member holding 0 is not written by protobuf-net, so sending UNKNOWN_ERROR
        /// and sending no type look the same to the reader.
        /// </summary>
        [ProtoMember(2)] public Type.Enum type { get; set; }
    }

    [ProtoContract]
    public class GSession : Extensible
    {
        /// <summary>
        /// Null in these backing fields means the member was never set; the public getters fold
        /// null into false or enum value 0, so only the Specified twins can tell the two cases
        /// apart.
        /// </summary>
        private bool? _rovi_metadata_available;
        private GSubscriptionPlan.Enum? _previous_subscription_plan;
        private GResponseFlag.Enum? _response_flag;
        private GLoginType.Enum? _current_login_source;

        [ProtoMember(1)] public string token { get; set; }
        [ProtoMember(2)] public long duration_ms { get; set; }
        [ProtoMember(3)] public GAccount account { get; set; }
        /// <summary>
        /// Repeated fields are get-only lists created with the object, so they are never null;
        /// deserializing adds to the list, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(4)] public List<GSessionFlag.Enum> flag { get; } = new List<GSessionFlag.Enum>();
        [ProtoMember(5)] public List<GFeature> features { get; } = new List<GFeature>();
        [ProtoMember(6)] public string login_identity_id { get; set; }
        [ProtoMember(7)] public string login_identity_type { get; set; }
        [ProtoMember(8)] public string suid { get; set; }

        [ProtoMember(9, IsRequired = true)]
        public bool rovi_metadata_available { get => _rovi_metadata_available ?? false; set => _rovi_metadata_available = value; }
        /// <summary>
        /// Setting this twin to true does nothing, because its setter only acts on false; to mark
        /// the field present, assign rovi_metadata_available itself, even to false. Setting the
        /// twin to false clears the value so it is left off.
        /// </summary>
        public bool rovi_metadata_availableSpecified { get => _rovi_metadata_available != null; set { if (!value) _rovi_metadata_available = null; } }

        [ProtoMember(10, IsRequired = true)]
        public GSubscriptionPlan.Enum previous_subscription_plan { get => _previous_subscription_plan ?? default; set => _previous_subscription_plan = value; }
        public bool previous_subscription_planSpecified { get => _previous_subscription_plan != null; set { if (!value) _previous_subscription_plan = null; } }

        [ProtoMember(11, IsRequired = true)]
        public GResponseFlag.Enum response_flag { get => _response_flag ?? default; set => _response_flag = value; }
        public bool response_flagSpecified { get => _response_flag != null; set { if (!value) _response_flag = null; } }

        [ProtoMember(12, IsRequired = true)]
        public GLoginType.Enum current_login_source { get => _current_login_source ?? default; set => _current_login_source = value; }
        public bool current_login_sourceSpecified { get => _current_login_source != null; set { if (!value) _current_login_source = null; } }
    }

    [ProtoContract]
    public class GAccount : Extensible
    {
        [ProtoMember(1)] public string operator_id { get; set; }
        /// <summary>
        /// The initializer runs when protobuf-net constructs the object, so a message without field
        /// 2 reads back with an empty string here, while a missing operator_id stays null.
        /// </summary>
        [ProtoMember(2)] public string email_address { get; set; } = "";
        [ProtoMember(3)] public GSubscription subscription { get; set; }
    }

    [ProtoContract]
    public class GSubscription : Extensible
    {
        private bool? _infinite;
        private int? _remaining_minutes;

        /// <summary>
        /// plan and type are plain enum members, so their value 0 is not written and cannot be told
        /// from absent; only infinite and remaining_minutes carry a set flag.
        /// </summary>
        [ProtoMember(1)] public GSubscriptionPlan.Enum plan { get; set; }
        [ProtoMember(2)] public GSubscriptionType.Enum type { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public bool infinite { get => _infinite ?? false; set => _infinite = value; }
        public bool infiniteSpecified { get => _infinite != null; set { if (!value) _infinite = null; } }

        [ProtoMember(4, IsRequired = true)]
        public int remaining_minutes { get => _remaining_minutes ?? 0; set => _remaining_minutes = value; }
        public bool remaining_minutesSpecified { get => _remaining_minutes != null; set { if (!value) _remaining_minutes = null; } }
    }

    [ProtoContract]
    public class GFeature : Extensible
    {
        [ProtoMember(1)] public string name { get; set; }
        /// <summary>
        /// Each GMapEntry is one key and value pair; as a list it allows the same key twice, so a
        /// reader building a dictionary from it must choose which entry wins.
        /// </summary>
        [ProtoMember(2)] public List<GMapEntry> map_entry { get; } = new List<GMapEntry>();
    }

    [ProtoContract]
    public class GMapEntry : Extensible
    {
        [ProtoMember(1)] public string key { get; set; }
        [ProtoMember(2)] public string value { get; set; }
    }

    [ProtoContract]
    public class GImage : Extensible
    {
        [ProtoMember(1)] public GDataOption.Enum data_option { get; set; }
        [ProtoMember(2)] public string uri { get; set; }
    }

    [ProtoContract]
    public class Gradient : Extensible
    {
        private string _direction;

        /// <summary>
        /// A string needs no nullable wrapper, since null already means unset: directionSpecified
        /// only checks for null, and an empty string counts as set and is written.
        /// </summary>
        [ProtoMember(1)] public string direction { get => _direction; set => _direction = value; }
        public bool directionSpecified { get => _direction != null; set { if (!value) _direction = null; } }

        /// <summary>
        /// hex_color entries keep their order, both in the list and on the wire.
        /// </summary>
        [ProtoMember(2)] public List<string> hex_color { get; } = new List<string>();
    }

    [ProtoContract]
    public class GArtist : Extensible
    {
        private GLikeStatus.Enum? _like_status;

        [ProtoMember(1)] public string id { get; set; }
        [ProtoMember(2)] public string name { get; set; }
        [ProtoMember(3)] public List<string> name_highlight_coordinates { get; } = new List<string>();
        /// <summary>
        /// nb_karaoke and info_not_available are plain members, so 0 and false are not written and
        /// read the same as a missing field.
        /// </summary>
        [ProtoMember(4)] public int nb_karaoke { get; set; }
        [ProtoMember(5)] public string biography { get; set; }
        [ProtoMember(6)] public bool info_not_available { get; set; }
        [ProtoMember(7)] public List<GImage> picture { get; } = new List<GImage>();

        [ProtoMember(8, IsRequired = true)]
        public GLikeStatus.Enum like_status { get => _like_status ?? default; set => _like_status = value; }
        public bool like_statusSpecified { get => _like_status != null; set { if (!value) _like_status = null; } }
    }

    [ProtoContract]
    public class GKaraoke : Extensible
    {
        private bool? _has_lead_vocals;
        private GAssetAccess.Enum? _asset_access;
        private GLikeStatus.Enum? _like_status;
        private string _artist_display_with_names;

        [ProtoMember(1)] public string id { get; set; }
        [ProtoMember(2)] public string title { get; set; }
        [ProtoMember(3)] public string key { get; set; }
        [ProtoMember(4)] public string release_year { get; set; }
        [ProtoMember(5)] public GKaraokeGenre karaoke_genre { get; set; }
        [ProtoMember(6)] public long duration_ms { get; set; }
        [ProtoMember(7)] public List<GImage> cover { get; } = new List<GImage>();
        [ProtoMember(8)] public bool info_not_available { get; set; }

        /// <summary>
        /// Fields 9 to 11 use the nullable pattern; field 12 below is an optional string without
        /// IsRequired, because null already marks it as missing.
        /// </summary>
        [ProtoMember(9, IsRequired = true)]
        public bool has_lead_vocals { get => _has_lead_vocals ?? false; set => _has_lead_vocals = value; }
        public bool has_lead_vocalsSpecified { get => _has_lead_vocals != null; set { if (!value) _has_lead_vocals = null; } }

        [ProtoMember(10, IsRequired = true)]
        public GAssetAccess.Enum asset_access { get => _asset_access ?? default; set => _asset_access = value; }
        public bool asset_accessSpecified { get => _asset_access != null; set { if (!value) _asset_access = null; } }

        [ProtoMember(11, IsRequired = true)]
        public GLikeStatus.Enum like_status { get => _like_status ?? default; set => _like_status = value; }
        public bool like_statusSpecified { get => _like_status != null; set { if (!value) _like_status = null; } }

        [ProtoMember(12)] public string artist_display_with_names { get => _artist_display_with_names; set => _artist_display_with_names = value; }
        public bool artist_display_with_namesSpecified { get => _artist_display_with_names != null; set { if (!value) _artist_display_with_names = null; } }
    }

    [ProtoContract]
    public class GKaraokeGenre : Extensible
    {
        [ProtoMember(1)] public string id { get; set; }
        [ProtoMember(2)] public string label { get; set; }
    }

    [ProtoContract]
    public class GKaraokeEra : Extensible
    {
        [ProtoMember(1)] public string code { get; set; }
        [ProtoMember(2)] public string label { get; set; }
    }

    [ProtoContract]
    public class GKaraokeLanguage : Extensible
    {
        [ProtoMember(1)] public string code { get; set; }
        [ProtoMember(2)] public string label { get; set; }
    }

    [ProtoContract]
    public class GKaraokePartyMix : Extensible
    {
        [ProtoMember(1)] public string id { get; set; }
        [ProtoMember(2)] public string title { get; set; }
        [ProtoMember(3)] public Gradient gradient { get; set; }
        /// <summary>
        /// A party mix holds whole GKaraoke messages, covers and flags included, so one response
        /// can carry the full data of every song in the mix.
        /// </summary>
        [ProtoMember(4)] public List<GKaraoke> karaoke { get; } = new List<GKaraoke>();
        [ProtoMember(5)] public List<GImage> poster_art { get; } = new List<GImage>();
    }

    [ProtoContract]
    public class GKaraokeFilteredListInfo : Extensible
    {
        private int? _song_count;

        [ProtoMember(1)] public string title { get; set; }
        [ProtoMember(2)] public Gradient gradient { get; set; }
        [ProtoMember(3)] public List<GImage> icon { get; } = new List<GImage>();

        [ProtoMember(4, IsRequired = true)]
        public int song_count { get => _song_count ?? 0; set => _song_count = value; }
        public bool song_countSpecified { get => _song_count != null; set { if (!value) _song_count = null; } }
    }

    [ProtoContract]
    public class GKaraokeMobileHomeSection : Extensible
    {
        /// <summary>
        /// ArtistFilteredList is nested in a message with no fields of its own, so it is named
        /// GKaraokeMobileHomeSection.ArtistFilteredList and the outer class serializes to nothing
        /// but kept unknown fields.
        /// </summary>
        [ProtoContract]
        public class ArtistFilteredList : Extensible
        {
            private string _karaoke_genre_id_filter;
            private string _karaoke_start_letter_id_filter;

            [ProtoMember(1)] public string title { get; set; }
            [ProtoMember(2)] public Gradient gradient { get; set; }
            [ProtoMember(3)] public List<GImage> icon_list { get; } = new List<GImage>();

            /// <summary>
            /// Both filters are optional strings: null leaves a filter off the wire, while an empty
            /// string is sent and reported as specified.
            /// </summary>
            [ProtoMember(4)] public string karaoke_genre_id_filter { get => _karaoke_genre_id_filter; set => _karaoke_genre_id_filter = value; }
            public bool karaoke_genre_id_filterSpecified { get => _karaoke_genre_id_filter != null; set { if (!value) _karaoke_genre_id_filter = null; } }

            [ProtoMember(5)] public string karaoke_start_letter_id_filter { get => _karaoke_start_letter_id_filter; set => _karaoke_start_letter_id_filter = value; }
            public bool karaoke_start_letter_id_filterSpecified { get => _karaoke_start_letter_id_filter != null; set { if (!value) _karaoke_start_letter_id_filter = null; } }
        }
    }

    [ProtoContract]
    public class GPaginatedList : Extensible
    {
        [ProtoMember(1)] public string token { get; set; }
        /// <summary>
        /// current_page 0 and the false flags are not written, so a page numbered 0 arrives without
        /// field 2 and still reads as 0.
        /// </summary>
        [ProtoMember(2)] public int current_page { get; set; }
        [ProtoMember(3)] public bool hasNextPage { get; set; }
        [ProtoMember(4)] public bool hasPreviousPage { get; set; }
        [ProtoMember(5)] public int number_of_results { get; set; }
        [ProtoMember(6)] public List<GPaginatedListItem> item { get; } = new List<GPaginatedListItem>();
    }

    [ProtoContract]
    public class GPaginatedListItem : Extensible
    {
        /// <summary>
        /// The four values pair in order with the four message members below, from history_item to
        /// library_item. HISTORY_ITEM is 0, so an item whose type was not sent reads as a history
        /// item whatever member it carries.
        /// </summary>
        public static class Type { public enum Enum { HISTORY_ITEM = 0, ARTIST = 1, KARAOKE = 2, LIBRARY_BOUNDARY_MARKER = 3 } }

        [ProtoMember(1)] public Type.Enum type { get; set; }
        [ProtoMember(2)] public GHistoryItem history_item { get; set; }
        [ProtoMember(3)] public GArtist artist { get; set; }
        [ProtoMember(4)] public GKaraoke karaoke { get; set; }
        /// <summary>
        /// GLibraryItem holds a GPaginatedListItem in turn, so the two types nest recursively; code
        /// walking library_item.item must expect another list item, which may have its own
        /// library_item.
        /// </summary>
        [ProtoMember(5)] public GLibraryItem library_item { get; set; }
    }

    /// <summary>An entry of the user's library; its item holds the entry's content.</summary>
    [ProtoContract]
    public class GLibraryItem : Extensible
    {
        [ProtoMember(1)] public GPaginatedListItem item { get; set; }
    }

    [ProtoContract]
    public class GHistoryItem : Extensible
    {
        private string _start_time;

        [ProtoMember(1)] public string tune_event_detail_unique_id { get; set; }
        [ProtoMember(2)] public GEventType.Enum event_type { get; set; }

        /// <summary>
        /// start_time travels as text: null leaves it off, while an empty string is still written
        /// and reported as specified.
        /// </summary>
        [ProtoMember(3)] public string start_time { get => _start_time; set => _start_time = value; }
        public bool start_timeSpecified { get => _start_time != null; set { if (!value) _start_time = null; } }
    }

    [ProtoContract]
    public class GResource : Extensible
    {
        [ProtoMember(1)] public string name { get; set; }
        /// <summary>
        /// version is a plain int, so version 0 is not written and reads the same as a missing
        /// field.
        /// </summary>
        [ProtoMember(2)] public int version { get; set; }
        [ProtoMember(3)] public List<GImage> resource_images { get; } = new List<GImage>();
    }

    [ProtoContract]
    public class GContactUsCategory : Extensible
    {
        [ProtoMember(1)] public string key { get; set; }
        [ProtoMember(2)] public string text { get; set; }
    }

    [ProtoContract]
    public class GSection : Extensible
    {
        [ProtoMember(1)] public string section_id { get; set; }
        [ProtoMember(2)] public string label { get; set; }
        [ProtoMember(3)] public string url_link { get; set; }
        [ProtoMember(4)] public string item_type { get; set; }
        [ProtoMember(5)] public string link_label { get; set; }
        /// <summary>
        /// The four flags are plain bools; false is never written, so each flag arrives on the wire
        /// only when true.
        /// </summary>
        [ProtoMember(6)] public bool is_force_always_visible { get; set; }
        [ProtoMember(7)] public bool is_force_always_invisible { get; set; }
        [ProtoMember(8)] public bool is_refresheable { get; set; }
        [ProtoMember(9)] public bool is_scrollable { get; set; }
    }

    [ProtoContract]
    public class GSectionItem : Extensible
    {
        [ProtoMember(1)] public string item_type { get; set; }
        /// <summary>
        /// item_type is a free string beside three optional messages; each message left null is
        /// omitted and reads back as null.
        /// </summary>
        [ProtoMember(2)] public GHeroBannerItem hero_banner_item { get; set; }
        [ProtoMember(3)] public GLinkItem link_item { get; set; }
        [ProtoMember(4)] public GKaraoke karaoke_item { get; set; }
    }

    [ProtoContract]
    public class GHeroBannerItem : Extensible
    {
        [ProtoMember(1)] public string section_item_id { get; set; }
        [ProtoMember(2)] public string url_link { get; set; }
        [ProtoMember(3)] public string url_image { get; set; }
        [ProtoMember(4)] public string label { get; set; }
    }

    [ProtoContract]
    public class GLinkItem : Extensible
    {
        [ProtoMember(1)] public string section_item_id { get; set; }
        [ProtoMember(2)] public string url_link { get; set; }
        [ProtoMember(3)] public string url_image { get; set; }
        [ProtoMember(4)] public string label { get; set; }
    }

    [ProtoContract]
    public class GStoreAccount : Extensible
    {
        /// <summary>
        /// recurly_account is an optional nested message; when null it is left off and reads back
        /// as null.
        /// </summary>
        [ProtoMember(1)] public GRecurlyAccount recurly_account { get; set; }
    }

    [ProtoContract]
    public class GRecurlyAccount : Extensible
    {
        [ProtoMember(1)] public string edit_account_url { get; set; }
        [ProtoMember(2)] public string edit_billing_info_url { get; set; }
        [ProtoMember(3)] public string view_invoices_url { get; set; }
    }

    [ProtoContract]
    public class AvailableProduct : Extensible
    {
        private long? _duration_in_sec;
        private bool? _is_trial;
        private long? _trial_duration_in_sec;
        private string _subscription_url;

        [ProtoMember(1)] public string product_name { get; set; }

        /// <summary>
        /// duration_in_sec, is_trial and trial_duration_in_sec keep a set flag, so a product that
        /// sends a trial duration of 0 can be told from one that sends no trial fields at all.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public long duration_in_sec { get => _duration_in_sec ?? 0; set => _duration_in_sec = value; }
        public bool duration_in_secSpecified { get => _duration_in_sec != null; set { if (!value) _duration_in_sec = null; } }

        [ProtoMember(3, IsRequired = true)]
        public bool is_trial { get => _is_trial ?? false; set => _is_trial = value; }
        public bool is_trialSpecified { get => _is_trial != null; set { if (!value) _is_trial = null; } }

        [ProtoMember(4, IsRequired = true)]
        public long trial_duration_in_sec { get => _trial_duration_in_sec ?? 0; set => _trial_duration_in_sec = value; }
        public bool trial_duration_in_secSpecified { get => _trial_duration_in_sec != null; set { if (!value) _trial_duration_in_sec = null; } }

        /// <summary>
        /// subscription_url is optional: null means absent, and its Specified twin only checks for
        /// null.
        /// </summary>
        [ProtoMember(5)] public string subscription_url { get => _subscription_url; set => _subscription_url = value; }
        public bool subscription_urlSpecified { get => _subscription_url != null; set { if (!value) _subscription_url = null; } }
    }

    [ProtoContract]
    public class GPlayLink : Extensible
    {
        [ProtoMember(1)] public string link { get; set; }
        /// <summary>
        /// duration_sec is a plain int of seconds, so 0 is not written and reads the same as
        /// missing.
        /// </summary>
        [ProtoMember(2)] public int duration_sec { get; set; }
    }
}
