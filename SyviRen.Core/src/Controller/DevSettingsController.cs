/*
 * Builds a developer settings page. SetupView reads each setting from the model into a toggle,
 * button or text field and registers handlers. Toggle handlers write their value straight to the
 * model, while the API URL text is copied into the model only when Apply Changes is pressed, after
 * which Model.ApplyChanges runs. The keyboard behaviour is bound to this controller in
 * OnCreateBehaviour and handed to the view at the end of SetupView; both ApplyChanges and
 * ShowUrlList dismiss the keyboard first. A popup menu built from the model's URL list lets a
 * preset base URL be picked into the text field.
 */
using System.Collections.Generic;
using System.Linq;
using SyviRen.Core.Component;
using SyviRen.Core.MarketingCloud;
using SyviRen.Core.Model;
using SyviRen.Core.Popup;
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Menu;
using Cyrodor.UI.Core.API.UIElement.Component;

namespace SyviRen.Core.Controller
{
	public class DevSettingsController : SKController<DevSettingsModel, IDevSettingsView>
	{
		private readonly IContextualMenuHelper     contextualMenuHelper;
		private readonly KeyboardBaseBehavior      keyboardBehavior;
		private readonly IMarketingCloudUtils      marketingCloudUtils;

		public DevSettingsController(DevSettingsModel model, IDevSettingsView viewHolder, ControllerConstructorParams constructorParams, 
			KeyboardBaseBehavior keyboardBehavior, IContextualMenuHelper contextualMenuHelper, IMarketingCloudUtils marketingCloudUtils)
			: base(model, viewHolder, constructorParams)
		{
			PageID = "Page_DevSettings";

			this.contextualMenuHelper = InstanceHolder.Hold(contextualMenuHelper);
			this.keyboardBehavior = InstanceHolder.Hold(keyboardBehavior);
			this.marketingCloudUtils = InstanceHolder.Hold(marketingCloudUtils);
		}

		public override string Title => Strings.DevSettingsTitle;

		protected override void OnCreateBehaviour()
		{
			base.OnCreateBehaviour();

			// The behaviour is given this controller before it is added.
			keyboardBehavior.Controller = this;

			AddBehaviour(keyboardBehavior);
		}

		protected override void OnCreateHeaderComponents()
		{
			base.OnCreateHeaderComponents();
			SKHeader header = (SKHeader)NavigationController.Header;
			header.BurgerButtonVisible = false;
			header.OverlayMenuButtonVisible = false;
		}

