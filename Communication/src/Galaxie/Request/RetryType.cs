/*
 * Bit flags for retry conditions; All combines the four single flags, 1 + 2 + 4 + 8 = 15.
 */
using System;

namespace Communication.Galaxie.Request
{
	[Flags]
	public enum RetryType
	{
		None,
		HttpTimeout = 1 << 0,
		HttpFailed = 1 << 1,
		Dynamo = 1 << 2,
		UnknownError = 1 << 3,
		All = HttpTimeout | HttpFailed | Dynamo | UnknownError
	}
}
