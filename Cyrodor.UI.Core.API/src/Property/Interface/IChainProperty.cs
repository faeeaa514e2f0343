/*
 * Chain layout settings: spread, Gravity, Alignement, orientation and integer spacing.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IChainProperty
    {
        Gravity Alignement { get; set; }

        ChainSpread ChainSpread { get; set; }
        Gravity Gravity { get; set; }
        Orientation Orientation { get; set; }
        int Spacing { get; set; }
    }
}
