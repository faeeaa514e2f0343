/*
 * Controller for the subscription purchase page. When the model's Products property changes, it
 * gives the products to the view with a callback that stores the chosen product on the model. It
 * then shows the container and builds the list of features the view displays. The header's burger
 * and overlay menu buttons are hidden, and the EULA and privacy buttons navigate through the
 * command manager. Back is swallowed while a payment is in progress, and the payment group log
 * item is attached as navigation info at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Features;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Core.Logging;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Service;
using Strings = SyviRen.Core.Resources.Strings;
using SyviRen.Core.Resources;

namespace SyviRen.Core.Controller
{
	public class SubscriptionController : SKFlowController<SubscriptionModel, ISubscriptionView>
	{
		private readonly ICommandManager commandManager;
		private readonly IFeatureService featureService;

		public SubscriptionController(SubscriptionModel model, ISubscriptionView viewHolder, ControllerConstructorParams constructorParams, ICommandManager commandManager, IFeatureService featureService)
			: base(model, viewHolder, constructorParams)
		{
			PageID = "Page_Subscription";
			NavigationInfo = new List<ILogEventItem> {Model.PaymentGroupLogEventItem};
			this.commandManager = InstanceHolder.Hold(commandManager);
			this.featureService = InstanceHolder.Hold(featureService);
		}

		public override string Title => AppType.Brand.Equals(AppBrand.SELLEZO) ? Strings.Subscription : Strings.Subscription.ToUpper();

		public override bool OnBackPressed()
		{
			// While a payment is in progress, back is consumed here and the base behaviour is
			// skipped.
			if (Model.IsPaymentInProgress) return true;

			return base.OnBackPressed();
		}

		protected override void DoBinding(Binding bindingView)
		{
			base.DoBinding(bindingView);
			// Binding by property name runs OnProductListLoaded each time the model reports a
			// change to Products.
			bindingView.Bind(nameof(Model.Products), OnProductListLoaded);
		}

		protected override void OnCreateHeaderComponents()
		{
			base.OnCreateHeaderComponents();

			// The navigation header must be an SKHeader; otherwise the cast throws.
			SKHeader header = (SKHeader) NavigationController.Header;
			header.BurgerButtonVisible = false;
			header.OverlayMenuButtonVisible = false;
		}

		protected override void SetupView()
		{
			base.SetupView();

			ViewHolder.EULAButton.SetClickAction(commandManager.NavigateToEULA, true);
			ViewHolder.PrivacyButton.SetClickAction(commandManager.NavigateToPrivacy, true);
		}

		private void OnProductListLoaded()
		{
			// A null or empty product list adds nothing, and the container's visibility is left
			// unchanged.
			if (Model.Products?.Count > 0)
			{
				ViewHolder.AddProducts(Model.Products, product => Model.SelectedProduct = product);
				ViewHolder.Container.Visibility = Visibility.Visible;

				var features = new List<string>
				{
					Strings.SongsFeature,
					Strings.AccessHistoryAndFavoritesFeature,
					Strings.LeadVocalsFeature,
					Strings.QueueLimitFeature
				};

				if (featureService.HasFeature(Feature.AdsBanner))
				{
					// Inserting at index 0 puts the no-ads line first; with the AdsBanner feature,
					// the list holds five entries starting with it.
					features.Insert(0, Strings.NoAdsFeature);
				}

				if (Model.Products.Any(x => x.StoreProduct.IsFamilyShareable))
				{
					// The asterisk points to the footnote appended to the other-info text; it
					// appears only if at least one product can be shared with family.
					features.Add($"{Strings.FamilySharingFeature} *");
					ViewHolder.AppendToOtherInfoText($"\n* {Strings.FamilySharingInfo}");
				}

				ViewHolder.AddFeatures(features);
			}
		}
	}
}
