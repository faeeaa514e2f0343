/*
 * Cuts a set of ranges out of one range and returns the pieces that remain, in ascending order.
 * The walk keeps a current remainder and passes each removal range over it. Overlapping removals
 * either trim the remainder's start or split off a piece before the removal. The walk stops early
 * once nothing is left.
 */
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Structure;

namespace Cyrodor.UI.Core.API.Extension
{
	public static class RangeExtension
	{
		public static List<Range> SplitByRemoving(this Range range, Range rangeToRemove)
		{
			return SplitByRemoving(range, new List<Range> { rangeToRemove });
		}

		public static List<Range> SplitByRemoving(this Range range, List<Range> rangeListToRemove)
		{
			// Sorts the caller's list in place. Ascending order is needed because any piece
			// already emitted must lie before every later removal.
			rangeListToRemove.Sort();

			var newRangeList = new List<Range>();
			var currentRange = range;

			foreach (var rangeToRemove in rangeListToRemove)
			{
				// A removal that lies wholly before or after the remainder does not touch it.
				if (currentRange.Start > rangeToRemove.End || currentRange.End < rangeToRemove.Start)
				{
					continue;
				}

				if (currentRange.Start >= rangeToRemove.Start)
				{
					if (currentRange.End <= rangeToRemove.End)
					{
						currentRange = Range.Empty;
						break;
					}
					// Keeps the part after the removal. Example: for Start 4, End 10, cutting 2 to
					// 6 leaves Start 6 with Count 6 − (6 − 4) = 4.
					currentRange = new Range(rangeToRemove.End, currentRange.Count - (rangeToRemove.End - currentRange.Start));
				}
				else
				{
					// Example: for 0 to 10, cutting 3 to 5 emits 0 to 3 and leaves 5 to 10. The
					// remainder is added after the loop.
					newRangeList.Add(new Range(currentRange.Start, rangeToRemove.Start - currentRange.Start));

					if (currentRange.End > rangeToRemove.End)
					{
						currentRange = new Range(rangeToRemove.End, currentRange.End - rangeToRemove.End);
					}
					else
					{
						currentRange = Range.Empty;
						break;
					}
				}
			}

			if (!currentRange.Equals(Range.Empty))
			{
				newRangeList.Add(currentRange);
			}

			return newRangeList;
		}
	}
}
