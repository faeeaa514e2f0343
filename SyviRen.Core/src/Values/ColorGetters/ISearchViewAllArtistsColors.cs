/*
 * Supplies view-all-artists search colors: background, header and header text, query text, list
 * background and separator, and a loading behaviour style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface ISearchViewAllArtistsColors
    {
        Color Background { get;  }

        Color HeaderBackground { get;  }

        Color HeaderText { get;  }

        Color ListBackground { get; }

        Color ListSeparator { get; }
        
        LoadingBehaviourStyle LoadingStyle { get;  }

        Color QueryText { get;  }
    }
}
