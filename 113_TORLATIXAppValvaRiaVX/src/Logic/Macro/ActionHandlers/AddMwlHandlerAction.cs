/*
 * Adds an MWL observation to the current inspection of the active child form when a macro runs.
 * The constructor reads the macro value: "ask" switches to prompt mode, where the area loss comes
 * from a dialog each time the action runs; any other value is parsed once as an integer.
 * HandleAction accepts only five PACP catalog types. It builds a SECOBS record from the catalog's
 * "MWL" op code, validates it, adds and inserts it through the user database, commits, and then
 * reloads the form model's observations. A failed commit is only reported, and the action still
 * returns Done.
 */
using System;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    public class AddMwlHandlerAction : IMacroAction
    {
        /// <summary>
        /// Used as the translation scope and as the exception source name for this action's
        /// messages.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers.AddMwlHandlerAction";
        private readonly MainForm m_mainForm;
        /// <summary>
        /// Area-loss number written when not prompting; it keeps 0 if the value could not be
        /// parsed.
        /// </summary>
        private readonly int m_value;
        /// <summary>
        /// Set only in the constructor; it decides between the dialog's AreaLoss and m_value for
        /// the O3 value.
        /// </summary>
        bool showPrompt;

        public AddMwlHandlerAction(MainForm mainForm, string value)
        {
            m_mainForm = mainForm;
            // The comparison ignores case, so "Ask" or "ASK" also turn on prompt mode.
            if (value.ToLowerInvariant() == "ask")
            {
                showPrompt = true;

            }
            // This is skipped in prompt mode, where m_value stays 0. Any other unparsable value
            // also leaves 0, which is then written as "0".
            if (!showPrompt && !int.TryParse(value, out m_value))
            {
                // The parse failure is only reported; the action is still built and will run with
                // 0.
                ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "AddMwlHandlerAction_TryParse", "Unable read MWL remark"));
            }
        }

        public HandlerActionResult HandleAction()
        {
            UserDatabase UserDB = TORLATIXCommon.Application.Environment.UserDatabase;
            // The active child must be a FormBase; no child or any other type ends the action with
            // Error.
            FormBase activeMdiChild = m_mainForm.ActiveMdiChild as FormBase;
            if (activeMdiChild == null)
                return HandlerActionResult.Error;

            var catalogType = activeMdiChild.CurrentCatalog.Catalog.CustomType;
            // Exact, case-sensitive match, so a type such as "pacp-4" is rejected with a warning
            // box.
            if(catalogType != "PACP-4" && catalogType != "PACP-6" && catalogType != "PACP-6M" && catalogType != "PACP-7" && catalogType != "PACP-7M")
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "AddMwlOnlyForPacp_ErrorMessage", "Adding MWL through macro is available only for PACP"), TORLATIXCommon.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return HandlerActionResult.Error;
            }

            // The dialog is created even when no prompt is shown.
            using var prompt = new AddMwlAreaLossDialog();
            // Closing or cancelling the dialog adds nothing and returns Error.
            if (showPrompt && prompt.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return HandlerActionResult.Error;
            }


            // The "MWL" op code from the current catalog supplies the code, keys, class, flags and
            // text set below.
            var opCode = activeMdiChild.CurrentCatalog.GetOpCode("MWL");
            SECINSP currentInspection = (SECINSP)activeMdiChild.CurrentInspection;
            SECOBS currentObservation = (SECOBS)activeMdiChild.CurrentObservation;
            // True only when a current observation exists and the type of its first SECOBSMM entry
            // is "CLI".
            bool isCurrentCLI = currentObservation != null && currentObservation.SECOBSMM.Any() && (currentObservation.SECOBSMM.First().OMM_Type == "CLI");

            // The new record gets a fresh key and points at the current inspection's key.
            var item = new SecObservation(SECOBS.CreateSECOBS(Guid.NewGuid(), currentInspection.INS_PK));

            // Places the record after the existing ones: with 5 observations it gets sort order 6.
            item.Data.OBS_SortOrder = currentInspection.SECOBS.Count + 1;

            // The time counter is taken over only from a current CLI observation; otherwise it is
            // left empty.
            item.Data.OBS_TimeCtr = isCurrentCLI ? currentObservation.OBS_TimeCtr : string.Empty;
            item.Data.OBS_Distance = 0;
            item.Data.OBS_DistanceToGo = 0;
            item.Data.OBS_AtJoint = false;
            item.Data.OBS_OpCode = opCode.Code;
            item.Data.OBS_Code_REF = opCode.CodePK;
            item.Data.OBS_Class_REF = opCode.CC.Key;
            item.Data.OBS_CodeTypeFlags = (long)opCode.CodeTypeFlag;

            item.Data.OBS_Observation = opCode.Text;

            item.Data.OBS_CD_Code1 = null;
            item.Data.OBS_CD_Code2 = null;
            item.Data.V_OBS_OpenContDefect = false;
            item.Data.OBS_ClockPos1 = null;
            item.Data.OBS_ClockPos2 = null;
            item.Data.OBS_Char1 = null;
            item.Data.OBS_Char2 = null;
            item.Data.OBS_Q1_Value = null;
            item.Data.OBS_Q2_Value = null;
            item.Data.OBS_O1_Value = null;
            item.Data.OBS_O2_Value = null;
            // Prompt mode stores the dialog's AreaLoss text; otherwise the number as text, e.g.
            // value "15" stores "15".
            item.Data.OBS_O3_Value = showPrompt ? prompt.AreaLoss : m_value.ToString();
            item.Data.OBS_JointAngle = null;
            item.Data.OBS_BendClkH = null;
            item.Data.OBS_U1_Value = null;
            item.Data.OBS_U2_Value = null;
            // Marks the O3 area loss as a percentage.
            item.Data.OBS_U3_Value = "%";
            item.Data.OBS_WaterLevel = null;

            item.Data.OBS_RateValue = null;

            // The item is validated before it is attached and inserted, so an invalid one is not
            // saved by a later commit.
            if (!Super.Validate_NEW_SECOBS(currentInspection, item.Data))
            {
                return HandlerActionResult.Error;
            }

            // The record goes into the inspection's collection and is registered for insertion
            // before the commit.
            currentInspection.SECOBS.Add(item.Data);
            UserDB.Insert(item);

            UserDB.Commit(true, false);

            // Executed is false when the commit failed; the message includes the exception only
            // when one was recorded.
            if (!UserDB.CurrentState.Executed)
            {
                if (UserDB.CurrentState.Exception == null)
                {
                    ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(CLASS_NAME, "UpdateData", 0, Translation.Msg(CLASS_NAME, "UpdateDataError1", "While trying to save data, an undefined error has occured")));
                }
                else
                {
                    ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(CLASS_NAME, "UpdateData", 0, Translation.Msg(CLASS_NAME, "UpdateDataError2", "While trying to save data, an error has occured. Exception: {0}, InnerException: {1}", UserDB.CurrentState.Exception, UserDB.CurrentState.InnerException)));
                }
            }

            ((IObservationObjectModel)activeMdiChild.Model).GetObservations();
            // Done is returned even after a failed save, so the macro goes on to its next action.
            return HandlerActionResult.Done;

        }
    }
}
