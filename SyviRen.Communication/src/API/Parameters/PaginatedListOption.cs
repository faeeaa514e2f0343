using System.Collections.Generic;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.API.Parameters
{
	public struct PaginatedListOption
	{
		/// <summary>
		/// Gets or sets the requested data option.
		/// </summary>
		/// <value>The data option.</value>
		public IEnumerable<DataOption> DataOption { get; set; }

		/// <summary>
		/// Gets or sets the max elements per request.
		/// </summary>
		/// <value>The max element count.</value>
		public int MaxItem { get; set; }

		/// <summary>
		/// Gets or sets the index of the page.
		/// </summary>
		/// <value>The index of the page.</value>
		public int PageIndex { get; set; }

		/// <summary>
		/// Gets or sets the size of the page.
		/// </summary>
		/// <value>The size of the page.</value>
		public int PageSize { get; set; }

		/// <summary>
		/// Gets or sets the sort criteria.
		/// </summary>
		/// <value>The sort criteria.</value>
		public SortCriteria SortCriteria { get; set; }

		/// <summary>
		/// Gets or sets the sort order.
		/// </summary>
		/// <value>The sort order.</value>
		public SortOrder SortOrder { get; set; }
	}
}
