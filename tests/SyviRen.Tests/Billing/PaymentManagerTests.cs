/*
 * Tests PaymentManager's restore and buy flows over a BillingManager on the stubbed billing
 * client, whose static OwnedPurchases holds what the store reports as owned. The list is static,
 * so it is cleared both in the constructor and in Dispose, to keep one test's purchases out of the
 * next. Results arrive through events, so each test turns the first event into a task and waits at
 * most five seconds for it. The validation delegate records each signed data it receives and
 * answers with a fixed result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.BillingClient.Api;
using BeldeFen;
using Cyrodor.UI.Android.API.Service;
using SyviRen.Tests.UICore;
using Xunit;

namespace SyviRen.Tests.Billing
{
    public class PaymentManagerTests : IDisposable
    {
        private readonly PaymentManager manager;
        private readonly List<string> validated = new List<string>();

        public PaymentManagerTests()
        {
            FakeProvider.Install();
            BillingClient.OwnedPurchases.Clear();
            manager = new PaymentManager(new BillingManager(new ActivityService()));
        }

        public void Dispose() => BillingClient.OwnedPurchases.Clear();

        /// <summary>
        /// validated records whether validation ran and on which purchase data.
        /// </summary>
        private ValidationDelegate Validation(ValidationResult result) => (product, signedData, signature) =>
        {
            validated.Add(signedData);
            return Task.FromResult(result);
        };

        private async Task<RestoreSubscriptionArgs> Restore(ValidationResult result)
        {
            var restored = new TaskCompletionSource<RestoreSubscriptionArgs>();
            // Subscribed before RestoreSubscription so that an event raised at once is not missed;
            // TrySetResult ignores any later raise.
            manager.RestorePurchaseCompletedEvent += args => restored.TrySetResult(args);
            manager.RestoreSubscription(Validation(result));
            // If no event comes within five seconds, WaitAsync throws TimeoutException, so the
            // test fails rather than hangs.
            return await restored.Task.WaitAsync(TimeSpan.FromSeconds(5));
        }

        [Fact]
        public async Task RestoreWithNothingOwnedReportsNothingToRestore()
        {
            // With nothing owned, the restore ends without calling validation at all.
            var args = await Restore(ValidationResult.Success);

            Assert.Equal(RestoreCompletedType.NothingToRestore, args.RestoreType);
            Assert.Empty(validated);
        }

        [Fact]
        public async Task RestoredSubscriptionFailingValidationIsAFailureAndStaysUnacknowledged()
        {
            // The purchase's original JSON carries a token and a time, and is filed under
            // subscriptions, the type a restore reads.
            var purchase = new Purchase("{\"purchaseToken\":\"token-1\",\"purchaseTime\":1}", "signature");
            BillingClient.OwnedPurchases[BillingClient.SkuType.Subs] = new List<Purchase> { purchase };

            var args = await Restore(ValidationResult.Invalid);

            Assert.Equal(RestoreCompletedType.Failure, args.RestoreType);
            Assert.Contains(PaymentError.ValidationFailed.ToString(), args.Message);
            // Validation saw exactly the purchase's original JSON, once; an invalid result leaves
            // the purchase unacknowledged.
            Assert.Equal(new[] { purchase.OriginalJson }, validated);
            Assert.False(purchase.IsAcknowledged);
        }

        [Fact]
        public async Task BuyingWhereTheStoreCannotSellEndsUnpaidWithoutValidation()
        {
            var completed = new TaskCompletionSource<PaymentArgs>();
            manager.PurchaseCompletedEvent += args => completed.TrySetResult(args);

            // The store here cannot sell, so the purchase ends with an error before any
            // validation.
            manager.BuyProduct(new Product { ProductId = "month" }, Validation(ValidationResult.Success));
            var result = await completed.Task.WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Equal(PaymentError.ErrorAndroidNotAvailable, result.PaymentError);
            Assert.Equal("month", result.ProductId);
            Assert.Empty(validated);
        }
    }
}
