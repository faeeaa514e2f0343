// Stand-in for the program's backend (Galaxie): answers the protobuf requests of 001 from the catalogue and the accounts, sessions, favourites and history it keeps in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace GalaxieServer
{
    public sealed class GalaxieBackend
    {
        private const string TimeFormat = "yyyy-MM-ddTHH:mm:ss";
        private const int DefaultPageSize = 20;
        private const int SampleSeconds = 30;

        private readonly Catalogue data;
        private readonly Dictionary<string, Func<Stream, string, IExtensible>> routes = new Dictionary<string, Func<Stream, string, IExtensible>>();
        // Accounts by log-in identity ("email:", "guest:", "device:", "facebook:", "apple:").
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly object gate = new object();

        public GalaxieBackend(Catalogue data)
        {
            this.data = data;
            foreach (var account in data.Accounts)
                accounts["email:" + account.Email] = new Account { Email = account.Email, Password = account.Password, LoginType = GLoginType.Enum.UserNamePassword, AgreementsApproved = true, MailingListSelected = true };

            Map<LoginRequest>("Login", (r, _) => new LoginResponse { session = Login(r) });
            Map<LoginRefreshRequest>("LoginRefresh", (r, _) => new LoginRefreshResponse { session = Refresh(r) });
            // A log of an app session's end: the token stays valid, the app refreshes it right after.
            Map<LogSessionEndRequest>("LogSessionEnd", (r, _) => null);
            Map<ApproveAgreementsRequest>("ApproveAgreements", (r, _) => { var s = Auth(r.session_token); s.Account.AgreementsApproved = true; return new ApproveAgreementsResponse { session = ToProto(s) }; });
            Map<SendMarketingCommunicationPreferencesRequest>("SendMarketingCommunicationPreferences", (r, _) => { var s = Auth(r.session_token); s.Account.MailingListSelected = true; return new SendMarketingCommunicationPreferencesResponse { session = ToProto(s) }; });
            Map<GuestUpgradeToUserPassRequest>("GuestUpgradeToUserPass", (r, _) => new GuestUpgradeToUserPassResponse { session = UpgradeToUserPass(r) });
            Map<GuestUpgradeToFacebookRequest>("GuestUpgradeToFacebook", (r, _) => new GuestUpgradeToFacebookResponse { session = Upgrade(r.session_token, "facebook:", r.access_token, GLoginType.Enum.Facebook), account_action = "UPGRADE" });
            Map<GuestUpgradeToAppleRequest>("GuestUpgradeToApple", (r, _) => new GuestUpgradeToAppleResponse { session = Upgrade(r.session_token, "apple:", r.access_token, GLoginType.Enum.Apple), account_action = "UPGRADE" });
            Map<UserForgotPasswordRequest>("UserForgotPassword", (r, _) => Known("email:" + r.username) ? new UserForgotPasswordResponse() : throw Fail(GError.Type.Enum.INVALID_EMAIL, "No account for this e-mail"));
            Map<CreateStoreSubscriptionRequest>("CreateStoreSubscription", (r, _) => { Auth(r.session_token); throw Fail(GError.Type.Enum.INVALID_RECEIPT, "The store receipt cannot be validated"); });

            Map<GetServerInfoRequest>("GetServerInfo", (r, _) => new GetServerInfoResponse { version = data.ServerVersion, environment_name = data.Environment, date_time = DateTime.UtcNow.ToString(TimeFormat, CultureInfo.InvariantCulture) });
            Map<GetFaqRequest>("GetFaq", (r, _) => { Auth(r.session_token); return new GetFaqResponse { content = data.Faq }; });
            Map<GetPrivacyPolicyRequest>("GetPrivacyPolicy", (r, _) => { Auth(r.session_token); return new GetPrivacyPolicyResponse { content = data.PrivacyPolicy }; });
            Map<GetPrivacyPolicyWithoutSessionRequest>("GetPrivacyPolicyWithoutSession", (r, _) => new GetPrivacyPolicyResponse { content = data.PrivacyPolicy });
            Map<GetTermsAndConditionsRequest>("GetTermsAndConditions", (r, _) => { Auth(r.session_token); return new GetTermsAndConditionsResponse { content = data.TermsAndConditions }; });
            Map<GetTermsAndConditionsWithoutSessionRequest>("GetTermsAndConditionsWithoutSession", (r, _) => new GetTermsAndConditionsResponse { content = data.TermsAndConditions });
            Map<GetContactUsCategoriesRequest>("GetContactUsCategories", (r, _) => ContactUsCategories(r));
            Map<ContactUsRequest>("ContactUs", (r, _) => ContactUs(r));
            Map<GetCommunicationPreferenceCenterUrlRequest>("GetCommunicationPreferenceCenterUrl", (r, _) => { Auth(r.session_token); return new GetCommunicationPreferenceCenterUrlResponse { communication_preference_center_url = data.PreferenceCenterUrl + "?back_url=" + Uri.EscapeDataString(r.back_url ?? "") }; });
            Map<GetStoreAccountRequest>("GetStoreAccount", (r, _) => { Auth(r.session_token); return new GetStoreAccountResponse { store_account = new GStoreAccount() }; });
            Map<GetStoreAvailableProductsWithTrialsRequest>("GetStoreAvailableProductsWithTrials", (r, _) => StoreProducts(r));
            Map<LogNavigationEventRequest>("LogNavigationEvent", (r, _) => { NavigationEvents += r.log_item.Count; return null; });
            Map<LogNavigationEventBeforeSessionRequest>("LogNavigationEventBeforeSession", (r, _) => { NavigationEvents += r.log_item.Count; return null; });

            Map<GetPageStructureRequest>("GetPageStructure", (r, _) => PageStructure(r));
            Map<GetItemSectionRequest>("GetItemSection", (r, _) => ItemSection(r));
            Map<KaraokeGetRequest>("KaraokeGet", (r, _) => KaraokeGet(r));
            Map<KaraokeGetListRequest>("KaraokeGetList", (r, _) => new KaraokeGetListResponse { paginated_list = SongList(r) });
            Map<KaraokeArtistGetListRequest>("KaraokeArtistGetList", (r, _) => new KaraokeArtistGetListResponse { paginated_list = ArtistList(r) });
            Map<LibraryGetListRequest>("LibraryGetList", (r, _) => new LibraryGetListResponse { paginated_list = Library(r) });
            Map<KaraokeGetFilterListValuesRequest>("KaraokeGetFilterListValues", (r, _) => FilterListValues(r));
            Map<KaraokeGetFilteredListInfoByIdRequest>("KaraokeGetFilteredListInfoById", (r, _) => FilteredListInfo(r));
            Map<KaraokeGetPartyMixesByIdsRequest>("KaraokeGetPartyMixesByIds", (r, _) => PartyMixes(r));
            Map<KaraokeGetSongQueueLimitRequest>("KaraokeGetSongQueueLimit", (r, _) => { Auth(r.session_token); return new KaraokeGetSongQueueLimitResponse { value = data.SongQueueLimit }; });
            Map<KaraokePlayRequest>("KaraokePlay", Play);
            Map<KaraokeLogStreamingPlayRequest>("KaraokeLogStreamingPlay", (r, _) => { Auth(r.session_token); StreamingPlays += r.@event.Count; return new KaraokeLogStreamingPlayResponse(); });
            Map<SearchMetadataRequest>("SearchMetadata", (r, _) => Search(r));
            Map<GetMetadataListsRequest>("GetMetadataLists", (r, _) => MetadataLists(r));
            Map<GetPaginatedListPagesRequest>("GetPaginatedListPages", (r, _) => ChangePage(r));
            Map<GetFavoritesRequest>("GetFavorites", (r, _) => new GetFavoritesResponse { list = Favorites(r) });
            Map<SetLikeStatusRequest>("SetLikeStatus", (r, _) => SetLike(r));
            Map<GetProfileVideoPlaylistTuneHistoryRequest>("GetProfileVideoPlaylistTuneHistory", (r, _) => new GetProfileVideoPlaylistTuneHistoryResponse { list = History(r) });
            Map<DeleteProfileVideoPlaylistTuneHistoryRequest>("DeleteProfileVideoPlaylistTuneHistory", (r, _) => { Auth(r.session_token).Account.History.Clear(); return new DeleteProfileVideoPlaylistTuneHistoryResponse(); });
        }

        public int NavigationEvents { get; private set; }
        public int StreamingPlays { get; private set; }
        public int ContactMessages { get; private set; }

        public bool Handles(string path) => routes.ContainsKey(path);

        /// <summary>
        /// Reads the request at the path and writes the answer; a failure is written as a GError,
        /// and isError tells the caller to send the "Protobuf-Class: ErrorResponse" header.
        /// </summary>
        public byte[] Answer(string path, Stream body, string baseUrl, out bool isError)
        {
            IExtensible answer;
            isError = false;
            try
            {
                lock (gate)
                    answer = routes[path](body, baseUrl);
            }
            catch (GalaxieError e)
            {
                answer = new GError { type = e.Type, message = e.Message };
                isError = true;
            }
            catch (ProtoException e)
            {
                answer = new GError { type = GError.Type.Enum.BAD_PARAMETER, message = e.Message };
                isError = true;
            }

            using (var stream = new MemoryStream())
            {
                // The log requests have no answer message: their parsers read nothing.
                if (answer != null)
                    Serializer.NonGeneric.Serialize(stream, answer);
                return stream.ToArray();
            }
        }

        private void Map<TRequest>(string path, Func<TRequest, string, IExtensible> handler)
        {
            routes[path] = (stream, baseUrl) => handler(Serializer.Deserialize<TRequest>(stream), baseUrl);
        }

        private static GalaxieError Fail(GError.Type.Enum type, string message) => new GalaxieError(type, message);

        private bool Known(string identity) => accounts.ContainsKey(identity);

        // ---- accounts and sessions

        private GSession Login(LoginRequest r)
        {
            Account account;
            if (r.user_pass_parameters != null)
            {
                var p = r.user_pass_parameters;
                if (!accounts.TryGetValue("email:" + p.username, out account) || account.Password != p.password)
                    throw Fail(GError.Type.Enum.INVALID_CREDENTIALS, "Wrong e-mail or password");
            }
            else if (r.user_pass_create_parameters != null)
            {
                var p = r.user_pass_create_parameters;
                var email = string.IsNullOrEmpty(p.email) ? p.username : p.email;
                account = new Account { LoginType = GLoginType.Enum.UserNamePassword };
                SetEmail(account, email, p.password);
            }
            else if (r.guest_mode_login_parameters != null)
                account = FindOrCreate("guest:" + r.guest_mode_login_parameters.unique_guest_id, GLoginType.Enum.GuestMode);
            else if (r.user_device_login_parameters != null)
                account = FindOrCreate("device:" + r.device_id, GLoginType.Enum.GuestMode);
            else if (r.facebook_parameters != null)
                account = FindOrCreate("facebook:" + Required(r.facebook_parameters.access_token), GLoginType.Enum.Facebook);
            else if (r.apple_parameters != null)
                account = FindOrCreate("apple:" + Required(r.apple_parameters.authorization_code), GLoginType.Enum.Apple);
            else
                throw Fail(GError.Type.Enum.UNSUPPORTED_LOG_ON_MODE, "No log-in parameters");

            var session = new Session { Token = Guid.NewGuid().ToString("N"), Account = account };
            sessions[session.Token] = session;
            return ToProto(session);
        }

        private GSession Refresh(LoginRefreshRequest r)
        {
            var session = Auth(r.session_token);
            if (r.is_new_user_session)
            {
                sessions.Remove(session.Token);
                session = new Session { Token = Guid.NewGuid().ToString("N"), Account = session.Account };
                sessions[session.Token] = session;
            }
            return ToProto(session);
        }

        private GSession UpgradeToUserPass(GuestUpgradeToUserPassRequest r)
        {
            var account = Guest(r.session_token);
            SetEmail(account, r.user_name, r.password);
            Upgraded(account, GLoginType.Enum.UserNamePassword);
            return ToProto(Auth(r.session_token));
        }

        private GSession Upgrade(string token, string kind, string accessToken, GLoginType.Enum loginType)
        {
            var account = Guest(token);
            var identity = kind + Required(accessToken);
            if (Known(identity))
                throw Fail(GError.Type.Enum.USER_ALREADY_EXISTS, "This identity already has an account");
            accounts[identity] = account;
            Upgraded(account, loginType);
            return ToProto(Auth(token));
        }

        // An upgraded guest no longer answers to its guest identity: the next guest log-on with that id gets a new guest.
        private void Upgraded(Account account, GLoginType.Enum loginType)
        {
            foreach (var identity in accounts.Where(a => a.Value == account && (a.Key.StartsWith("guest:") || a.Key.StartsWith("device:"))).Select(a => a.Key).ToList())
                accounts.Remove(identity);
            account.LoginType = loginType;
        }

        private Account Guest(string token)
        {
            var account = Auth(token).Account;
            if (account.LoginType != GLoginType.Enum.GuestMode)
                throw Fail(GError.Type.Enum.PROFILE_IS_ALREADY_PERMANENT, "The account is not a guest account");
            return account;
        }

        private void SetEmail(Account account, string email, string password)
        {
            if (string.IsNullOrWhiteSpace(email) || !email.Contains("@"))
                throw Fail(GError.Type.Enum.INVALID_EMAIL, "Invalid e-mail address");
            if (string.IsNullOrEmpty(password))
                throw Fail(GError.Type.Enum.INVALID_PASSWORD, "Empty password");
            if (Known("email:" + email))
                throw Fail(GError.Type.Enum.USER_ALREADY_EXISTS, "An account already uses this e-mail");
            account.Email = email;
            account.Password = password;
            accounts["email:" + email] = account;
        }

        private Account FindOrCreate(string identity, GLoginType.Enum loginType)
        {
            if (!accounts.TryGetValue(identity, out var account))
                accounts[identity] = account = new Account { LoginType = loginType };
            return account;
        }

        private static string Required(string value) =>
            string.IsNullOrEmpty(value) ? throw Fail(GError.Type.Enum.BAD_PARAMETER, "Missing parameter") : value;

        private Session Auth(string token)
        {
            if (token == null || !sessions.TryGetValue(token, out var session))
                throw Fail(GError.Type.Enum.INVALID_SESSION_TOKEN, "Unknown session token");
            if (session.Expiry < DateTime.UtcNow)
            {
                sessions.Remove(token);
                throw Fail(GError.Type.Enum.SESSION_EXPIRED, "The session has expired");
            }
            return session;
        }

        private GSession ToProto(Session session)
        {
            var duration = TimeSpan.FromMinutes(data.SessionMinutes);
            session.Expiry = DateTime.UtcNow + duration;
            var account = session.Account;
            var guest = account.LoginType == GLoginType.Enum.GuestMode && account.Email == null;
            var plan = guest ? GSubscriptionPlan.Enum.Guest : GSubscriptionPlan.Enum.BasicFree;
            var proto = new GSession
            {
                token = session.Token,
                duration_ms = (long)duration.TotalMilliseconds,
                login_identity_id = account.Id,
                login_identity_type = account.LoginType.ToString(),
                suid = account.Id,
                current_login_source = account.LoginType,
                account = new GAccount
                {
                    operator_id = "karaoke",
                    email_address = account.Email,
                    // No store receipt is ever validated here, so every account stays on a free plan.
                    subscription = new GSubscription
                    {
                        plan = plan,
                        type = guest ? GSubscriptionType.Enum.Guest : GSubscriptionType.Enum.None,
                        infinite = true
                    }
                }
            };
            // The plan's features, with their settings, from the data file.
            if (data.PlanFeatures.TryGetValue(plan.ToString(), out var features))
                foreach (var feature in features)
                {
                    var granted = new GFeature { name = feature.Key };
                    granted.map_entry.AddRange(feature.Value.Select(e => new GMapEntry { key = e.Key, value = e.Value }));
                    proto.features.Add(granted);
                }
            // A new account has agreed to nothing yet: the app asks until it approves each.
            if (!guest && !account.AgreementsApproved)
                proto.flag.Add(GSessionFlag.Enum.AgreementsApprovalRequired);
            if (!guest && !account.MailingListSelected)
                proto.flag.Add(GSessionFlag.Enum.MailingListSelectionRequired);
            return proto;
        }

        // ---- catalogue

        private SongData Song(string id) =>
            data.Songs.FirstOrDefault(s => s.Id == id) ?? throw Fail(GError.Type.Enum.MEDIA_NOT_FOUND, "Unknown song " + id);

        private ArtistData Artist(string id) =>
            data.Artists.FirstOrDefault(a => a.Id == id) ?? throw Fail(GError.Type.Enum.BAD_PARAMETER, "Unknown artist " + id);

        private string ArtistName(SongData song) => data.Artists.FirstOrDefault(a => a.Id == song.Artist)?.Name;

        private GKaraoke ToProto(SongData song, Account account)
        {
            return new GKaraoke
            {
                id = song.Id,
                title = song.Title,
                key = song.Key,
                release_year = song.Year.ToString(CultureInfo.InvariantCulture),
                karaoke_genre = new GKaraokeGenre { id = song.Genre, label = data.Genres.FirstOrDefault(g => g.Id == song.Genre)?.Label },
                duration_ms = song.DurationSec * 1000L,
                asset_access = Enum.TryParse<GAssetAccess.Enum>(song.Access, out var access) ? access : GAssetAccess.Enum.InSubscription,
                like_status = account.Status("song:" + song.Id),
                artist_display_with_names = ArtistName(song)
            };
        }

        private GArtist ToProto(ArtistData artist, Account account)
        {
            return new GArtist
            {
                id = artist.Id,
                name = artist.Name,
                biography = artist.Biography,
                nb_karaoke = data.Songs.Count(s => s.Artist == artist.Id),
                like_status = account.Status("artist:" + artist.Id)
            };
        }

        private static GPaginatedListItem Item(GKaraoke song) => new GPaginatedListItem { type = GPaginatedListItem.Type.Enum.KARAOKE, karaoke = song };

        private static GPaginatedListItem Item(GArtist artist) => new GPaginatedListItem { type = GPaginatedListItem.Type.Enum.ARTIST, artist = artist };

        private IEnumerable<SongData> Filter(IEnumerable<SongData> songs, KaraokeSongFilter filter)
        {
            if (filter == null)
                return songs;
            if (!string.IsNullOrEmpty(filter.karaoke_genre_id))
                songs = songs.Where(s => s.Genre == filter.karaoke_genre_id);
            if (!string.IsNullOrEmpty(filter.language_code))
                songs = songs.Where(s => s.Language == filter.language_code);
            if (!string.IsNullOrEmpty(filter.era_code))
                songs = songs.Where(s => InEra(s, filter.era_code));
            return songs;
        }

        /// <summary>An era code is the first year of its decade.</summary>
        private static bool InEra(SongData song, string eraCode) =>
            int.TryParse(eraCode, out var start) && song.Year >= start && song.Year < start + 10;

        private static IEnumerable<T> Sort<T>(IEnumerable<T> items, GSortCriteria.Enum criteria, GSortOrder.Enum order,
            Func<T, string> name, Func<T, DateTime> added, Func<T, int> popularity, Func<T, int> year)
        {
            IEnumerable<T> sorted;
            switch (criteria)
            {
                case GSortCriteria.Enum.Alphabetical: sorted = items.OrderBy(name, StringComparer.InvariantCultureIgnoreCase); break;
                case GSortCriteria.Enum.DateAdded: sorted = items.OrderBy(added); break;
                case GSortCriteria.Enum.Popularity: sorted = items.OrderBy(popularity); break;
                case GSortCriteria.Enum.ReleaseYear: sorted = items.OrderBy(year); break;
                default: sorted = items; break;
            }
            return order == GSortOrder.Enum.Descending ? sorted.Reverse() : sorted;
        }

        private IEnumerable<SongData> Sort(IEnumerable<SongData> songs, GPaginatedListQueryParam param, Func<SongData, DateTime> added = null) =>
            param == null ? songs : Sort(songs, param.sort_criteria, param.sort_order, s => s.Title, added ?? (s => s.Added), s => s.Popularity, s => s.Year);

        private int ArtistPopularity(ArtistData artist) => data.Songs.Where(s => s.Artist == artist.Id).Sum(s => s.Popularity);

        // ---- paginated lists: each list gets a token that GetPaginatedListPages moves through

        private GPaginatedList Paged(Session session, Func<List<GPaginatedListItem>> items, int pageSize, int page = 0, int maxItems = 0)
        {
            var list = new PagedList { Items = items, PageSize = pageSize > 0 ? pageSize : DefaultPageSize, Page = Math.Max(0, page), MaxItems = maxItems };
            var token = Guid.NewGuid().ToString("N");
            session.Lists[token] = list;
            return Page(token, list);
        }

        private GPaginatedList Paged(Session session, Func<List<GPaginatedListItem>> items, GPaginatedListQueryParam param) =>
            Paged(session, items, param?.page_size ?? 0, 0, param?.max_items_to_get ?? 0);

        private static GPaginatedList Page(string token, PagedList list)
        {
            var all = list.Items();
            if (list.MaxItems > 0 && all.Count > list.MaxItems)
                all = all.Take(list.MaxItems).ToList();
            var result = new GPaginatedList
            {
                token = token,
                current_page = list.Page,
                number_of_results = all.Count,
                hasPreviousPage = list.Page > 0,
                hasNextPage = (list.Page + 1) * list.PageSize < all.Count
            };
            result.item.AddRange(all.Skip(list.Page * list.PageSize).Take(list.PageSize));
            return result;
        }

        private IExtensible ChangePage(GetPaginatedListPagesRequest r)
        {
            var session = Auth(r.session_token);
            var response = new GetPaginatedListPagesResponse();
            foreach (var token in r.pagination_token)
            {
                if (token == null || !session.Lists.TryGetValue(token, out var list))
                    throw Fail(GError.Type.Enum.BAD_PARAMETER, "Unknown pagination token");
                var count = list.Items().Count;
                if (list.MaxItems > 0)
                    count = Math.Min(count, list.MaxItems);
                var lastPage = Math.Max(0, (count - 1) / list.PageSize);
                if (r.action == GetPaginatedListPagesRequest.Action.Enum.Next)
                    list.Page = Math.Min(list.Page + 1, lastPage);
                else if (r.action == GetPaginatedListPagesRequest.Action.Enum.Previous)
                    list.Page = Math.Max(list.Page - 1, 0);
                response.list.Add(Page(token, list));
            }
            return response;
        }

        private GPaginatedList SongList(KaraokeGetListRequest r)
        {
            var session = Auth(r.session_token);
            var songs = Filter(data.Songs, r.filter);
            switch (r.sort_criteria)
            {
                case KaraokeGetListRequest.GSortCriteria.Enum.DateAdded: songs = songs.OrderByDescending(s => s.Added); break;
                case KaraokeGetListRequest.GSortCriteria.Enum.Popularity: songs = songs.OrderByDescending(s => s.Popularity); break;
                case KaraokeGetListRequest.GSortCriteria.Enum.ReleaseYear: songs = songs.OrderByDescending(s => s.Year); break;
                case KaraokeGetListRequest.GSortCriteria.Enum.ArtistAlphabetical: songs = songs.OrderBy(ArtistName, StringComparer.InvariantCultureIgnoreCase).ThenBy(s => s.Title, StringComparer.InvariantCultureIgnoreCase); break;
                default: songs = songs.OrderBy(s => s.Title, StringComparer.InvariantCultureIgnoreCase); break;
            }
            var list = songs.ToList();
            return Paged(session, () => list.Select(s => Item(ToProto(s, session.Account))).ToList(),
                r.pagination_params?.page_size ?? 0, r.pagination_params?.page_index ?? 0);
        }

        private GPaginatedList ArtistList(KaraokeArtistGetListRequest r)
        {
            var session = Auth(r.session_token);
            var artists = data.Artists.Where(a => string.IsNullOrEmpty(r.karaoke_genre_id_filter) || data.Songs.Any(s => s.Artist == a.Id && s.Genre == r.karaoke_genre_id_filter));
            artists = r.sort_criteria == KaraokeArtistGetListRequest.GSortCriteria.Enum.ArtistAlphabetical
                ? artists.OrderBy(a => a.Name, StringComparer.InvariantCultureIgnoreCase)
                : artists.OrderByDescending(ArtistPopularity);
            var list = artists.ToList();
            return Paged(session, () => list.Select(a => Item(ToProto(a, session.Account))).ToList(),
                r.pagination_params?.page_size ?? 0, r.pagination_params?.page_index ?? 0);
        }

        /// <summary>The songs bought one by one; no purchase is validated here, so the library holds what the account bought: nothing.</summary>
        private GPaginatedList Library(LibraryGetListRequest r)
        {
            var session = Auth(r.session_token);
            return Paged(session, () => session.Account.Purchased.Select(id => Item(ToProto(Song(id), session.Account))).ToList(),
                r.pagination_params?.page_size ?? 0, r.pagination_params?.page_index ?? 0);
        }

        private IExtensible MetadataLists(GetMetadataListsRequest r)
        {
            var session = Auth(r.session_token);
            var response = new GetMetadataListsResponse();
            foreach (var query in r.query)
            {
                if (query.parent_type != GMetadataListQuery.Type.Enum.Artist || query.child_type != GMetadataListQuery.Type.Enum.Karaoke)
                    throw Fail(GError.Type.Enum.UNIMPLEMENTED_FUNCTIONALITY, $"No {query.child_type} list of a {query.parent_type}");
                var artist = Artist(query.parent_id);
                var param = query.param;
                var songs = Sort(Filter(data.Songs.Where(s => s.Artist == artist.Id), param?.filter), param).ToList();
                response.list.Add(Paged(session, () => songs.Select(s => Item(ToProto(s, session.Account))).ToList(), param));
            }
            return response;
        }

        private IExtensible Search(SearchMetadataRequest r)
        {
            var session = Auth(r.session_token);
            var text = (r.search_text ?? "").Trim();
            var compare = CultureInfo.InvariantCulture.CompareInfo;
            bool Matches(string value) => text.Length > 0 && value != null &&
                compare.IndexOf(value, text, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0;

            var response = new SearchMetadataResponse();
            foreach (var assetType in r.asset_type)
            {
                Func<List<GPaginatedListItem>> items;
                if (assetType == GSearchAssetType.Enum.Artist)
                {
                    var artists = data.Artists.Where(a => Matches(a.Name)).OrderByDescending(ArtistPopularity).ToList();
                    items = () => artists.Select(a => Item(ToProto(a, session.Account))).ToList();
                }
                else if (assetType == GSearchAssetType.Enum.KaraokeSong)
                {
                    var songs = data.Songs.Where(s =>
                            (r.search_field.Contains(GSearchField.Enum.Title) || r.search_field.Contains(GSearchField.Enum.Name)) && Matches(s.Title)
                            || r.search_field.Contains(GSearchField.Enum.Artists) && Matches(ArtistName(s))
                            || r.search_field.Contains(GSearchField.Enum.Lyrics) && Matches(s.Lyrics))
                        .OrderByDescending(s => s.Popularity);
                    var list = Sort(songs, r.param?.sort_criteria == GSortCriteria.Enum.NaturalOrder ? null : r.param).ToList();
                    items = () => list.Select(s => Item(ToProto(s, session.Account))).ToList();
                }
                else
                    throw Fail(GError.Type.Enum.UNIMPLEMENTED_FUNCTIONALITY, "No " + assetType + " in the catalogue");
                response.list.Add(Paged(session, items, r.param));
            }
            return response;
        }

        private IExtensible KaraokeGet(KaraokeGetRequest r)
        {
            var session = Auth(r.session_token);
            var response = new KaraokeGetResponse();
            foreach (var id in r.karaoke_id)
            {
                var song = data.Songs.FirstOrDefault(s => s.Id == id);
                response.karaoke.Add(song == null ? new GKaraoke { id = id, info_not_available = true } : ToProto(song, session.Account));
            }
            return response;
        }

        private IExtensible PartyMixes(KaraokeGetPartyMixesByIdsRequest r)
        {
            var session = Auth(r.session_token);
            var response = new KaraokeGetPartyMixesByIdsResponse();
            foreach (var id in r.ids)
            {
                var mix = data.PartyMixes.FirstOrDefault(m => m.Id == id) ?? throw Fail(GError.Type.Enum.BAD_PARAMETER, "Unknown party mix " + id);
                var proto = new GKaraokePartyMix { id = mix.Id, title = mix.Title, gradient = Gradient(mix.Direction, mix.Colors) };
                proto.karaoke.AddRange(mix.Songs.Select(s => ToProto(Song(s), session.Account)));
                response.party_mixes.Add(proto);
            }
            return response;
        }

        private static Gradient Gradient(string direction, IEnumerable<string> colors)
        {
            var gradient = new Gradient { direction = direction };
            gradient.hex_color.AddRange(colors);
            return gradient;
        }

        private IExtensible FilterListValues(KaraokeGetFilterListValuesRequest r)
        {
            Auth(r.session_token);
            bool Wanted(KaraokeGetFilterListValuesRequest.GListType.Enum type) => r.list_type.Count == 0 || r.list_type.Contains(type);
            var response = new KaraokeGetFilterListValuesResponse();
            if (Wanted(KaraokeGetFilterListValuesRequest.GListType.Enum.KaraokeGenre))
                response.karaoke_genre.AddRange(data.Genres.Select(g => new GKaraokeGenre { id = g.Id, label = g.Label }));
            if (Wanted(KaraokeGetFilterListValuesRequest.GListType.Enum.KaraokeEra))
                response.karaoke_era.AddRange(data.Eras.Select(e => new GKaraokeEra { code = e.Code, label = e.Label }));
            if (Wanted(KaraokeGetFilterListValuesRequest.GListType.Enum.KaraokeLanguage))
                response.karaoke_language.AddRange(data.Languages.Select(l => new GKaraokeLanguage { code = l.Code, label = l.Label }));
            return response;
        }

        private IExtensible FilteredListInfo(KaraokeGetFilteredListInfoByIdRequest r)
        {
            Auth(r.session_token);
            string Label(List<FilterValue> values, string key) =>
                values.FirstOrDefault(v => v.Id == key || v.Code == key)?.Label ?? throw Fail(GError.Type.Enum.BAD_PARAMETER, "Unknown filter " + key);

            var labels = new List<string>();
            if (!string.IsNullOrEmpty(r.karaoke_artist_genre_id_filter))
                labels.Add(Label(data.Genres, r.karaoke_artist_genre_id_filter));
            if (!string.IsNullOrEmpty(r.karaoke_genre_id_filter))
                labels.Add(Label(data.Genres, r.karaoke_genre_id_filter));
            if (!string.IsNullOrEmpty(r.era_code_filter))
                labels.Add(Label(data.Eras, r.era_code_filter));
            if (!string.IsNullOrEmpty(r.language_code_filter))
                labels.Add(Label(data.Languages, r.language_code_filter));

            var genre = string.IsNullOrEmpty(r.karaoke_genre_id_filter) ? r.karaoke_artist_genre_id_filter : r.karaoke_genre_id_filter;
            var count = Filter(data.Songs, new KaraokeSongFilter { karaoke_genre_id = genre, era_code = r.era_code_filter, language_code = r.language_code_filter }).Count();
            return new KaraokeGetFilteredListInfoByIdResponse
            {
                filtered_list_info = new GKaraokeFilteredListInfo { title = string.Join(" ", labels), gradient = Gradient("tl-br", data.FilterColors), song_count = count }
            };
        }

        private IExtensible PageStructure(GetPageStructureRequest r)
        {
            Auth(r.session_token);
            var page = FindPage(r.page_id);
            var response = new GetPageStructureResponse { label = page.Label };
            response.section.AddRange(page.Sections.Select(ToProto));
            return response;
        }

        private IExtensible ItemSection(GetItemSectionRequest r)
        {
            var session = Auth(r.session_token);
            var section = FindPage(r.page_id).Sections.FirstOrDefault(s => s.Id == r.section_id) ?? throw Fail(GError.Type.Enum.BAD_PARAMETER, "Unknown section " + r.section_id);
            var response = new GetItemSectionResponse { section = ToProto(section) };
            if (section.Songs != null)
            {
                var songs = section.Songs == "added" ? data.Songs.OrderByDescending(s => s.Added) : data.Songs.OrderByDescending(s => s.Popularity);
                response.section_item.AddRange(songs.Take(section.Count).Select(s => new GSectionItem { item_type = section.ItemType, karaoke_item = ToProto(s, session.Account) }));
                response.items_truncated = data.Songs.Count > section.Count;
            }
            foreach (var item in section.Items)
            {
                response.section_item.Add(section.ItemType == "HERO_BANNER_ITEM"
                    ? new GSectionItem { item_type = section.ItemType, hero_banner_item = new GHeroBannerItem { section_item_id = item.Id, label = item.Label, url_link = item.Link, url_image = item.Image } }
                    : new GSectionItem { item_type = section.ItemType, link_item = new GLinkItem { section_item_id = item.Id, label = item.Label, url_link = item.Link, url_image = item.Image } });
            }
            return response;
        }

        private PageData FindPage(string id) =>
            id != null && data.Pages.TryGetValue(id, out var page) ? page : throw Fail(GError.Type.Enum.BAD_PARAMETER, "Unknown page " + id);

        private static GSection ToProto(SectionData section) => new GSection
        {
            section_id = section.Id,
            label = section.Label,
            item_type = section.ItemType,
            is_refresheable = section.Refreshable,
            is_scrollable = true
        };

        // ---- favourites, plays and history

        private IExtensible SetLike(SetLikeStatusRequest r)
        {
            var account = Auth(r.session_token).Account;
            string key;
            if (r.likeable_type == GLikeableType.Enum.KaraokeSong)
                key = "song:" + Song(r.id).Id;
            else if (r.likeable_type == GLikeableType.Enum.Artist)
                key = "artist:" + Artist(r.id).Id;
            else
                throw Fail(GError.Type.Enum.BAD_PARAMETER, "Only songs and artists can be liked");

            account.Likes.RemoveAll(like => like.Key == key);
            if (r.like_status != GLikeStatus.Enum.Unspecified)
                account.Likes.Add(new Like { Key = key, Status = r.like_status, Time = DateTime.UtcNow });
            return new SetLikeStatusResponse();
        }

        private GPaginatedList Favorites(GetFavoritesRequest r)
        {
            var session = Auth(r.session_token);
            var account = session.Account;
            var status = r.like_status == GLikeStatus.Enum.Unspecified ? GLikeStatus.Enum.Liked : r.like_status;
            var types = r.likeable_type.Count == 0 ? new List<GLikeableType.Enum> { GLikeableType.Enum.KaraokeSong } : r.likeable_type;
            var param = r.param;
            return Paged(session, () =>
            {
                // Read again on every page, so a like or an unlike shows on the next read.
                var likes = account.Likes.Where(l => l.Status == status).ToList();
                var items = new List<GPaginatedListItem>();
                if (types.Contains(GLikeableType.Enum.KaraokeSong))
                {
                    var songs = likes.Where(l => l.Key.StartsWith("song:")).Select(l => data.Songs.First(s => "song:" + s.Id == l.Key));
                    items.AddRange(Sort(songs, param, s => likes.First(l => l.Key == "song:" + s.Id).Time).Select(s => Item(ToProto(s, account))));
                }
                if (types.Contains(GLikeableType.Enum.Artist))
                {
                    var artists = likes.Where(l => l.Key.StartsWith("artist:")).Select(l => data.Artists.First(a => "artist:" + a.Id == l.Key));
                    items.AddRange(artists.Select(a => Item(ToProto(a, account))));
                }
                return items;
            }, param);
        }

        /// <summary>
        /// The media behind a play link ("song/mix[/sample]"): a silent 8 kHz 8-bit mono PCM WAV as long as the
        /// link's duration_sec, whose header states its length; null for an unknown song.
        /// </summary>
        public byte[] Media(string link)
        {
            var parts = link.Split('/');
            var song = data.Songs.FirstOrDefault(s => s.Id == parts[0]);
            if (song == null) return null;
            const int rate = 8000;
            var seconds = parts.Length > 2 && parts[2] == "sample" ? Math.Min(SampleSeconds, song.DurationSec) : song.DurationSec;
            var wav = new MemoryStream();
            using (var writer = new BinaryWriter(wav))
            {
                writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + seconds * rate);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                // PCM, one channel, the sample rate, the byte rate, the block size, bits per sample.
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(rate);
                writer.Write(rate);
                writer.Write((short)1);
                writer.Write((short)8);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
                writer.Write(seconds * rate);
                writer.Write(Enumerable.Repeat((byte)0x80, seconds * rate).ToArray());
            }
            return wav.ToArray();
        }

        private IExtensible Play(KaraokePlayRequest r, string baseUrl)
        {
            var account = Auth(r.session_token).Account;
            var song = Song(r.karaoke_id);
            // A song outside the showcase plays as a sample unless the account subscribes, which
            // none does here.
            var full = song.Access == "Showcase";
            account.History.Add(new PlayEvent { Id = Guid.NewGuid().ToString("N"), SongId = song.Id, Time = DateTime.UtcNow });

            var response = new KaraokePlayResponse
            {
                requested_karaoke_id = song.Id,
                play_link = new GPlayLink
                {
                    link = $"{baseUrl}media/{song.Id}/{r.mix_type}" + (full ? "" : "/sample"),
                    duration_sec = full ? song.DurationSec : Math.Min(SampleSeconds, song.DurationSec)
                },
                mix_type = r.mix_type,
                requested_mix_type = r.mix_type,
                theme = r.theme,
                requested_theme = r.theme,
                asset_access = full ? GAssetAccess.Enum.Showcase : GAssetAccess.Enum.Sample
            };
            response.available_mix.AddRange((GKaraokeMixType.Enum[])Enum.GetValues(typeof(GKaraokeMixType.Enum)));
            response.available_theme.AddRange((GKaraokeThemeType.Enum[])Enum.GetValues(typeof(GKaraokeThemeType.Enum)));
            return response;
        }

        private GPaginatedList History(GetProfileVideoPlaylistTuneHistoryRequest r)
        {
            var session = Auth(r.session_token);
            var filter = r.param?.request_detail?.event_type_filter;
            if (filter != null && filter.Count > 0 && !filter.Contains(GEventType.Enum.PlayKaraoke))
                return Paged(session, () => new List<GPaginatedListItem>(), r.param);
            var unique = r.unique_tunes;
            return Paged(session, () =>
            {
                IEnumerable<PlayEvent> plays = Enumerable.Reverse(session.Account.History);
                if (unique)
                    plays = plays.GroupBy(p => p.SongId).Select(g => g.First());
                return plays.Select(p => new GPaginatedListItem
                {
                    type = GPaginatedListItem.Type.Enum.HISTORY_ITEM,
                    history_item = new GHistoryItem { tune_event_detail_unique_id = p.Id, event_type = GEventType.Enum.PlayKaraoke, start_time = p.Time.ToString(TimeFormat, CultureInfo.InvariantCulture) },
                    karaoke = ToProto(Song(p.SongId), session.Account)
                }).ToList();
            }, r.param);
        }

        // ---- help, contact and store

        private IExtensible ContactUsCategories(GetContactUsCategoriesRequest r)
        {
            Auth(r.session_token);
            var response = new GetContactUsCategoriesResponse();
            response.category.AddRange(data.ContactUsCategories.Select(c => new GContactUsCategory { key = c.Key, text = c.Text }));
            return response;
        }

        private IExtensible ContactUs(ContactUsRequest r)
        {
            Auth(r.session_token);
            if (data.ContactUsCategories.All(c => c.Key != r.category_key))
                throw Fail(GError.Type.Enum.BAD_PARAMETER, "Unknown category " + r.category_key);
            if (string.IsNullOrWhiteSpace(r.user_email) || !r.user_email.Contains("@"))
                throw Fail(GError.Type.Enum.INVALID_EMAIL, "Invalid e-mail address");
            ContactMessages++;
            return new ContactUsResponse();
        }

        private IExtensible StoreProducts(GetStoreAvailableProductsWithTrialsRequest r)
        {
            Auth(r.session_token);
            var response = new GetStoreAvailableProductswithTrialsResponse();
            response.subscription_product.AddRange(data.Products.Select(p => new AvailableProduct
            {
                product_name = p.Name,
                duration_in_sec = p.DurationSec,
                is_trial = p.TrialSec > 0,
                trial_duration_in_sec = p.TrialSec
            }));
            return response;
        }

        private sealed class Account
        {
            public string Id { get; } = Guid.NewGuid().ToString("N");
            public string Email { get; set; }
            public string Password { get; set; }
            public GLoginType.Enum LoginType { get; set; }
            public bool AgreementsApproved { get; set; }
            public bool MailingListSelected { get; set; }
            public List<Like> Likes { get; } = new List<Like>();
            public List<PlayEvent> History { get; } = new List<PlayEvent>();
            public List<string> Purchased { get; } = new List<string>();

            public GLikeStatus.Enum Status(string key) => Likes.FirstOrDefault(l => l.Key == key)?.Status ?? GLikeStatus.Enum.Unspecified;
        }

        private sealed class Like
        {
            public string Key { get; set; }
            public GLikeStatus.Enum Status { get; set; }
            public DateTime Time { get; set; }
        }

        private sealed class PlayEvent
        {
            public string Id { get; set; }
            public string SongId { get; set; }
            public DateTime Time { get; set; }
        }

        private sealed class Session
        {
            public string Token { get; set; }
            public Account Account { get; set; }
            public DateTime Expiry { get; set; }
            public Dictionary<string, PagedList> Lists { get; } = new Dictionary<string, PagedList>();
        }

        private sealed class PagedList
        {
            public Func<List<GPaginatedListItem>> Items { get; set; }
            public int PageSize { get; set; }
            public int Page { get; set; }
            public int MaxItems { get; set; }
        }
    }

    public sealed class GalaxieError : Exception
    {
        public GalaxieError(GError.Type.Enum type, string message) : base(message)
        {
            Type = type;
        }

        public GError.Type.Enum Type { get; }
    }
}
