/*
 * Reports how a subscription restore ended to RestorePurchaseCompletedEvent handlers. Message is
 * set only by the two-argument constructor and stays null otherwise.
 */
using System;
namespace BeldeFen
{
    public class RestoreSubscriptionArgs : EventArgs
    {
        public RestoreSubscriptionArgs(RestoreCompletedType type, string message)
        {
            Message = message;
            RestoreType = type;
        }

        public RestoreSubscriptionArgs(RestoreCompletedType type)
        {
            RestoreType = type;
        }

        public string Message { get; }

        public RestoreCompletedType RestoreType { get; }
    }
}
