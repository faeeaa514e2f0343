/*
 * Runs the subscription purchase screen. On the first Resume it subscribes to the payment
 * manager's purchase events and loads products: the remote query lists the subscription products
 * the server offers, the payment manager fetches the matching store products, and the merged list
 * is published through Products, sorted by duration. Assigning SelectedProduct starts a purchase,
 * and ValidateOnServer is passed along to check the receipt through the account manager. A
 * successful purchase or restore refreshes the session and then finishes the flow; errors are
 * logged and shown in dialogs. A restore-cancel or no-owned-products result offers a receipt
 * refresh followed by a restore. Status and IsPaymentInProgress track busy state, and a Loading
 * status blocks a new purchase from starting.
 */
using Android.Graphics.Drawables;
using Communication;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Logging;
using BeldeFen;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Resource = SyviRen.Core.Resources.Strings;

namespace SyviRen.Core.Model
{
    /// <summary>
    /// Flow model that holds the product list and the purchase, restore and validation state for
    /// one subscription screen.
    /// </summary>
    public class SubscriptionModel : FlowModel
    {
        private readonly IAccount account;
        private readonly IAccountManager accountManager;
        private readonly IDialogPresenter dialogPresenter;
        /// <summary>
        /// Set on the first Resume so that the purchase handlers are attached and products loaded
        /// only once while it stays true. Dispose clears it.
        /// </summary>
        private bool isConnected;
        private readonly ILogEvents logEvents;
        /// <summary>
        /// Created in OnCreate and attached to most log events here; it stays null until OnCreate
        /// has run.
        /// </summary>
        private LogEventStringItem logOptionEmail;
        private readonly IPaymentManager paymentManager;
        /// <summary>
        /// Null until the first successful load or ClearProducts; afterwards it always holds a
        /// read-only list.
        /// </summary>
        private IReadOnlyList<KaraokeProduct> products;
        private readonly IRemoteQuery remoteQuery;
        private KaraokeProduct selectedProduct;
        private readonly ITransactionCleaner transactionCleaner;

        public SubscriptionModel(IUIThreadQueue uiThread,
            IAccount account,
            IAccountManager accountManager,
            IRemoteQuery remoteQuery,
            ILogEvents logEvents,
            IDialogPresenter dialogPresenter,
            IPaymentManager paymentManager,
            ITransactionCleaner transactionCleaner
            )
            : base(uiThread)
        {
            this.remoteQuery = InstanceHolder.Hold(remoteQuery);
            this.logEvents = InstanceHolder.Hold(logEvents);
            this.account = InstanceHolder.Hold(account);
            this.accountManager = InstanceHolder.Hold(accountManager);
            this.dialogPresenter = InstanceHolder.Hold(dialogPresenter);
            this.paymentManager = InstanceHolder.Hold(paymentManager);
            this.transactionCleaner = InstanceHolder.Hold(transactionCleaner);

            // Built once from the account's payment group at construction, then reused in every
            // analytics event this model sends.
            PaymentGroupLogEventItem = new LogEventStringItem("payment_group", account.PaymentGroup);
        }

        /// <summary>
        /// Set true when a purchase starts, a receipt refresh starts or a restore starts. Cleared
        /// when a purchase completes, a restore completes or a receipt refresh fails.
        /// </summary>
        public bool IsPaymentInProgress { get; internal set; }
        public ILogEventItem PaymentGroupLogEventItem { get; private set; }

        /// <summary>
        /// The setter raises a change notification on every assignment, including an empty list
        /// from ClearProducts.
        /// </summary>
        public IReadOnlyList<KaraokeProduct> Products
        {
            get => products;
            set
            {
                products = value;
                NotifyPropertyChanged(nameof(Products));
            }
        }

        /// <summary>
        /// Every assignment, even of the same product, stores it and immediately tries to buy it.
        /// PurchaseSubscription ignores the attempt while Status is Loading, but the stored value
        /// is still replaced.
        /// </summary>
        public KaraokeProduct SelectedProduct
        {
            get => selectedProduct;
            set
            {
                selectedProduct = value;
                PurchaseSubscription();
            }
        }


