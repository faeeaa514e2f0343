/*
 * Child management for a container: count, lookup by index and index lookup by element, adding, a
 * membership test, and removal by element, by index or of all children. ClipsToBounds controls
 * clipping.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IContainerProperty
    {
        int ChildCount { get; }
        bool ClipsToBounds { get; set; }

        void AddChild(IUIElement element);

        bool Contains(IUIElement element);

        IUIElement GetChild(int index);

        int GetChildIndex(IUIElement element);

        void RemoveAllChild();

        void RemoveChild(IUIElement element);

        void RemoveChildAt(int index);
    }
}
