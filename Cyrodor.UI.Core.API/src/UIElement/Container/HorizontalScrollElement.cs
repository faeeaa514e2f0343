/*
 * A public, instantiable scroll container that adds nothing to ScrollElement beyond its
 * constructor.
 */
namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public class HorizontalScrollElement : ScrollElement
    {
        public HorizontalScrollElement()
        {
        }
    }
}
