/*
 * Defines the choices a subscribe suggestion view can report, with None as the default value. The
 * view raises UserChose and re-lays itself out for a given device orientation.
 */
using System;

using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API;

namespace SyviRen.UI.Core.API.Controller
{
    public enum SubscribeSuggestionChoices
    {
        None,
        Subscribe,
        DontSubscribe,
    }

    public interface ISubscribeSuggestionView : IViewHolder, IDisposable
    {
        // Methods
        void ResetLayout(DeviceOrientation deviceConfigOrientation);

        // Events
        event Action<SubscribeSuggestionChoices> UserChose;}
}
