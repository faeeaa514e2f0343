/*
 * Builds the onboarding page sequence and moves the user through it, into the subscription or
 * product-registration child flows and back. OnCreate fills PageList once from the app brand and a
 * feature flag. Each Continue method starts a flow through the flow navigator and awaits its
 * result. Depending on that result, it finishes onboarding, returns to the onboarding controller,
 * or raises OnAdvance with the next page index.
 */
using System.Collections.Generic;
using System.Linq;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Navigation;
using SyviRen.UI.Core.API.Navigation.Flow;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Model
{
    public class OnboardingModel : FlowModel
    {
        private readonly IAccount account;
        private readonly ICommandManager commandManager;
        private readonly IFeatureService featureService;
        private readonly IFlowNavigator flowNavigator;

        public OnboardingModel(IUIThreadQueue uiThread, IAccount account, ICommandManager commandManager,
            IFeatureService featureService, IFlowNavigator flowNavigator) : base(uiThread)
        {
            this.account = InstanceHolder.Hold(account);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.featureService = InstanceHolder.Hold(featureService);
            this.flowNavigator = InstanceHolder.Hold(flowNavigator);
        }

        /// <summary>
        /// RemoveUpgradePage replaces this list instead of editing it in place, so consumers must
        /// read it again after a PageList change notice.
        /// </summary>
        public List<OnboardingType> PageList { get; private set; }

        public override void OnCreate()
        {
            base.OnCreate();

            PageList = CreateOnboardingInfo();
        }

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check; the argument is
        /// the PageList index to show next.
        /// </summary>
        public event System.Action<int> OnAdvance = a => { };

        public void OnBoardingCompleted()
        {
            Status = LoadingStatus.Loading;

            FinishFlow();
        }

        public async void ContinueToSubscriptionPage()
        {
            var flow = flowNavigator.FlowFactory.CreateFlow<SubscriptionFlow>();

            var task = flowNavigator.StartFlow(flow);

            try
            {
                FlowResult result = await task;

                // Onboarding completes when the flow reports Completed or the account already has
                // a nonzero plan; otherwise nothing happens and the current page stays.
                if (result == FlowResult.Completed || (int) account.SubscriptionPlan != 0)
                {
                    OnBoardingCompleted();
                }
            }
            catch (System.Exception e)
            {
                // An exception from starting or awaiting the flow is logged, then navigation
                // returns to the onboarding controller.
                Logs.Critical("SubscribeFlow failed " + e.Message);
                NavigateBackToOnboarding();
            }
        }

        public async void ContinueToProductRegistration()
        {
            var flow = flowNavigator.FlowFactory.CreateFlow<ProductRegistrationFlow>();

            var task = flowNavigator.StartFlow(flow);

            try
            {
                FlowResult result = await task;

                // This runs before the result check, so a nonzero plan drops the upgrade pages
                // even when registration was not completed, and the last-page test below sees the
                // shorter list.
                if ((int) account.SubscriptionPlan != 0)
                {
                    RemoveUpgradePage();
                }
                if (result == FlowResult.Completed)
                {
                    NavigateBackToOnboarding();

                    // Example: SingtownKaraoke without the free feature gives Browse, SongQueue,
                    // Registration, Upgrade; index 2 of 4 raises OnAdvance(3). With Upgrade
                    // removed, 2 >= 2, so onboarding completes; an absent Registration (-1) also
                    // completes.
                    int registrationIndex = PageList.IndexOf(OnboardingType.Registration);

                    // last page
                    if (registrationIndex == -1 || registrationIndex >= PageList.Count - 1)
                    {
                        OnBoardingCompleted();
                    }
                    else
                    {
                        OnAdvance(registrationIndex + 1);
                    }
                }
            }
            catch (System.Exception e)
            {
                Logs.Critical("ProductRegistrationFlow failed " + e.Message);
                NavigateBackToOnboarding();
            }
        }

        private void NavigateBackToOnboarding()
        {
            commandManager.NavigateBackToController(typeof(OnboardingController));
        }

        private void RemoveUpgradePage()
        {
            // Remove drops only the first match and does nothing when that page is absent.
            var newPageList = PageList.ToList();
            newPageList.Remove(OnboardingType.Upgrade);
            newPageList.Remove(OnboardingType.UpgradeFree);
            PageList = newPageList;
            NotifyPropertyChanged(nameof(PageList));
        }

        private List<OnboardingType> CreateOnboardingInfo()
        {
            // Browse and SongQueue always come first, then Registration for SingtownKaraoke, then
            // exactly one of UpgradeFree or Upgrade as the final page.
            bool isSingTown = AppType.Brand == Communication.Galaxie.AppBrand.SingtownKaraoke;
            bool isMobileFree = featureService.HasFeature(Communication.Galaxie.Feature.OnboardingUpgradeAndroidFree);

            List<OnboardingType> pageList = new List<OnboardingType>
            {
                OnboardingType.Browse,
                OnboardingType.SongQueue,
            };

            if (isSingTown)
            {
                // add product reg
                pageList.Add(OnboardingType.Registration);
            }

            if (isMobileFree)
            {
                pageList.Add(OnboardingType.UpgradeFree);
            }
            else
            {
                pageList.Add(OnboardingType.Upgrade);
            }

            return pageList;
        }
    }
}
