/*
 * An immutable integer span defined by a start and a count, with End derived from the two. The
 * struct also serves as its own comparer and equality comparer.
 */
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Structure
{
    public struct Range : System.IComparable<Range>, IEqualityComparer<Range>
    {
        public Range(int start, int count)
        {
            Start = start;
            // For example, Range(3, 4) gives End 7, which is one past the last index, 6.
            End = start + count;
            Count = count;
        }

        public int Count { get; }

        public int End { get; }

        public int Start { get; }

        public static Range Empty = new Range(0, 0);

        public int CompareTo(Range otherRange)
        {
            // Orders by start ascending and, for equal starts, puts the longer range first: (2,5)
            // comes before (2,3).
            if (Start < otherRange.Start || (Start == otherRange.Start && Count > otherRange.Count))
            {
                return -1;
            }

            if (Start == otherRange.Start && Count == otherRange.Count)
            {
                return 0;
            }

            return 1;
        }

        public bool Equals(Range x, Range y)
        {
            return x.Start == y.Start && x.Count == y.Count;
        }

        public int GetHashCode(Range range)
        {
            return range.Start + range.Count;
        }
    }
}
