/*
 * Adds an observation whose code is a starting code from the current catalog to the inspection in
 * the active child window, as a macro action. The code comes from the macro's preselected value
 * or, when that is blank or "Ask", from a selection dialog. Inside one user-database context, a
 * dummy row with bit 16384 set in OBS_Control is reused for this inspection if one exists;
 * otherwise a new observation is created. The observation is validated, given a distance, and
 * re-sorted when the distance changed. Then it is saved and refreshed in the form. Error, cancel
 * and success are returned as HandlerActionResult values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers
{
    public class SetObservationHandlerAction : IMacroAction
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers.SetObservationHandlerAction";

        private readonly MainForm m_mainForm;
        /// <summary>
        /// Blank, whitespace or "Ask" means the user is asked; any other value must equal the Code
        /// of an available start code.
        /// </summary>
        private readonly string m_preselectedOpCode;


        public SetObservationHandlerAction(MainForm mainForm, string predefinedValue)
        {
            m_mainForm = mainForm;
            m_preselectedOpCode = predefinedValue;
        }

        public HandlerActionResult HandleAction()
        {
            var availableStartCodes = MacroConst.GetAvailableStartingOpCodes();

            // no start code available
            if (availableStartCodes != null && availableStartCodes.Count() == 0)
            {
                // error
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "NoAvailableStartCodes", "No starting codes available for observation!"), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return HandlerActionResult.Error;
            }

            CatalogHelper.OpCode operationCode = null;
            if (!string.IsNullOrWhiteSpace(m_preselectedOpCode) && m_preselectedOpCode != "Ask")
            {
                // Matching is by exact Code equality; an unmatched preselection ends with an error
                // and does not fall back to the dialog.
                operationCode = availableStartCodes.FirstOrDefault(i => i.Code == m_preselectedOpCode);
                if (operationCode == null)
                {
                    TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "PreselectedOpCodeIsWrong", "The preselected observation code ({0}) is wrong. Change it with the Manage Macros tool.", m_preselectedOpCode), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return HandlerActionResult.Error;
                }
            }

            // opCode will be:
            // - the preselected one (from predefinedValue)
            // - or the selected one from the dialog: SelectOpCode
            //     - will be null if start code og not available. Return with error
            //     - null if the user has closed the selection dialog, return and don't block the content. User cancel
            var opCode = operationCode ?? SelectOpCode(availableStartCodes);
            // Reached when the selection dialog was not confirmed or had nothing to list; both
            // count as a user cancel.
            if (opCode==null)
            {
                return HandlerActionResult.UserCanceled;
            }

            var activeMdiFormBase = m_mainForm.ActiveMdiChild as FormBase;
            // With no active FormBase child, the null-conditional operators leave inspection and
            // model null, which the next check catches.
            var inspection = (SECINSP)activeMdiFormBase?.CurrentInspection;
            var observationObjectModel = activeMdiFormBase?.Model as IObservationObjectModel;
            // FormBase.ActiveForm is checked as well because CreateNewOrEditDummyObservation reads
            // the catalog from it, and its model must also be an observation model.
            if (FormBase.ActiveForm == null || inspection == null || observationObjectModel == null || !(FormBase.ActiveForm.Model is IObservationObjectModel))
            {
                return HandlerActionResult.Error;
            }

            // The lambda's return value becomes actionResult; validation and save failures return
            // Error from inside it instead of throwing.
            var actionResult = WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
            {
                // The inspection must belong to this context before observations are queried or
                // created against it.
                context.AttachIfDetached(inspection);

                // create new observation or recover deleted
                SECOBS obs = CreateNewOrEditDummyObservation(opCode, inspection, context);

                // validate new data
                if (!Super.Validate_NEW_SECOBS(inspection, obs))
                {
                    // Returns before SaveAndSendMessages, so the changes made to the observation
                    // in this context are not saved here.
                    ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(CLASS_NAME, "UpdateData", 0, Translation.Msg(CLASS_NAME, "ValidationDataError", "The new SECOBS data is invalid!")));
                    return HandlerActionResult.Error;
                }

                try
                {
                    decimal? defaultDistance = null;
                    // No default distance is passed; when no distance is obtained,
                    // GetValueOrDefault turns null into 0.
                    decimal distance = Super.GetOSDDistanceOrEnterDistance(defaultDistance, false, null).GetValueOrDefault();

                    var observationDistanceResult = ObservationDistanceHelper.SetNewDistance(context, observationObjectModel, obs, distance);
                    // Sort order is recomputed only when setting the distance changed the
                    // observation; otherwise the existing order is kept.
                    if (observationDistanceResult.ObservationDistanceUpdated)
                    {
                        // if the observation list changed, update the sort order of the calulated properties as the TimeCtrNum/TimeCtr/OBS_TimeCtr
                        ObservationOrderHelpers.UpdateSortOrder(observationObjectModel.Observations.Select(obsRowModel => obsRowModel.DataObject as IObservation), observationObjectModel.CurrentInspection);
                    }

                    // Saving happens after distance and sort order are set, so one save covers the
                    // code, distance and order changes.
                    context.SaveAndSendMessages();

                    activeMdiFormBase.RefreshObservation(obs, !UISettings.Current.GeneralSettings_ObsSaveOSDFirst);
                }
                catch (Exception e)
                {
                    // Any failure while getting the distance, re-sorting, saving or refreshing is
                    // reported with the exception and its inner exception.
                    ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(CLASS_NAME, "UpdateData", 0, Translation.Msg(CLASS_NAME, "UpdateDataError2", $"While trying to save data, an error has occured. Exception: {e}, InnerException: {e.InnerException}")));
                    return HandlerActionResult.Error;
                }

                return HandlerActionResult.Done;
            });

            // Only a successful save reloads the observation list; Error is passed back unchanged.
            if (actionResult == HandlerActionResult.Done)
            {
                ((IObservationObjectModel)activeMdiFormBase.Model).GetObservations();
                return HandlerActionResult.Done;
            }

            return actionResult;
        }

        /// <summary>
        /// Returns an observation in the given context carrying the chosen code: the inspection's
        /// existing row with bit 16384 of OBS_Control set, revived by clearing its dummy flag and
        /// deleted marker, or a new observation from ObjectCreator.
        /// </summary>
        private static SECOBS CreateNewOrEditDummyObservation(CatalogHelper.OpCode opCode, SECINSP inspection, WCUSEREntities context)
        {
            FormBase activeFormBase = FormBase.ActiveForm;
            Catalog catalog = activeFormBase?.CurrentCatalog.Catalog;

            // check if dummy exists in db
            // for this inspection
            // if found: get it and edit it
            var existingDummy = context.SECOBS.FirstOrDefault(obs => obs.OBS_Inspection_FK == inspection.INS_PK && (obs.OBS_Control & 16384) == 16384);

            SECOBS observation;
            if (existingDummy != null)
            {
                observation = existingDummy;
                observation.V_IsDummyObservation = false;
                observation.OBS_Deleted = null;
            }
            else
            {
                // Reached when this inspection has no row with that bit set.
                observation = WCProject.CurrentProject.ObjectCreator.NewObservation(inspection, true);
            }

            observation.OBS_OpCode = opCode.Code;
            observation.OBS_Code_REF = opCode.CodePK;
            observation.OBS_Class_REF = opCode.CC.Key;
            observation.OBS_CodeTypeFlags = (long)opCode.CodeTypeFlag;
            // Falls back to the op code's own text when there is no active form, no catalog, or
            // the catalog returns null.
            observation.OBS_Observation = catalog?.GenerateObservationText(opCode.Code, observation, (IObservationTextDataProvider)null) ?? opCode.Text;

            return observation;
        }

        /// <summary>
        /// Shows the start codes by Code in a question dialog and returns the chosen one, or null.
        /// </summary>
        private CatalogHelper.OpCode SelectOpCode(IEnumerable<CatalogHelper.OpCode> availableOpCode)
        {
            CatalogHelper.OpCode selected = null;
            var listBoxItems = availableOpCode?.Select(i => new ListBoxItem(i, i.Code));

            // A null or empty list shows no dialog and returns null, which the caller treats as a
            // user cancel.
            if (listBoxItems != null && listBoxItems.Count() > 0)
            {
                // set title and text
                var message = Translation.Msg(CLASS_NAME, "SelectCodeDialogMessage", "Select code");
                var title = Translation.Txt(CLASS_NAME, "SelectCodeDialogTitle", "Inspection start code selection");

                using (QuestionDialog questionDialog = new QuestionDialog(message, title, true, listBoxItems.ToList()))
                {
                    var result = questionDialog.ShowDialog();
                    // Any result other than OK leaves null, and the "as" cast also yields null
                    // when the selected value is not an OpCode.
                    if (result == DialogResult.OK)
                    {
                        selected = questionDialog.SelectedValue as CatalogHelper.OpCode;
                    }
                }
            }
            return selected;

        }
    }
}
