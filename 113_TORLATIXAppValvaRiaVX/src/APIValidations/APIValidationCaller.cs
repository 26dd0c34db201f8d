/*
 * Runs API validations over a catalog editor's data set or over a template editor's columns, and
 * reports the failure count in a Yes/No message box. Both public methods follow the same path: get
 * a validation for a data set, execute it, and only if it ran successfully check the data set for
 * modified rows, which the messages count as auto-correctable. The user can then accept or reject
 * those rows. Catalog changes stay in the editor's own data set. Template columns are copied into
 * a separate data set, and accepted changes are written back to the SYSCOL entities and saved.
 * Each method returns the last validation result and whether the user asked to review the
 * remaining failures.
 */
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using TORLATIX.Core;
using TORLATIX.Core.Data.Collections;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core.UI.MessageDialogs;
using System.Data;
using System.Linq;
using static ValvaRia.API.Validations.MeltaVo;
using static ValvaRia.API.Validations.ValvaRiaValidationsExtensions;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using ValvaRia.API.Validations;

namespace TORLATIX.App.ValvaRia.VX.APIValidations
{
    public class APIValidationCaller
    {
        /// <summary>
        /// Formats the count with group separators and no decimals, so 1234 shows as "1,234" where
        /// the culture groups with commas; the formatted value fills {0}.
        /// </summary>
        private static readonly System.Func<int, string> _failuresMessage = amount =>
            Translation.Msg(
                "TORLATIX.App.ValvaRia.VX.APIValidations.APIValidationCaller",
                "APIValidationCaller_Failures",
                "There are {0} failures\r\n\r\nWould you like to review and correct them now?",
                amount.ToString("#,##0"));

        /// <summary>
        /// Used when rows are modified after validation: {0} is the total failure count and {1} the
        /// number of modified rows, both formatted as above.
        /// </summary>
        private static readonly System.Func<int, int, string> _failuresAutoUpdateMessage = (amount, amountAutoUpdate) =>
            Translation.Msg(
                "TORLATIX.App.ValvaRia.VX.APIValidations.APIValidationCaller",
                "APIValidationCaller_FailuresAutoUpdate",
                "There are {0} failures\r\n{1} of them can be auto corrected.\r\n\r\nWould you like to apply auto correction?",
                amount.ToString("#,##0"),
                amountAutoUpdate.ToString("#,##0"));

        /// <summary>
        /// Used when validation leaves no modified rows but failures remain.
        /// </summary>
        private static readonly System.Func<int, string> _failuresNoUpdate = amount =>
            Translation.Msg(
                "TORLATIX.App.ValvaRia.VX.APIValidations.APIValidationCaller",
                "APIValidationCaller_FailuresNoUpdate",
                "There are {0} failures\r\nNone of them can be auto corrected\r\n\r\nWould you like to review and correct them now?",
                amount.ToString("#,##0"));

        private const string CLASS_NAME =
            "TORLATIX.App.ValvaRia.VX.APIValidations.APIValidationCaller";

