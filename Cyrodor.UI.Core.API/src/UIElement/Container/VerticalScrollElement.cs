namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// A scroll container that scrolls its content up and down.
    /// </summary>
    public class VerticalScrollElement : ScrollElement
    {
        public VerticalScrollElement()
        {
        }
    }
}
