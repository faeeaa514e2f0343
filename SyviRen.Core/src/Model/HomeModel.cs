/*
 * Builds the home screen from the "KARAOKE_HOMEPAGE" page structure and then loads each section's
 * items separately. Only one structure request runs at a time, with pageStructurePromise acting as
 * the guard. The first successful structure triggers deep-linker init and in-app messaging. A
 * later structure with the same section IDs in the same order refreshes only the refreshable
 * sections; otherwise it replaces the collection and every section is fetched. Structure reloads
 * come from OnCreate, Retry, Resume and account subscription changes. Tap handlers turn section,
 * link and banner URLs into deep link actions.
 */
namespace SyviRen.Core.Model
{
    using System.Linq;
    using Communication.Galaxie;
    using Communication.Galaxie.Model;
    using SyviRen.Core.Accounts;
    using SyviRen.Core.DeepLink;
    using SyviRen.Core.MarketingCloud;
    using Cyrodor.UI.Core.API.Dialog;
    using Cyrodor.UI.Core.API.Threading;
    using Cyrodor.UI.Core.API.Utils;
    using Account = SyviRen.Core.Accounts.Account;

    /// <summary>
    /// Model for the home screen
    /// </summary>
    public class HomeModel : RetryModel
    {
        private readonly IAccount account;
        private readonly IAppRatingManager appRatingManager;
        private readonly IDeepLinker deepLinker;
        private readonly IDeepLinkManager deepLinkManager;
        private readonly IDialogPresenter dialogPresenter;
        private readonly IMarketingCloudUtils marketingCloudUtils;
        private readonly IRemoteQuery remoteQuery;
        /// <summary>
        /// False until the first structure arrives. It decides whether Loading is shown and gates
        /// the one-time init.
        /// </summary>
        private bool haveInitialPageStructure = false;
        private PageCollection pageCollection;
        /// <summary>
        /// Non-null while a structure request is in flight; cleared on both success and failure so
        /// later loads can run.
        /// </summary>
        private Promise<PageCollection, Error> pageStructurePromise;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyviRen.Core.Model.HomeModel" /> class.
        /// </summary>
        /// <param name="uiThread">The UI thread instance</param>
        /// <param name="account">Current Account</param>
        /// <param name="remoteQuery">The Remote query instance</param>
        /// <param name="dialogPresenter">The Dialog presenter</param>
        /// <param name="deepLinkManager">The DeepLink manager</param>
        /// <param name="deepLinker">The DeepLink utils</param>
        /// <param name="appRatingManager">The app rating manager</param>
        /// <param name="marketingCloudUtils">Marketing cloud utils</param>
        public HomeModel(
            IUIThreadQueue uiThread,
            IAccount account,
            IRemoteQuery remoteQuery,
            IDialogPresenter dialogPresenter,
            IDeepLinkManager deepLinkManager,
            IDeepLinker deepLinker,
            IAppRatingManager appRatingManager,
            IMarketingCloudUtils marketingCloudUtils
            ) : base(uiThread)
        {
            this.remoteQuery = InstanceHolder.Hold(remoteQuery);
            this.dialogPresenter = InstanceHolder.Hold(dialogPresenter);
            this.deepLinkManager = InstanceHolder.Hold(deepLinkManager);
            this.account = InstanceHolder.Hold(account);
            this.deepLinker = InstanceHolder.Hold(deepLinker);
            this.appRatingManager = InstanceHolder.Hold(appRatingManager);
            this.marketingCloudUtils = InstanceHolder.Hold(marketingCloudUtils);
        }

        /// <summary>
        /// Get or change our page collection
        /// </summary>
        public PageCollection PageCollection
        {
            get { return pageCollection; }
            set
            {
                // Assigning the same instance raises no notification.
                if (value == pageCollection)
                {
                    return;
                }

                pageCollection = value;
                NotifyPropertyChanged("PageCollection");
            }
        }

        /// <summary>
        /// Retry the data request
        /// </summary>
        public override void Retry()
        {
            base.Retry();
            GetPageStructure();
        }

