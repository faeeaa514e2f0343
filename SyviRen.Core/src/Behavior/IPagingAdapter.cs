using System;

namespace SyviRen.Core.Behavior
{
	/// <summary>
	/// Paging adapter.
	/// </summary>
	public interface IPagingAdapter
	{
		/// <summary>
		/// Gets or sets a value indicating whether this PagingEnabled.
		/// </summary>
		/// <value><c>true</c> if paging enabled; otherwise, <c>false</c>.</value>
		bool PagingEnabled { get; set; }

		/// <summary>
		/// Gets or sets the has next page, use to know if we can request the next page.
		/// </summary>
		/// <value>The has next page.</value>
		bool HasNextPage { get; set; }
		
		/// <summary>
		/// Gets or sets the get next page.
		/// </summary>
		/// <value>The get next page.</value>
		Action GetNextPage { get; set; }

	}
}
