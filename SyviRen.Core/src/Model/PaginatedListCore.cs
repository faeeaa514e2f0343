/*
 * Holds the state of one paginated result: the current page number, whether neighbouring pages
 * exist, the total result count and the immutable item list, plus the communication-layer
 * PaginatedList it was built from. Each property raises a change notification when assigned. Most
 * setters are internal and skip unchanged values. Items is publicly settable, and its writes share
 * a lock with RemoveItem.
 */
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Communication.Galaxie.Model;

namespace SyviRen.Core.Model
{
    public class PaginatedListCore : DataModelExtension
    {
        private int currentPage;
        private bool hasNext;
        private bool hasPrevious;
        private IImmutableList<PaginatedListItem> items;
        private int nbrResult;
        /// <summary>
        /// Guards the items field in the Items setter and the whole scan-and-replace in RemoveItem.
        /// </summary>
        private object listLock = new object();

        public int CurrentPage
        {
            get { return currentPage; }
            internal set
            {
                // The equality check suppresses notifications for unchanged values; HasNext,
                // HasPrevious and NbrResult follow the same pattern.
                if (value == currentPage) return;
                currentPage = value;
                NotifyPropertyChanged(nameof(CurrentPage));
            }
        }

        public bool HasNext
        {
            get { return hasNext; }
            internal set
            {
                if (value == hasNext) return;
                hasNext = value;

                NotifyPropertyChanged(nameof(HasNext));
            }
        }

        public bool HasPrevious
        {
            get { return hasPrevious; }
            internal set
            {
                if (value == hasPrevious) return;
                hasPrevious = value;

                NotifyPropertyChanged(nameof(HasPrevious));
            }
        }

        public IImmutableList<PaginatedListItem> Items
        {
            get { return items; }
            // Unlike the other setters, this one notifies on every assignment, even of the same
            // list, and it raises the notification after releasing the lock.
            set
            {
                lock (listLock)
                {
                    items = value;
                }
                NotifyPropertyChanged(nameof(Items));
            }
        }

        public int NbrResult
        {
            get { return nbrResult; }
            internal set
            {
                if (value == nbrResult) return;
                nbrResult = value;
                NotifyPropertyChanged(nameof(NbrResult));
            }
        }

        /// <summary>
        /// Scans linearly and removes only the first item whose Id matches. It returns false when
        /// none match and expects Items to be non-null.
        /// </summary>
        public bool RemoveItem(string id)
        {
            lock (listLock)
            {
                foreach (var item in Items)
                {
                    var cItem = item;
                    if(cItem.Id == id)
                    {
                        // Remove returns a new immutable list. Assigning it through Items
                        // re-enters listLock, which a C# lock allows on the same thread, and
                        // raises the change notification.
                        Items = Items.Remove(cItem);
                        return true;
                    }
                }
            }
            return false;
        }

        internal PaginatedList CommunicationModel { get; set; }
    }
}