        /// <summary>
        /// Create the model
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            GetPageStructure();
            account.PropertyChanged += OnAccountPropertyChanged;
            // Reported on every OnCreate of this model.
            appRatingManager.AppLaunched();
        }

        /// <summary>
        /// Navigate when the user click on a hero banner
        /// </summary>
        /// <param name="heroBanner">Hero Banner to navigate</param>
        public void OnHeroBannerNavigation(HeroBannerItem heroBanner)
        {
            // Within these handlers, EnableCommand is set back to true when the action type is
            // Unknown, or by TryHandleUrl when the URL is invalid.
            if (TryToExecuteCommand())
            {
                // The description only serves the error log if the URL cannot be handled.
                if (!TryHandleUrl(heroBanner.UrlLink, $"Hero Banner \"{heroBanner.Label}\", section id \"{heroBanner.SectionItemID}\"", out var action))
                {
                    return;
                }

                action.PageTitle = heroBanner.Label;
                action.Execute();

                if (action.ActionType == DeepLinkActionType.Unknown)
                {
                    EnableCommand = true;
                }
            }
        }

        /// <summary>
        /// Navigate when the user click on a link
        /// </summary>
        /// <param name="link">Link to navigate</param>
        public void OnLinkNavigation(LinkItem link)
        {
            if (TryToExecuteCommand())
            {
                if (!TryHandleUrl(link.UrlLink, $"Link \"{link.Label}\"", out var action))
                {
                    return;
                }

                action.PageTitle = link.Label;
                action.Execute();
                EnableCommand = true;

                if (action.ActionType == DeepLinkActionType.Unknown)
                {
                    EnableCommand = true;
                }
            }
        }

        /// <summary>
        /// Navigate when the user click on a section
        /// </summary>
        /// <param name="section">Section to navigate</param>
        public void OnSectionNavigation(Section section)
        {
            if (TryToExecuteCommand())
            {
                if (!TryHandleUrl(section.UrlLink, $"Section \"{section.Label}\"", out var action))
                {
                    return;
                }

                action.PageTitle = section.Label;
                action.Execute();

                if (action.ActionType == DeepLinkActionType.Unknown)
                {
                    EnableCommand = true;
                }
            }
        }

        /// <summary>
        /// Gives the deep link action for a tapped address. An address that is no valid Uri is
        /// logged under the given description, commands are enabled again and false is returned.
        /// </summary>
        private bool TryHandleUrl(string url, string description, out DeepLinkAction action)
        {
            // Any exception from HandleUrl is treated as an invalid link, and the tap ends there.
            try
            {
                action = deepLinkManager.HandleUrl(url);
                return true;
            }
            catch
            {
                Cyrodor.UI.Core.API.Logging.Logs.Error($"{description} has an invalid Uri link \"{url}\"", "sk_ui");
                EnableCommand = true;
                action = null;
                return false;
            }
        }

        public override void Resume()
        {
            base.Resume();
            // With no structure yet, this tries a full load; otherwise only the refreshable
            // sections are re-requested.
            if (PageCollection == null)
            {
                GetPageStructure();
            }
            else
            {
                RefreshSections();
            }
        }

