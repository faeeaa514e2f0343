/*
 * Builds the "My Karaoke" page from three remote lists: purchased songs, history and favourite
 * songs. GetMyKaraokeSections clears the three sections and starts all three requests together.
 * Each success handler turns its list into a Section, stores the raw list under the section label,
 * and calls CheckCollection. CheckCollection builds the PageCollection only once all three
 * sections are present, adding placeholder, subscribe or buy tiles according to brand, platform
 * and features. Favourite changes reload the page unless it is paused. Resuming also reloads it.
 * Pausing drops the collection. Only the first failure among the three requests sets the error
 * status.
 */
using System.Collections.Generic;
using System.Linq;

using Communication.Galaxie;
using Communication.Galaxie.Model;

using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.Core.Implementation;
using SyviRen.UI.Core.API.Model.HomeTiles;
using SyviRen.UI.Core.API.Navigation;
using SyviRen.UI.Core.Implementation.Model;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
    ///<summary>
    /// Model for the List view.
    ///</summary>
    public class MyKaraokeModel : RetryModel
    {
        private readonly IFavoriteManager favoriteManager;
        private readonly IFeatureService featureService;
        private readonly IFlowNavigationHelper flowNavigationHelper;
        private readonly IRemoteQuery remoteQuery;
        /// <summary>
        /// Maps a section's label to the raw paginated list it was built from; labels are the
        /// localized section names, so three entries are expected.
        /// </summary>
        private readonly Dictionary<string, PaginatedListCore> sectionDictionary = new Dictionary<string, PaginatedListCore>(3);

        /// <summary>
        /// Reset before each batch of three requests so only the first failure among them reports
        /// an error.
        /// </summary>
        private bool alreadyHadErrorOnPomise;
        private Promise<PaginatedListCore, Error> favoritePromise;
        private Section favoriteSection;
        private Promise<PaginatedListCore, Error> historyPromise;
        private Section historySection;

        private PageCollection pageCollection;

        /// <summary>
        /// True from Pause until ResumeTransitionComplete; favourite changes in that window do not
        /// trigger a reload, because resuming reloads anyway.
        /// </summary>
        private bool pause;

        private Promise<PaginatedListCore, Error> purchasedSongsPromise;
        private Section purchasedSongsSection;

        public MyKaraokeModel(
            IUIThreadQueue uiThread,
            IFlowNavigationHelper flowNavigationHelper,
            IFavoriteManager favoriteManager,
            IRemoteQuery remoteQuery,
            IFeatureService featureService) : base(uiThread)
        {
            this.flowNavigationHelper = this.InstanceHolder.Hold(flowNavigationHelper);
            this.favoriteManager = this.InstanceHolder.Hold(favoriteManager);
            this.remoteQuery = this.InstanceHolder.Hold(remoteQuery);
            this.featureService = this.InstanceHolder.Hold(featureService);
        }

        #region Public Properties

        public PageCollection PageCollection
        {
            get => this.pageCollection;
            set
            {
                if (value == this.pageCollection)
                {
                    return;
                }

                this.pageCollection = value;
                this.NotifyPropertyChanged(nameof(this.PageCollection));
            }
        }

        #endregion

        /// <summary>
        /// Returns null when no list has been loaded under that label, for example before the first
        /// response arrives.
        /// </summary>
        public PaginatedListCore GetPaginatedListFor(Section homeSection)
        {
            return this.sectionDictionary.ContainsKey(homeSection.Label)
                ? this.sectionDictionary[homeSection.Label]
                : null;
        }

        public override void OnCreate()
        {
            base.OnCreate();
            this.favoriteManager.FavoriteChanged += this.FavoriteManagerOnFavoriteChanged;
            // Stays loading until CheckCollection has all three sections or an error arrives.
            this.Status = LoadingStatus.Loading;
        }

        public override void Pause()
        {
            base.Pause();
            this.pause = true;
        }

        public override void PauseTransitionComplete()
        {
            base.PauseTransitionComplete();
            // Releases the built page while hidden; ResumeTransitionComplete rebuilds it from
            // fresh requests.
            this.PageCollection = null;
        }

        public override void ResumeTransitionComplete()
        {
            base.ResumeTransitionComplete();
            this.GetMyKaraokeSections();
            this.pause = false;
        }

        public override void Retry()
        {
            base.Retry();
            this.GetMyKaraokeSections();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing stops the manager from calling back into a disposed model.
                this.favoriteManager.FavoriteChanged -= this.FavoriteManagerOnFavoriteChanged;
                this.purchasedSongsPromise?.Cancel();
                this.purchasedSongsSection = null;
                this.historyPromise?.Cancel();
                this.historySection = null;
                this.favoritePromise?.Cancel();
                this.favoriteSection = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called after each response; it returns without doing anything until the third section
        /// arrives.
        /// </summary>
        private void CheckCollection()
        {
            //needs the 3 sections initialized
            if (this.historySection != null && this.favoriteSection != null && this.purchasedSongsSection != null)
            {
                bool isSELLEZO = AppType.Brand == AppBrand.SELLEZO;
                var pageCollection = new PageCollection();

                // Fixed display order: purchased 0, history 1, favourites 2.
                this.purchasedSongsSection.Position = 0;
                this.historySection.Position = 1;
                this.favoriteSection.Position = 2;

                // PURCHASED SONGS SWIMLANE
                if (this.purchasedSongsSection.SectionItems.Count > 0)
                {
                    pageCollection.SectionList.Add(this.purchasedSongsSection);
                }

                // HISTORY SWIMLANE
                string historyMyKaraokeBackground = isSELLEZO
                    ? Images.MyKaraokeCategoryHistory
                    : Images.MyKaraokeCategoryHistorySk;

                // With the feature, songs are shown as they are, or a single category tile is
                // shown when there are none; without it, the songs are replaced by one subscribe
                // tile. For example, five history songs without KaraokeHistory become just the
                // subscribe tile.
                if (FeatureService.Service.HasFeature(Feature.KaraokeHistory))
                {
                    if (this.historySection.SectionItems.Count > 0)
                    {
                        pageCollection.SectionList.Add(this.historySection);
                    }
                    else
                    {
                        var categoryItem = new CustomListItem
                        {
                            Type = SKItemType.Category,
                            HomeImage = historyMyKaraokeBackground,
                            Name = string.Empty
                        };

                        this.historySection.SectionItems.Add(categoryItem);
                        pageCollection.SectionList.Add(this.historySection);
                    }
                }
                else
                {
                    var subscribeItem = this.CreateSubscribeItemList(historyMyKaraokeBackground);
                    this.historySection.SectionItems.Clear();
                    this.historySection.SectionItems.Add(subscribeItem);
                    pageCollection.SectionList.Add(this.historySection);
                }

                // FAVORITES SWIMLANE
                string favoritesMyKaraokeBackground = isSELLEZO
                    ? Images.MyKaraokeCategoryFavoriteSong
                    : Images.MyKaraokeCategoryFavoriteSongSk;

                if (FeatureService.Service.HasFeature(Feature.KaraokeFavorites))
                {
                    if (this.favoriteSection.SectionItems.Count > 0)
                    {
                        pageCollection.SectionList.Add(this.favoriteSection);
                    }
                    else
                    {
                        var categoryItem = new CustomListItem
                        {
                            Type = SKItemType.Category,
                            HomeImage = favoritesMyKaraokeBackground,
                            Name = string.Empty
                        };

                        this.favoriteSection.SectionItems.Add(categoryItem);
                        pageCollection.SectionList.Add(this.favoriteSection);
                    }
                }
                else
                {
                    var subscribeItem = this.CreateSubscribeItemList(favoritesMyKaraokeBackground);
                    this.favoriteSection.SectionItems.Clear();
                    this.favoriteSection.SectionItems.Add(subscribeItem);
                    pageCollection.SectionList.Add(this.favoriteSection);
                }

                this.PageCollection = pageCollection;
                this.Status = LoadingStatus.Done;
            }
        }

        /// <summary>
        /// Builds an action tile that opens the subscription flow, tagged with this page's name for
        /// logging.
        /// </summary>
        private CustomListItem CreateSubscribeItemList(string image)
        {
            CustomListItem subscribeItem = new CustomListItem
            {
                Type = SKItemType.Action,
                HomeImage = image,
                Name = Strings.SubscribeSwimlaneTile,
                ClickAction = () => this.flowNavigationHelper.StartSubscriptionFlowWithLog("Page_MyKaraokeTab"),
            };

            return subscribeItem;
        }

        private void FavoriteManagerOnFavoriteChanged(object sender, FavoriteChangedEventArgs favoriteChangedEventArgs)
        {
            if (!this.pause)
            {
                this.GetMyKaraokeSections();
            }
        }

        /// <summary>
        /// Clearing the sections first makes CheckCollection wait for all three new responses, not
        /// combine old and new ones.
        /// </summary>
        private void GetMyKaraokeSections()
        {
            // Clean the sections
            this.purchasedSongsSection = null;
            this.historySection = null;
            this.favoriteSection = null;

            this.UIThread.Post(() =>
            {
                this.purchasedSongsPromise?.Cancel();
                this.historyPromise?.Cancel();
                this.favoritePromise?.Cancel();

                // Allows this batch to report its own first error.
                this.alreadyHadErrorOnPomise = false;

                this.purchasedSongsPromise = this.remoteQuery.KaraokeGetPurchasedSongs();
                this.purchasedSongsPromise.OnThen += this.ParsePurchasedSongsItems;
                this.purchasedSongsPromise.OnOtherwise += this.SetErrorStatusOnce;

                this.historyPromise = this.remoteQuery.GetHistory();
                this.historyPromise.OnThen += this.ParseHistoryItems;
                this.historyPromise.OnOtherwise += this.SetErrorStatusOnce;

                this.favoritePromise = this.remoteQuery.GetFavorites(LikeableType.Song);
                this.favoritePromise.OnThen += this.ParseFavoriteItems;
                this.favoritePromise.OnOtherwise += this.SetErrorStatusOnce;

                // Loading is set only if at least one request is still pending.
                if (!this.purchasedSongsPromise.IsResolved()
                    || !this.historyPromise.IsResolved()
                    || !this.favoritePromise.IsResolved())
                {
                    this.Status = LoadingStatus.Loading;
                }
            });
        }

        private void ParseFavoriteItems(PaginatedListCore paginatedList)
        {
            this.favoriteSection = this.ParseItems(Strings.FavoriteSongs, paginatedList);
            this.sectionDictionary[this.favoriteSection.Label] = paginatedList;
            this.CheckCollection();
        }

        private void ParseHistoryItems(PaginatedListCore paginatedList)
        {
            this.historySection = this.ParseItems(Strings.MyHistory, paginatedList);
            this.sectionDictionary[this.historySection.Label] = paginatedList;
            this.CheckCollection();
        }

        private Section ParseItems(string name, PaginatedListCore paginatedList)
        {
            bool isSELLEZO = AppType.Brand == AppBrand.SELLEZO;

            // Brand decides the link text: "More" for SELLEZO, an upper-cased "View all" text
            // otherwise.
            Section section = new Section
            {
                Label = name,
                LinkLabel = isSELLEZO ? Strings.More : Strings.ViewAll.ToUpper(),
                SectionType = SectionType.StripedGrid
            };

            // Every item's Data must be a KaraokeSong; any other type makes the cast throw.
            var catalogSongs = paginatedList.Items.Select(pli => (KaraokeSong)pli.Data).ToList();

            foreach (KaraokeSong karaokeSong in catalogSongs)
            {
                section.SectionItems.Add(new SectionItem { KaraokeSong = karaokeSong });
            }

            return section;
        }

        private void ParsePurchasedSongsItems(PaginatedListCore paginatedList)
        {
            this.purchasedSongsSection = this.ParseItems(Strings.PurchasedSongs, paginatedList);

            // Purchased songs add item is only for native platforms
            if (DeviceUtils.Platform == Platform.NativeMobile)
            {
                bool isSELLEZO = AppType.Brand == AppBrand.SELLEZO;

                CustomListItem buySong = new CustomListItem
                {
                    Type = SKItemType.Action,
                    HomeImage = isSELLEZO ? Images.MyKaraokeBuySongs : Images.MyKaraokeBuySongsSk,
                    Name = Strings.BuySongs,
                    ClickAction = () => this.flowNavigationHelper.CommandManager.GoToUrl(isSELLEZO
                        ? Strings.KaraokeSELLEZOUrlAbout
                        : Strings.KaraokeUrlAbout),
                };

                // Current subscription includes buy song option
                if (this.featureService.HasFeature(Feature.KaraokeBuySongs))
                {
                    if (this.purchasedSongsSection.SectionItems.Count > 0)
                    {
                        this.purchasedSongsSection.SectionItems.Insert(0, buySong);
                    }
                }
                else
                {
                    // Add the blocked empty text slot if no songs have been purcharsed (hence the sezction creation)
                    if (this.purchasedSongsSection.SectionItems.Count == 0)
                    {
                        CustomListItem blockedPurchasedSong = new CustomListItem
                        {
                            Type = SKItemType.Category,
                            HomeImage = isSELLEZO ? Images.MyKaraokeCategoryBuy : Images.MyKaraokeCategoryBuySk,
                            Name = Strings.PurchasedSongsEmptyText
                        };

                        this.purchasedSongsSection.SectionItems.Insert(0, blockedPurchasedSong);
                    }

                    this.purchasedSongsSection.SectionItems.Insert(0, buySong);
                }
            }

            // The raw list is stored under the section label before CheckCollection runs, so
            // GetPaginatedListFor can find it once the page is shown.
            this.sectionDictionary[this.purchasedSongsSection.Label] = paginatedList;
            this.CheckCollection();
        }

        /// <summary>
        /// The three requests share this handler, so the flag keeps a second or third failure from
        /// setting the error status again.
        /// </summary>
        private void SetErrorStatusOnce(Error error)
        {
            if (!this.alreadyHadErrorOnPomise)
            {
                this.SetErrorStatus(error);
                this.alreadyHadErrorOnPomise = true;
            }
        }
    }
}
