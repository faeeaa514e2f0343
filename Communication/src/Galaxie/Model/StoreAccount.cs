/*
 * Holds store account data, which here is one nested Recurly record of three URL strings for
 * editing the account, editing billing info and viewing invoices.
 */
using System.Diagnostics.CodeAnalysis;


namespace Communication.Galaxie.Model
{
    public class StoreAccount : DataModel
    {
        public RecurlyAccount Recurly
        {
            get;
            set;
        }

        /// <summary>
        /// A plain nested holder; it does not derive from DataModel, so it has no SessionId.
        /// </summary>
        public class RecurlyAccount
        {
            public string EditAccountUrl
            {
                get;
                set;
            }

            public string EditBillingInfoUrl
            {
                get;
                set;
            }

            public string ViewInvoicesUrl
            {
                get;
                set;
            }
        }
    }
}
