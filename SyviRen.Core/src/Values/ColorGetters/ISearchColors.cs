/*
 * Supplies search screen colors: backgrounds for the screen, list, text container and empty list,
 * empty-list text and sub-text, a filter's background, border, hint and text, and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface ISearchColors
    {
        Color Background { get; }

        Color EmptyListBackground { get; }

        Color EmptyListSubText { get; }

        Color EmptyListText { get;  }

        Color FilterBackground { get; }

        Color FilterBorder { get; }

        Color FilterHint { get;  }

        Color FilterText { get; }

        Color ListBackground { get;  }
        
        LoadingBehaviourStyle LoadingStyle { get; }

        Color TextContainerBackground { get; }
    }
}
