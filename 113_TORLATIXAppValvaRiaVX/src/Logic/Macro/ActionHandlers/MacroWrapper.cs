/*
 * Holds one macro's id, shortcut, new-observation flag and its list of action handlers, which
 * starts empty and is filled by the router.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    internal class MacroWrapper
    {
        public Guid Key { get; set; }
        public string Shortcut { get; set; }
        public bool IsFiredWithNewObservation { get; set; }
        public List<IMacroAction> Actions { get; set; }

        public MacroWrapper()
        {
            Actions = new List<IMacroAction>();
        }
        /// <summary>
        /// Copies only the identity and trigger fields; the handlers are added afterwards.
        /// </summary>
        public MacroWrapper(MacroViewModel macro) : this()
        {
            IsFiredWithNewObservation = macro.ExecuteWhenNewObservation;
            Key = macro.Id;
            Shortcut = macro.Shortcut;
        }
    }
}
