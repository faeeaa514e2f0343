/*
 * Holds the result of a product load: a list of products, or an error code with an optional
 * message. ProductList may be null on failure.
 */
using System.Collections.Generic;


namespace BeldeFen
{
    public struct RequestProductsResult
    {
        public string ErrorMessage { get; set; }
        public PaymentError PaymentError { get; set; }
        public IEnumerable<IProduct> ProductList { get; set; }
    }
}
