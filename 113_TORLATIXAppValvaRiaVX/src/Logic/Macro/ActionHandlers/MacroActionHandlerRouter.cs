/*
 * Builds runnable macros from MacroViewModel definitions and runs them by shortcut key, by id, or
 * for every macro flagged to run with a new observation. Initialize turns each action id into an
 * IMacroAction handler. ExecuteMacro then calls the handlers in order and stops at the first
 * result other than Done. During a run, _executingMacro and _currentAction are set, so
 * HasVideoStartActionForNewObservation can see a SetObservation step that is running inside a
 * macro.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.UI;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    public class MacroActionHandlerRouter
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers.MacroActionHandlerRouter";
        /// <summary>
        /// One wrapper per definition, in definition order; lookups take the first match, so with a
        /// duplicated shortcut or id the earliest macro wins.
        /// </summary>
        readonly List<MacroWrapper> _macros;
        /// <summary>
        /// Set only while ExecuteMacro is running and null at all other times, like
        /// _executingMacro.
        /// </summary>
        private IMacroAction _currentAction;
        private MacroWrapper _executingMacro;

        /// <summary>
        /// True when any new-observation macro has a StartVideoRecording action, or when the
        /// running step is a SetObservation action whose macro has one.
        /// </summary>
        public bool HasVideoStartActionForNewObservation()
        {
            foreach (var macro in _macros.Where(macroWrapper => macroWrapper.IsFiredWithNewObservation))
            {
                if(macro.Actions.Any(action => action is StartVideoRecordingHandlerAction))
                {
                    return true;
                }
            }

            // Check if the current action is SetObservationHandlerAction and if the executing macro has video start action
            if (_currentAction is SetObservationHandlerAction)
            {
                // _executingMacro is set here, because _currentAction is only non-null during a
                // run.
                return _executingMacro.Actions.Any(action => action is StartVideoRecordingHandlerAction);
            }

            return false;
        }

        /// <summary>
        /// A null definition list leaves the router empty, so every ExecuteMacro call finds nothing
        /// and returns.
        /// </summary>
        public MacroActionHandlerRouter(MainForm mainForm, List<MacroViewModel> macroDefinision)
        {
            _macros = new List<MacroWrapper>();

            if (macroDefinision == null)
                return;

            Initialize(macroDefinision, mainForm);
        }

        private void Initialize(IEnumerable<MacroViewModel> macroDefinision,MainForm mainForm)
        {
            foreach (var macroDefinitionItem in macroDefinision)
            {
                var macroWrapper = new MacroWrapper(macroDefinitionItem);
                // Handlers are built once here and reused on every run, so values parsed in their
                // constructors, such as wait time or distance, are fixed.
                var macroActionFacolties = new List<IMacroAction>();
                foreach (var macroActionVM in macroDefinitionItem.Actions)
                {

                    IMacroAction resultFaculty = null;
                    // Ids with no matching case, and NoSpecified, give no handler and are dropped,
                    // so a macro may end up with fewer actions than defined, or none.
                    switch ((MacroActionType) macroActionVM.ActionId)
                    {
                        case MacroActionType.ShowObjectData:
                            resultFaculty = new ShowObjectDataHandlerAction(mainForm);
                            break;
                        case MacroActionType.ShowProjectBar:
                            resultFaculty = new ShowProjectBarHandlerAction(mainForm);
                            break;
                        case MacroActionType.ResetDistance:
                            resultFaculty = new ResetDistanceHandlerAction(macroActionVM.Value);
                            break;
                        case MacroActionType.StartVideoRecording:
                            resultFaculty = new StartVideoRecordingHandlerAction(mainForm);
                            break;
                        case MacroActionType.StopVideoRecording:
                            resultFaculty = new StopVideoRecordingHandlerAction();
                            break;
                        case MacroActionType.Wait:
                            resultFaculty = new WaitHandlerAction(macroActionVM.Value);
                            break;
                        case MacroActionType.StartForwardInclinationMeasurement:
                            resultFaculty = new StartForwardInclinationMeasurementHandlerAction(mainForm);
                            break;
                        case MacroActionType.StartBackwardInclinationMeasurement:
                            resultFaculty = new StartBackwardInclinationMeasurementHandlerAction(mainForm);
                            break;
                        case MacroActionType.EndInclinationMeasurement:
                            resultFaculty = new EndInclinationMeasurementHandlerAction(mainForm);
                            break;
                        case MacroActionType.AddAmh:
                            resultFaculty = new AddAmhHandlerAction(mainForm, macroActionVM.Value);
                            break;
                        case MacroActionType.AddMwl:
                            resultFaculty = new AddMwlHandlerAction(mainForm, macroActionVM.Value);
                            break;
                        case MacroActionType.SetObservation:
                            resultFaculty = new SetObservationHandlerAction(mainForm, macroActionVM.Value);
                            break;
                        case MacroActionType.NoSpecified:
                            break;
                        default:
                            break;
                    }
                    if(resultFaculty != null)
                    {
                        macroActionFacolties.Add(resultFaculty);
                    }
                    
                }
                macroWrapper.Actions.AddRange(macroActionFacolties);
                 _macros.Add(macroWrapper);
            }
        }


        public void ExecuteMacro(KeyEventArgs keyEvent)
        {
            if (keyEvent == null)
                return;

            // A key with no macro gives null, which the private ExecuteMacro ignores.
            var shortcut = MacroConst.MapKeyToString(keyEvent);
            var macroWrapper = _macros.FirstOrDefault(f => f.Shortcut == shortcut);
            ExecuteMacro(macroWrapper);
        }

        public void ExecuteMacro(Guid id)
        {
            var macroWrapper = _macros.FirstOrDefault(f => f.Key == id);
            ExecuteMacro(macroWrapper);
        }


        private void ExecuteMacro(MacroWrapper item)
        {
            // Every run needs the VideoRecording permission, whatever its actions are; the check
            // notifies the user when it is missing.
            if (item == null || !TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(PermissionType.VideoRecording))
                return;

            _executingMacro = item;

            foreach (var macroAction in item.Actions)
            {
                _currentAction = macroAction;
                // Error or UserCanceled skips the remaining actions; e.g. a recording the user
                // cancels stops a following Wait.
                if(macroAction.HandleAction() != HandlerActionResult.Done)
                {
                    ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "MainVideoContainer.Record", "The execution of the macro has been stopped"));
                    break;
                }
                
            }
            // Cleared after the loop whether the macro finished or stopped early.
            _currentAction = null;
            _executingMacro = null;
        }

        internal void ExecuteMacroForNewObservation()
        {
            // The snapshot is taken with ToList and run in order; a macro that stops early does
            // not keep the next one from running.
            foreach (var macroWrapper in _macros.Where(f => f.IsFiredWithNewObservation).ToList())
            {
                ExecuteMacro(macroWrapper);
            }
        }
    }
}
