using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// Equality of two items decided by a function, e.g. list entries that count as the same when
    /// their values match (ValvaRiaCommon.Environment.LanguageList). All items share one hash code,
    /// so that the function alone decides.
    /// </summary>
    public class LambdaComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> m_equals;

        public LambdaComparer(Func<T, T, bool> equals)
        {
            m_equals = equals ?? throw new ArgumentNullException(nameof(equals));
        }

        public bool Equals(T x, T y)
        {
            return m_equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
}
