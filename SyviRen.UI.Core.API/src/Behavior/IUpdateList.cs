using System.Collections.Immutable;
using Cyrodor.UI.Core.API.List.Model;

namespace SyviRen.UI.Core.API.Behavior
{

	/// <summary>
	/// Object that can update the list data. 
	/// Can be used to replace the hole list at once.
	/// There is no need to dispose the object.
	/// </summary>
	public interface IUpdateList
	{
		/// <summary>
		/// Replaces the whole list with the given immutable snapshot.
		/// </summary>
		void UpdateListData(IImmutableList<ICellModel> value);
		/// <summary>
		/// Redraws the current data without replacing it.
		/// </summary>
		void InvalidateList();
		/// <summary>
		/// Index of the first visible row; setting it scrolls the list.
		/// </summary>
		int FirstVisiblePosition { get; set; }
	}
}
