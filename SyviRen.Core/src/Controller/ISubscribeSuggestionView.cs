using System;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Outcome of the subscribe suggestion. None means the user has not chosen yet.
    /// </summary>
    public enum SubscribeSuggestionChoices
    {
        //No choice has been made yet
        None,

        //Make a subscribe purchase
        Subscribe,

        //Remind me later, go to player
        DontSubscribe
    }

    /// <summary>
    /// ResetLayout rebuilds the layout for the given orientation.
    /// </summary>
    public interface ISubscribeSuggestionView : IViewHolder
    {
        event Action<SubscribeSuggestionChoices> UserChose;
        void ResetLayout(DeviceOrientation deviceConfigOrientation);
    }
}
