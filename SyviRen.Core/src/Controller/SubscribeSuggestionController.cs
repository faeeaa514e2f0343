/*
 * Controller for a subscription suggestion page that passes the user's choice from the view to the
 * model and re-lays out the view when the device rotates. The view's choice event is hooked in
 * SetupView, and rotation is hooked in the constructor. Both are detached in Dispose. Back presses
 * are always consumed, and the header's left navigation item is cleared.
 */
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Logging;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Service;
using System;
using Strings = SyviRen.Core.Resources.Strings;

namespace SyviRen.Core.Controller
{
	public class SubscribeSuggestionController : SKFlowController<SubscribeSuggestionModel, ISubscribeSuggestionView>
	{
		private readonly IRotationService rotationService;

		public SubscribeSuggestionController(SubscribeSuggestionModel model, ISubscribeSuggestionView viewHolder, ControllerConstructorParams constructorParams, IRotationService rotationService)
			: base(model, viewHolder, constructorParams)
		{
			PageID = "Page_SubscribeSuggestion";
			this.rotationService = InstanceHolder.Hold(rotationService);
			this.rotationService.OnRotation += OnRotation;
		}

		/// <summary>
		/// The SELLEZO brand shows the title as written; every other brand shows it in upper case.
		/// </summary>
		public override string Title => AppType.Brand.Equals(AppBrand.SELLEZO) ? Strings.Subscription : Strings.Subscription.ToUpper();

		public SubscribeSuggestionChoices UserChoice => Model.UserChoice;

		public override bool OnBackPressed()
		{
			// Returning true marks back as handled, so it never falls through to base handling.
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaching must happen here because SetupView attached the model's handler to the
				// view's event.
				ViewHolder.UserChose -= Model.OnUserChose;
				rotationService.OnRotation -= OnRotation;
			}

			base.Dispose(disposing);
		}

		protected override void OnCreateHeaderComponents()
		{
			HeaderComponents.LeftNavigationItem = null;
		}

		protected override void SetupView()
		{
			base.SetupView();
			ViewHolder.UserChose += Model.OnUserChose;
		}

		private void OnRotation(object sender, OnRotationEventArgs e)
		{
			ViewHolder.ResetLayout(e.DeviceConfig.Orientation);
		}
	}
}
