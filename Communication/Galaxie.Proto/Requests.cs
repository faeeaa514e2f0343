/*
 * Declares the protobuf-net request messages the client sends, together with the parameter
 * messages nested inside them. Most requests put a session_token string at field 1; LoginRequest,
 * the navigation log sent before a session, the forgotten-password request and the privacy policy
 * and terms requests without a session carry product, device, language or platform fields instead,
 * and GetServerInfoRequest has no fields. Requests reuse the shared model types such as GFeature,
 * GDataOption and GPaginatedListQueryParam, and the list queries nest query parameters, a request
 * detail and a song filter. Field numbers count per message, plain zero, false and null values are
 * not written, and unknown fields survive a round trip through Extensible.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace com.cyrodor.galaxie.api.proto
{
    // Request messages and the parameter messages they carry.

    [ProtoContract]
    public class LoginRequest : Extensible
    {
        /// <summary>
        /// LoginRequest has no session_token; account_session_token at field 11 is an optional
        /// string that is sent only when non-null.
        /// </summary>
        [ProtoMember(1)] public GProduct product { get; set; }
        [ProtoMember(2)] public string device_id { get; set; }
        [ProtoMember(3)] public string language_code { get; set; }
        /// <summary>
        /// platform is a plain enum, so its value 0 is not written and the receiver reads the
        /// absent field as 0 too.
        /// </summary>
        [ProtoMember(4)] public GPlatform.Enum platform { get; set; }
        [ProtoMember(5)] public GClientApp client_app { get; set; }
        [ProtoMember(6)] public bool get_profile_list { get; set; }
        [ProtoMember(7)] public string client_time { get; set; }
        /// <summary>
        /// data_option, operating_mode and features are get-only lists: add to them rather than
        /// assign, and an empty list sends nothing.
        /// </summary>
        [ProtoMember(8)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
        [ProtoMember(9)] public List<string> operating_mode { get; } = new List<string>();
        [ProtoMember(10)] public List<GFeature> features { get; } = new List<GFeature>();
        [ProtoMember(11)] public string account_session_token { get; set; }
        [ProtoMember(12)] public string mobile_network_name { get; set; }
        [ProtoMember(13)] public string client_ip { get; set; }
        /// <summary>
        /// Fields 14 to 19 are separate optional messages, one per login method, not a oneof, so
        /// the type does not stop two of them being set at once; each one left null is omitted.
        /// </summary>
        [ProtoMember(14)] public GAppleLoginParameters apple_parameters { get; set; }
        [ProtoMember(15)] public GFacebookLoginParameters facebook_parameters { get; set; }
        [ProtoMember(16)] public GGuestModeLoginParameters guest_mode_login_parameters { get; set; }
        [ProtoMember(17)] public GUserDeviceLoginParameters user_device_login_parameters { get; set; }
        [ProtoMember(18)] public GUserPassCreateLoginParameters user_pass_create_parameters { get; set; }
        [ProtoMember(19)] public GUserPassLoginParameters user_pass_parameters { get; set; }
    }

    [ProtoContract]
    public class GProduct : Extensible
    {
        [ProtoMember(1)] public string name { get; set; }
    }

    [ProtoContract]
    public class GClientApp : Extensible
    {
        [ProtoMember(1)] public string name { get; set; }
    }

    [ProtoContract]
    public class GAppleLoginParameters : Extensible
    {
        [ProtoMember(1)] public string authorization_code { get; set; }
    }

    [ProtoContract]
    public class GFacebookLoginParameters : Extensible
    {
        [ProtoMember(1)] public string access_token { get; set; }
    }

    [ProtoContract]
    public class GGuestModeLoginParameters : Extensible
    {
        [ProtoMember(1)] public string unique_guest_id { get; set; }
    }

    /// <summary>
    /// With no members this message has no content of its own, but as field 17 of LoginRequest a
    /// non-null instance is still written as an empty entry and reads back non-null, so its
    /// presence alone is the signal.
    /// </summary>
    [ProtoContract]
    public class GUserDeviceLoginParameters : Extensible
    {
    }

    [ProtoContract]
    public class GUserPassCreateLoginParameters : Extensible
    {
        [ProtoMember(1)] public string email { get; set; }
        [ProtoMember(2)] public string username { get; set; }
        [ProtoMember(3)] public string password { get; set; }
    }

    [ProtoContract]
    public class GUserPassLoginParameters : Extensible
    {
        [ProtoMember(1)] public string username { get; set; }
        [ProtoMember(2)] public string password { get; set; }
    }

    /// <summary>
    /// Field numbers count per message: data_option is 8 in LoginRequest and 7 here, operating_mode
    /// 9 there and 6 here, so code copying between the two must match properties by name, never by
    /// number.
    /// </summary>
    [ProtoContract]
    public class LoginRefreshRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        /// <summary>
        /// is_new_user_session and get_profile_list are plain bools; false is not written, so false
        /// and never set produce the same bytes.
        /// </summary>
        [ProtoMember(2)] public bool is_new_user_session { get; set; }
        [ProtoMember(3)] public string language_code { get; set; }
        [ProtoMember(4)] public bool get_profile_list { get; set; }
        [ProtoMember(5)] public string client_time { get; set; }
        [ProtoMember(6)] public List<string> operating_mode { get; } = new List<string>();
        [ProtoMember(7)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
        [ProtoMember(8)] public List<GFeature> features { get; } = new List<GFeature>();
        /// <summary>
        /// Only Facebook has refresh parameters here; none of the other login methods of
        /// LoginRequest has a counterpart in this message.
        /// </summary>
        [ProtoMember(9)] public GFacebookRefreshParameters facebook_parameters { get; set; }
        [ProtoMember(10)] public string mobile_network_name { get; set; }
        [ProtoMember(11)] public string client_ip { get; set; }
    }

    [ProtoContract]
    public class GFacebookRefreshParameters : Extensible
    {
        [ProtoMember(1)] public string access_token { get; set; }
    }

    [ProtoContract]
    public class LogSessionEndRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        /// <summary>
        /// duration_sec is an int count of seconds and 0 is not written; current_time and
        /// event_time are plain strings whose format these classes do not check.
        /// </summary>
        [ProtoMember(2)] public int duration_sec { get; set; }
        [ProtoMember(3)] public string current_time { get; set; }
        [ProtoMember(4)] public string event_time { get; set; }
    }

    [ProtoContract]
    public class LogNavigationEventRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        /// <summary>
        /// log_item batches several navigation events into one request, and the entries keep their
        /// order on the wire.
        /// </summary>
        [ProtoMember(2)] public List<GLogNavigation> log_item { get; } = new List<GLogNavigation>();
    }

    /// <summary>
    /// This variant carries product, device_id and platform in place of a session token, and its
    /// log_item sits at field 6 rather than field 2 as in LogNavigationEventRequest.
    /// </summary>
    [ProtoContract]
    public class LogNavigationEventBeforeSessionRequest : Extensible
    {
        [ProtoMember(1)] public GProduct product { get; set; }
        [ProtoMember(2)] public string language_code { get; set; }
        [ProtoMember(3)] public string device_id { get; set; }
        [ProtoMember(4)] public GPlatform.Enum platform { get; set; }
        [ProtoMember(5)] public string current_time { get; set; }
        [ProtoMember(6)] public List<GLogNavigation> log_item { get; } = new List<GLogNavigation>();
    }

    [ProtoContract]
    public class GLogNavigation : Extensible
    {
        [ProtoMember(1)] public string event_time { get; set; }
        [ProtoMember(2)] public string source { get; set; }
        [ProtoMember(3)] public string destination { get; set; }
        [ProtoMember(4)] public string @event { get; set; }
        [ProtoMember(5)] public string event_selected_option { get; set; }
        /// <summary>
        /// think_time_sec 0 is not written and reads the same as a missing field.
        /// </summary>
        [ProtoMember(6)] public int think_time_sec { get; set; }
    }

    [ProtoContract]
    public class UserForgotPasswordRequest : Extensible
    {
        [ProtoMember(1)] public GProduct product { get; set; }
        /// <summary>
        /// This request names its language field language_tag where the other requests use
        /// language_code, so code filling requests from one language value has to set it
        /// separately.
        /// </summary>
        [ProtoMember(2)] public string language_tag { get; set; }
        [ProtoMember(3)] public string username { get; set; }
    }

    /// <summary>
    /// The three guest upgrade requests share one shape, but the user and password form adds a
    /// field, so its later fields sit one number higher: accept_terms is 4 there and 3 in the Apple
    /// and Facebook forms.
    /// </summary>
    [ProtoContract]
    public class GuestUpgradeToAppleRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string access_token { get; set; }
        /// <summary>
        /// accept_terms false is not written, so a request that leaves it unset and one that sets
        /// it to false are the same bytes.
        /// </summary>
        [ProtoMember(3)] public bool accept_terms { get; set; }
        [ProtoMember(4)] public bool get_profile_list { get; set; }
        [ProtoMember(5)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
        [ProtoMember(6)] public List<GFeature> features { get; } = new List<GFeature>();
    }

    [ProtoContract]
    public class GuestUpgradeToFacebookRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string access_token { get; set; }
        [ProtoMember(3)] public bool accept_terms { get; set; }
        [ProtoMember(4)] public bool get_profile_list { get; set; }
        [ProtoMember(5)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
        [ProtoMember(6)] public List<GFeature> features { get; } = new List<GFeature>();
    }

    [ProtoContract]
    public class GuestUpgradeToUserPassRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string user_name { get; set; }
        [ProtoMember(3)] public string password { get; set; }
        [ProtoMember(4)] public bool accept_terms { get; set; }
        [ProtoMember(5)] public bool get_profile_list { get; set; }
        [ProtoMember(6)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
        [ProtoMember(7)] public List<GFeature> features { get; } = new List<GFeature>();
    }

    [ProtoContract]
    public class ApproveAgreementsRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public bool get_profile_list { get; set; }
        [ProtoMember(3)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
    }

    [ProtoContract]
    public class SendMarketingCommunicationPreferencesRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public bool get_profile_list { get; set; }
        [ProtoMember(3)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
        /// <summary>
        /// One entry per mailing list, so a single request can change several lists; the list is
        /// get-only and empty sends nothing.
        /// </summary>
        [ProtoMember(4)] public List<GMarketingMailingListSubcriptionInfo> marketing_mailing_list_subcription_info { get; } = new List<GMarketingMailingListSubcriptionInfo>();
    }

    [ProtoContract]
    public class GMarketingMailingListSubcriptionInfo : Extensible
    {
        [ProtoMember(1)] public GMarketingMailingListName.Enum marketing_mailing_list_name { get; set; }
        /// <summary>
        /// isSubscribed false and a list name of enum value 0 are both left off, so unsubscribing
        /// from the list numbered 0 goes out as an empty nested entry that still reads back as that
        /// list, unsubscribed.
        /// </summary>
        [ProtoMember(2)] public bool isSubscribed { get; set; }
    }

    [ProtoContract]
    public class GetCommunicationPreferenceCenterUrlRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string back_url { get; set; }
    }

    [ProtoContract]
    public class CreateStoreSubscriptionRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public bool get_profile_list { get; set; }
        [ProtoMember(3)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
        [ProtoMember(4)] public List<GFeature> features { get; } = new List<GFeature>();
        /// <summary>
        /// app_store_parameters and play_store_parameters are separate optional messages, each
        /// omitted when null. The play form carries purchase_data with a signature, matching the
        /// signedData and signature pair that ValidationDelegate receives; the app store form
        /// carries only the data.
        /// </summary>
        [ProtoMember(5)] public GAppStoreParameters app_store_parameters { get; set; }
        [ProtoMember(6)] public GPlayStoreParameters play_store_parameters { get; set; }
        [ProtoMember(7)] public GPaymentInfo payment_info { get; set; }
        [ProtoMember(8)] public GAppsflyerParameters appsflyer_parameters { get; set; }
    }

    [ProtoContract]
    public class GAppStoreParameters : Extensible
    {
        [ProtoMember(1)] public string purchase_data { get; set; }
    }

    [ProtoContract]
    public class GPlayStoreParameters : Extensible
    {
        [ProtoMember(1)] public string purchase_data { get; set; }
        [ProtoMember(2)] public string signature { get; set; }
    }

    [ProtoContract]
    public class GPaymentInfo : Extensible
    {
        [ProtoMember(1)] public string currency { get; set; }
        /// <summary>
        /// price is a 32-bit float written as a fixed four-byte value, so 9.99 travels as the
        /// nearest float, 9.98999977. IProduct gives prices as micros in a long, where 9990000
        /// micros divide to 9.99 before this narrowing.
        /// </summary>
        [ProtoMember(2)] public float price { get; set; }
        [ProtoMember(3)] public GIntroPriceInfo intro_price_info { get; set; }
    }

    [ProtoContract]
    public class GIntroPriceInfo : Extensible
    {
        [ProtoMember(1)] public float intro_price { get; set; }
        [ProtoMember(2)] public int duration_amount { get; set; }
        [ProtoMember(3)] public GTimeUnit.Enum duration_unit { get; set; }
        /// <summary>
        /// intro_price_cycles is an int while IProduct.IntroductoryPriceCycles is a long, so
        /// filling it from a product needs an explicit cast.
        /// </summary>
        [ProtoMember(4)] public int intro_price_cycles { get; set; }
    }

    [ProtoContract]
    public class GAppsflyerParameters : Extensible
    {
        [ProtoMember(1)] public string advertising_id { get; set; }
        [ProtoMember(2)] public string appsflyer_id { get; set; }
        [ProtoMember(3)] public string vendor_id { get; set; }
    }

    [ProtoContract]
    public class GetStoreAccountRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        /// <summary>
        /// store is a plain GStore enum; its value 0 is not written, so asking for the store
        /// numbered 0 sends only the session token.
        /// </summary>
        [ProtoMember(2)] public GStore.Enum store { get; set; }
    }

    [ProtoContract]
    public class GetStoreAvailableProductsWithTrialsRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public GStore.Enum store { get; set; }
    }

    /// <summary>
    /// With no fields and no session token, this request serializes to an empty message unless
    /// unknown fields were kept through Extensible.
    /// </summary>
    [ProtoContract]
    public class GetServerInfoRequest : Extensible
    {
    }

    [ProtoContract]
    public class GetFaqRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
    }

    [ProtoContract]
    public class GetPrivacyPolicyRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
    }

    [ProtoContract]
    public class GetTermsAndConditionsRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
    }

    [ProtoContract]
    public class GetPrivacyPolicyWithoutSessionRequest : Extensible
    {
        /// <summary>
        /// Both requests without a session give product_name as a plain string, while LoginRequest
        /// and the other product-carrying requests wrap the name in a GProduct message.
        /// </summary>
        [ProtoMember(1)] public string product_name { get; set; }
        [ProtoMember(2)] public string language_code { get; set; }
        [ProtoMember(3)] public GPlatform.Enum platform { get; set; }
    }

    [ProtoContract]
    public class GetTermsAndConditionsWithoutSessionRequest : Extensible
    {
        [ProtoMember(1)] public string product_name { get; set; }
        [ProtoMember(2)] public string language_code { get; set; }
        [ProtoMember(3)] public GPlatform.Enum platform { get; set; }
    }

    [ProtoContract]
    public class GetContactUsCategoriesRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
    }

    [ProtoContract]
    public class ContactUsRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string user_email { get; set; }
        [ProtoMember(3)] public string user_name { get; set; }
        [ProtoMember(4)] public string user_comment { get; set; }
        [ProtoMember(5)] public string category_key { get; set; }
        [ProtoMember(6)] public string client_version { get; set; }
    }

    [ProtoContract]
    public class GetPageStructureRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string page_id { get; set; }
    }

    [ProtoContract]
    public class GetItemSectionRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string page_id { get; set; }
        [ProtoMember(3)] public string section_id { get; set; }
    }

    [ProtoContract]
    public class GPaginatedListQueryParam : Extensible
    {
        /// <summary>
        /// sort_criteria here uses the shared GSortCriteria, not the nested GSortCriteria of the
        /// karaoke and library list requests below, whose values differ; both enum members omit
        /// value 0.
        /// </summary>
        [ProtoMember(1)] public GSortOrder.Enum sort_order { get; set; }
        [ProtoMember(2)] public GSortCriteria.Enum sort_criteria { get; set; }
        [ProtoMember(3)] public string client_time { get; set; }
        /// <summary>
        /// max_items_to_get and page_size of 0 are not written, so the server cannot tell a
        /// requested 0 from an unset limit.
        /// </summary>
        [ProtoMember(4)] public int max_items_to_get { get; set; }
        [ProtoMember(5)] public int page_size { get; set; }
        [ProtoMember(6)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
        /// <summary>
        /// request_detail and filter are optional nested messages, each omitted when null.
        /// </summary>
        [ProtoMember(7)] public GRequestDetail request_detail { get; set; }
        [ProtoMember(8)] public KaraokeSongFilter filter { get; set; }
    }

    [ProtoContract]
    public class GRequestDetail : Extensible
    {
        /// <summary>
        /// Several event types can be listed at once; an empty list sends no entries at all.
        /// </summary>
        [ProtoMember(1)] public List<GEventType.Enum> event_type_filter { get; } = new List<GEventType.Enum>();
    }

    [ProtoContract]
    public class KaraokeSongFilter : Extensible
    {
        /// <summary>
        /// All three filter strings are optional: null is omitted, while an empty string is sent.
        /// </summary>
        [ProtoMember(1)] public string era_code { get; set; }
        [ProtoMember(2)] public string karaoke_genre_id { get; set; }
        [ProtoMember(3)] public string language_code { get; set; }
    }

    [ProtoContract]
    public class GPaginationParams : Extensible
    {
        /// <summary>
        /// page_index 0 is not written, so a request for the page at index 0 sends only page_size,
        /// and the reader gets 0 either way.
        /// </summary>
        [ProtoMember(1)] public int page_index { get; set; }
        [ProtoMember(2)] public int page_size { get; set; }
    }

    [ProtoContract]
    public class GMetadataListQuery : Extensible
    {
        /// <summary>
        /// parent_type and child_type share this enum; Album is 0, so an unset parent_type or
        /// child_type reads as Album.
        /// </summary>
        public static class Type { public enum Enum { Album = 0, Artist = 1, Channel = 2, Track = 3, Related = 4, Karaoke = 5 } }

        [ProtoMember(1)] public Type.Enum parent_type { get; set; }
        [ProtoMember(2)] public string parent_id { get; set; }
        [ProtoMember(3)] public Type.Enum child_type { get; set; }
        [ProtoMember(4)] public GPaginatedListQueryParam param { get; set; }
    }

    [ProtoContract]
    public class GetMetadataListsRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        /// <summary>
        /// query is a list, so one request carries several metadata queries, each with its own
        /// parent, child type and query parameters.
        /// </summary>
        [ProtoMember(2)] public List<GMetadataListQuery> query { get; } = new List<GMetadataListQuery>();
    }

    [ProtoContract]
    public class GetPaginatedListPagesRequest : Extensible
    {
        /// <summary>
        /// Previous is 0, so a request that never sets action reads as Previous.
        /// </summary>
        public static class Action { public enum Enum { Previous = 0, Next = 1, Current = 2 } }

        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public Action.Enum action { get; set; }
        /// <summary>
        /// pagination_token is a list of strings, so several tokens go out in one request, in
        /// order.
        /// </summary>
        [ProtoMember(3)] public List<string> pagination_token { get; } = new List<string>();
    }

    [ProtoContract]
    public class GetFavoritesRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string channel_id { get; set; }
        [ProtoMember(3)] public GLikeStatus.Enum like_status { get; set; }
        /// <summary>
        /// likeable_type filters by a list while like_status is a single value; a like_status of
        /// enum value 0 is not written.
        /// </summary>
        [ProtoMember(4)] public List<GLikeableType.Enum> likeable_type { get; } = new List<GLikeableType.Enum>();
        [ProtoMember(5)] public GPaginatedListQueryParam param { get; set; }
    }

    [ProtoContract]
    public class SetLikeStatusRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string id { get; set; }
        [ProtoMember(3)] public GLikeableType.Enum likeable_type { get; set; }
        [ProtoMember(4)] public GLikeStatus.Enum like_status { get; set; }
        /// <summary>
        /// return_affected_channels false is not written; the data_option list below is sent only
        /// when it has entries.
        /// </summary>
        [ProtoMember(5)] public bool return_affected_channels { get; set; }
        [ProtoMember(6)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
    }

    [ProtoContract]
    public class GetProfileVideoPlaylistTuneHistoryRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public GPaginatedListQueryParam param { get; set; }
        /// <summary>
        /// unique_tunes false is not written, and param is omitted when null.
        /// </summary>
        [ProtoMember(3)] public bool unique_tunes { get; set; }
    }

    [ProtoContract]
    public class DeleteProfileVideoPlaylistTuneHistoryRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
    }

    [ProtoContract]
    public class SearchMetadataRequest : Extensible
    {
        /// <summary>
        /// ResultsDistribution names only Unknown, value 0 and the default, so results_distribution
        /// as declared is never written. included_data_matcher below is a list, and list entries
        /// are written even when 0, so adding All does send it.
        /// </summary>
        public static class ResultsDistribution { public enum Enum { Unknown = 0 } }
        public static class ResultDataMatcher { public enum Enum { All = 0 } }

        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string search_text { get; set; }
        [ProtoMember(3)] public GPaginatedListQueryParam param { get; set; }
        [ProtoMember(4)] public ResultsDistribution.Enum results_distribution { get; set; }
        [ProtoMember(5)] public List<ResultDataMatcher.Enum> included_data_matcher { get; } = new List<ResultDataMatcher.Enum>();
        /// <summary>
        /// asset_type and search_field are lists of shared enums; an empty list sends nothing.
        /// </summary>
        [ProtoMember(6)] public List<GSearchAssetType.Enum> asset_type { get; } = new List<GSearchAssetType.Enum>();
        [ProtoMember(7)] public List<GSearchField.Enum> search_field { get; } = new List<GSearchField.Enum>();
    }

    [ProtoContract]
    public class KaraokeGetRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        /// <summary>
        /// karaoke_id lists several ids in one request; duplicates are sent as they stand.
        /// </summary>
        [ProtoMember(2)] public List<string> karaoke_id { get; } = new List<string>();
        [ProtoMember(3)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
    }

    [ProtoContract]
    public class KaraokeGetListRequest : Extensible
    {
        /// <summary>
        /// This nested GSortCriteria hides the shared one inside KaraokeGetListRequest, so
        /// GSortCriteria.Enum here means these five values; Alphabetical is 0, which is what an
        /// unset sort_criteria reads as.
        /// </summary>
        public static class GSortCriteria { public enum Enum { Alphabetical = 0, DateAdded = 1, Popularity = 2, ReleaseYear = 3, ArtistAlphabetical = 4 } }

        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public KaraokeSongFilter filter { get; set; }
        [ProtoMember(3)] public GSortCriteria.Enum sort_criteria { get; set; }
        [ProtoMember(4)] public GPaginationParams pagination_params { get; set; }
        [ProtoMember(5)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
    }

    [ProtoContract]
    public class KaraokeArtistGetListRequest : Extensible
    {
        /// <summary>
        /// The artist list has its own two-value GSortCriteria with Popularity as 0, while the song
        /// list's 0 is Alphabetical, so the same number names a different order in each request.
        /// </summary>
        public static class GSortCriteria { public enum Enum { Popularity = 0, ArtistAlphabetical = 1 } }

        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string karaoke_genre_id_filter { get; set; }
        [ProtoMember(3)] public GSortCriteria.Enum sort_criteria { get; set; }
        [ProtoMember(4)] public GPaginationParams pagination_params { get; set; }
        [ProtoMember(5)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
    }

    [ProtoContract]
    public class LibraryGetListRequest : Extensible
    {
        /// <summary>
        /// ArtistName is 0, so a library request with no sort set reads as ArtistName.
        /// </summary>
        public static class GSortCriteria { public enum Enum { ArtistName = 0, DateAdded = 1, Genre = 2, Language = 3, Year = 4 } }

        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public GPaginationParams pagination_params { get; set; }
        [ProtoMember(3)] public GSortCriteria.Enum sort_criteria { get; set; }
        [ProtoMember(4)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
    }

    [ProtoContract]
    public class KaraokeGetFilterListValuesRequest : Extensible
    {
        public static class GListType { public enum Enum { KaraokeGenre = 0, KaraokeEra = 1, KaraokeLanguage = 2 } }

        [ProtoMember(1)] public string session_token { get; set; }
        /// <summary>
        /// list_type is a list of the nested enum, so genres, eras and languages can be asked for
        /// together; KaraokeGenre is 0 and is still sent when it is an entry of the list.
        /// </summary>
        [ProtoMember(2)] public List<GListType.Enum> list_type { get; } = new List<GListType.Enum>();
    }

    [ProtoContract]
    public class KaraokeGetFilteredListInfoByIdRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        /// <summary>
        /// The four filters are separate optional strings; each left null is omitted, while an
        /// empty string is sent.
        /// </summary>
        [ProtoMember(2)] public string era_code_filter { get; set; }
        [ProtoMember(3)] public string karaoke_genre_id_filter { get; set; }
        [ProtoMember(4)] public string language_code_filter { get; set; }
        [ProtoMember(5)] public string karaoke_artist_genre_id_filter { get; set; }
        [ProtoMember(6)] public List<GDataOption.Enum> data_option { get; } = new List<GDataOption.Enum>();
    }

    [ProtoContract]
    public class KaraokeGetPartyMixesByIdsRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public List<string> ids { get; } = new List<string>();
        /// <summary>
        /// The two data option lists apply separately: the first to the mixes and the second to the
        /// GKaraoke songs that each GKaraokePartyMix holds.
        /// </summary>
        [ProtoMember(3)] public List<GDataOption.Enum> karaoke_party_mix_data_option { get; } = new List<GDataOption.Enum>();
        [ProtoMember(4)] public List<GDataOption.Enum> karaoke_song_data_option { get; } = new List<GDataOption.Enum>();
    }

    [ProtoContract]
    public class KaraokeGetSongQueueLimitRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
    }

    [ProtoContract]
    public class KaraokePlayRequest : Extensible
    {
        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public string karaoke_id { get; set; }
        /// <summary>
        /// mix_type and theme are plain enums, so their value 0 is not written and reads the same
        /// as missing.
        /// </summary>
        [ProtoMember(3)] public GKaraokeMixType.Enum mix_type { get; set; }
        [ProtoMember(4)] public GKaraokeThemeType.Enum theme { get; set; }
    }

    [ProtoContract]
    public class KaraokeLogStreamingPlayRequest : Extensible
    {
        [ProtoContract]
        public class StreamingPlayEvent : Extensible
        {
            [ProtoMember(1)] public string karaoke_id { get; set; }
            [ProtoMember(2)] public string time_played { get; set; }
            /// <summary>
            /// Both durations are int seconds: a play that stops after 90 of 200 seconds sends 90
            /// and 200, and a 0 is not written.
            /// </summary>
            [ProtoMember(3)] public int duration_played_sec { get; set; }
            [ProtoMember(4)] public int duration_karaoke_sec { get; set; }
            /// <summary>
            /// The requested and plain mix type and theme are separate fields, so each event
            /// carries both values even when they differ.
            /// </summary>
            [ProtoMember(5)] public GKaraokeMixType.Enum requested_mix_type { get; set; }
            [ProtoMember(6)] public GKaraokeMixType.Enum mix_type { get; set; }
            [ProtoMember(7)] public GKaraokeThemeType.Enum requested_theme { get; set; }
            [ProtoMember(8)] public GKaraokeThemeType.Enum theme { get; set; }
            [ProtoMember(9)] public GAssetAccess.Enum asset_access { get; set; }
        }

        [ProtoMember(1)] public string session_token { get; set; }
        [ProtoMember(2)] public List<StreamingPlayEvent> @event { get; } = new List<StreamingPlayEvent>();
    }
}
