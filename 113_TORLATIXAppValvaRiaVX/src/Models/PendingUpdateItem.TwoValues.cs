/*
 * Holds back a two-argument action until the parent control is visible.
 * RunIfVisibleOrSetPendingUpdate stores the new pair and runs the action at once when the parent
 * is visible. Otherwise the pair stays pending until RunScheduledPendingUpdate is called. After
 * each run, Reset(true) clears the reload flag and keeps the current pair. It also copies that
 * pair into the previous values, which the optional duplicate check compares against.
 */
using System;
namespace TORLATIX.App.ValvaRia.VX.Models
{
    public class PendingUpdateItem<T, K>
    {
        Action<T, K> _actionToExecute;
        IVisibleControl _parent;
        bool _reload;
        T _primaryItem;
        T _prevPrimaryItem;
        K _secondaryItem;
        K _prevSecondaryItem;

        public T PrimaryItem => _primaryItem;
        public T PrevPrimaryItem => _prevPrimaryItem;
        public K SecondaryItem => _secondaryItem;
        public K PrevSecondaryItem => _prevSecondaryItem;
        /// <summary>
        /// Pending only while a reload is flagged and a primary value is set, so a null primary
        /// value never runs the action.
        /// </summary>
        public bool PendingUpdate => _reload && _primaryItem != null;

        public PendingUpdateItem(IVisibleControl parent, Action<T, K> actionToExecute)
        {
            _actionToExecute = actionToExecute;
            _parent = parent;
            _reload = false;
            _primaryItem = default(T);
            _prevPrimaryItem = default(T);
            _secondaryItem = default(K);
            _prevSecondaryItem = default(K);
        }

        public void SetPendingUpdate(T primaryItem, K secondaryItem)
        {
            _reload = true;
            // The previous pair is overwritten only when a primary value was set, so after Reset
            // clears the values the last real pair survives.
            if (!object.Equals(_primaryItem, default(T)))
            {
                _prevPrimaryItem = _primaryItem;
                _prevSecondaryItem = _secondaryItem;
            }
            _primaryItem = primaryItem;
            _secondaryItem = secondaryItem;
        }

        public void UpdatePendingUpdate(T primaryItem)
        {
            _reload = true;
            _prevPrimaryItem = _primaryItem;
            _primaryItem = primaryItem;
        }

        public void UpdatePendingUpdate(K secondaryItem)
        {
            _reload = true;
            _prevSecondaryItem = _secondaryItem;
            _secondaryItem = secondaryItem;
        }

        /// <summary>
        /// With pendingUpdate true the current pair stays readable after a run; with false it is
        /// cleared to defaults after being copied to the previous values.
        /// </summary>
        public void Reset(bool pendingUpdate = false)
        {
            _reload = false;
            if (!object.Equals(_primaryItem, default(T)))
            {
                _prevPrimaryItem = _primaryItem;
                _prevSecondaryItem = _secondaryItem;
            }
            if (!pendingUpdate)
            {
                _primaryItem = default(T);
                _secondaryItem = default(K);
            }
        }

        public void RunScheduledPendingUpdate()
        {
            if (PendingUpdate)
            {
                // Reset runs in finally, so the pending flag is cleared even when the action
                // throws.
                try { _actionToExecute?.Invoke(_primaryItem, _secondaryItem); }
                finally { Reset(true); }
            }
        }

        public void RunIfVisibleOrSetPendingUpdate(T newPrimaryItemValue, K newSecondaryItemValue, bool avoidMultipleExecution = false)
        {
            // With avoidMultipleExecution, a pair equal to the previous one is skipped: calling
            // twice with (a, b) runs the action once, because the first run's Reset(true) copies
            // (a, b) into the previous values.
            if (avoidMultipleExecution && object.Equals(_prevPrimaryItem, newPrimaryItemValue) && object.Equals(_prevSecondaryItem, newSecondaryItemValue)) { return; }
            SetPendingUpdate(newPrimaryItemValue, newSecondaryItemValue);
            if (_parent.Visible)
            {
                try { _actionToExecute?.Invoke(_primaryItem, _secondaryItem); }
                finally { Reset(true); }
            }
        }

    }
}
