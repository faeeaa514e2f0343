/*
 * Holds chain layout settings as plain auto-properties that no implementor receives, and builds on
 * the base UIElement style with the generic style implementor type.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    using API.UIElement.Container;
    using Property.Interface;
    using Style;
    using Style.Interface.Implementor;

    public class ChainElement : UIElement, IChainElement
    {
        public Gravity Alignement { get; set; }
        
        public ChainSpread ChainSpread { get; set; }

        public Gravity Gravity { get; set; }
        
        public Orientation Orientation { get; set; }

        public int Spacing { get; set; }

        public ChainElement() : base(typeof(IUIElementStyleImplementor), UIElement.Style, null) { }
    }
}