        /// <summary>
        /// With 5 failures and 2 modified rows the user is asked whether to auto-correct. With 5
        /// failures and none modified the user is asked only whether to review. With neither, no
        /// message is shown and the review flag stays false.
        /// </summary>
        public static void ValidateCatalogEditor(ObservationCatalogEditor observationCatalogEditor, out ValidationResult validationResult, out bool userRequestsToReview)
        {
            // Set first so every early exit still leaves both out parameters assigned.
            userRequestsToReview = false;
            validationResult = null;
            
            // The editor's own data set is validated in place, so accepted or rejected row changes
            // remain in the editor.
            var data = observationCatalogEditor.CatalogBase;

            // IsSuccess tests and unwraps each step; the && chain stops at the first failing step,
            // and then the method returns without any prompt.
            if (GetCatalogDataSetValidation(data).IsSuccess(out var validation)
                && validation.Execute().IsSuccess(out validationResult) && validationResult.SuccessfullyExecuted)
            {
                // Rows that are Modified at this point are what the message counts as
                // auto-correctable.
                if (data.HasModifiedRows())
                {
                    if (VXMessageBox.Show(_failuresAutoUpdateMessage(validationResult.AllValidationFailures.Count, data.CountModifiedRows()),
                        TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question
                        )  == DialogResult.Yes)
                    {
                        // On Yes, the same data set is validated again so validationResult
                        // reflects the corrected rows. Only if this second run succeeds are the
                        // modifications accepted and the review flag set.
                        if (GetCatalogDataSetValidation(observationCatalogEditor.CatalogBase).IsSuccess(out validation)
                         && validation.Execute().IsSuccess(out validationResult) && validationResult.SuccessfullyExecuted)
                        {
                            // we accept the changes that were done
                            data.Tables.Cast<DataTable>().SelectMany(
                                t => t.Rows.Cast<DataRow>()).Where(
                                    t => t.RowState == DataRowState.Modified).ForEach(
                                        t => t.AcceptChanges());
                            
                            // No further prompt here: any failure left after auto-correction
                            // requests a review.
                            userRequestsToReview = validationResult.AllValidationFailures.Count > 0;

                        }
                        return;
                    }
                    else
                    {
                        // On No, RejectChanges restores every Modified row to its original values,
                        // and no review is offered, unlike in the template method.
                        data.Tables.Cast<DataTable>().SelectMany(
                                t => t.Rows.Cast<DataRow>()).Where(
                                    t => t.RowState == DataRowState.Modified).ForEach(
                                        t => t.RejectChanges());
                        return;
                    }

                   
                }
                else if (validationResult.AllValidationFailures.Count > 0)
                {
                    // Reached only when nothing was modified, so the user only decides whether to
                    // review the failures.
                    if (VXMessageBox.Show(_failuresNoUpdate(validationResult.AllValidationFailures.Count),
                       TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question
                       ) == DialogResult.Yes) 
                    {
                        userRequestsToReview = true;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Validates a separate copy of the template's SYSCOL columns rather than the entities
        /// themselves, so changes reach the database only through ApplyTemplateAutoUpdates after
        /// the user agrees.
        /// </summary>
        public static void ValidateTemplateEditor(TemplateContentEditor templateColumnEditor, out ValidationResult validationResult, out bool userRequestsToReview)
        {
            userRequestsToReview = false;
            validationResult = null;

            var entityContext = templateColumnEditor.GetCurrentObjectContext();
            var sysTpl = templateColumnEditor.GetCurrentTemplate();
            
            // CreateTemplateCOLDataSet accepts all rows before returning, so any Modified row
            // found after validation was changed by the validation run.
            var data = CreateTemplateCOLDataSet(templateColumnEditor.GetCurrentTemplate());

            if (data.HasModifiedRows())
            {
                data.Tables.Cast<DataTable>().SelectMany(
                        t => t.Rows.Cast<DataRow>()).Where(
                            t => t.RowState == DataRowState.Modified).ForEach(
                                t => t.AcceptChanges());
            }

            if (GetTemplateDataSetValidation(data).IsSuccess(out var validation)
                && validation.Execute().IsSuccess(out validationResult) && validationResult.SuccessfullyExecuted)
            {
                if (data.HasModifiedRows())
                {
                    if (VXMessageBox.Show(_failuresAutoUpdateMessage(validationResult.AllValidationFailures.Count,
                        data.CountModifiedRows()),
                        TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question
                        ) == DialogResult.Yes)
                    {
                        // Fetches the context and template again right before writing, so the
                        // updates go to the editor's current objects.
                        entityContext = templateColumnEditor.GetCurrentObjectContext();
                        sysTpl = templateColumnEditor.GetCurrentTemplate();

                        ApplyTemplateAutoUpdates(entityContext, sysTpl, data);
                        // Rebuilds the data set from the updated entities, so the second
                        // validation sees the corrected values as unchanged rows.
                        data = CreateTemplateCOLDataSet(sysTpl);

                        // Unlike the first run, this prompt depends on failures remaining, not on
                        // SuccessfullyExecuted.
                        if (GetTemplateDataSetValidation(data, false).IsSuccess(out validation)
                                && validation.Execute().IsSuccess(out validationResult) && validationResult.AllValidationFailures.Count > 0)
                        {
                            if (VXMessageBox.Show(_failuresMessage(validationResult.AllValidationFailures.Count),
                                TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                userRequestsToReview = true;

                            }
                        }
                    }
                    else
                    {
                        // revert changes BACK
                        data.Tables.Cast<DataTable>().SelectMany(
                            t => t.Rows.Cast<DataRow>()).Where(
                                t => t.RowState == DataRowState.Modified).ForEach(
                                    t => t.RejectChanges());

                        // Declining auto-correction always sets the review flag, whatever the
                        // failure count.
                        userRequestsToReview = true;
                        
                    }
                }
                else if (validationResult.AllValidationFailures.Count > 0 && VXMessageBox.Show(_failuresNoUpdate(validationResult.AllValidationFailures.Count),
                    TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    userRequestsToReview = true;
                }
            }
        }


        /// <summary>
        /// Copies eight editable fields from each Modified SYSCOL row onto the template entity with
        /// the same COL_PK, then saves the context once for all rows. The key, view and
        /// bound-column values are not written back.
        /// </summary>
        private static void ApplyTemplateAutoUpdates(WCSYSEntities entityContext, SYSTPL sysTpl, DataSet dataSet)
        {
            // look for modified SYSCOL entries and apply corrections
            foreach (var row in dataSet.Tables["SYSCOL"].Rows.Cast<DataRow>().Where(t=>t.RowState == DataRowState.Modified))
            {
                // Rows are matched to entities by COL_PK, the primary key carried over into the
                // data set.
                var entity =
                    sysTpl.SYSCOL.FirstOrDefault(t => t.COL_PK == row.Field<System.Guid>("COL_PK"));

                entity.COL_DataType = row.Field<string>("COL_DataType");
                entity.COL_RangeFrom = row.Field<decimal?>("COL_RangeFrom");
                entity.COL_RangeTo = row.Field<decimal?>("COL_RangeTo");
                entity.COL_Steps = row.Field<decimal?>("COL_Steps");
                entity.COL_Precision = row.Field<int?>("COL_Precision");
                entity.COL_Visible = row.Field<bool?>("COL_Visible");
                entity.COL_Mandatory = row.Field<bool?>("COL_Mandatory");
                entity.COL_Default = row.Field<string>("COL_Default");
            }

            entityContext.SaveChanges(false);
        }

        /// <summary>
        /// Builds a data set with a single table named SYSCOL and one row per template column,
        /// adding each column's PV_Key from the system database's PROGVIEW entities. First requires
        /// a view matching every COL_ProgView_FK and throws if one is missing.
        /// </summary>
        private static DataSet CreateTemplateCOLDataSet(SYSTPL sysTpl)
        {
            var cols = sysTpl.SYSCOL;
            var dataSet = new DataSet();
            var sysColDataTable = new DataTable("SYSCOL");
            
            sysColDataTable.Columns.Add(new DataColumn("COL_PK", typeof(System.Guid)));
            sysColDataTable.Columns.Add(new DataColumn("COL_ProgView_FK", typeof(System.Guid)));
            sysColDataTable.Columns.Add(new DataColumn("PV_Key", typeof(string)));
            sysColDataTable.Columns.Add(new DataColumn("COL_Bound_Column", typeof(string)));
            sysColDataTable.Columns.Add(new DataColumn("COL_DataType", typeof(string)));
            sysColDataTable.Columns.Add(new DataColumn("COL_RangeFrom", typeof(decimal)) { AllowDBNull = true });
            sysColDataTable.Columns.Add(new DataColumn("COL_RangeTo", typeof(decimal)) { AllowDBNull = true });
            sysColDataTable.Columns.Add(new DataColumn("COL_Steps", typeof(decimal)) { AllowDBNull = true });
            sysColDataTable.Columns.Add(new DataColumn("COL_Precision", typeof(int)) { AllowDBNull = true });
            sysColDataTable.Columns.Add(new DataColumn("COL_Visible", typeof(bool)) { AllowDBNull = true });
            sysColDataTable.Columns.Add(new DataColumn("COL_Mandatory", typeof(bool)) { AllowDBNull = true });
            sysColDataTable.Columns.Add(new DataColumn("COL_Default", typeof(string)));
            
            dataSet.Tables.Add(sysColDataTable);

            // convert the objects into a dataset
            foreach (var col in cols)
            {
                var xRow = sysColDataTable.NewRow();

                // the column's view, from the system database (the model has no SYSCOL-PROGVIEW relation)
                var progView = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROGVIEW.First(pv => pv.PV_PK == col.COL_ProgView_FK);

                // ItemArray is positional, so this order must match the order in which the columns
                // were added above; reordering either list shifts values into the wrong columns.
                xRow.ItemArray =
                    new object[]
                    {
                        col.COL_PK,
                        col.COL_ProgView_FK,
                        progView.PV_Key,
                        col.COL_Bound_Column,
                        col.COL_DataType,
                        col.COL_RangeFrom,
                        col.COL_RangeTo,
                        col.COL_Steps,
                        col.COL_Precision,
                        col.COL_Visible,
                        col.COL_Mandatory,
                        col.COL_Default,
                    };

                sysColDataTable.Rows.Add(xRow);
            }

            // Marks every row Unchanged, so later HasModifiedRows checks see only edits made after
            // this point, such as those made by the validation.
            sysColDataTable.AcceptChanges();

            return dataSet;
        }
    }
}
