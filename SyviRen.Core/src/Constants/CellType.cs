using System;

namespace SyviRen.Core.Constants
{
	/// <summary>
	/// Cell type.
	/// </summary>
	public enum CellType
	{
		/// <summary>
		/// Kinds of list cells, each shown with its own layout.
		/// </summary>
		LogItem,
		KaraokeSong,
		Action,
		SearchHeader,
		Artist
	}
}
