using System.Collections.Immutable;
using Cyrodor.UI.Core.API.List.Model;

namespace SyviRen.Core.Behavior
{
	/// <summary>
	/// Interface for views containing lists that knows how to update the list data.
	/// List data is expressed as IImmutableList&lt;ICellModel&gt;.
	/// </summary>
	public interface IUpdateList
	{
		/// <summary>
		/// Updates the list data.
		/// </summary>
		/// <param name="value">Value.</param>
		void UpdateListData (IImmutableList<ICellModel> value);

		/// <summary>
		/// Gets or sets the first visible position.
		/// </summary>
		/// <value>The first visible position.</value>
		int FirstVisiblePosition { get; set; }

		/// <summary>
		/// Invalidates the list.
		/// </summary>
		void InvalidateList ();
	}
}
