using System;

namespace SyviRen.UI.Core.API.Behavior
{
	/// <summary>
	/// An adapter that has paging. HasNextPage will be called 
	/// and the paging should be disabled, if neccesary.
	/// There is no need to dispose the object.
	/// </summary>
	public interface IPagingAdapter
	{
		/// <summary>
		/// When false, GetNextPage should not be called.
		/// </summary>
		bool PagingEnabled { get; set; }
		Action GetNextPage { get; set; }
		/// <summary>
		/// Set this to false after the last page so that paging stops.
		/// </summary>
		bool HasNextPage { get; set; }
	}
}