        /// <summary>
        /// Keeps the server's order and any duplicate ids; an empty input gives an empty list.
        /// </summary>
        private static List<string> GetProductIds(IEnumerable<SubscriptionProduct> subscriptionProducts)
        {
            return subscriptionProducts.Select(product => product.ProductId).ToList();
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // Taken here rather than in the constructor, so errors raised before OnCreate log a
            // null email item.
            logOptionEmail = new LogEventStringItem("email", account.Email);
        }

        /// <summary>
        /// Guarded by isConnected, so resuming again after a pause neither attaches the handlers
        /// twice nor reloads products.
        /// </summary>
        public override void Resume()
        {
            base.Resume();
            if (!isConnected)
            {
                isConnected = true;
                paymentManager.PurchaseCompletedEvent += OnPurchaseCompleted;
                paymentManager.PurchaseStartedEvent += OnPurchaseStarted;
                LoadProducts();
            }
        }

        /// <summary>
        /// Reloads products without touching the event subscriptions, which Resume has already set
        /// up.
        /// </summary>
        public override void Retry()
        {
            base.Retry();
            LoadProducts();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only resets the flag; the payment manager event handlers stay attached.
                isConnected = false;
            }
            base.Dispose(disposing);
        }

        private void ClearProducts()
        {
            Products = new List<KaraokeProduct>().AsReadOnly();
        }

        /// <summary>
        /// Sets Loading before the remote query. If the query succeeds, the overload below
        /// continues with the result; if it fails, the error status is set and the generic store
        /// dialog is shown.
        /// </summary>
        private void LoadProducts()
        {
            Status = LoadingStatus.Loading;

            var promise = remoteQuery.GetStoreAvailableProducts();
            promise.OnThen += LoadProducts;
            promise.OnOtherwise += error =>
            {
                SetErrorStatus(error);
                ShowPaymentManagerError(new LogEventStringItem("exception",
                    "GetStoreAvailableProductsFromPromise failed"));
            };
        }
       
        /// <summary>
        /// Declared async void, so callers cannot await it. Every exception inside is caught here
        /// and turned into an error dialog, and Status ends as Done on every path, even if
        /// OnProducts already set it.
        /// </summary>
        private async void LoadProducts(StoreAvailableProducts availableProducts)
        {
            try
            {
                var subsProducts = availableProducts.SubscriptionProducts;
                // The first query passes true and asks for the ids as subscription products.
                var resultSubs = await paymentManager.LoadProducts(GetProductIds(subsProducts), true);

                if (resultSubs.PaymentError == PaymentError.NoError)
                {
                    var productList = new List<IProduct>();
                    productList.AddRange(resultSubs.ProductList);

                    // If the store returned fewer products than the server listed, the same ids
                    // are queried again with false, and those results are put in front. For
                    // example, 3 server ids and 2 subscription hits trigger the second query. If
                    // that query fails, the 2 subscription products are used alone.
                    if (subsProducts.Count > productList.Count)
                    {
                        var resultNonSubs = await paymentManager.LoadProducts(GetProductIds(subsProducts),
                            false);

                        if (resultNonSubs.PaymentError == PaymentError.NoError)
                        {
                            productList.InsertRange(0, resultNonSubs.ProductList);
                        }
                    }

                    OnProducts(productList, subsProducts);
                }
                else
                {
                    // A failed subscription query discards the whole load and shows the store
                    // dialog; Products keeps its previous value.
                    ShowPaymentManagerError(new LogEventStringItem("exception",
                        "load products failed:" + resultSubs.PaymentError + " "
                        + resultSubs.ErrorMessage));
                }
            }
            catch (Exception e)
            {
                ShowPaymentManagerError(new LogEventStringItem("exception", e.Message));
            }

            Status = LoadingStatus.Done;
        }

