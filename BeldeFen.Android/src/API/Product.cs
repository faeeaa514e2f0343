/*
 * Holds one store product for the payment core; it is filled from billing SKU details and mapped
 * to JSON through the JsonProperty names. Setting FreeTrialPeriod turns a period string into a
 * zero introductory price and a count of 30-day cycles, using ParseDuration.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Android.BillingClient.Api;
using Newtonsoft.Json;
using BeldeFen.Core;

namespace BeldeFen.Android.API
{
    public class Product : IProduct
    {
        /// <summary>
        /// Matches a leading P followed by optional year, month, week and day parts, with each
        /// number captured in its own group.
        /// </summary>
        private const string REGEX = @"^P((\d*)Y)?((\d*)M)?((\d*)W)?((\d*)D)?";

        public bool HasIntroductoryPrice => !string.IsNullOrEmpty(IntroductoryPrice);

        public bool IsAutoRenewable => throw new NotSupportedException(nameof(IsAutoRenewable));

        public bool IsFamilyShareable => false;

        [JsonProperty(PropertyName = "price_currency_code")]
        public string CurrencyCode { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Write-only. An empty value leaves the introductory fields unchanged, while any other
        /// value overwrites IntroductoryPrice, IntroductoryPriceMicros and IntroductoryPriceCycles,
        /// so whichever is set last wins. Cycles are the days divided by 30, rounded up: P1W gives
        /// 7 days and 1 cycle, and P1Y gives 365 days and 13 cycles.
        /// </summary>
        [JsonProperty(PropertyName = "freeTrialPeriod")]
        public string FreeTrialPeriod
        {
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                IntroductoryPrice = "0";
                IntroductoryPriceMicros = 0L;
                var days = ParseDuration(value);
                IntroductoryPriceCycles = (long) Math.Ceiling(days / 30d);
            }
        }

        [JsonProperty(PropertyName = "introductoryPrice")]
        public string IntroductoryPrice { get; set; }

        [JsonProperty(PropertyName = "introductoryPriceCycles")]
        public long IntroductoryPriceCycles { get; set; }

        [JsonProperty(PropertyName = "introductoryPriceAmountMicros")]
        public long IntroductoryPriceMicros { get; set; }

        [JsonProperty(PropertyName = "price")] public string Price { get; set; }

        [JsonProperty(PropertyName = "price_amount_micros")]
        public long PriceMicros { get; set; }

        [JsonProperty(PropertyName = "productId")]
        public string ProductId { get; set; }

        [JsonProperty(PropertyName = "type")] public string PurchaseType { get; set; }

        [JsonProperty(PropertyName = "title")] public string Title { get; set; }

        public override string ToString()
        {
            // Uses the invariant culture, so numbers such as PriceMicros format the same way under
            // every device locale.
            return string.Format(CultureInfo.InvariantCulture,
                "[Product: Title={0}, Price={1}, Description={2}, ProductId={3}, PurchaseType={4}, PriceMicros={5}, IntroductoryPrice={6}]",
                Title, Price, Description, ProductId, PurchaseType, PriceMicros, IntroductoryPrice);
        }

        /// <summary>
        /// Counts years as 365 days, months as 30 and weeks as 7, and uses only the first match. A
        /// string without the leading P, or a part whose digits are missing or fail to parse, adds
        /// 0. For P1M2D the result is 30 + 2 = 32.
        /// </summary>
        private static int ParseDuration(string duration)
        {
            var regex = new Regex(REGEX);
            var matches = regex.Matches(duration);
            var result = 0;
            if (matches.Count > 0)
            {
                var groups = matches[0].Groups;

                if (!string.IsNullOrEmpty(groups[1].Value) && !string.IsNullOrEmpty(groups[2].Value))
                {
                    int.TryParse(groups[2].Value, out var value);
                    result += 365 * value;
                }

                if (!string.IsNullOrEmpty(groups[3].Value) && !string.IsNullOrEmpty(groups[4].Value))
                {
                    int.TryParse(groups[4].Value, out var value);
                    result += 30 * value;
                }

                if (!string.IsNullOrEmpty(groups[5].Value) && !string.IsNullOrEmpty(groups[6].Value))
                {
                    int.TryParse(groups[6].Value, out var value);
                    result += 7 * value;
                }

                if (!string.IsNullOrEmpty(groups[7].Value) && !string.IsNullOrEmpty(groups[8].Value))
                {
                    int.TryParse(groups[8].Value, out var value);
                    result += value;
                }
            }

            return result;
        }
    }
}
