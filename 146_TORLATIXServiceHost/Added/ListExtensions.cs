using System.Collections.Generic;

namespace TORLATIX.ServiceHost
{
    internal static class ListExtensions
    {
        /// <summary>
        /// A new list with the same items: the job editor gives each database combo box its own
        /// copy of the choices, so the boxes keep their own selection.
        /// </summary>
        public static List<T> Clone<T>(this List<T> list)
        {
            return new List<T>(list);
        }
    }
}