        /// <summary>
        /// Chooses the analytics event name and an optional dialog text from the error.
        /// Cancellation is logged as PurchaseCancelled, and the other handled cases are logged as
        /// PurchaseFailed. An empty message means no dialog is shown.
        /// </summary>
        private void OnPaymentError(PaymentArgs eventArgs, string productId)
        {
            var paymentError = eventArgs.PaymentError;
            Logs.Info("SubscriptionModel.OnPaymentError:" + paymentError + ":" + eventArgs.ErrorMessage + " ProductId: " + productId, "payment");
            var exceptionItem = new LogEventStringItem("exception", paymentError.ToString());
            var productIdItem = new LogEventStringItem("product", productId);
            var message = "";
            var logMessage = "PurchaseFailed";
            switch (paymentError)
            {
                case PaymentError.NoError:
                case PaymentError.ErrorUnknown:
                case PaymentError.ErrorUnknownStore:
                case PaymentError.ErrorPaymentNotAllowed:
                case PaymentError.ErrorPurchaseFailed:
                case PaymentError.ErrorRestoreFailed:
                case PaymentError.ErrorPurchaseDeferred:
                case PaymentError.ErrorConnectionFailed:
                case PaymentError.ErrorConnectionTimeout:
                case PaymentError.ErrorHttpBadRequest:
                    break;
                case PaymentError.ErrorUserCancelled:
                    logMessage = "PurchaseCancelled";
                    break;
                case PaymentError.ErrorProductIdIsNotDefined:
                    message = Resource.PaymentStoreProductNotAvailable;
                    break;

                case PaymentError.ErrorAndroidNotAvailable:
                    message = Resource.PaymentStoreAndroidNotAvailable;
                    break;
                case PaymentError.ErrorIOsNotAvailable:
                    message = Resource.PaymentStoreIOSNotAvailable;
                    break;
                case PaymentError.ErrorProductsNotAvailable:
                    message = Resource.PaymentStoreProductNotAvailable + "(" +
                              PaymentError.ErrorProductsNotAvailable + ")";
                    break;

                case PaymentError.ErrorValidationFailed:
                case PaymentError.ErrorValidationCancel:
                    message = Resource.PaymentValidationError;
                    break;
                // An already-owned product empties the list, stops the payment manager and
                // reloads. It returns early, so no transactions are cleaned and nothing is logged
                // for this case.
                case PaymentError.ErrorAlreadyOwned:
                    ClearProducts();
                    paymentManager.StopPaymentManager();
                    LoadProducts();
                    return;
                case PaymentError.ErrorRestoreSubscriptionCancel:
                    break;
                case PaymentError.ErrorNotFoundOwnedProducts:
                    break;

                // A PaymentError value missing from the list above throws and skips the cleanup
                // and logging below.
                default:
                    throw new ArgumentOutOfRangeException(nameof(paymentError), paymentError, null);
            }

            // Runs for every handled error except ErrorAlreadyOwned, before the event is logged
            // and the dialog shown.
            transactionCleaner.CleanTransactions();

            logEvents.MakeSimpleLogEvent(logMessage, new List<ILogEventItem>
            {
                exceptionItem,
                productIdItem,
                logOptionEmail,
                PaymentGroupLogEventItem
            });
            if (message != "")
            {
                var builder = new StyledDialogBuilder()
                    .SetIsDismissible(false)
                    .SetMessage(message)
                    .AddButton(new DialogButton(Resource.OKLabel));
                dialogPresenter.Show(builder.Build());
            }
        }

        /// <summary>
        /// Pairs each store product with the server entry that has the same ProductId. Price, title
        /// and introductory-price fields come from the store, while trial flags and durations come
        /// from the server entry.
        /// </summary>
        private void OnProducts(IEnumerable<IProduct> productList,
            List<SubscriptionProduct> subscriptionProducts)
        {
            List<KaraokeProduct> productListMapped = new List<KaraokeProduct>();

            productListMapped.AddRange(productList.Select(storeProduct =>
                    new
                        {
                            storeProduct,
                            subscriptionProduct = subscriptionProducts.Find(product =>
                            product.ProductId == storeProduct.ProductId)
                        })
                .Select(a => new KaraokeProduct
                {
                    StoreProduct = a.storeProduct,
                    Price = a.storeProduct.Price,
                    Title = a.storeProduct.Title,
                    ProductId = a.storeProduct.ProductId,
                    IsTrial = a.subscriptionProduct.IsTrial,
                    DurationInSec = a.subscriptionProduct.DurationInSec,
                    TrialDurationInSec = a.subscriptionProduct.TrialDurationInSec,
                    IntroductoryPriceCycles = a.storeProduct.IntroductoryPriceCycles,
                    IntroductoryPrice = a.storeProduct.IntroductoryPrice,
                    HasIntroductoryPrice = a.storeProduct.HasIntroductoryPrice,
                    IntroductoryPriceMicros = a.storeProduct.IntroductoryPriceMicros,
                    PriceMicros = a.storeProduct.PriceMicros
                }));
            // Sorts ascending by DurationInSec, so a 2592000-second plan comes before a
            // 31536000-second plan. This reorders the non-subscription products that LoadProducts
            // put at the front.
            productListMapped.Sort((productA, productB) => productA.DurationInSec.CompareTo(productB.DurationInSec));
            Products = productListMapped.AsReadOnly();

            // Marks loading finished as soon as the list is published.
            Status = LoadingStatus.Done;
        }

