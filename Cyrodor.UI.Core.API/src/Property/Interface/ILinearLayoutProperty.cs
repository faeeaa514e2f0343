/*
 * A layout property that also has an orientation, as returned by MakeLinearLayoutProperty.
 */
using System;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface ILinearLayoutProperty : ILayoutProperty, IDisposable
    {
        Orientation Orientation { get; set; }
    }
}
