using System;

namespace SyviRen.Core.Controller
{
	/// <summary>
	/// Enum containing list of filter types
	/// </summary>
	[Flags]
	public enum FilterTypes
	{
		/// <summary>
		/// Bit flags that can be combined, for example Era | Genre = 0x6. None (0) means no filter.
		/// </summary>
		None = 0x0,
		Sort = 0x1,
		Era = 0x2,
		Genre = 0x4,
		Language = 0x8
	}
}