        /// <summary>
        /// Action of disposing ressources on destruction
        /// <param name="disposing">Specify if disposing from destructor or from Dispose method</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The pending request is canceled only on the disposing path; the account handler
                // is removed on both paths.
                pageStructurePromise?.Cancel();
            }

            account.PropertyChanged -= OnAccountPropertyChanged;
            base.Dispose(disposing);
        }

        private bool CheckIfSameStructure(PageCollection collection)
        {
            // With no current collection the right side is null, so the comparison is unequal and
            // the structure counts as different (e.g. 5 vs null).
            if (collection.SectionList.Count != PageCollection?.SectionList.Count)
            {
                return false;
            }

            // Same only when the IDs match position by position; [a,b,c] against [a,c,b] differs
            // at index 1, so it is not the same.
            return !collection.SectionList.Where((t, i) => t.SectionID != PageCollection.SectionList[i].SectionID).Any();
        }

        private void GetPageStructure()
        {
            // A call made while not logged on, or while a request is in flight, is dropped rather
            // than queued.
            if (account.LogOnType == LogOnType.None || pageStructurePromise != null)
            {
                return;
            }

            UIThread.Post(() =>
            {
                var promise = remoteQuery.GetPageStructure("KARAOKE_HOMEPAGE");
                pageStructurePromise = promise;
                promise.OnThen += OnGetPageStructureDone;
                promise.OnOtherwise += OnGetHomeSectionError;
                // Loading is shown only before the first structure, so later reloads keep the
                // current page on screen.
                if (!promise.IsResolved() && !haveInitialPageStructure)
                {
                    Status = LoadingStatus.Loading;
                }
            });
        }

        private void GetSectionItems(string sectionId)
        {
            UIThread.Post(() =>
            {
                var promise = remoteQuery.GetItemSection("KARAOKE_HOMEPAGE", sectionId);
                // The section ID is captured so each result is applied to the section that asked
                // for it.
                promise.OnThen += list => OnGetSectionItemsDone(sectionId, list);
                promise.OnOtherwise += error => OnGetSectionItemsError(sectionId, error);
            });
        }

        private void OnAccountPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // A change to the subscription plan or type reloads the structure, since the home page
            // may differ.
            if (propertyChangedEventArgs.PropertyName == nameof(Account.SubscriptionPlan) || propertyChangedEventArgs.PropertyName == nameof(account.SubscriptionType))
            {
                GetPageStructure();
            }
        }

        private void OnGetHomeSectionError(Error error)
        {
            Cyrodor.UI.Core.API.Logging.Logs.Error("Error GetHomeSection: " + error.ErrorType + " " + error.Message, "sk_ui");
            // Clearing the guard lets Retry issue a new request.
            pageStructurePromise = null;
            SetErrorStatus(error);
        }

        private void OnGetPageStructureDone(PageCollection collection)
        {
            if (CheckIfSameStructure(collection))
            {
                RefreshSections();
            }
            else
            {
                PageCollection = collection;
                // Sections get their index as Position, and only those with an ID have their items
                // fetched.
                for (var index = 0; index < pageCollection.SectionList.Count; index++)
                {
                    var section = pageCollection.SectionList[index];
                    section.Position = index;
                    if (section.SectionID != null)
                    {
                        GetSectionItems(section.SectionID);
                    }
                }
            }

            // One-time steps, run only after the first successful structure.
            if (!haveInitialPageStructure)
            {
                deepLinker.InitCompleted();
                marketingCloudUtils.EnableInAppMessaging(true);
            }

            pageStructurePromise = null;
            haveInitialPageStructure = true;
            Status = LoadingStatus.Done;
        }

        private void OnGetSectionItemsDone(string sectionId, SectionItemList sectionItemList)
        {
            // A result that arrives when there is no collection is dropped.
            if (PageCollection?.SectionList == null)
            {
                return;
            }

            foreach (var section in PageCollection.SectionList)
            {
                // Only the first section with a matching ID receives the items.
                if (!string.Equals(section.SectionID, sectionId)) continue;
                section.SectionItems = sectionItemList.SectionItems;
                section.ItemsTruncated = sectionItemList.ItemsTruncated;
                
                // Reload is run through UIThread.Call once the new items are set.
                UIThread.Call(() => section.Reload());

                break;
            }
        }

        private void OnGetSectionItemsError(string sectionId, Error error)
        {
            Cyrodor.UI.Core.API.Logging.Logs.Error("Error OnGetSectionItemsError for sectionId: " + sectionId + " " + error.ErrorType + " " + error.Message, "sk_ui");
        }

        private void RefreshSections()
        {
            // Callers reach this only with a collection in place: Resume checks for null, and
            // CheckIfSameStructure returns false when there is none.
            foreach (var section in pageCollection.SectionList)
            {
                if (!section.IsRefreshable)
                {
                    continue;
                }

                GetSectionItems(section.SectionID);
            }
        }
    }
}