		protected override void SetupView()
		{
			base.SetupView();

			ViewHolder.DismissKeyboard += DismissKeyboard;

			ViewHolder.Info.Text = Model.Info;
			ViewHolder.ApiUrl = Model.ApiBaseUrlValue;
			// Read once when the view is set up and not refreshed later.
			ViewHolder.MarketingCloudDeviceId.Text = "Marketing Cloud Device Id:  " + marketingCloudUtils.GetMarketingCloudDeviceId();

			IToggleDescriptionComponent httpsEnabledToggle = ViewHolder.HttpsEnabledToggle;
			httpsEnabledToggle.Toggle.Checked = Model.HttpsEnabled;
			httpsEnabledToggle.Toggle.OnChange = OnChangeHttps;

			IToggleDescriptionComponent alertMessageToggle = ViewHolder.AlertMessageEnabledToggle;
			alertMessageToggle.Toggle.Checked = Model.ShowAllAlertMessages;
			alertMessageToggle.Toggle.OnChange = OnChangeAlertMessage;

			// Force-feature rows are built here; ResetForceFeatures rebuilds them after a reset.
			SetupForceFeatures();

			IToggleDescriptionComponent bannerAdsFastRefreshToggle = ViewHolder.BannerAdsFastRefreshEnabledToggle;
			bannerAdsFastRefreshToggle.Toggle.Checked = Model.BannerAdsFastRefreshEnabled;
			bannerAdsFastRefreshToggle.Toggle.OnChange = OnChangeBannerAdsFastRefresh;

			IToggleDescriptionComponent disablePrerollAdsDelayToggle = ViewHolder.DisablePrerollAdsDelayToggle;
			disablePrerollAdsDelayToggle.Toggle.Checked = Model.DisablePrerollAdsDelay;
			disablePrerollAdsDelayToggle.Toggle.OnChange = OnChangeDisablePrerollAdsDelay;

			IToggleDescriptionComponent disableHoneymoonToggle = ViewHolder.DisableHoneymoonToggle;
			disableHoneymoonToggle.Toggle.Checked = Model.DisableHoneymoon;
			disableHoneymoonToggle.Toggle.OnChange = OnChangeDisableHoneymoon;

			Cyrodor.UI.Core.API.UIElement.IButtonElement resetHoneymoonButton = ViewHolder.ResetHoneymoonButton;
			resetHoneymoonButton.SetClickAction(Model.ResetHoneymoon);

			// Set only here and in OnResetAppRating; the toggles below do not refresh it.
			ViewHolder.AppRatingInfo.Text = Model.GetAppRatingPointsText();

			IToggleDescriptionComponent appRatingSettingsToggle = ViewHolder.AppRatingSettingsToggle;
			appRatingSettingsToggle.Toggle.Checked = Model.AppRatingDebugAskLaterDelay;
			appRatingSettingsToggle.Toggle.OnChange = OnAppRatingSettingsToggleChange;
			
			IToggleDescriptionComponent appRatingDisableDaysToggle = ViewHolder.AppRatingDisableDaysToggle;
			appRatingDisableDaysToggle.Toggle.Checked = Model.AppRatingDisableDays;
			appRatingDisableDaysToggle.Toggle.OnChange = OnAppRatingDisableDaysToggleChange;

			IToggleDescriptionComponent appRatingDisableLaunchesToggle = ViewHolder.AppRatingDisableLaunchesToggle;
			appRatingDisableLaunchesToggle.Toggle.Checked = Model.AppRatingDisableLaunches;
			appRatingDisableLaunchesToggle.Toggle.OnChange = OnAppRatingDisableLaunchesToggleChange;

			IToggleDescriptionComponent appRatingDisablePointsToggle = ViewHolder.AppRatingDisablePointsToggle;
			appRatingDisablePointsToggle.Toggle.Checked = Model.AppRatingDisablePoints;
			appRatingDisablePointsToggle.Toggle.OnChange = OnAppRatingDisablePointsToggleChange;
			
			Cyrodor.UI.Core.API.UIElement.IButtonElement appRatingResetSettingsButton = ViewHolder.ResetAppRatingButton;
			appRatingResetSettingsButton.SetClickAction(OnResetAppRating);

			SetupTagsOverride();

			Cyrodor.UI.Core.API.UIElement.IButtonElement navigateApiUrlListButton = ViewHolder.ChooseUrlFromListButton;
			navigateApiUrlListButton.SetClickAction(ShowUrlList);

			// The transaction cleanup button gets a click action only on Android; on other
			// platforms it is left unwired.
			if (DeviceUtils.Platform == Cyrodor.UI.Core.API.Utils.Platform.Android)
			{
				ViewHolder.CleanupTransactionsButton.SetClickAction(OnTransactionCleanup);
			}
			
			ViewHolder.LogsButton.SetClickAction(Model.NavigateToLogsSettings);

			Cyrodor.UI.Core.API.UIElement.IButtonElement applyChangesButton = ViewHolder.ApplyChangesButton;
			applyChangesButton.SetClickAction(ApplyChanges);

			// Runs last, after every field and button has been configured.
			ViewHolder.InitializeKeyboardBehaviour(keyboardBehavior);
		}

		/// <summary>
		/// The keyboard is dismissed before the URL text is read. The text then replaces
		/// Model.ApiBaseUrlValue and Model.ApplyChanges runs; toggle values were already written to
		/// the model as they changed.
		/// </summary>
		private void ApplyChanges()
		{
			DismissKeyboard();

			Model.ApiBaseUrlValue = ViewHolder.ApiUrl;
			Model.ApplyChanges();
		}

