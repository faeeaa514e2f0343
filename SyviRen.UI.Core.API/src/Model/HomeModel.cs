/*
 * Drives the home page: it fetches the page structure for a fixed page key, then fetches each
 * section's items separately and reloads each section as its items arrive. pageStructurePromise
 * serves as an in-flight guard and is cleared on success or error. haveInitialPageStructure limits
 * the Loading status, and the start of deep-link handling and in-app messaging, to the first
 * success. A structure fetch is triggered by OnCreate, Retry, Resume without a collection, and
 * subscription changes on the account. The navigation handlers turn a tapped item's URL into a
 * deep-link action, gated by the base class's command lock.
 */
using System.ComponentModel;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.Core.API.MarketingCloud;
using SyviRen.UI.Core.API.DeepLink;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using System.Linq;
using SyviRen.Core.API.Override;

namespace SyviRen.UI.Core.API.Model
{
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
        /// Becomes true after the first successful structure load and is never reset.
        /// </summary>
        private bool haveInitialPageStructure;
        private PageCollection pageCollection;
        /// <summary>
        /// Non-null while a structure request is pending; GetPageStructure uses it to refuse a
        /// second request.
        /// </summary>
        private Promise<PageCollection, Error> pageStructurePromise;

        public HomeModel(
            IUIThreadQueue uiThread,
            IAccount account,
            IRemoteQuery remoteQuery,
            IDialogPresenter dialogPresenter,
            IDeepLinkManager deepLinkManager,
            IDeepLinker deepLinker,
            IAppRatingManager appRatingManager,
            IMarketingCloudUtils marketingCloudUtils) : base(uiThread)
        {
            this.remoteQuery = InstanceHolder.Hold(remoteQuery);
            this.dialogPresenter = InstanceHolder.Hold(dialogPresenter);
            this.deepLinkManager = InstanceHolder.Hold(deepLinkManager);
            this.account = InstanceHolder.Hold(account);
            this.deepLinker = InstanceHolder.Hold(deepLinker);
            this.appRatingManager = InstanceHolder.Hold(appRatingManager);
            this.marketingCloudUtils = InstanceHolder.Hold(marketingCloudUtils);
        }

        public PageCollection PageCollection
        {
            get => pageCollection;
            set
            {
                // The same reference raises no change notification.
                if (value == pageCollection) return;
                pageCollection = value;
                NotifyPropertyChanged();
            }
        }

        public override void Retry()
        {
            base.Retry();
            GetPageStructure();
        }

        public override void OnCreate()
        {
            base.OnCreate();
            GetPageStructure();
            account.PropertyChanged += OnAccountPropertyChanged;

            // Reports one launch for each OnCreate.
            appRatingManager.AppLaunched();
        }

        /// <summary>
        /// Commands stay locked after a successful navigation; they are re-enabled only when
        /// HandleUrl throws or the action type is Unknown.
        /// </summary>
        public void OnHeroBannerNavigation(HeroBannerItem heroBanner)
        {
            if (!TryToExecuteCommand())
            {
                return;
            }

            DeepLinkAction deepLinkAction;
            try
            {
                // A malformed link makes HandleUrl throw; the error is logged with the banner's
                // label and section id, and the command lock is released.
                deepLinkAction = deepLinkManager.HandleUrl(heroBanner.UrlLink);
            }
            catch
            {
                Logs.Error( "Hero Banner \"" + heroBanner.Label + "\", section id \"" + heroBanner.SectionItemID + "\" has an invalid Uri link \"" + heroBanner.UrlLink + "\"",
                    "sk_ui");
                EnableCommand = true;
                return;
            }

            deepLinkAction.PageTitle = heroBanner.Label;
            deepLinkAction.Execute();

            if (deepLinkAction.ActionType == DeepLinkActionType.Unknown)
            {
                EnableCommand = true;
            }
        }

        /// <summary>
        /// Unlike the banner and section handlers, this one re-enables commands right after
        /// executing the action, whatever its type, and does not catch errors from HandleUrl.
        /// </summary>
        public void OnLinkNavigation(LinkItem link)
        {
            if (!TryToExecuteCommand())
            {
                return;
            }

            var deepLinkAction = deepLinkManager.HandleUrl(link.UrlLink);
            deepLinkAction.PageTitle = link.Label;
            deepLinkAction.Execute();
            EnableCommand = true;

            if (deepLinkAction.ActionType == DeepLinkActionType.Unknown)
            {
                EnableCommand = true;
            }
        }

