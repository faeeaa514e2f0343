/*
 * Drives the onboarding walkthrough. It builds the ordered page list when the model is created,
 * then starts the subscription or product-registration flow through the flow navigator and reacts
 * to how each one ends. The subscription path finishes onboarding by setting Status to Loading and
 * calling FinishFlow. A registration that completes with pages still left raises OnAdvance with
 * the next index instead. A failure in either flow is logged, and the command manager then
 * navigates back to OnboardingController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyviRen.Core.Accounts;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Features;
using SyviRen.Core.Navigation;
using SyviRen.Core.Navigation.Flow;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.Model
{
    public class OnboardingModel : FlowModel
    {
        /// <summary>
        /// Raised with the PageList index to show next. The empty default handler lets Invoke run
        /// even when nothing is subscribed.
        /// </summary>
        public event Action<int> OnAdvance = (a) => { };
        private readonly IAccount account;
        private readonly ICommandManager commandManager;
        private readonly IFeatureService featureService;
        private readonly IFlowNavigator flowNavigator;

        public OnboardingModel(IUIThreadQueue uiThread, IAccount account, ICommandManager commandManager, IFeatureService featureService, IFlowNavigator flowNavigator) : base(uiThread)
        {
            this.account = InstanceHolder.Hold(account);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.featureService = InstanceHolder.Hold(featureService);
            this.flowNavigator = InstanceHolder.Hold(flowNavigator);
        }

        /// <summary>
        /// Ordered walkthrough pages. It is null until OnCreate runs, and it is replaced by a new
        /// list rather than edited in place when pages are removed.
        /// </summary>
        public List<OnboardingType> PageList { get; private set; }

        public override void OnCreate()
        {
            base.OnCreate();
            PageList = CreateOnboardingInfo();
        }

        public void OnBoardingCompleted()
        {
            Status = LoadingStatus.Loading;
            FinishFlow();
        }

        /// <summary>
        /// This is async void, so it returns to the caller at the first await; any exception from
        /// the awaited flow is caught below instead of escaping.
        /// </summary>
        public async void ContinueToSubscriptionPage()
        {
            var flow = flowNavigator.FlowFactory.CreateFlow<SubscriptionFlow>();
            var flowTask = flowNavigator.StartFlow(flow);

            try
            {
                var result = await flowTask;
                // A subscription finishes the walkthrough even if the subscription flow was
                // cancelled rather than completed.
                if(result == FlowResult.Completed || account.SubscriptionPlan == Communication.Galaxie.SubscriptionPlan.Premium || account.SubscriptionPlan == Communication.Galaxie.SubscriptionPlan.PremiumTrial)
                {
                    OnBoardingCompleted();
                }
            }
            catch(Exception e)
            {
                Logs.Critical("SubscribeFlow failed " + e.Message, "sk_ui");
                // Unwinds the navigation stack back to the onboarding controller after the flow
                // throws.
                NavigateBackToOnboarding();
            }
        }

        public async void ContinueToProductRegistration()
        {
            var flow = flowNavigator.FlowFactory.CreateFlow<ProductRegistrationFlow>();
            var flowTask = flowNavigator.StartFlow(flow);
            try
            {
                var result = await flowTask;
                // Checked before the result, so upgrade pages go even when registration was not
                // completed but a subscription was granted.
                if(account.SubscriptionPlan == Communication.Galaxie.SubscriptionPlan.Premium || account.SubscriptionPlan == Communication.Galaxie.SubscriptionPlan.PremiumTrial)
                {
                    // Drops both upgrade page variants before the index lookup below, so a granted
                    // plan can change which branch is taken.
                    RemoveUpgradePage();
                }

                if(result == FlowResult.Completed)
                {
                    // The onboarding screen is restored before the walkthrough advances or
                    // completes.
                    NavigateBackToOnboarding();
                    // Example: the checked brand with the FreeMode feature gives Browse,
                    // SongQueue, Registration, UpgradeFree. Registration is at index 2 of 4, so
                    // OnAdvance(3) shows UpgradeFree. If a premium plan removed UpgradeFree, the
                    // count is 3, so 2 >= 2 holds and onboarding completes. An index of -1 also
                    // completes.
                    int registrationIndex = PageList.IndexOf(OnboardingType.Registration);
                    if(registrationIndex == -1 || registrationIndex >= PageList.Count - 1)
                    {
                        OnBoardingCompleted();
                    }
                    else
                    {
                        OnAdvance.Invoke(registrationIndex + 1);
                    }
                }
            }
            catch(Exception e)
            {
                Logs.Critical("ProductRegistrationFlow failed " + e.Message, "sk_ui");
                NavigateBackToOnboarding();
            }
        }

        private void NavigateBackToOnboarding()
        {
            commandManager.NavigateBackToController(typeof(OnboardingController));
        }

        private void RemoveUpgradePage()
        {
            // ToList copies, so any holder of the previous PageList keeps an unchanged list.
            // Remove drops only the first match and does nothing when that page is absent.
            var newList = PageList.ToList();
            newList.Remove(OnboardingType.Upgrade);
            newList.Remove(OnboardingType.UpgradeFree);
            PageList = newList;
            NotifyPropertyChanged(nameof(PageList));
        }

        private List<OnboardingType> CreateOnboardingInfo()
        {
            // DARBrand is true for one AppBrand value only, and only that brand gets the
            // Registration page.
            bool DARBrand = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;
            // FreeMode selects UpgradeFree as the final page and otherwise Upgrade, so the built
            // list always ends with exactly one of the two.
            bool eligibleForSubscriptionTrial = featureService.HasFeature(Communication.Galaxie.Feature.FreeMode);
            List<OnboardingType> pages = new List<OnboardingType>()
            {
                OnboardingType.Browse,
                OnboardingType.SongQueue,
            };
            if(DARBrand)
            {
                pages.Add(OnboardingType.Registration);
            }

            if(eligibleForSubscriptionTrial)
            {
                pages.Add(OnboardingType.UpgradeFree);
            }
            else
            {
                pages.Add(OnboardingType.Upgrade);
            }

            return pages;
        }
    }
}