		private void DismissKeyboard()
		{
			keyboardBehavior.DismissKeyboard();
		}

		/// <summary>
		/// Each toggle handler below writes one boolean straight to its model property, with no
		/// further validation or view update.
		/// </summary>
		private void OnAppRatingDisableDaysToggleChange(bool isChecked)
		{
			Model.AppRatingDisableDays = isChecked;
		}

		private void OnAppRatingDisableLaunchesToggleChange(bool isChecked)
		{
			Model.AppRatingDisableLaunches = isChecked;
		}

		private void OnAppRatingDisablePointsToggleChange(bool isChecked)
		{
			Model.AppRatingDisablePoints = isChecked;
		}

		private void OnAppRatingSettingsToggleChange(bool isChecked)
		{
			Model.AppRatingDebugAskLaterDelay = isChecked;
		}

		private void OnChangeAlertMessage(bool isChecked)
		{
			Model.ShowAllAlertMessages = isChecked;
		}

		private void OnChangeBannerAdsFastRefresh(bool isChecked)
		{
			Model.BannerAdsFastRefreshEnabled = isChecked;
		}
		
		private void OnChangeDisableHoneymoon(bool isChecked)
		{
			Model.DisableHoneymoon = isChecked;
		}
		
		private void OnChangeDisablePrerollAdsDelay(bool isChecked)
		{
			Model.DisablePrerollAdsDelay = isChecked;
		}

		private void OnChangeHttps(bool isChecked)
		{
			Model.HttpsEnabled = isChecked;
		}

		/// <summary>
		/// The points text was set once in SetupView, so it is refreshed after the reset to show
		/// the model's new value.
		/// </summary>
		private void OnResetAppRating()
		{
			Model.ResetAppRating();
			ViewHolder.AppRatingInfo.Text = Model.GetAppRatingPointsText();
		}

		private void OnTransactionCleanup()
		{
			Model.CleanupTransactions();
		}

		/// <summary>
		/// After the model resets, the rows are rebuilt from fresh model data, and
		/// SetupForceFeatures registers this method again as the reset callback.
		/// </summary>
		private void ResetForceFeatures()
		{
			Model.ResetForceFeatures();
			SetupForceFeatures();
		}

		private void SetupForceFeatures()
		{
			ViewHolder.SetupForceFeatures(Model.GetForceFeatureInfos(), ResetForceFeatures);
		}

		private void SetupTagsOverride()
		{
			ViewHolder.SetOverrideData(Model.DataOverrideDictionary);
		}

		/// <summary>
		/// A snapshot of the model's URL list is taken with ToList. Each entry becomes a menu item
		/// labelled with the URL and tagged "url_" plus its position, so two URLs give url_0 and
		/// url_1.
		/// </summary>
		private void ShowUrlList()
		{
			keyboardBehavior.DismissKeyboard();

			List<string> apiUrlList = Model.ApiBaseUrlList.ToList();
			List<PopupMenuItem> items = new List<PopupMenuItem>();
			for (int i = 0; i < apiUrlList.Count; i++)
			{
				string url = apiUrlList[i];
				// The loop variable is copied so each closure keeps its own position; capturing i
				// directly would leave every item seeing the final value, equal to Count.
				int index = i;

				items.Add(new PopupMenuItem(url, () =>
				{
					// The model picks the entry by index, and the text field is then reset from
					// the model's resulting base URL.
					Model.SelectUrlFromList(index);
					ViewHolder.ApiUrl = Model.ApiBaseUrlValue;
				}, 0, "url_" + index));
			}
			// The menu is anchored to the choose-URL button.
			contextualMenuHelper.ShowGenericMenu(items, ViewHolder.ChooseUrlFromListButton.ToAnchor());
		}
	}
}
