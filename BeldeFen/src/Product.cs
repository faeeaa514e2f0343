/*
 * Holds one store product, filled by Json.NET from the keys named on its properties. A non-empty
 * freeTrialPeriod is turned into a free introductory offer: the introductory price is set to zero,
 * and the number of cycles comes from the period's ISO 8601 duration, counted in days and divided
 * by 30.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace BeldeFen
{
    public class Product : IProduct
    {
        /// <summary>
        /// Groups 1/2 are years, 3/4 months, 5/6 weeks and 7/8 days; each unit and its digits are
        /// optional, so a string like "P1M" matches with the other groups empty.
        /// </summary>
        private const string REGEX = @"^P((\d*)Y)?((\d*)M)?((\d*)W)?((\d*)D)?";

        public bool HasIntroductoryPrice => !string.IsNullOrEmpty(IntroductoryPrice);
        public bool IsAutoRenewable => throw new NotImplementedException(nameof(IsAutoRenewable));
        public bool IsFamilyShareable => false;

        [JsonProperty("price_currency_code")]
        public string CurrencyCode { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("freeTrialPeriod")]
        public string FreeTrialPeriod
        {
            // This property can only be set, for deserialization; its effect is to fill the three
            // introductory fields. Setting IntroductoryPrice to "0" is what makes
            // HasIntroductoryPrice true.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    IntroductoryPrice = "0";
                    IntroductoryPriceMicros = 0;
                    int days = ParseDuration(value);
                    // The cycle count rounds up to 30-day blocks: "P3D" is 3 days, giving 1 cycle,
                    // "P2M" is 60 days, giving 2, and "P1Y" is 365 days, 12.17 blocks, giving 13.
                    IntroductoryPriceCycles = (long)Math.Ceiling(days / (double)30);
                }
            }
        }

        [JsonProperty("introductoryPrice")]
        public string IntroductoryPrice { get; set; }

        [JsonProperty("introductoryPriceCycles")]
        public long IntroductoryPriceCycles { get; set; }

        [JsonProperty("introductoryPriceAmountMicros")]
        public long IntroductoryPriceMicros { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }

        [JsonProperty("price_amount_micros")]
        public long PriceMicros { get; set; }

        [JsonProperty("productId")]
        public string ProductId { get; set; }

        [JsonProperty("type")]
        public string PurchaseType { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "[Product: Title={0}, Price={1}, Description={2}, ProductId={3}, PurchaseType={4}, PriceMicros={5}, IntroductoryPrice={6}]",
            Title, Price, Description, ProductId, PurchaseType, PriceMicros, IntroductoryPrice);
        }

        /// <summary>
        /// Approximates a duration in days, with 365 per year, 30 per month and 7 per week, and
        /// returns 0 when the string does not match.
        /// </summary>
        private static int ParseDuration(string duration)
        {
            int days = 0;
            var match = new Regex(REGEX);
            var matches = match.Matches(duration);
            if (matches.Count > 0)
            {
                var groups = matches[0].Groups;
                // A unit counts only when both its letter group and its digit group are non-empty,
                // so "PY" with no digits adds nothing.
                if (!string.IsNullOrEmpty(groups[1].Value) && !string.IsNullOrEmpty(groups[2].Value))
                {
                    int.TryParse(groups[2].Value, out int years);
                    days += 365 * years;
                }
                if (!string.IsNullOrEmpty(groups[3].Value) && !string.IsNullOrEmpty(groups[4].Value))
                {
                    int.TryParse(groups[4].Value, out int months);
                    days += 30 * months;
                }
                if (!string.IsNullOrEmpty(groups[5].Value) && !string.IsNullOrEmpty(groups[6].Value))
                {
                    int.TryParse(groups[6].Value, out int weeks);
                    days += 7 * weeks;
                }
                if (!string.IsNullOrEmpty(groups[7].Value) && !string.IsNullOrEmpty(groups[8].Value))
                {
                    int.TryParse(groups[8].Value, out int dayCount);
                    days += dayCount;
                }
            }

            return days;
        }
    }
}
