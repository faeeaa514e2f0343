/*
 * Carries store purchase details and writes them into a CreateStoreSubscriptionRequest. FillProto
 * first sets App Store or Play Store parameters according to Platform, then adds payment info and
 * Appsflyer attribution only when those optional objects are set. The three small classes below
 * are plain holders for the optional parts.
 */
using System;

namespace Communication.Galaxie.Request.Parameters
{
    public class StoreSubscriptionParameter
    {
        public AppsflyerParameter AppsflyerParameter { get; set; }

        public Platform Platform { get; set; }

        public PaymentInfoParameter PaymentInfoParameter { get; set; }

        public string PurchaseData { get; set; }

        public string Signature { get; set; }

        public void FillProto(ref com.cyrodor.galaxie.api.proto.CreateStoreSubscriptionRequest proto)
        {
            // IOS sends purchase data only, and Android sends purchase data and signature. Any
            // other Platform throws ArgumentException before any optional field is written,
            // leaving the proto with only what the caller set earlier.
            switch (this.Platform)
            {
                case Platform.IOS:
                    proto.app_store_parameters = new com.cyrodor.galaxie.api.proto.GAppStoreParameters
                    {
                        purchase_data = PurchaseData
                    };
                    break;
                case Platform.Android:
                    proto.play_store_parameters = new com.cyrodor.galaxie.api.proto.GPlayStoreParameters
                    {
                        purchase_data = PurchaseData,
                        signature = Signature
                    };
                    break;
                default:
                    throw new ArgumentException($"Platform {this.Platform.ToString()} not supported in StoreSubscriptionParameter");
            }

            // Optional: a null PaymentInfoParameter leaves payment_info unset. Currency and float
            // price are copied as is.
            if (this.PaymentInfoParameter != null)
            {
                proto.payment_info = new com.cyrodor.galaxie.api.proto.GPaymentInfo
                {
                    currency = this.PaymentInfoParameter.Currency,
                    price = this.PaymentInfoParameter.Price
                };

                // The intro price always goes out with a duration of one GFrequency unit plus the
                // caller's price and cycle count. For example, IntroPrice 0.99 and
                // IntroPriceCycles 3 give intro_price 0.99, duration_amount 1 and
                // intro_price_cycles 3.
                if (this.PaymentInfoParameter.IntroPriceInfo != null)
                {
                    proto.payment_info.intro_price_info = new com.cyrodor.galaxie.api.proto.GIntroPriceInfo
                    {
                        intro_price = this.PaymentInfoParameter.IntroPriceInfo.IntroPrice,
                        duration_amount = 1,
                        duration_unit = com.cyrodor.galaxie.api.proto.GTimeUnit.Enum.GFrequency,
                        intro_price_cycles = this.PaymentInfoParameter.IntroPriceInfo.IntroPriceCycles
                    };
                }
            }

            // Optional: a null AppsflyerParameter skips attribution. The three id strings are
            // copied unchanged.
            if (this.AppsflyerParameter != null)
            {
                proto.appsflyer_parameters = new com.cyrodor.galaxie.api.proto.GAppsflyerParameters
                {
                    advertising_id = this.AppsflyerParameter.AdvertisingId,
                    appsflyer_id = this.AppsflyerParameter.AppsflyerId,
                    vendor_id = this.AppsflyerParameter.VendorId
                };
            }
        }
    }

    /// <summary>
    /// Price and currency sent as payment_info. IntroPriceInfo may stay null to omit the intro
    /// price.
    /// </summary>
    public class PaymentInfoParameter
    {
        public string Currency { get; set; }

        public IntroPriceInfoParameter IntroPriceInfo { get; set; }

        public float Price { get; set; }
    }

    public class IntroPriceInfoParameter
    {
        public float IntroPrice { get; set; }

        public int IntroPriceCycles { get; set; }
    }

    public class AppsflyerParameter
    {
        public string AdvertisingId { get; set; }

        public string AppsflyerId { get; set; }

        public string VendorId { get; set; }
    }
}
