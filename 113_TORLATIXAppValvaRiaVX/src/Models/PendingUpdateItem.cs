/*
 * Single-value form of the deferred update: the action runs immediately when the parent control is
 * visible, otherwise the value waits for RunScheduledPendingUpdate. Unlike the two-value form,
 * Reset always clears the current value after saving it as previous, so after each run Item is
 * default and PrevItem holds the last value handled.
 */
using System;
namespace TORLATIX.App.ValvaRia.VX.Models
{
    public class PendingUpdateItem<T>
    {
        IVisibleControl _parent;
        Action<T> _actionToExecute;
        bool _reload;
        T _item;
        T _prevItem;

        public T Item => _item;
        public T PrevItem => _prevItem;
        /// <summary>
        /// For a reference or nullable T, a null item is never pending even after SetPendingUpdate.
        /// </summary>
        public bool PendingUpdate => _reload && _item != null;

        public PendingUpdateItem(IVisibleControl parent, Action<T> actionToExecute)
        {
            _actionToExecute = actionToExecute;
            _parent = parent;
            _reload = false;
            _item = default(T);
            _prevItem = default(T);
        }

        public void SetPendingUpdate(T item)
        {
            _reload = true;
            if (!object.Equals(_item, default(T)))
            {
                _prevItem = _item;
            }
            _item = item;
        }

        public void Reset()
        {
            _reload = false;
            if (!object.Equals(_item, default(T)))
            {
                _prevItem = _item;
            }
            _item = default(T);
        }

        public void RunScheduledPendingUpdate()
        {
            if (PendingUpdate)
            {
                try { _actionToExecute?.Invoke(_item); }
                finally { Reset(); }
            }
        }

        public void RunIfVisibleOrSetPendingUpdate(T newItemValue, bool avoidMultipleExecution = false)
        {
            // Skips a value equal to the last one handled, so repeated calls with the same value
            // run the action once.
            if (avoidMultipleExecution && object.Equals(_prevItem, newItemValue)) { return; }
            SetPendingUpdate(newItemValue);
            if (_parent.Visible)
            {
                try { _actionToExecute?.Invoke(_item); }
                finally { Reset(); }
            }
        }

    }
}
