/*
 * Carries the outcome of a purchase to PurchaseCompletedEvent handlers: an error code, purchase
 * data and signature strings, and a product id, all fixed at construction.
 */
using System;

namespace BeldeFen
{
    public class PaymentArgs : EventArgs
    {
        public PaymentArgs(PaymentError error, string purchaseData, string purchaseSign, string productId)
        {
            PaymentError = error;
            PurchaseData = purchaseData;
            PurchaseSign = purchaseSign;
            ProductId = productId;
        }

        public PaymentError PaymentError { get; }

        public string ProductId { get; }

        public string PurchaseData { get; }

        public string PurchaseSign { get; }

        /// <summary>
        /// The only settable property; PaymentManagerBase.BuyProduct fills it with the connection
        /// error message.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
