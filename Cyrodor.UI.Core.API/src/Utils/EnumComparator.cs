/*
 * Compares through T's own Equals and GetHashCode. A null reference-type argument throws
 * NullReferenceException.
 */
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Utils
{
    public class EnumComparator<T> : IEqualityComparer<T>
    {
        public bool Equals(T x, T y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(T obj)
        {
            return obj.GetHashCode();
        }
    }
}