        /// <summary>
        /// Handler for the payment manager's completion event, attached in Resume. Setting Done
        /// first lifts the PurchaseSubscription guard whatever the result. On success it logs,
        /// shows a confirmation only on Android, then refreshes the session and finishes the flow
        /// when that resolves.
        /// </summary>
        private void OnPurchaseCompleted(PaymentArgs eventArgs)
        {
            Status = LoadingStatus.Done;
            if (eventArgs.PaymentError == PaymentError.NoError)
            {
                var productIdItem = new LogEventStringItem("product", selectedProduct.ProductId);
                logEvents.MakeSimpleLogEvent("PurchaseCompleted", new List<ILogEventItem>
                {
                    productIdItem,
                    PaymentGroupLogEventItem
                });

                if (DeviceUtils.Platform == Platform.Android)
                {
                    var builder = new StyledDialogBuilder()
                        .SetIsDismissible(false)
                        .SetTitle(Resource.InAppPurchaseTitle)
                        .SetMessage(Resource.PurchaseSuccessMessage)
                        .AddButton(new DialogButton(Resource.OKLabel));
                    dialogPresenter.Show(builder.Build());
                }

                var refreshPromise = accountManager.RefreshSession();
                refreshPromise.OnThen += _ => { FinishFlow(); };
            }
            else
            {
                // Failures use the currently selected product id for logging, which is the product
                // last assigned to SelectedProduct.
                OnPaymentError(eventArgs, selectedProduct.ProductId);
            }

            IsPaymentInProgress = false;

            // These two errors are only logged by OnPaymentError, with no dialog. Here they also
            // offer a receipt refresh, and the refresh leads to a restore.
            if (eventArgs.PaymentError == PaymentError.ErrorRestoreSubscriptionCancel
                || eventArgs.PaymentError == PaymentError.ErrorNotFoundOwnedProducts)
            {
                ShowRefreshMessage();
            }
        }

        private void OnPurchaseStarted()
        {
            IsPaymentInProgress = true;
        }

