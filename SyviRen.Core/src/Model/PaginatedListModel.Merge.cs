using System.Collections.Generic;
using System.Linq;
using Cyrodor.UI.Core.API.List.Model;

namespace SyviRen.Core.Model
{
    public abstract partial class PaginatedListModel<T>
    {
        /// <summary>
        /// Merges a response into the cells: the page that follows the one shown is added after the
        /// cells already there; any other page replaces them, keeping a cell whose data is the same
        /// at the same place. Returns whether the cells changed.
        /// </summary>
        private bool AdjustTempList(IEnumerable<object> responseList, ref List<T> tempList)
        {
            List<object> response = responseList.ToList();
            int currentPage = PaginatedList?.CurrentPage ?? 0;
            bool isNextPage = PaginatedList != null && currentPage == previousListPage + 1 && tempList.Count > 0;
            previousListPage = currentPage;

            if (isNextPage)
            {
                tempList.AddRange(response.Select(item => (T)CreateCellModel(item)));
                return response.Count > 0;
            }

            bool changed = false;
            for (int i = 0; i < response.Count; i++)
            {
                if (i < tempList.Count)
                {
                    if (!CellModelDataIsTheSameAsData(response[i], tempList[i], false))
                    {
                        tempList[i] = (T)CreateCellModel(response[i]);
                        changed = true;
                    }
                }
                else
                {
                    tempList.Add((T)CreateCellModel(response[i]));
                    changed = true;
                }
            }

            if (tempList.Count > response.Count)
            {
                tempList.RemoveRange(response.Count, tempList.Count - response.Count);
                changed = true;
            }

            return changed;
        }
    }
}
