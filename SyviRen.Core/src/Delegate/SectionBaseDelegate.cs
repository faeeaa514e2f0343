/*
 * Presents a Section's items to a collection view. Subclasses supply view types, views, binding
 * and layout, while the base class derives the item count and ids and implements the dispose
 * pattern with a finalizer.
 */
using System;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Section = Communication.Galaxie.Model.Section;

namespace SyviRen.Core.Delegate
{
    public abstract class SectionBaseDelegate : ICollectionDelegate, IDisposable
    { 
        /// <summary>
        /// A null Section or a null item list gives zero rather than throwing.
        /// </summary>
        public virtual int Count => Section?.SectionItems?.Count ?? 0;
        public Section Section { get; set; }
        public abstract int GetItemViewType(int position);

        public int GetItemId(int position)
        {
            // The id is the item's hash code, so items with equal hashes share an id.
            return Section.SectionItems[position].GetHashCode();
        }

        public abstract IUIElement GetView(int itemViewType);
        public abstract void UpdateView(IUIElement view, int itemViewType, int position);
        public abstract int ItemViewTypeCount { get; }
        public abstract CollectionItemLayoutParams GetItemLayoutParams(int itemViewType);
        
        public void Dispose()
        {
            Dispose(true);
            // Once Dispose has run explicitly, the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

       protected virtual void Dispose(bool disposing)
        {
        }

        ~SectionBaseDelegate()
        {
            Dispose(false);
        }
    }
}
