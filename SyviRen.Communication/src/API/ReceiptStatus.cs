using System.Linq;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Receipt status. Apple receipts use ValidNoSessionModification and Android uses Valid
    /// </summary>
    public enum ReceiptStatus
    {
        /// <summary>
        /// The receipt is valid and requires session refresh from client
        /// </summary>
        ValidNoSessionModification,

        /// <summary>
        /// The receipt is valid and session has been modified
        /// </summary>
        Valid
    }
}
