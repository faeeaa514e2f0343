/*
 * Forwards the item spacing, line count and line spacing of a multiline stack straight to and from
 * its CyrodorMultilineStackView, with no conversion of units.
 */
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace Cyrodor.UI.Android.API.Property
{
    public class MultilineStackPropertyImp : DisposablePropertyImp<CyrodorMultilineStackView>, IMultilineStackPropertyImp
    {
        public int InteritemSpacing
        {
            get => NativeView.InteritemSpacing;
            set => NativeView.InteritemSpacing = value;
        }

        public int Lines
        {
            get => NativeView.Lines;
            set => NativeView.Lines = value;
        }

        public int LineSpacing
        {
            get => NativeView.LineSpacing;
            set => NativeView.LineSpacing = value;
        }
    }
}