        /// <summary>
        /// Handler attached by StartRestore. It detaches itself first, so each StartRestore gets
        /// exactly one handler for one result. Success shows a confirmation, refreshes the session
        /// and finishes the flow; a failure or expired subscription logs the message and shows the
        /// validation error.
        /// </summary>
        private void OnRestorePurchaseCompletedEvent(RestoreSubscriptionArgs args)
        {
            Status = LoadingStatus.Done;
            IsPaymentInProgress = false;
            paymentManager.RestorePurchaseCompletedEvent -= OnRestorePurchaseCompletedEvent;

            var builder = new StyledDialogBuilder()
                .SetIsDismissible(false)
                .SetTitle(Resource.InAppPurchaseTitle)
                .AddButton(new DialogButton(Resource.OKLabel));

            switch (args.RestoreType)
            {
                case RestoreCompletedType.Success:
                    logEvents.MakeSimpleLogEvent("ReceiptRestoreSuccess", new List<ILogEventItem>
                    {
                        logOptionEmail,
                        PaymentGroupLogEventItem
                    });
                    builder.SetMessage(Resource.PurchaseSuccessMessage);
                    dialogPresenter.Show(builder.Build());
                    var refreshPromise = accountManager.RefreshSession();
                    refreshPromise.OnThen += _ => { FinishFlow(); };
                    break;
                case RestoreCompletedType.Failed:
                case RestoreCompletedType.SubscriptionExpired:
                    Logs.Error("SubscriptionModel.OnRestorePurchaseCompletedEvent Fails: " + args.Message, "payment");
                    var logItem = new LogEventStringItem("exception", args.Message);
                    logEvents.MakeSimpleLogEvent("ReceiptRestoreFailed", new List<ILogEventItem>
                    {
                        logOptionEmail,
                        logItem,
                        PaymentGroupLogEventItem
                    });
                    builder.SetMessage(Resource.PaymentValidationError);
                    dialogPresenter.Show(builder.Build());
                    break;
                default:
                    // Any other RestoreType throws after the flags and handler have already been
                    // reset.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Ignored while Status is Loading, which covers both a product load in progress and a
        /// purchase not yet completed. Status stays Loading until OnPurchaseCompleted sets it to
        /// Done.
        /// </summary>
        private void PurchaseSubscription()
        {
            if (Status == LoadingStatus.Loading)
            {
                return;
            }

            Status = LoadingStatus.Loading;
            var productIdItem = new LogEventStringItem("product", selectedProduct.ProductId);
            logEvents.MakeSimpleLogEvent("PressSubscribe", new List<ILogEventItem>
            {
                productIdItem,
                PaymentGroupLogEventItem
            });
            // ValidateOnServer is handed over as the receipt check the payment manager calls for
            // this purchase.
            paymentManager?.BuyProduct(selectedProduct.StoreProduct, ValidateOnServer);
        }

        /// <summary>
        /// The dialog text depends only on the platform; the error detail in the item goes only to
        /// the error log and the ProductRequestFailed event.
        /// </summary>
        private void ShowPaymentManagerError(LogEventStringItem item)
        {
            Logs.Error("ShowPaymentManagerError: " + item.ValueObject, "payment");
            logEvents.MakeSimpleLogEvent("ProductRequestFailed", new List<ILogEventItem>()
            {
                item,
                logOptionEmail,
                PaymentGroupLogEventItem
            });

            StyledDialogBuilder builder = new StyledDialogBuilder()
                .SetIsDismissible(false)
                .SetMessage(DeviceUtils.Platform == Platform.Android
                    ? Resource.PaymentStoreAndroidNotAvailable
                    : Resource.PaymentStoreIOSNotAvailable)
                .AddButton(new DialogButton(Resource.OKLabel));
            dialogPresenter.Show(builder.Build());
        }

        /// <summary>
        /// The OK button's callback starts the receipt refresh, so dismissing this dialog always
        /// begins StartRefreshReceipt.
        /// </summary>
        private void ShowRefreshMessage()
        {
            StyledDialogBuilder builder = new StyledDialogBuilder()
                .SetIsDismissible(false)
                .SetMessage(Resource.AppStoreReceiptRefresh)
                .AddButton(new DialogButton(Resource.OKLabel, style: DialogButtonStyle.Normal, callback: StartRefreshReceipt));
            dialogPresenter.Show(builder.Build());
        }

        /// <summary>
        /// Declared async void and started from a dialog button. Both busy flags are set before
        /// awaiting the refresh.
        /// </summary>
        private async void StartRefreshReceipt()
        {
            Status = LoadingStatus.Loading;
            IsPaymentInProgress = true;
            // The same list is used for the start event and the result event, so an exception item
            // added in the catch block appears in the failure event.
            List<ILogEventItem> logInfo = new List<ILogEventItem>() { PaymentGroupLogEventItem };
            logEvents.MakeSimpleLogEvent("RefreshReceiptStart", logInfo);
            bool success = false;

            try
            {
                Result<bool> refreshDone = await paymentManager.RefreshReceipt();
                // A false result and a thrown exception both leave success false and take the
                // failure path.
                success = refreshDone.Value;
            }
            catch (Exception e)
            {
                logInfo.Add(new LogEventStringItem("exception", e.Message));
            }

            if (!success)
            {
                Status = LoadingStatus.Done;
                IsPaymentInProgress = false;
                logEvents.MakeSimpleLogEvent("RefreshReceiptFailed", logInfo);
                StyledDialogBuilder builder = new StyledDialogBuilder()
                    .SetIsDismissible(false)
                    .SetTitle(Resource.InAppPurchaseTitle)
                    .SetMessage(Resource.PaymentValidationError)
                    .AddButton(new DialogButton(Resource.OKLabel));
                dialogPresenter.Show(builder.Build());
            }
            else
            {
                logEvents.MakeSimpleLogEvent("RefreshReceiptSuccess", logInfo);
                // On success the busy flags are left set; StartRestore sets them again, and
                // OnRestorePurchaseCompletedEvent clears them.
                StartRestore();
            }
        }

        private void StartRestore()
        {
            Status = LoadingStatus.Loading;
            IsPaymentInProgress = true;
            // The handler is attached before the restore call, so a completion raised during that
            // call still reaches it.
            paymentManager.RestorePurchaseCompletedEvent += OnRestorePurchaseCompletedEvent;
            paymentManager.RestoreSubscription(ValidateOnServer);
        }

        /// <summary>
        /// Returns a task that the account manager's promise callbacks complete. A null account or
        /// a guest log-on completes it at once with None, without contacting the server.
        /// </summary>
        private Task<ValidationResult> ValidateOnServer(IProduct product, string signedData, string signature)
        {
            TaskCompletionSource<ValidationResult> tcsPurchaseResult = new TaskCompletionSource<ValidationResult>();

            if (account != null && account.LogOnType != LogOnType.GuestMode)
            {
                var validationPromise = accountManager
                    .ValidateReceipt(signedData, signature, product, null, null, null);
                validationPromise.OnThen += _ =>
                    {
                        logEvents.MakeSimpleLogEvent("PurchaseValidationSuccess",
                            new List<ILogEventItem>
                            {
                                logOptionEmail,
                                PaymentGroupLogEventItem
                            });
                        tcsPurchaseResult.TrySetResult(ValidationResult.Ok);
                    };
                validationPromise.OnOtherwise += error =>
                    {
                        // Server error types map to results: HasBeenUsedInPreviousSubscription
                        // gives CancelConsume, InvalidReceipt gives CancelRetry, and any other
                        // type stays None.
                        ValidationResult validationResult = ValidationResult.None;
                        //The purchase is started, so if not finishing, let it go for the next one
                        switch (error.ErrorType)
                        {
                            case ErrorType.HasBeenUsedInPreviousSubscription:
                                //Spent it
                                validationResult = ValidationResult.CancelConsume;
                                break;
                            case ErrorType.InvalidReceipt:
                                //Retry
                                validationResult = ValidationResult.CancelRetry;
                                break;
                        }

                        Logs.Error("SubscriptionModel ValidateOnServer - ErrorType:" + error.ErrorType + ", "
                                                                                  + error.Message, "payment");
                        LogEventStringItem exceptionItem = new LogEventStringItem("exception",
                            error.ErrorType + " validationResult:" + validationResult);
                        // The signed receipt data is logged as the transaction value, so the
                        // failed receipt can be matched later.
                        LogEventStringItem transactionItem =
                            new LogEventStringItem("transaction", signedData);
                        logEvents.MakeSimpleLogEvent("PurchaseValidationFailed",
                            new List<ILogEventItem>
                            {
                                exceptionItem,
                                logOptionEmail,
                                transactionItem,
                                PaymentGroupLogEventItem
                            });

                        // TrySetResult is used rather than SetResult, so a second completion of
                        // the promise does not throw on an already completed task.
                        tcsPurchaseResult.TrySetResult(validationResult);
                    };
            }
            else
            {
                LogEventStringItem exceptionItem =
                    new LogEventStringItem("exception", "Account not logged in");
                logEvents.MakeSimpleLogEvent("PurchaseValidationFailed", new List<ILogEventItem>
                {
                    exceptionItem,
                    logOptionEmail,
                    PaymentGroupLogEventItem
                });
                tcsPurchaseResult.TrySetResult(ValidationResult.None);
            }

            return tcsPurchaseResult.Task;
        }
    }

    /// <summary>
    /// Value type that joins a store product with the server's subscription data. Assigning it
    /// copies all fields, so changing a copy does not change the entries in Products.
    /// </summary>
    public struct KaraokeProduct
    {
        /// <summary>
        /// Subscription length in seconds from the server entry; the product list is sorted by it.
        /// </summary>
        public long DurationInSec { get; set; }
        public bool HasIntroductoryPrice { get; set; }
        public string IntroductoryPrice { get; set; }
        public long IntroductoryPriceCycles { get; set; }
        public long IntroductoryPriceMicros { get; set; }
        public bool IsTrial { get; set; }
        public string Price { get; set; }
        public long PriceMicros { get; set; }
        public string ProductId { get; set; }
        public IProduct StoreProduct { get; set; }
        public string SubscriptionUrl { get; set; }
        public string Title { get; set; }
        public long TrialDurationInSec { get; set; }
    }
}
