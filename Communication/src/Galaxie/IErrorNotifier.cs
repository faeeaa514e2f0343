/*
 * Contract for reporting Model.Error values and exposing an OnError event for subscribers.
 */
using System;

namespace Communication.Galaxie
{
    public interface IErrorNotifier
    {
        void NotifyError(Model.Error error);
        event Action<Model.Error> OnError;
    }
}
