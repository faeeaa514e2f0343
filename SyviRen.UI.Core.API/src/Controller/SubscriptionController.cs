/*
 * Drives a subscription purchase page. The constructor sets the page ID and the logging navigation
 * info. SetupView wires the EULA and privacy buttons to command-manager navigation and builds the
 * feature list. A binding on the model's product list fills the product view and shows the
 * container once products exist, and picking a product writes it back to the model. Back
 * navigation is refused while a payment is in progress.
 */
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.Implementation;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Utils;
using System.Collections.Generic;
using Communication.Galaxie;

namespace SyviRen.UI.Core.API.Controller
{
    public class SubscriptionController : SKFlowController<SubscriptionModel, ISubscriptionView>
    {
        private readonly ICommandManager commandManager;
        private readonly IFeatureService featureService;

        public SubscriptionController(SubscriptionModel model, ISubscriptionView viewHolder, ControllerConstructorParams constructorParams, ICommandManager commandManager, IFeatureService featureService) : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_Subscription";
            // Navigation logging for this page carries only the model's payment-group log item.
            NavigationInfo = new List<ILogEventItem>() { Model.PaymentGroupLogEventItem };
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.featureService = InstanceHolder.Hold(featureService);
        }

        /// <summary>
        /// The title is upper-cased for every brand except Zootube.
        /// </summary>
        public override string Title => AppType.Brand == AppBrand.Zootube ? Strings.Subscription : Strings.Subscription.ToUpper();

        public override bool OnBackPressed()
        {
            if (Model.IsPaymentInProgress)
            {
                // Returning false while a payment runs keeps the page open instead of handing the
                // press to the base back handling.
                return false;
            }

            return base.OnBackPressed();
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);

            // Ties OnProductListLoaded to the model's Products property through the binding view.
            bindingView.Bind(nameof(Model.Products), OnProductListLoaded);
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();

            // The cast requires the navigation header to be an SKHeader; any other header type
            // throws InvalidCastException.
            var skHeader = (SKHeader)NavigationController.Header;
            skHeader.BurgerButtonVisible = false;
            skHeader.OverlayMenuButtonVisible = false;
        }

        protected override void SetupView()
        {
            base.SetupView();

            ViewHolder.EULAButton.SetClickAction(commandManager.NavigateToEULA, true);
            ViewHolder.PrivacyButton.SetClickAction(commandManager.NavigateToPrivacy, true);

            var featuresStrings = new List<string>()
            {
                Strings.SongsFeature,
                Strings.AccessHistoryAndFavoritesFeature,
                Strings.LeadVocalsFeature,
                Strings.QueueLimitFeature
            };

            if (featureService.HasFeature(Feature.DisableAdvertisement))
            {
                // Inserting at index 0 puts the no-ads line first, giving five entries with the
                // feature on and four without it.
                featuresStrings.Insert(0, Strings.NoAdsFeature);
            }

            ViewHolder.AddFeatures(featuresStrings);
        }

        private void OnProductListLoaded()
        {
            // The null-conditional comparison is false for both a null and an empty list, so the
            // container's visibility is left unchanged then.
            if (Model.Products?.Count > 0)
            {
                ViewHolder.AddProducts(Model.Products,
                    product => Model.SelectedProduct = product);
                ViewHolder.Container.Visibility = Visibility.Visible;
            }
        }
    }
}
