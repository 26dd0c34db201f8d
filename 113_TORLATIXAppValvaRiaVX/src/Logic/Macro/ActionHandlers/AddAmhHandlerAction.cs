/*
 * Adds a manhole (AMH) observation to the inspection shown in the active child window, as a macro
 * action, with the number parsed from the macro value stored as its memo. The action works only
 * when the current catalog is one of five listed PACP custom types. If the current observation's
 * first SECOBSMM row is of type "CLI", that observation is overwritten and updated; otherwise a
 * new observation is appended to the inspection and inserted. After validation the change is
 * committed through the user database, save failures are reported, and the observation list is
 * reloaded.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    class AddAmhHandlerAction : IMacroAction
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers.AddAmhHandlerAction";

        private readonly MainForm m_mainForm;
        /// <summary>
        /// Parsed once in the constructor; when parsing fails TryParse leaves it at 0, so the memo
        /// later becomes "0".
        /// </summary>
        private readonly int m_remark;

        public AddAmhHandlerAction(MainForm mainForm, string value)
        {
            m_mainForm = mainForm;

            bool valueParsed = int.TryParse(value, out m_remark);
            if (!valueParsed)
            {
                // A parse failure is only reported; construction goes on, and the action can still
                // run with a remark of 0.
                ProgressNotification.ProgressSimple(this, 1, TORLATIX.Core.Translation.Msg(CLASS_NAME, "AddAmhHandlerAction_TryParse", "Unable read AMH remark"));
            }
        }

        public HandlerActionResult HandleAction()
        {
            var database = TORLATIXCommon.Application.Environment.UserDatabase;

            var form = m_mainForm.ActiveMdiChild as FormBase;
            if (form == null)
            {
                return HandlerActionResult.Error;
            }

            string catalogCustomType = form.CurrentCatalog.Catalog.CustomType;
            // Exact, case-sensitive string match against the five listed types; any other custom
            // type, including null, gets the warning and an error result.
            bool isPacp = catalogCustomType == "PACP-4" || catalogCustomType == "PACP-6" || catalogCustomType == "PACP-6M" || catalogCustomType == "PACP-7" || catalogCustomType == "PACP-7M";
            if (!isPacp)
            {
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Core.Translation.Txt(CLASS_NAME, "AddAmhOnlyForPacp_ErrorMessage", "Adding AMH through macro is available only for PACP"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return HandlerActionResult.Error;
            }

            var opCode = form.CurrentCatalog.GetOpCode("AMH");

            var inspection = (SECINSP)(form.CurrentInspection);
            var obs = (SECOBS)form.CurrentObservation;
            // Any() is checked before First() so an observation with no SECOBSMM rows selects the
            // insert path instead of throwing.
            bool addIntractionForCliRow = obs != null && obs.SECOBSMM.Any() && obs.SECOBSMM.First().OMM_Type == "CLI";

            SecObservation observation;
            if (addIntractionForCliRow)
            {
                // Wraps the existing current observation, so the fields set below overwrite its
                // code, distance and text, and it is later updated rather than inserted.
                observation = new SecObservation((SECOBS)form.CurrentObservation);
            }
            else
            {
                // A fresh key is tied to the inspection and the row goes last in sort order: with
                // 4 observations already present it gets 5; the measurement fields are cleared.
                observation = new SecObservation(SECOBS.CreateSECOBS(Guid.NewGuid(), inspection.INS_PK));
                observation.Data.OBS_SortOrder = inspection.SECOBS.Count + 1;
                observation.Data.OBS_TimeCtr = "";
                observation.Data.OBS_CD_Code1 = null;
                observation.Data.OBS_CD_Code2 = null;
                observation.Data.OBS_ClockPos1 = null;
                observation.Data.OBS_ClockPos2 = null;
                observation.Data.OBS_Char1 = null;
                observation.Data.OBS_Char2 = null;
                observation.Data.OBS_Q1_Value = null;
                observation.Data.OBS_Q2_Value = null;
                observation.Data.OBS_O1_Value = null;
                observation.Data.OBS_O2_Value = null;
                observation.Data.OBS_O3_Value = null;
                observation.Data.OBS_JointAngle = null;
                observation.Data.OBS_BendClkH = null;
                observation.Data.OBS_U1_Value = null;
                observation.Data.OBS_U2_Value = null;
                observation.Data.OBS_U3_Value = null;
                observation.Data.OBS_WaterLevel = null;
                observation.Data.OBS_RateValue = null;
            }

            // Both paths end with distance 0, not at a joint, and the catalog's AMH code, class
            // and type flags.
            observation.Data.OBS_Distance = decimal.Zero;
            observation.Data.OBS_DistanceToGo = decimal.Zero;
            observation.Data.OBS_AtJoint = false;
            observation.Data.OBS_OpCode = opCode.Code;
            observation.Data.OBS_Code_REF = opCode.CodePK;
            observation.Data.OBS_Class_REF = opCode.CC.Key;
            observation.Data.OBS_CodeTypeFlags = (long)opCode.CodeTypeFlag;

            // software dependent obs. text
            observation.Data.OBS_Observation = "Manhole";

            observation.Data.V_OBS_OpenContDefect = false;
            // Stores the integer remark as text; the value 7 becomes "7".
            observation.Data.OBS_Memo = m_remark.ToString();
            // The 21-digit timestamp (14 digits down to seconds plus 7 fractional digits) divided
            // by 10,000,000 leaves the fractional-second digits after the decimal point.
            observation.Data.OBS_SysData = decimal.Parse(DateTime.Now.ToString("yyyyMMddHHmmssfffffff")) / 10000000;

            // Validation runs before the row is attached and queued for update or insert; on
            // failure nothing is queued or committed and the action returns an error.
            if (!Super.Validate_NEW_SECOBS(inspection, observation.Data))
            {
                return HandlerActionResult.Error;
            }

            // Reuses the decision made before validation, so an updated row is never also added to
            // the inspection's SECOBS collection.
            if (addIntractionForCliRow)
            {
                database.Update(observation);
            }
            else
            {
                // attach to Inspection for re-insert
                inspection.SECOBS.Add(observation.Data);
                // insert a new row
                database.Insert(observation);
            }

            // One commit covers the queued update or insert; the result is read back from
            // CurrentState rather than from a return value.
            database.Commit(true, false);
            // A failed save is reported through ProgressNotification, with exception details when
            // CurrentState holds them; the method still reloads the observations and returns Done.
            if (!database.CurrentState.Executed)
            {
                if (database.CurrentState.Exception == null)
                {
                    ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(CLASS_NAME, "UpdateData", 0, Translation.Msg(CLASS_NAME, "UpdateDataError1", "While trying to save data, an undefined error has occured")));
                }
                else
                {
                    ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(CLASS_NAME, "UpdateData", 0, Translation.Msg(CLASS_NAME, "UpdateDataError2", "While trying to save data, an error has occured. Exception: {0}, InnerException: {1}", database.CurrentState.Exception, database.CurrentState.InnerException)));
                }
            }

            ((IObservationObjectModel)form.Model).GetObservations();

            return HandlerActionResult.Done;
        }


        /// <summary>
        /// Returns the class name only, without namespace.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
