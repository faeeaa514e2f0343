/*
 * Backs the account and settings screen. It exposes the signed-in account's email and subscription
 * details as bindable properties, and it drives the screen's actions: deleting the account,
 * managing or restoring a subscription, product registration, communication preferences, ads
 * consent and logging off. OnCreate must run before the rest, because it subscribes to account
 * changes and to restore completion and builds the email log item that every restore log event
 * carries. A restore goes from RestoreSubscription to the payment manager, which calls back into
 * ValidateRestore to check receipts and then raises its completion event into OnRestoreCompleted.
 * The inherited Status is shared by restore, the Recurly lookup and log-off.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using SyviRen.Core.Accounts;
using SyviRen.Core.Ads;
using SyviRen.Core.Controller;
using SyviRen.Core.Errors;
using SyviRen.Core.Logging;
using SyviRen.Core.Navigation;
using SyviRen.Core.Navigation.Flow;
using SyviRen.Core.Resources;
using SyviRen.Core.Setup;
using SyviRen.Core.Settings;
using BeldeFen;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Communication.Galaxie;
using Communication.Galaxie.Model;

#endregion

namespace SyviRen.Core.Model
{
	public class AccountAndSettingsModel : LoadModel
	{
		private readonly IAccount account;
		private readonly IAccountManager accountManager;
		private readonly IAdsConsentManager adsConsentManager;
		private readonly IAlertMessage alertMessage;
		private readonly IAppParamsProvider appParamsProvider;
		private readonly ICommandManager commandManager;
		private readonly IDialogPresenter dialogPresenter;
		private readonly IFlowNavigator flowNavigator;
		private readonly ILogEvents logEvents;
		private readonly IPaymentManager paymentManager;
		private readonly IRemoteQuery remoteQuery;
		private readonly IUserPreference userPreference;

		/// <summary>
		/// Set while a preference-center request is pending, so repeated calls don't start a second
		/// request. The promise's OnAlways clears it whether the request succeeds or fails.
		/// </summary>
		private bool isOpeningCommunicationPreferencesPage;
		/// <summary>
		/// Built once in OnCreate from the email at that moment, so later email changes don't reach
		/// it. Restore log events read it, so they carry null if OnCreate has not run yet.
		/// </summary>
		private LogEventStringItem logOptionEmail;

		public AccountAndSettingsModel(
			IUIThreadQueue uiThread,
			IPaymentManager paymentManager,
			ILogEvents logEvents,
			IAccount account,
			IAccountManager accountManager,
			IDialogPresenter dialogPresenter,
			IFlowNavigator flowNavigator,
			IRemoteQuery remoteQuery,
			ICommandManager commandManager,
			IAlertMessage alertMessage,
			IUserPreference userPreference,
			IAppParamsProvider appParamsProvider,
			IAdsConsentManager adsConsentManager)
			: base(uiThread)
		{
			this.paymentManager = InstanceHolder.Hold(paymentManager);
			this.logEvents = InstanceHolder.Hold(logEvents);
			this.account = InstanceHolder.Hold(account);
			this.accountManager = InstanceHolder.Hold(accountManager);
			this.dialogPresenter = InstanceHolder.Hold(dialogPresenter);
			this.flowNavigator = InstanceHolder.Hold(flowNavigator);
			this.remoteQuery = InstanceHolder.Hold(remoteQuery);
			this.commandManager = InstanceHolder.Hold(commandManager);
			this.alertMessage = InstanceHolder.Hold(alertMessage);
			this.userPreference = InstanceHolder.Hold(userPreference);
			this.appParamsProvider = InstanceHolder.Hold(appParamsProvider);
			this.adsConsentManager = InstanceHolder.Hold(adsConsentManager);
		}

		/// <summary>
		/// Thin wrappers over the account. AccountPropertyChanged re-raises their change
		/// notifications under these names.
		/// </summary>
		public string AccountEmail => account.Email;
		public SubscriptionPlan AccountMembership => account.SubscriptionPlan;
		public SubscriptionType AccountMembershipType => account.SubscriptionType;
		public DateTime AccountSubscriptionEndDate => account.SubscriptionEndDate;

		public bool CanShowAdsConsentForm => adsConsentManager.CanChangeConsent;

		/// <summary>
		/// Shows a confirmation that the user cannot dismiss, with a message that depends on the
		/// brand. Only the destructive button acts: it opens the delete-account page for the
		/// current server environment and then schedules log-off.
		/// </summary>
		public void GoToDeleteAccount()
		{
			bool isSELLEZO = AppType.Brand == AppBrand.SELLEZO;

			var dialogBuilder = new StyledDialogBuilder()
				.SetIsDismissible(false)
				.SetTitle(SyviRen.Core.Resources.Strings.DeleteAccount)
				.SetMessage(isSELLEZO ? SyviRen.Core.Resources.Strings.DeleteAccountConfirmationTextSellezo : SyviRen.Core.Resources.Strings.DeleteAccountConfirmationTextSk)
				.AddButton(new DialogButton(SyviRen.Core.Resources.Strings.DeleteAccount, DialogButtonStyle.Destructive,
					() =>
					{
						// The environment comes from the stored API base URL, with a fallback
						// value when the preference is unset.
						var apiBaseUrl = this.userPreference.GetString("AppsSettings_ApiBaseUrl", "test-vip-api.media-service.example/api/");
						var loginId = this.account.SessionInfo.LoginIdentityId;
						const string prodEnv = ""; // default, prod server
						string accountEnv = prodEnv;

						// The checks run in order and a later match overwrites an earlier one, so
						// a base URL containing both "dev" and "stage" yields "-stage". When
						// nothing matches, accountEnv keeps prodEnv.
						if (apiBaseUrl.Contains("dev"))
						{
							accountEnv = "-dev";
						}
						if (apiBaseUrl.Contains("test"))
						{
							accountEnv = "-test";
						}
						if (apiBaseUrl.Contains("stage"))
						{
							accountEnv = "-stage";
						}

						// The suffix becomes part of the host name, so "-test" selects the test
						// account host. The app language and the login identity go in as query
						// parameters.
						var deleteUrl = "https://account" + accountEnv + ".media-service.example/delete-account?language=" + appParamsProvider.LanguageCode + "&loginId=" + loginId;
						this.commandManager.GoToDeleteAccount(deleteUrl);

						// Log-off is posted to the UI queue with a 3000 delay instead of running
						// at once. LogOff returns without acting if Status is still Loading when
						// it fires.
						UIThread.PostDelayed(LogOff, 3000);
					}))
				.AddButton(new DialogButton(SyviRen.Core.Resources.Strings.CancelLabel, DialogButtonStyle.Cancel, null));

			dialogPresenter.Show(dialogBuilder.Build());
		}

		/// <summary>
		/// Sends the user to the place where the subscription was bought. Any other subscription
		/// type does nothing.
		/// </summary>
		public void ManageSubscription()
		{
			switch (AccountMembershipType)
			{
				case SubscriptionType.AppStore: GoToIOSStore(); break;
				case SubscriptionType.PlayStore: GoToAndroidStore(); break;
				case SubscriptionType.Recurly: GoToRecurly(); break;
			}
		}

		/// <summary>
		/// Because the method is async void, it returns at the first await and callers cannot see
		/// the outcome. A Completed result returns to the settings controller. A faulted flow task
		/// is logged as a warning and also returns there, and any other result leaves navigation as
		/// it is.
		/// </summary>
		public async void NavigateToProductRegistration()
		{
			var registrationFlow = flowNavigator.FlowFactory.CreateFlow<ProductRegistrationFlow>();
			var endFlow = flowNavigator.StartFlow(registrationFlow);
			try
			{
				var endFlowResult = await endFlow;

				if (endFlowResult == FlowResult.Completed)
				{
					commandManager.NavigateBackToController(typeof(AccountAndSettingsController));
				}
			}
			catch (Exception ex)
			{
				Logs.Warning("NavigateToProductRegistration flow failure: " + ex.Message, "sk_ui");
				commandManager.NavigateBackToController(typeof(AccountAndSettingsController));
			}
		}

		public void NavigateToSplashScreen()
		{
			commandManager.NavigateToSplash(AnimationDirection.TopToBottom);
		}

		public override void OnCreate()
		{
			base.OnCreate();

			// The restore result arrives only through this event, so it must be attached before
			// RestoreSubscription is called.
			account.PropertyChanged += AccountPropertyChanged;
			paymentManager.RestorePurchaseCompletedEvent += OnRestoreCompleted;

			logOptionEmail = new LogEventStringItem("email", account.Email);
		}

		/// <summary>
		/// Posts the preference-center request to the UI queue. OnThen goes to the private overload
		/// below, which opens the page or shows an error dialog, and request errors go to the alert
		/// message.
		/// </summary>
		public void OpenCommunicationPreferencesUrl()
		{
			if (!isOpeningCommunicationPreferencesPage)
			{
				isOpeningCommunicationPreferencesPage = true;

				UIThread.Post(() =>
				{
					var openPromise = remoteQuery.GetUserPreferenceCenterUri(null);

					openPromise.OnThen += OpenCommunicationPreferencesUrl;
					openPromise.OnOtherwise += error => alertMessage.Display(error);
					openPromise.OnAlways += () => isOpeningCommunicationPreferencesPage = false;
				});
			}
		}

		/// <summary>
		/// This only starts the restore: Status stays Loading until OnRestoreCompleted sets it to
		/// Done. The payment manager is handed ValidateRestore to check receipts with the server.
		/// </summary>
		public void RestoreSubscription()
		{
			Status = LoadingStatus.Loading;
			logEvents.MakeSimpleLogEvent("RestoreRequestStart", new List<ILogEventItem> { logOptionEmail });
			paymentManager.RestoreSubscription(ValidateRestore);
		}

		public void ShowAdsConsentForm()
		{
			// Uses the same guard as CanShowAdsConsentForm, so calling it when consent can't
			// change does nothing.
			if (adsConsentManager.CanChangeConsent)
			{
				adsConsentManager.ShowConsentForm();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The handler captures this model, and detaching it stops the account from calling
				// into a disposed model.
				account.PropertyChanged -= AccountPropertyChanged;
			}
		}

		#region Private Methods

		/// <summary>
		/// Translates account property names into this model's wrapper names. Changes to any other
		/// account property raise nothing here.
		/// </summary>
		private void AccountPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			switch (eventArgs.PropertyName)
			{
				case nameof(IAccount.Email):
					NotifyPropertyChanged(nameof(AccountEmail));
					break;
				case nameof(IAccount.SubscriptionPlan):
					NotifyPropertyChanged(nameof(AccountMembership));
					break;
				case nameof(IAccount.SubscriptionEndDate):
					NotifyPropertyChanged(nameof(AccountSubscriptionEndDate));
					break;
				case nameof(IAccount.SubscriptionType):
					NotifyPropertyChanged(nameof(AccountMembershipType));
					break;
			}
		}

		private void GoToAndroidStore()
		{
		commandManager.GoToExternalLink("https://play.google.com/store/account/subscriptions");
		}

		private void GoToIOSStore()
		{
			// Does nothing when the device is not running iOS.
			if (DeviceUtils.Platform == Platform.IOS)
			{
				commandManager.GoToIosManageSubscription();
			}
		}

		/// <summary>
		/// Looks up the Recurly store account and opens its edit page. Status returns to Done on
		/// either outcome, and a missing Recurly account opens nothing and shows no message.
		/// </summary>
		private void GoToRecurly()
		{
			Status = LoadingStatus.Loading;

			var query = remoteQuery.GetStoreAccount(StoreType.Recurly);

			query.OnThen += storeAccount =>
			{
				Status = LoadingStatus.Done;

				var recurlyAccount = storeAccount.Recurly;

				if (recurlyAccount != null)
				{
					commandManager.GoToExternalLink(recurlyAccount.EditAccountUrl);
				}
			};

			query.OnOtherwise += error =>
			{
				Status = LoadingStatus.Done;
				alertMessage.Display(error);
			};
		}

		/// <summary>
		/// Guest sessions skip the server log-off but still run LogOffCompleted, so both paths log
		/// "LogOut", go to the splash screen and set Status to Done.
		/// </summary>
		private void LogOff()
		{
			if (Status != LoadingStatus.Loading)
			{
				Status = LoadingStatus.Loading;

				UIThread.Post(() =>
				{
					if (account.LogOnType != LogOnType.GuestMode)
					{
						var promise = accountManager.LogOff();
						// Uses OnAlways, so the app navigates to the splash screen even when the
						// server log-off fails.
						promise.OnAlways += LogOffCompleted;
					}
					else
					{
						LogOffCompleted();
					}
				});
			}
		}

		private void LogOffCompleted()
		{
			logEvents.MakeSimpleLogEvent("LogOut");

			commandManager.NavigateToSplash(AnimationDirection.TopToBottom);
			Status = LoadingStatus.Done;
		}

		/// <summary>
		/// Success shows its dialog, goes to the tab menu and returns early. The other outcomes
		/// fall through to the single Show at the end.
		/// </summary>
		private void OnRestoreCompleted(RestoreSubscriptionArgs args)
		{
			Status = LoadingStatus.Done;

			var dialogBuilder = new StyledDialogBuilder()
				.SetIsDismissible(false)
				.SetTitle(SyviRen.Core.Resources.Strings.InAppPurchaseTitle)
				.AddButton(new DialogButton(SyviRen.Core.Resources.Strings.OKLabel, DialogButtonStyle.Cancel, null));

			switch (args.RestoreType)
			{
				case RestoreCompletedType.Success:
					logEvents.MakeSimpleLogEvent("RestoreRequestSuccess", new List<ILogEventItem> { logOptionEmail });
					dialogBuilder.SetMessage(SyviRen.Core.Resources.Strings.PurchaseRestoreSuccessMessage);
					dialogPresenter.Show(dialogBuilder.Build());
					commandManager.NavigateToTabMenu();
					return;
				case RestoreCompletedType.NothingToRestore:
					logEvents.MakeSimpleLogEvent("RestoreRequestNothing", new List<ILogEventItem> { logOptionEmail });
					dialogBuilder.SetMessage(SyviRen.Core.Resources.Strings.NothingToRestore);
					break;
				case RestoreCompletedType.Failure:
					Logs.Error("Restore Fails: " + args.Message, "payment");
					var exceptionLog = new LogEventStringItem("exception", args.Message);
					logEvents.MakeSimpleLogEvent("RestoreRequestFailed", new List<ILogEventItem> { logOptionEmail, exceptionLog });

					// A failure message containing the name of PaymentError.ValidationFailed gets
					// the validation text. Any other message, null included, gets the
					// store-unavailable text for the platform: the Android text on Android, the
					// iOS text everywhere else.
					if (args.Message?.Contains(PaymentError.ValidationFailed.ToString()) ?? false)
					{
						dialogBuilder.SetMessage(SyviRen.Core.Resources.Strings.PaymentValidationError);
					}
					else
					{
						dialogBuilder.SetMessage(DeviceUtils.Platform == Platform.Android ? SyviRen.Core.Resources.Strings.PaymentStoreAndroidNotAvailable : SyviRen.Core.Resources.Strings.PaymentStoreIOSNotAvailable);
					}

					break;
				default:
					// Status is already Done when an unknown restore type throws here.
					throw new ArgumentOutOfRangeException();
			}

			dialogPresenter.Show(dialogBuilder.Build());
		}

		/// <summary>
		/// A null result or a null Url shows the error dialog instead of navigating.
		/// </summary>
		private void OpenCommunicationPreferencesUrl(UserPreferenceCenterData userPreferenceData)
		{
			if (userPreferenceData?.Url != null)
			{
				commandManager.GoToCommunicationPreferencesPage(userPreferenceData.Url);
			}
			else
			{
				var dialogBuilder = new StyledDialogBuilder()
					.SetIsDismissible(false)
					.SetTitle(SyviRen.Core.Resources.Strings.Error)
					.SetMessage(SyviRen.Core.Resources.Strings.CommunicationPreferencesError)
					.AddButton(new DialogButton(SyviRen.Core.Resources.Strings.OKLabel, DialogButtonStyle.Cancel, null));

				dialogPresenter.Show(dialogBuilder.Build());
			}
		}

		/// <summary>
		/// Adapts the promise-based receipt check to the Task the payment manager expects. The task
		/// completes from the promise callbacks, not when this method returns.
		/// </summary>
		private Task<ValidationResult> ValidateRestore(IProduct product, string signedData, string signature)
		{
			var tcsPurchaseResult = new TaskCompletionSource<ValidationResult>();

			// Only an account that exists and is not in guest mode is validated. Otherwise the
			// task completes at once with RetryLater and nothing is sent to the server.
			if (account != null && account.LogOnType != LogOnType.GuestMode)
			{
				var validatePromise = accountManager.ValidateReceipt(signedData, signature, product, null, null, null);

				validatePromise.OnThen += (arg) =>
				{
					logEvents.MakeSimpleLogEvent("RestoreValidationSuccess", new List<ILogEventItem> { logOptionEmail });
					tcsPurchaseResult.TrySetResult(ValidationResult.Success);
				};

				validatePromise.OnOtherwise += error =>
				{
					// InvalidReceipt maps to Invalid and ReceiptExpired maps to Expired. Every
					// other ErrorType keeps RetryLater.
					var validationResult = ValidationResult.RetryLater;
					switch (error.ErrorType)
					{
						case ErrorType.InvalidReceipt: validationResult = ValidationResult.Invalid; break;
						case ErrorType.ReceiptExpired: validationResult = ValidationResult.Expired; break;
					}
					Logs.Error("ValidateRestore - ErrorType:" + error.ErrorType + ", " + error.Message, "payment");
					var exceptionLog = new LogEventStringItem("exception", error.ErrorType + " validationResult:" + validationResult);
					var validationLog = new LogEventStringItem("transaction", signedData);
					logEvents.MakeSimpleLogEvent("RestoreValidationFailed", new List<ILogEventItem> { exceptionLog, logOptionEmail, validationLog });
					tcsPurchaseResult.TrySetResult(validationResult);
				};
			}
			else
			{
				var exceptionLog = new LogEventStringItem("exception", "Account not logged in");
				logEvents.MakeSimpleLogEvent("RestoreValidationFailed", new List<ILogEventItem> { exceptionLog, logOptionEmail });
				tcsPurchaseResult.TrySetResult(ValidationResult.RetryLater);
			}

			return tcsPurchaseResult.Task;
		}

		#endregion
	}
}
