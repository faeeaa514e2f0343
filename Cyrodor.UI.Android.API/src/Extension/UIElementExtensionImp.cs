using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Extension
{
    /// <summary>
    /// Converts a point (dp) in one element to the same screen point in another element.
    /// </summary>
    public class UIElementExtensionImp : IUIElementExtensionImp
    {
        public Point ConvertPointToView(IUIElement element, Point point, IUIElement toElement)
        {
            var from = new int[2];
            var to = new int[2];
            ((View) element.NativeElement).GetLocationOnScreen(from);
            ((View) toElement.NativeElement).GetLocationOnScreen(to);
            return new Point(point.X + (from[0] - to[0]).ConvertPixelsToDp(), point.Y + (from[1] - to[1]).ConvertPixelsToDp());
        }
    }
}
