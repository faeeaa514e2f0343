/*
 * Backs the account and settings screen: it exposes the signed-in account's email and subscription
 * fields and relays the account's change notifications under this model's own property names, so
 * bound views refresh. OnCreate subscribes to account changes and to the restore-completed event,
 * and builds the email log item that every restore log event reuses; Dispose removes both
 * handlers. RestoreSubscription sets the loading status and gives ValidateRestore to the payment
 * manager as its receipt validator. The outcome arrives later through OnRestoreCompleted, which
 * ends loading and shows a result dialog. Subscription management is routed by subscription type
 * to the device store, an external page, or a remote store-account lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Navigation;
using SyviRen.UI.Core.API.Navigation.Flow;
using SyviRen.UI.Core.Implementation.Model;
using SyviRen.UI.Core.Resources;
using BeldeFen.Core;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
    public class AccountAndSettingsModel : LoadModel
    {
        private readonly IAccount account;
        private readonly IAccountManager accountManager;
        private readonly IAlertMessage alertMessage;
        private readonly ICommandManager commandManager;
        private readonly IDialogPresenter dialogPresenter;
        private readonly IFlowNavigator flowNavigator;
        private readonly ILogEvents logEvents;
        private readonly IPaymentManager paymentManager;
        private readonly IRemoteQuery remoteQuery;
        /// <summary>
        /// Guards against overlapping preference-page requests: it is set before the request is
        /// posted and cleared only when the request settles.
        /// </summary>
        bool isOpeningCommunicationPreferencesPage;
        /// <summary>
        /// Built once in OnCreate from the email at that moment; later email changes do not rebuild
        /// it, so log events keep the original address.
        /// </summary>
        LogEventStringItem logOptionEmail;

        public AccountAndSettingsModel(IUIThreadQueue uiThread, IPaymentManager paymentManager,
            ILogEvents logEvents, IAccount account, IAccountManager accountManager, IDialogPresenter dialogPresenter,
            IFlowNavigator flowNavigator, IRemoteQuery remoteQuery, ICommandManager commandManager, IAlertMessage alertMessage)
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
        }

        #region Properties

        public string AccountEmail => account.Email;
        public SubscriptionPlan AccountMembership => account.SubscriptionPlan;
        public SubscriptionType AccountMembershipType => account.SubscriptionType;
        public DateTime AccountSubscriptionEndDate => account.SubscriptionEndDate;

        #endregion

        #region public

        /// <summary>
        /// Subscription types other than the three listed fall through, and nothing happens.
        /// </summary>
        public void ManageSubscription()
        {
            switch (AccountMembershipType)
            {
                case SubscriptionType.Apple:
                    GoToIOSStore();
                    break;
                case SubscriptionType.Google:
                    GoToAndroidStore();
                    break;
                case SubscriptionType.Recurly:
                    GoToRecurly();
                    break;
            }
        }

        /// <summary>
        /// Any flow result other than Completed leaves navigation untouched, while a faulted flow
        /// is logged and still returns the user to the account screen.
        /// </summary>
        public async void NavigateToProductRegistration()
        {
            var registrationFlow = flowNavigator.FlowFactory.CreateFlow<ProductRegistrationFlow>();
            var flowResultTask = flowNavigator.StartFlow(registrationFlow);

            try
            {
                var flowResult = await flowResultTask;

                if (flowResult == FlowResult.Completed)
                {
                    commandManager.NavigateBackToController(typeof(AccountAndSettingsController));
                }
            }
            catch (Exception e)
            {
                Logs.Warning($"NavigateToProductRegistration flow failure: {e.Message}", "sk_ui");
                commandManager.NavigateBackToController(typeof(AccountAndSettingsController));
            }
        }

        public void NavigateToSplashScreen()
        {
            commandManager.NavigateToSplash(AnimationDirection.FromLeft);
        }

        public override void OnCreate()
        {
            base.OnCreate();
            account.PropertyChanged += AccountPropertyChanged;
            paymentManager.RestorePurchaseCompletedEvent += OnRestoreCompleted;
            // Captures the current email for the restore and validation log events.
            logOptionEmail = new LogEventStringItem("email", account.Email);
        }

        public void OpenCommunicationPreferencesUrl()
        {
            // The flag is set synchronously, so a second tap before the posted action runs is also
            // rejected.
            if (!isOpeningCommunicationPreferencesPage)
            {
                isOpeningCommunicationPreferencesPage = true;
                UIThread.Post(() =>
                {
                    var retrieveUserPreferencesPromise = remoteQuery.GetUserPreferenceCenterUri(null);
                    // This binds to the private overload taking UserPreferenceCenterData, not to
                    // this public method, so the result opens the page or an error dialog.
                    retrieveUserPreferencesPromise.OnThen += OpenCommunicationPreferencesUrl;
                    retrieveUserPreferencesPromise.OnOtherwise += error => alertMessage.Display(error);
                    // OnAlways runs after success or failure, so the user can try again either
                    // way.
                    retrieveUserPreferencesPromise.OnAlways += () => isOpeningCommunicationPreferencesPage = false;
                });
            }
        }

        /// <summary>
        /// The status stays Loading until OnRestoreCompleted sets it to Done.
        /// </summary>
        public void RestoreSubscription()
        {
            Status = LoadingStatus.Loading;
            logEvents.MakeSimpleLogEvent("RestoreRequestStart", new List<ILogEventItem> { logOptionEmail });

            paymentManager.RestoreSubscription(ValidateRestore);
        }

        /// <summary>
        /// Removing both handlers stops the account and the payment manager from holding a
        /// reference to this model through their events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                account.PropertyChanged -= AccountPropertyChanged;
                paymentManager.RestorePurchaseCompletedEvent -= OnRestoreCompleted;
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Maps the account's property names to this model's names; for example, a
        /// "SubscriptionPlan" change raises "AccountMembership". Any other name is ignored.
        /// </summary>
        private void AccountPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "Email":
                    NotifyPropertyChanged("AccountEmail");
                    break;

                case "SubscriptionPlan":
                    NotifyPropertyChanged("AccountMembership");
                    break;

                case "SubscriptionEndDate":
                    NotifyPropertyChanged("AccountSubscriptionEndDate");
                    break;

                case "SubscriptionType":
                    NotifyPropertyChanged("AccountMembershipType");
                    break;
            }
        }

        /// <summary>
        /// On Android it opens the store through the command manager; on other platforms it opens
        /// the store's subscription page as an external link.
        /// </summary>
        private void GoToAndroidStore()
        {
            if (DeviceUtils.Platform == Platform.Android)
            {
                commandManager.GoToStore();
            }
            else
            {
                commandManager.GoToExternalLink("https://play.google.com/store/account/subscriptions");
            }
        }

        /// <summary>
        /// On platforms other than iOS, managing an iOS subscription does nothing.
        /// </summary>
        private void GoToIOSStore()
        {
            if (DeviceUtils.Platform == Platform.iOS)
            {
                commandManager.GoToIosManageSubscription();
            }
        }

        /// <summary>
        /// The loading state lasts until the store-account lookup settles, and both branches reset
        /// it to Done. If the result has no account of this kind, no page opens.
        /// </summary>
        private void GoToRecurly()
        {
            Status = LoadingStatus.Loading;
            var storeAccountPromise = remoteQuery.GetStoreAccount(StoreType.Recurly);
            storeAccountPromise.OnThen +=
                storeAccount =>
                {
                    Status = LoadingStatus.Done;
                    var recurlyAccount = storeAccount.Recurly;

                    if (recurlyAccount != null)
                    {
                        commandManager.GoToExternalLink(recurlyAccount.EditAccountUrl);
                    }
                };
            storeAccountPromise.OnOtherwise +=
                error =>
                {
                    Status = LoadingStatus.Done;
                    alertMessage.Display(error);
                };
        }

        /// <summary>
        /// Success shows its dialog, navigates to the tab menu and returns early. Nothing and
        /// Failure only set the message and fall through to the shared Show at the end.
        /// </summary>
        private void OnRestoreCompleted(RestoreSubscriptionArgs args)
        {
            Status = LoadingStatus.Done;

            var builder = new SystemDialogBuilder()
                .SetTitle(Strings.InAppPurchaseTitle)
                .AddButton(new DialogButton(Strings.OKLabel));

            switch (args.RestoreType)
            {
                case RestoreCompletedType.Success:
                    logEvents.MakeSimpleLogEvent("RestoreRequestSuccess", new List<ILogEventItem> { logOptionEmail });
                    builder.SetMessage(Strings.PurchaseRestoreSuccessMessage);
                    dialogPresenter.Show(builder.Build());
                    commandManager.NavigateToTabMenu();
                    return;

                case RestoreCompletedType.Nothing:
                    logEvents.MakeSimpleLogEvent("RestoreRequestNothing", new List<ILogEventItem> { logOptionEmail });
                    builder.SetMessage(Strings.NothingToRestore);
                    break;

                case RestoreCompletedType.Failure:
                    Logs.Error("Restore Fails: " + args.Message, "payment");
                    var customException = new LogEventStringItem("exception", args.Message);
                    logEvents.MakeSimpleLogEvent("RestoreRequestFailed",
                        new List<ILogEventItem> { logOptionEmail, customException });

                    // A timeout is detected by searching the message text for the enum name. A
                    // null message makes the comparison false and gives the platform's
                    // store-unavailable text.
                    if (args.Message?.Contains(PaymentError.PaymentValidationTimeOut.ToString()) == true)
                    {
                        builder.SetMessage(Strings.PaymentValidationError);
                    }
                    else
                    {
                        builder.SetMessage(DeviceUtils.Platform == Platform.Android
                            ? Strings.PaymentStoreAndroidNotAvailable
                            : Strings.PaymentStoreIOSNotAvailable);
                    }

                    break;

                default:
                    // An unknown restore type throws after the status has already been set to
                    // Done.
                    throw new ArgumentOutOfRangeException();
            }

            dialogPresenter.Show(builder.Build());
        }

        /// <summary>
        /// Both null data and a null Url lead to the error dialog.
        /// </summary>
        private void OpenCommunicationPreferencesUrl(UserPreferenceCenterData userPreferenceData)
        {
            if (userPreferenceData?.Url != null)
            {
                commandManager.GoToCommunicationPreferencesPage(userPreferenceData.Url);
            }
            else
            {
                var builder = new SystemDialogBuilder()
                              .SetTitle(Strings.Error)
                              .SetMessage(Strings.CommunicationPreferencesError)
                              .AddButton(new DialogButton(Strings.OKLabel));

                var dialog = builder.Build();
                dialogPresenter.Show(dialog);
            }
        }

        /// <summary>
        /// Returns a task that the promise callbacks complete, or that completes at once with Error
        /// when no one is logged on. Each path completes it through TrySetResult, so a later
        /// completion is ignored.
        /// </summary>
        private Task<ValidationResult> ValidateRestore(IProduct product, string signedData, string signature)
        {
            var tcsPurchaseResult = new TaskCompletionSource<ValidationResult>();

            if (account != null && account.LogOnType != UserLogOnType.None)
            {
                // On iOS only the signed data is checked; on any other platform the signature is
                // sent with it.
                var validateReceiptPromise = DeviceUtils.Platform == Platform.iOS
                    ? accountManager.ValidateiOSReceipt(signedData)
                    : accountManager.ValidateAndroidReceipt(signedData, signature);

                validateReceiptPromise.OnThen += @void =>
                    {
                        logEvents.MakeSimpleLogEvent("RestoreValidationSuccess", new List<ILogEventItem> { logOptionEmail });
                        tcsPurchaseResult.TrySetResult(ValidationResult.Success);
                    };
                validateReceiptPromise.OnOtherwise += error =>
                    {
                        // Only ReceiptInvalid and ReceiptAlreadyRegistered get their own results;
                        // every other error type stays Error.
                        var validationResult = ValidationResult.Error;

                        switch (error.ErrorType)
                        {
                            case ErrorType.ReceiptInvalid:
                                validationResult = ValidationResult.Invalid;
                                break;

                            case ErrorType.ReceiptAlreadyRegistered:
                                validationResult = ValidationResult.Registered;
                                break;
                        }

                        Logs.Error("ValidateRestore - ErrorType:" + error.ErrorType + ", " + error.Message, "payment");
                        var customException = new LogEventStringItem("exception",
                            error.ErrorType + " validationResult:" + validationResult);

                        // The raw signed data is attached to the failure log as the transaction
                        // item.
                        var transaction = new LogEventStringItem("transaction", signedData);
                        logEvents.MakeSimpleLogEvent("RestoreValidationFailed",
                            new List<ILogEventItem> { customException, logOptionEmail, transaction });

                        tcsPurchaseResult.TrySetResult(validationResult);
                    };
            }
            else
            {
                var customLogOption = new LogEventStringItem("exception", "Account not logged in");
                logEvents.MakeSimpleLogEvent("RestoreValidationFailed",
                    new List<ILogEventItem> { customLogOption, logOptionEmail });

                tcsPurchaseResult.TrySetResult(ValidationResult.Error);
            }

            return tcsPurchaseResult.Task;
        }

        #endregion
    }
}
