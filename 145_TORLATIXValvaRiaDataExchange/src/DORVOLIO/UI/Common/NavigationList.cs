/*
 * A list that keeps a cursor for stepping through its items. Reads clamp the cursor to the valid
 * range, so moving past either end returns the first or last item again.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common
{
    /// <summary>
    /// Quick list with navigation to next and previous items
    /// </summary>
    public class NavigationList<T> : List<T>
    {
        int _currentIndex = 0;

        public int CurrentIndex
        {
            get
            {
                // The getter clamps and stores the result: on a three-item list, index 5 becomes
                // 2. On an empty list the index becomes 0, so Current and both moves throw
                // ArgumentOutOfRangeException.
                if (_currentIndex > Count - 1)
                    _currentIndex = Count - 1;
                if (_currentIndex < 0)
                    _currentIndex = 0;

                return _currentIndex;
            }
            set
            {
                // The value is stored unclamped; clamping happens on the next read.
                _currentIndex = value;
            }
        }

        /// <summary>
        /// Get next item
        /// </summary>
        public T MoveNext
        {
            get
            {
                // At the last of three items the raw index goes from 2 to 3, is clamped back to 2,
                // and the last item is returned again.
                _currentIndex++;
                return this[CurrentIndex];
            }
        }

        /// <summary>
        /// Get previous item
        /// </summary>
        public T MovePrevious
        {
            get
            {
                // At index 0 it goes to -1 and is clamped back to 0.
                _currentIndex--;
                return this[CurrentIndex];
            }
        }

        public T Current
        {
            get
            {
                return this[CurrentIndex];
            }
        }

        public bool IsFirst
        {
            get { return CurrentIndex == 0; }
        }

        public bool IsLast
        {
            // On an empty list IsLast is false while IsFirst is true.
            get { return CurrentIndex == Count - 1; }
        }
    }
}
