/*
 * A list cell model for one group of search results: the paginated list, the result type and
 * whether a "view all" action is shown. Each of these three setters returns early on an equal
 * value and otherwise raises a property change. DataSource is a plain property with no
 * notification.
 */
using System.ComponentModel;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Model.CellModel 
{
    public class SearchResultCellModel : global::Cyrodor.UI.Core.API.List.Model.CellModel
    {
        PaginatedList paginatedList;
        SearchItemType searchType;
        bool showViewAll;

        public INotifyPropertyChanged DataSource { get; set; }

        public PaginatedList PaginatedList
        {
            get => paginatedList;
            set
            {
                // The comparison is by reference, so assigning the same list instance again raises
                // no notification even if its contents changed.
                if (paginatedList == value)
                {
                    return;
                }

                paginatedList = value;
                OnPropertyChanged(nameof(PaginatedList));
            }
        }

        public bool ShowViewAll 
        { 
            get => showViewAll;
            set
            {
                if (value == showViewAll)
                {
                    return;
                }

                showViewAll = value;
                OnPropertyChanged(nameof(ShowViewAll));
            }
		}
        
        public SearchItemType Type 
        { 
            get => searchType;
            set
            {
                if (searchType == value)
                {
                    return;
                }

                searchType = value;
                OnPropertyChanged(nameof(Type));
            }
		}
    }
}
