/*
 * Holds a callback taking a text and a number; without one, Info does nothing.
 */
using System;

namespace Valvaria.Merger
{
    public class MergerProgress
    {
        public Action<string, int> Info { get; }

        public MergerProgress(Action<string, int> currentOperationChanged = null)
        {
            Info = currentOperationChanged ?? new Action<string, int>((x,y) => { });
        }
    }
}