        public void OnSectionNavigation(Section section)
        {
            if (!TryToExecuteCommand())
            {
                return;
            }

            var deepLinkAction = deepLinkManager.HandleUrl(section.UrlLink);
            deepLinkAction.PageTitle = section.Label;
            deepLinkAction.Execute();

            if (deepLinkAction.ActionType == DeepLinkActionType.Unknown)
            {
                EnableCommand = true;
            }
        }

        /// <summary>
        /// Returning with no collection loads the structure; with one, only refreshable sections
        /// are fetched again.
        /// </summary>
        public override void Resume()
        {
            base.Resume();
            if (PageCollection == null)
            {
                GetPageStructure();
            }
            else
            {
                RefreshSections();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                pageStructurePromise?.Cancel();
            }

            // The account handler is removed whether or not disposing, while the pending structure
            // request is cancelled only when disposing.
            account.PropertyChanged -= OnAccountPropertyChanged;

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The same structure means the same number of sections with equal ids at each index. For
        /// example, current A,B,C against new A,C,B differs at index 1 and gives false. With no
        /// current collection the null count never equals the new count, so the result is false.
        /// </summary>
        private bool CheckIfSameStructure(PageCollection collection)
        {
            if (collection.SectionList.Count != PageCollection?.SectionList.Count)
            {
                return false;
            }

            return !collection.SectionList.Where((t, i) => t.SectionID != PageCollection.SectionList[i].SectionID)
                .Any();
        }

        private void GetPageStructure()
        {
            // Nothing is fetched while logged off or while a request is already pending.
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
                // The Loading status appears only on the first load, and only if the promise did
                // not resolve at once, so later refreshes keep the current page visible.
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
                // The section id is captured so each result is routed to its own section.
                promise.OnThen += list => OnGetSectionItemsDone(sectionId, list);
                promise.OnOtherwise += error => { OnGetSectionItemsError(sectionId, error); };
            });
        }

        private void OnAccountPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // A change of subscription plan or type requests the structure again; the in-flight
            // guard drops the call if a request is already pending.
            if (propertyChangedEventArgs.PropertyName == "SubscriptionPlan" ||
                propertyChangedEventArgs.PropertyName == "SubscriptionType")
            {
                GetPageStructure();
            }
        }

        private void OnGetHomeSectionError(Error error)
        {
            Logs.Error(
                "Error GetHomeSection: " + error.ErrorType + " " + error.Message,
                "sk_ui");
            // Clearing the guard lets Retry request again.
            pageStructurePromise = null;
            SetErrorStatus(error);
        }

        private void OnGetPageStructureDone(PageCollection collection)
        {
            // A changed structure replaces the collection, numbers each section by index and
            // fetches items for sections that have an id; an unchanged one keeps the existing
            // sections and refreshes only the refreshable ones.
            if (!CheckIfSameStructure(collection))
            {
                PageCollection = collection;
                for (var i = 0; i < pageCollection.SectionList.Count; i++)
                {
                    var t = pageCollection.SectionList[i];
                    t.Position = i;
                    if (t.SectionID != null)
                    {
                        GetSectionItems(t.SectionID);
                    }
                }
            }
            else
            {
                RefreshSections();
            }

            // Deep-link handling and in-app messaging are started once, on the first successful
            // load.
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
            // Results are ignored when no collection is loaded or when no section with that id
            // remains in it.
            if (PageCollection?.SectionList == null)
            {
                return;
            }

            foreach (var section in PageCollection.SectionList)
            {
                if (!string.Equals(section.SectionID, sectionId))
                {
                    continue;
                }

                section.SectionItems = sectionItemList.SectionItems;
                section.ItemsTruncated = sectionItemList.ItemsTruncated;
                // The reload runs through UIThread.Call; only the first section with a matching id
                // is updated.
                UIThread.Call(() => section.Reload());
                break;
            }
        }

        private void OnGetSectionItemsError(string sectionId, Error error)
        {
            Logs.Error(
                "Error OnGetSectionItemsError for sectionId: " + sectionId + " " + error.ErrorType + " " +
                error.Message, "sk_ui");
        }

        private void RefreshSections()
        {
            // Called only when pageCollection is set: from Resume after a null check, and from
            // OnGetPageStructureDone when the new structure matched an existing one.
            foreach (var section in pageCollection.SectionList)
            {
                if (section.IsRefreshable)
                {
                    GetSectionItems(section.SectionID);
                }
            }
        }
    }
}
