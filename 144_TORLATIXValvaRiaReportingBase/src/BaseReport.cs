/*
 * Base class that drives one report through the combit ListLabel engine. GenerateReport builds the
 * engine from m_printSettings, runs PrepareDataSet and the virtual hooks, binds m_dataset, and
 * registers participant, job, settings and project variables. It then copies the chosen .lst
 * template to a numbered output file, sets its paper format and page numbers, and either opens the
 * designer or prints to a preview file, deleting the copied files afterwards. m_printSettings must
 * be assigned before any database helper runs, and m_LL can only be used during GenerateReport,
 * which disposes it. The other helpers compute grade text, picture keys and photo numbers, reorder
 * picture rows for grid layouts, and cache scaled JPEG copies of project images in the temporary
 * pictures folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.IO;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using ValvaRiaData = TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using Outputter = TORLATIX.ValvaRia.Reporting.Base.ListLabel.LLMain;
using combit.Reporting;
using combit.Reporting.Dom;
using System.Linq;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Interfaces;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.Core.Logs;
using System.Drawing;
using System.Drawing.Imaging;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public abstract partial class BaseReport
    {
        /// <summary>
        /// Bare template file name such as a .lst file. GenerateReport joins it with
        /// SourceReportPath, optionally behind a "{standard}_" prefix, and with OutputReportPath
        /// behind a "{counter}_" prefix.
        /// </summary>
        protected string m_reportFile;
        /// <summary>
        /// Created from m_printSettings at the start of each GenerateReport call; it supplies m_LL
        /// and the page-number helper used on the opened project.
        /// </summary>
        protected Outputter m_LLMain;
        /// <summary>
        /// Taken from m_LLMain and disposed by the using block in GenerateReport. Every helper that
        /// adds variables (UpdateGradeValue, TableRowAsVariables, PropertiesAsVariables,
        /// AddJobVariables) needs it, so those calls only work from inside that block.
        /// </summary>
        protected combit.Reporting.ListLabel m_LL;
        /// <summary>
        /// The data set that SetDataBinding hands to ListLabel; the RTF sanitizing and date
        /// clearing steps walk every table in it.
        /// </summary>
        protected DataSet m_dataset = new DataSet();
        /// <summary>
        /// Data member name passed with m_dataset to SetDataBinding; a subclass can change it
        /// before binding.
        /// </summary>
        protected string m_LLDataBindingDataMember = "Project";
        /// <summary>
        /// Receives only FileInfo.Name of the chosen template, so it holds the file name without
        /// its directory.
        /// </summary>
        public string ReportTemplateFullPath;
        /// <summary>
        /// Not set by the constructor. It must be assigned before GenerateReport or any query
        /// helper runs, because they all dereference it.
        /// </summary>
        public PrintSettings m_printSettings;
        /// <summary>
        /// Source of the section and node inspection job IDs used by GetParticipantsSection and
        /// GetParticipantsNode; the constructor leaves it null when none is passed.
        /// </summary>
        protected ReportObjectAndInspection m_objectAndInspection;

        protected static string s_projectUnit;

        /// <summary>
        /// Composite-format patterns whose arguments come from FormatPictureKey. With object 2,
        /// inspection 4, observation 9, letter "B" and sequence 6, Full gives "2-4-9B", Sequence
        /// gives "6", and AutoNumbering and Filename give "2". None has no entry.
        /// </summary>
        private Dictionary<PictureNumberFormat, string> m_numberFormats = new Dictionary<PictureNumberFormat, string>
        {
            { PictureNumberFormat.Full, "{0}-{1}-{2}{3}" },
            { PictureNumberFormat.Sequence, "{4}" },
            { PictureNumberFormat.AutoNumbering, "{0}" },
            { PictureNumberFormat.Filename, "{0}" }
        };

        /// <summary>
        /// Stores only the template name and the optional object/inspection pair; print settings
        /// are supplied separately through m_printSettings.
        /// </summary>
        protected BaseReport(string reportFile, ReportObjectAndInspection objectAndInspection = null)
        {
            m_reportFile = reportFile;
            m_objectAndInspection = objectAndInspection;
        }

        /// <summary>
        /// Looks up the inspection's template, its "detail_n_inspection" view, the column bound to
        /// INS_AxialRef, that column's value list, and finally the list item whose Key equals the
        /// inspection's INS_AxialRef. It returns true only when that item's InternalKey parses to
        /// 2. Any missing link in the chain gives false.
        /// </summary>
        public static bool DrawNodeEntriesFromBottom(NODINSP nodInsp)
        {
            if (nodInsp == null)
            {
                return false;
            }

            // Holds -1 until an internal key is parsed, so every path that stops early ends in a
            // false result.
            int axialRef = -1;

            // INS_Template_REF.Value throws if the inspection has no template reference, so that case gives false here.
            if (!nodInsp.INS_Template_REF.HasValue)
            {
                return false;
            }

            WCTemplate tpl = TemplateCatalogProvider.GetWCTemplate(nodInsp.INS_Template_REF.Value);
            TemplateView tplView = tpl?.Views.FirstOrDefault(t => t.Name == "detail_n_inspection");

            // The property name is compared in upper case, so a column bound as "INS_AxialRef" or
            // "ins_axialref" matches equally.
            TemplateColumn tplCol = tplView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName.ToUpperInvariant() == "INS_AXIALREF");

            if (tplCol != null && !string.IsNullOrEmpty(tplCol.ValueListName))
            {
                TemplateValueList tplValList = tpl.ValueLists.FirstOrDefault(t => t.Name == tplCol.ValueListName);

                if (tplValList != null)
                {
                    TemplateValueListItem tplValListItem = tplValList.Items.FirstOrDefault(t => t.Key == nodInsp.INS_AxialRef);
                    
                    if (!string.IsNullOrEmpty(tplValListItem?.InternalKey))
                    {
                        // When the internal key is not numeric, TryParse sets axialRef to 0, so
                        // the method also returns false in that case.
                        int.TryParse(tplValListItem.InternalKey, out axialRef);
                    }
                }
            }

            return axialRef == 2;
        }

        /// <summary>
        /// Delegates to the print settings; the result can be null, and the callers below check for
        /// that.
        /// </summary>
        protected JOB GetDefaultJob()
        {
            return m_printSettings.GetDefaultJob();
        }

        protected Guid GetDefaultJobId()
        {
            // Returns Guid.Empty when there is no default job, so the DefaultJob.JOB_PK variable
            // always receives a value.
            return GetDefaultJob()?.JOB_PK ?? Guid.Empty;
        }

        protected PROJECT GetProject()
        {
            // Loads the project whose PRJ_PK equals m_printSettings.ProjectID; the result is null
            // when no project matches.
            return m_printSettings.ProjectDatabase.ExecuteFunc(ctx => ctx.PROJECT.FirstOrDefault(proj => proj.PRJ_PK.Equals(m_printSettings.ProjectID)));
        }

        /// <summary>
        /// Two steps: first, the first JOBPX link for this job and participant type that has a
        /// participant reference; second, the non-deleted participants with that key from the meta
        /// database. With no link, or with a deleted participant, the result is an empty array,
        /// never null.
        /// </summary>
        protected PARTICIPANT[] GetParticipants_JOBPXS(Guid jobPK, string cType)
        {
            var jobPX = m_printSettings.ProjectDatabase.ExecuteFunc(context => context.JOBPX.FirstOrDefault(job => job.JPX_Job_FK.Equals(jobPK) &&
                                                                                                              job.JPX_Type.Equals(cType) &&
                                                                                                              job.JPX_Participant_REF != null));
            if (jobPX == null || !jobPX.JPX_Participant_REF.HasValue)
            {
                return new PARTICIPANT[0];
            }

            var participantId = jobPX.JPX_Participant_REF.Value;

            // The participant ID is copied into a local variable first, so the query built for the
            // meta database compares against a plain Guid.
            return m_printSettings.ProjectDatabase.MetaDatabase.ExecuteFunc(context => context.PARTICIPANT
                .Where(x => x.P_Deleted == null)
                .Where(x => x.P_PK.Equals(participantId))
                .ToArray());
        }

        /// <summary>
        /// A null list becomes an empty array, so the conversion always receives an array and the
        /// table is built under the given header name with the "P_" prefix.
        /// </summary>
        public DataTable GetParticipantHeader(string headerName, PARTICIPANT[] participantList)
        {
            if (participantList == null)
            {
                participantList = new PARTICIPANT[0];
            }

            return participantList.CopyEntityObjectToDataTable(headerName, ValvaRiaExtensions.ExportContext.None, "P_");
        }

        /// <summary>
        /// Builds a one-element array of an anonymous object so the project, the section and its
        /// inspection are flattened together. Their fields go into a table named tblName, filtered
        /// by the PRJ_, OBJ_, INS_ and V_ prefixes.
        /// </summary>
        protected DataTable GetSectionInspectionTable(string tblName, MainObjectType seclatType, ReportObjectAndInspection objectAndInspection)
        {
            var project = GetProject();

            var dts = new[] { new { Project = project, Section = objectAndInspection.m_section, SectionInspection = objectAndInspection.m_sectionInspection } };

            return dts.CopyEntityObjectToDataTable(tblName, ValvaRiaExtensions.ExportContext.None, "PRJ_", "OBJ_", "INS_", "V_");
        }

        /// <summary>
        /// With PrintHeaderAlwaysUseDefaultJob set, the section's own job is ignored. The fallback
        /// to the default job can return null when no default job exists, so callers must handle
        /// null.
        /// </summary>
        protected DataTable GetParticipantsSection(string cType, string tblName)
        {
            if (m_printSettings.OptGeneral.PrintHeaderAlwaysUseDefaultJob)
            {
                return GetParticipantsJob(cType, tblName);
            }

            // Try to get participant data from section.
            var tbl = GetParticipantsJob(m_objectAndInspection.SectionInspectionJobID, cType, tblName);

            // If it didn't work, use default job.
            if (tbl.Rows.Count == 0)
            {
                return GetParticipantsJob(cType, tblName);
            }

            // Return it.
            return tbl;
        }

        /// <summary>
        /// Same rules as GetParticipantsSection, but it starts from the node inspection job.
        /// </summary>
        protected DataTable GetParticipantsNode(string cType, string tblName)
        {
            if (m_printSettings.OptGeneral.PrintHeaderAlwaysUseDefaultJob)
            {
                return GetParticipantsJob(cType, tblName);
            }

            // Try to get participant data from node.
            var tbl = GetParticipantsJob(m_objectAndInspection.NodeInspectionJobID, cType, tblName);

            // If it didn't work, use default job.
            if (tbl.Rows.Count == 0)
            {
                return GetParticipantsJob(cType, tblName);
            }

            // Return it.
            return tbl;
        }

        /// <summary>
        /// Returns null, not an empty table, when there is no default job; PrepareParticipants
        /// skips a null table.
        /// </summary>
        protected DataTable GetParticipantsJob(string cType, string tblName)
        {
            var defaultJob = GetDefaultJob();

            if (defaultJob == null)
            {
                return null;
            }

            return GetParticipantsJob(defaultJob.JOB_PK, cType, tblName);
        }

        protected DataTable GetParticipantsJob(Guid jobPK, string cType, string tblName)
        {
            var pList = GetParticipants_JOBPXS(jobPK, cType);

            return GetParticipantHeader(tblName, pList);
        }

        /// <summary>
        /// Walks the inspection's observations ordered by distance and then by time counter. For
        /// each one it looks for a non-deleted media row of type CLI or SCA and returns the first
        /// file name it finds. It returns null when no observation has one.
        /// </summary>
        public string GetFirstMediaFilename(Guid insPk)
        {
            return m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
            {
                var mediaFileForThisObservation = ctx.SECOBS
                    .Where(obs => obs.OBS_Inspection_FK == insPk)
                    .OrderBy(obs => obs.OBS_Distance)
                    .ThenBy(obs => obs.OBS_TimeCtr)
                    .Select(obs => obs.OBS_PK);

                using (var enumerator = mediaFileForThisObservation.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        Guid pk = enumerator.Current;

                        // One query per observation, run inside the same context while the outer
                        // enumerator is open. When an observation has several matching media rows,
                        // no order is applied, so which one is taken depends on the database.
                        var mediaFileNameFromObs = ctx.SECOBSMM
                            .FirstOrDefault(obsmm => obsmm.OMM_Observation_FK == pk && obsmm.OMM_Deleted == null && (obsmm.OMM_Type == "CLI" || obsmm.OMM_Type == "SCA"))
                            ?.OMM_FileName;

                        if (mediaFileNameFromObs != null)
                        {
                            return mediaFileNameFromObs;
                        }
                    }
                }
                return null;
            });
        }

        /// <summary>
        /// For every observation, picks one grade from the grade fields selected for the object
        /// type. It keeps the lowest or the highest non-null value and stores that value, its
        /// display text and the catalog-entry flag on the observation.
        /// </summary>
        protected void UpdateGradeValue<T>(List<T> observations, ValvaRiaData.Interfaces.MainObjectType objectType)
            where T : IObsGradeValue
        {
            var gradeFieldsCollection = GetSelectedGradeFieldCollection(objectType);

            // Registered before the empty-list check, so the report variable exists even when
            // there are no observations.
            m_LL.Variables.Add("CustomisedVariables.PrintCatalogEntryLegend", gradeFieldsCollection.IsTakenCatalogEntry);

            if (observations.Count == 0)
            {
                return;
            }

            // The property lookup uses the runtime type of the first element. The list is
            // therefore expected to hold a single concrete type, and a field name that type lacks
            // is skipped.
            Type itemType = observations[0].GetType();
            foreach (var observation in observations)
            {
                decimal? result = null;
                string gradeValueText = null;
                
                foreach (var field in gradeFieldsCollection.SelectedGradeFields)
                {
                    var propertyInfo = itemType.GetProperty(field.Field);
                    if (propertyInfo == null)
                    {
                        continue;
                    }

                    var output = propertyInfo.GetValue(observation, null);
                    if (output == null)
                    {
                        continue;
                    }

                    // Unboxing to decimal? requires the property to hold a decimal; a boxed value
                    // of any other type makes this cast throw.
                    decimal? val2 = (decimal?)output;
                    // Keeps the first value and replaces it only by a strictly better one.
                    // Example: fields holding 3, 1 and 2 give 1 when the lowest is wanted and 3
                    // otherwise. On a tie, the earlier field's value and text are kept.
                    if (result != null &&
                        (
                            (gradeFieldsCollection.IsTakenTheLowestValue && val2 >= result) ||
                            (!gradeFieldsCollection.IsTakenTheLowestValue && val2 <= result)
                        )
                    )
                    {
                        continue;
                    }

                    result = val2;
                    gradeValueText = GetGradeValueString(field.Field, result.Value, m_printSettings);
                }

                observation.OBS_GradeFromSelectedValue = result;
                observation.OBS_GradeFromSelectedValueString = gradeValueText;
                observation.OBS_IsTakenCatalogEntry = gradeFieldsCollection.IsTakenCatalogEntry;
            }
        }

        /// <summary>
        /// Same selection as the list version, but it reads columns of a DataTable and writes three
        /// added columns; fields missing from the table or holding DBNull are skipped.
        /// </summary>
        [Obsolete("UpdateGradeValue with DataTables is deprecated, please use the version with List<> instead.")]
        protected void UpdateGradeValue(DataTable tblObservations, ValvaRiaData.Interfaces.MainObjectType objectType)
        {
            var gradeFieldsCollection = GetSelectedGradeFieldCollection(objectType);

            m_LL.Variables.Add("CustomisedVariables.PrintCatalogEntryLegend", gradeFieldsCollection.IsTakenCatalogEntry);

            // Add columns to reporting table.
            tblObservations.Columns.Add("OBS_GradeFromSelectedValue", typeof(decimal));
            // Adding the columns throws if they already exist, so this overload can run only once
            // per table.
            tblObservations.Columns.Add("OBS_GradeFromSelectedValueString", typeof(string));
            tblObservations.Columns.Add("OBS_IsTakenCatalogEntry", typeof(bool));

            foreach (DataRow obs in tblObservations.Rows)
            {
                decimal? result = null;
                string gradeValueText = null;
                foreach (var field in gradeFieldsCollection.SelectedGradeFields)
                {
                    if (obs.Table.Columns.Contains(field.Field))
                    {
                        var value = obs[field.Field];
                        if (value != DBNull.Value)
                        {
                            decimal? val2 = (decimal?)value;
                            if (result != null &&
                                (
                                    (gradeFieldsCollection.IsTakenTheLowestValue && val2 >= result) ||
                                    (!gradeFieldsCollection.IsTakenTheLowestValue && val2 <= result)
                                )
                            )
                            {
                                continue;
                            }

                            result = val2;
                            gradeValueText = GetGradeValueString(field.Field, result.Value, m_printSettings);
                        }
                    }
                }

                // A row with no usable grade gets DBNull in both value columns; the catalog-entry
                // flag is always written.
                obs["OBS_GradeFromSelectedValue"] = result.HasValue ? (object)result.Value : DBNull.Value;
                obs["OBS_GradeFromSelectedValueString"] = gradeValueText == null ? (object)DBNull.Value : gradeValueText;
                obs["OBS_IsTakenCatalogEntry"] = gradeFieldsCollection.IsTakenCatalogEntry;
            }
        }

        /// <summary>
        /// Only Section, Lateral and Node have a legend setting; any other object type throws.
        /// </summary>
        protected PrintSettings.OptionLegendOfClassification GetSelectedGradeFieldCollection(MainObjectType objectType)
        {
            switch(objectType)
            {
                case MainObjectType.Section:
                    return m_printSettings.OptLegendOfClassificationSection;
                case MainObjectType.Lateral:
                    return m_printSettings.OptLegendOfClassificationLateral;
                case MainObjectType.Node:
                    return m_printSettings.OptLegendOfClassificationNode;
                default:
                    throw new Exception("Legend type is not defined");
            }
        }

        /// <summary>
        /// Turns a grade into report text. OBS_GradeO and OBS_GradeS get an "M" or "S" prefix only
        /// when the first project row's country is "USA". Every other field goes through the
        /// template-specific remap.
        /// </summary>
        private string GetGradeValueString(string gradeField, decimal gradeValue, PrintSettings ps)
        {
            // Queried on every call, so a report with many observations runs this lookup once per
            // selected value.
            bool useMseries = ps.ProjectDatabase.ExecuteFunc(ctx =>
                ctx.PROJECT.FirstOrDefault()?.PRJ_Country
            ) == "USA";

            switch (gradeField)
            {
                case "OBS_GradeO":
                    // The "0.##" format drops trailing zeros: in a USA project, 2.50 on OBS_GradeO
                    // gives "M2.5" and 3 gives "M3"; elsewhere they give "2.5" and "3".
                    return string.Format("{0}{1:0.##}", useMseries ? "M" : string.Empty, gradeValue);
                case "OBS_GradeS":
                    return string.Format("{0}{1:0.##}", useMseries ? "S" : string.Empty, gradeValue);
                default:
                    return ChangeGradeValueForSpecificTpl($"{gradeValue:0.##}");
            }
        }

        private string ChangeGradeValueForSpecificTpl(string currentGradeValueTxt)
        {
            var template = m_printSettings.GetCurrentSectionTpl();
            // The text is remapped only when the current section template's name contains "WELLATOR".
            // Values outside 1 to 8, including fractions such as "2.5", pass through unchanged.
            if (!template.Name.Contains("WELLATOR"))
            {
                return currentGradeValueTxt;
            }

            // For example, a grade text of "3" becomes "2A" and "8" becomes "6".
            switch (currentGradeValueTxt)
            {
                case "1":
                    return "1A";
                case "2":
                    return "1B";
                case "3":
                    return "2A";
                case "4":
                    return "2B";
                case "5":
                    return "3";
                case "6":
                    return "4";
                case "7":
                    return "5";
                case "8":
                    return "6";
                default:
                    return currentGradeValueTxt;
            }
        }

        /// <summary>
        /// Hook called only in design mode, right after the data set is prepared and its RTF
        /// sanitized, before the content check.
        /// </summary>
        protected virtual void PrepareDataForDesign()
        {
        }

        /// <summary>
        /// Hook called from AddVariables after the job variables and before the project variables.
        /// </summary>
        protected virtual void AddVariablesReport()
        {
        }

        /// <summary>
        /// Hook called only for real output, after SetupProjectList and before page numbers are
        /// written, while the copied template is open.
        /// </summary>
        protected virtual void DrawDynamicItems(ProjectList projList)
        {
        }

        /// <summary>
        /// First hook in GenerateReport. It runs before m_LLMain and m_LL are created, so it must
        /// not touch m_LL.
        /// </summary>
        protected virtual void InitializeReportSettings()
        {
        }

        /// <summary>
        /// Hook for changing the opened template before dynamic items are drawn; it is not called
        /// in design mode.
        /// </summary>
        protected virtual void SetupProjectList(ProjectList projList)
        {
        }

        /// <summary>
        /// Asked after the template copy is saved. Returning false deletes the copied files, and
        /// GenerateReport then returns FailNoContent without printing.
        /// </summary>
        protected virtual bool doCreateReport()
        {
            return true;
        }

        /// <summary>
        /// Checked before dates are cleared and data is bound; false ends GenerateReport with
        /// FailNoContent.
        /// </summary>
        protected virtual bool HasContent()
        {
            return true;
        }

        /// <summary>
        /// Binds the whole data set; the data member decides which table ListLabel treats as the
        /// root.
        /// </summary>
        protected virtual void SetDataBinding()
        {
            m_LL.SetDataBinding(m_dataset, m_LLDataBindingDataMember);
        }

        public static string PageNrPrefixInspections()
        {
            return string.Empty;
        }

        /// <summary>
        /// Passed to PrintPageNumber for non-design output; the base value is the empty string from
        /// PageNrPrefixInspections.
        /// </summary>
        public virtual string PageNrPrefix()
        {
            return PageNrPrefixInspections();
        }

        /// <summary>
        /// Called only when PrintDateAndTimeFields is off, after the content check and before
        /// binding.
        /// </summary>
        protected virtual void ClearDates()
        {
            DatesClearingHelper.ClearDatesInDataSet(m_dataset);
        }

        /// <summary>
        /// Checks only string columns, and only values that begin with "{\rtf" are rewritten. Other
        /// text and DBNull values are left as they are.
        /// </summary>
        protected virtual void SanitizeRtfInDataSet()
        {
            foreach (DataTable table in m_dataset.Tables)
            {
                foreach (DataColumn column in table.Columns)
                {
                    if (column.DataType != typeof(string))
                    {
                        continue;
                    }

                    foreach (DataRow row in table.Rows)
                    {
                        var rtfText = row[column] as string;
                        if (!string.IsNullOrEmpty(rtfText) && rtfText.StartsWith(@"{\rtf"))
                        {
                            row[column] = rtfText.SanitizeNonBreakingSpaces();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Missing jobs give empty strings for the text fields and null for both dates, so every
        /// DefaultJob variable is still registered for the template.
        /// </summary>
        protected virtual void AddJobVariables()
        {
            var job = GetDefaultJob();
            m_LL.Variables.Add("DefaultJob.JOB_PK", GetDefaultJobId());
            m_LL.Variables.Add("DefaultJob.JOB_Description", job == null ? string.Empty : job.JOB_Description);
            m_LL.Variables.Add("DefaultJob.JOB_Status", job == null ? string.Empty : job.JOB_Status);
            m_LL.Variables.Add("DefaultJob.JOB_ProcessingState", job == null ? string.Empty : job.JOB_ProcessingState);
            m_LL.Variables.Add("DefaultJob.JOB_Type", job == null ? string.Empty : job.JOB_Type);
            m_LL.Variables.Add("DefaultJob.JOB_Purpose", job == null ? string.Empty : job.JOB_Purpose);
            m_LL.Variables.Add("DefaultJob.JOB_Date", job?.JOB_Date);
            m_LL.Variables.Add("DefaultJob.JOB_EndDate", job?.JOB_EndDate);
        }

        /// <summary>
        /// Fetches the participant table for one type and exposes its first row as
        /// "{tblName}.{column}" variables; a null table registers nothing.
        /// </summary>
        private void PrepareParticipants(string cType, string tblName)
        {
            var tbl = GetParticipants(cType, tblName);

            if (tbl == null)
            {
                return;
            }

            TableRowAsVariables(tblName, tbl);
        }

        /// <summary>
        /// Only the first row is used. An empty table still registers every column with an empty
        /// string, so template references resolve. Example: table "ClientHeader" with column
        /// "P_Name" gives variable "ClientHeader.P_Name".
        /// </summary>
        protected void TableRowAsVariables(string tblName, DataTable tbl)
        {
            Func<string, string> getField = s => "";

            if (tbl.Rows.Count > 0)
            {
                getField = s => tbl.Rows[0][s].ToString();
            }

            foreach (DataColumn column in tbl.Columns)
            {
                m_LL.Variables.Add($"{tblName}.{column.ColumnName}", getField(column.ColumnName));
            }
        }

        /// <summary>
        /// Registers every public property as "{tblName}.{Name}". With asString it passes text;
        /// otherwise it passes the typed value, and date and time values are blanked when that
        /// option is off, except for properties whose names start with "PRJ".
        /// </summary>
        protected void PropertiesAsVariables(string tblName, object obj, bool asString = true)
        {
            foreach (PropertyInfo propInfo in obj.GetType().GetProperties())
            {
                // A getter that throws leaves this empty string in place, so the variable is still
                // registered.
                object val = String.Empty;
                try
                {
                    val = propInfo.GetValue(obj, null);
                }
                catch (Exception) { }
                string key = tblName + "." + propInfo.Name;

                if (asString)
                {
                    // Put everything as string.
                    m_LL.Variables.Add(key, val.DataFieldToString());
                }
                else
                {
                    // Check configuration if we want to print date and datetime fields in headers.
                    if(!m_printSettings.OptGeneral.PrintDateAndTimeFields && 
                        val is DateTime &&
                        // Dont avoid date and time fields in project datacatalog.
                        !propInfo.Name.StartsWith("PRJ"))
                    {
                        // Registered as a null string rather than skipped, so templates that use
                        // the field still find it.
                        m_LL.Variables.Add(key, (string)null);
                        continue;
                    }

                    // Try to put real object.
                    switch (val)
                    {
                        case string s:
                            m_LL.Variables.Add(key, s);
                            break;
                        case decimal d:
                            m_LL.Variables.Add(key, d);
                            break;
                        case int i:
                            m_LL.Variables.Add(key, i);
                            break;
                        case Guid g:
                            m_LL.Variables.Add(key, g);
                            break;
                        case long l:
                            m_LL.Variables.Add(key, l);
                            break;
                        case bool b:
                            m_LL.Variables.Add(key, b);
                            break;
                        case DateTime dt:
                            m_LL.Variables.Add(key, dt);
                            break;
                        case null:
                            // A null value cannot match any type pattern, so it is registered as a
                            // null string.
                            m_LL.Variables.Add(key, val as string);
                            break;
                        default:
                            m_LL.Variables.Add(key, val);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the contractor, client and manager header variables from the participant types
        /// CON, CLI and MAN.
        /// </summary>
        private void PrepareParticipants()
        {
            PrepareParticipants("CON", "ContractorHeader");
            PrepareParticipants("CLI", "ClientHeader");
            PrepareParticipants("MAN", "ManagerHeader");
        }

        /// <summary>
        /// Order matters: settings and path variables first, then job variables, then the subclass
        /// hook, then project variables, so later registrations see the earlier ones.
        /// </summary>
        private void AddVariables(string reportTitle)
        {
            m_LL.Variables.Add("CustomisedVariables.PaperLetter", !m_printSettings.PaperA4);
            m_LL.Variables.Add("CustomisedVariables.CommonLogoFolderPath", Path.Combine(m_printSettings.CommonDataRoot, "Common", "Logo"));
            // A null project root becomes an empty string, which gives the relative path
            // "Misc\Logo" instead of an exception.
            m_LL.Variables.Add("CustomisedVariables.ProjectLogoFolderPath", Path.Combine(m_printSettings.ProjectRootFolder ?? "", "Misc", "Logo"));
            m_LL.Variables.Add("CustomisedVariables.CommonResourcesPath", (Path.Combine(m_printSettings.CommonResourcesPath)));
            m_LL.Variables.Add("ReportSettings.PrintHeader", m_printSettings.OptGeneral.PrintHeader);
            m_LL.Variables.Add("ReportSettings.PrintHeaderContactData", m_printSettings.OptGeneral.PrintHeaderContactData);
            m_LL.Variables.Add("ReportSettings.HeaderLogoOnTheLeft", m_printSettings.OptGeneral.LogoOnTheLeft);
            m_LL.Variables.Add("ReportSettings.Watermark", m_printSettings.OptGeneral.Watermark);
            m_LL.Variables.Add("ReportSettings.WatermarkText", m_printSettings.OptGeneral.WatermarkText);
            // Points at the standard-specific header template; with a default standard "XYZ" this
            // is "XYZ_HEADER-Default.lst" in SourceReportPath.
            m_LL.Variables.Add("CustomisedVariables.Header", Path.Combine(m_printSettings.SourceReportPath, $"{m_printSettings.DefaultSecInspStandard}_HEADER-Default.lst"));
            m_LL.Variables.Add("System.DemoMode", m_printSettings.IsDemoMode());
            m_LL.Variables.Add("Report.Title", reportTitle);

            AddJobVariables();
            AddVariablesReport();
            AddVariablesReport_Project();
        }

        /// <summary>
        /// Copies the project into a ReportProject and registers its properties with typed values,
        /// followed by the IsStrang flag.
        /// </summary>
        protected virtual void AddVariablesReport_Project()
        {
            var project = GetProject();
            PropertiesAsVariables("Project", new ReportProject().CopyProperties(project), false);
            m_LL.Variables.Add("Project.IsStrang", m_printSettings.IsStrang);
        }

        /// <summary>
        /// Moves the running preview page number forward by this file's page count and records the
        /// file in both the overall list and the per-object list.
        /// </summary>
        protected virtual void AddToPreviewFileList(PreviewFile currentPreview)
        {
            m_printSettings.OptGeneral.PreviewPageNumber += currentPreview.Count;
            m_printSettings.PreviewFilesList.Add(currentPreview.Filename);
            m_printSettings.PreviewFilesListPerObject.Add(currentPreview.Filename);
        }

        /// <summary>
        /// Runs the whole report pipeline for one template. Design mode edits the source template
        /// directly; otherwise a numbered copy is prepared, printed to a preview file or through
        /// the print path, and then deleted. It returns FailNoContent, FailNoTemplate or Success.
        /// </summary>
        public GenerateStatus GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            // Both column arrays are reset to empty before the hooks run, so columns from a
            // previous report do not carry over.
            m_printSettings.InspectionTemplateColumns = new USRCOL[0];
            m_printSettings.ProjectTemplateColumns = new USRCOL[0];
            InitializeReportSettings();
            m_LLMain = new Outputter(m_printSettings);
            m_LL = m_LLMain.LL;
            // Every return inside this block, including the early failures, disposes m_LL.
            using (m_LL)
            {
                PrepareDataSet();
                SanitizeRtfInDataSet();
                if (designTemplate)
                {
                    PrepareDataForDesign();
                }

                // Checked after the data set is prepared, so an empty report stops before any
                // template file is copied.
                if (!HasContent())
                {
                    return GenerateStatus.FailNoContent;
                }

                if (!m_printSettings.OptGeneral.PrintDateAndTimeFields)
                {
                    ClearDates();
                }

                // Fields from master tables and variables are also offered as fields, so templates
                // can use either form.
                m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
                m_LL.AddVarsToFields = true;

                SetDataBinding();
                PrepareParticipants();
                AddVariables(reportTitle);

                string sourcePath = null;
                string targetPath;
                // Taken once per call; the same number names both the copied template and the
                // preview file, so the two belong together.
                string counter = m_printSettings.nextSequenceNumber().ToString();
                using (var project = new ProjectList(m_LL))
                {
                    // Look for specific template for selected standard and use it. If not, use default template.
                    List<string> listFile = new List<string>();

                    // Outside design mode, "{standard}_{file}" is tried before the plain file
                    // name; design mode only looks at the plain name. If neither exists,
                    // sourcePath keeps the last candidate, the plain name.
                    if (!designTemplate)
                    {
                        listFile.Add($"{GetStandardName()}_");
                    }

                    listFile.Add("");

                    foreach (var item in listFile)
                    {
                        sourcePath = Path.Combine(m_printSettings.SourceReportPath, item + this.m_reportFile);
                        if (File.Exists(sourcePath)) break;
                    }
                    
                    // Example: counter 12 and template "SEC.lst" give "12_SEC.lst" in
                    // OutputReportPath.
                    targetPath = Path.Combine(m_printSettings.OutputReportPath, counter + "_" + this.m_reportFile);
                    var fileInfo = new FileInfo(sourcePath);
                    ReportTemplateFullPath = fileInfo.Name;

                    // In design mode no copy is made, so the designer opens and saves the source
                    // template itself.
                    var dstFilePath = sourcePath;

                    if (!designTemplate)
                    {
                        if (!File.Exists(sourcePath))
                        {
                            return GenerateStatus.FailNoTemplate;
                        }

                        File.Copy(sourcePath, targetPath, true);
                        dstFilePath = targetPath;
                    }

                    // The template is opened for read/write and saved, so a read-only flag, which
                    // a copy keeps from its source, is cleared first.
                    FileAttributes attribs = File.GetAttributes(dstFilePath);
                    if ((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attribs &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(dstFilePath, attribs);
                    }

                    project.Open(dstFilePath, LlDomFileMode.Open, LlDomAccessMode.ReadWrite, true);

                    m_LL.AutoProjectFile = dstFilePath;

                    combit.Reporting.Dom.Region region = project.Regions[0];
                    region.ForcePaperFormat = "True";

                    // The first region's paper is forced to one of two format codes, chosen by
                    // PaperA4.
                    region.Paper.Format = m_printSettings.PaperA4 ? "9" : "1";

                    if (!designTemplate)
                    {
                        SetupProjectList(project);

                        DrawDynamicItems(project);

                        m_LLMain.PrintPageNumber(project.Objects, PageNrPrefix());
                    }

                    // Saved and closed before printing so that ListLabel can open the file through
                    // AutoProjectFile.
                    project.Save();
                    //Close ListLabel project to release the file lock {Issue:6.SV}
                }

                if (designTemplate)
                {
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "ValvaRia VX - Report Designer - %s";
                    // The designer works on the source template with the bound data; it returns
                    // Success without printing or deleting anything.
                    m_LL.Design();
                    return GenerateStatus.Success;
                }

                // The template copy is already saved at this point, so a refusal must delete it.
                if (!doCreateReport())
                {
                    DeleteOutputReportFiles(targetPath);
                    return GenerateStatus.FailNoContent;
                }

                if (createPreview)
                {
                    string outputPreviewPath = m_printSettings.OutputPreviewPath;
                    if (!Directory.Exists(outputPreviewPath))
                    {
                        Directory.CreateDirectory(outputPreviewPath);
                    }

                    // Example: a preview start of "R" and counter 12 give "R_12.ll" in
                    // OutputPreviewPath, which is created when missing.
                    string previewFile = GetPreviewFileStart() + "_" + counter + ".ll";

                    m_LL.AutoShowSelectFile = false;
                    m_LL.AutoShowPrintOptions = false;

                    m_LL.ExportOptions.Add(LlExportOption.ExportTarget, "PRV");
                    m_LL.ExportOptions.Add(LlExportOption.ExportFile, previewFile);
                    m_LL.ExportOptions.Add(LlExportOption.ExportPath, outputPreviewPath);
                    m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "1");
                    m_LL.AutoBoxType = LlBoxType.None;
                    m_LL.Print();

                    // The options are cleared after printing so that later use of this engine does
                    // not inherit them.
                    m_LL.ExportOptions.Clear();

                    // The preview file is opened only to read its page count and name for the
                    // preview lists, and it is disposed right after.
                    using (PreviewFile currentPreview = new PreviewFile(Path.Combine(outputPreviewPath, previewFile)))
                    {
                        AddToPreviewFileList(currentPreview);
                    }
                    
                    // The numbered template copy and its companion files are removed once the
                    // preview exists.
                    DeleteOutputReportFiles(targetPath);
                }
                else
                {
                    // Print on printer
                    m_LL.AutoShowSelectFile = false;
                    m_LL.AutoShowPrintOptions = false;
                    m_LL.ExportOptions.Add(LlExportOption.ExportTarget, "PRV");
                    m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "1");
                    m_LL.AutoBoxType = LlBoxType.None;
                    m_LL.Print();

                    DeleteOutputReportFiles(targetPath);
                }
            }
            return GenerateStatus.Success;
        }

        /// <summary>
        /// A missing file is ignored; any error from the delete reaches the caller.
        /// </summary>
        public static void DeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the template copy and its companion files, then empties the whole temporary
        /// pictures folder, which also removes scaled pictures cached by ResizePicture.
        /// </summary>
        private void DeleteOutputReportFiles(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            DeleteFile(filePath);
            // Replace changes every ".lst" in the path. Example: "12_SEC.lst" gives "12_SEC.~lst",
            // "12_SEC.lsp" and "12_SEC.lsv".
            DeleteFile(filePath.Replace(".lst", ".~lst"));
            DeleteFile(filePath.Replace(".lst", ".lsp"));
            DeleteFile(filePath.Replace(".lst", ".lsv"));
            DeleteTemporaryPictures(m_printSettings);
        }

        public static void DeleteTemporaryPictures(PrintSettings printSettings)
        {
            DeleteFilesInDirectory(printSettings.TemporaryPicturesPath);
        }

        /// <summary>
        /// Only top-level files are deleted; subfolders stay, and a missing folder does nothing.
        /// </summary>
        public static void DeleteFilesInDirectory(string directoryPath)
        {
            if (System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.GetFiles(directoryPath).ForEach(DeleteFile);
            }
        }

        /// <summary>
        /// Argument order matches the m_numberFormats patterns; a pattern may ignore some
        /// arguments, such as the sequence in Full.
        /// </summary>
        private string FormatPictureKey(string format, string objNr, string inspNr, string obsNr, string pictureType, int sequenceNumber)
        {
            return string.Format(format, objNr, inspNr, obsNr, pictureType, sequenceNumber);
        }

        /// <summary>
        /// Rewrites OMM_Key on each media row when the format generates keys, with a sequence
        /// counter that starts at 1 and rises only for rewritten rows. tblInspection needs at least
        /// one row, because row 0 supplies the object and inspection numbers.
        /// </summary>
        public void UpdatePicture_OMM_Key_Field(DataTable tblInspection, DataTable tblOBSMM, PictureNumberFormat format = PictureNumberFormat.Full)
        {
            // The format arguments are {0} object, {1} inspection, {2} observation, {3} letter and
            // {4} sequence. Example: Full with 3, 1, 7 and "A" gives "3-1-7A". A format not in
            // this dictionary, such as None, leaves keyFormat null, and stored keys are kept.
            m_numberFormats.TryGetValue(format, out string keyFormat);

            int sequence = 1;
            // A null or negative sort order becomes 1 here; for example, null gives object number
            // 1.
            var objNr = tblInspection.Rows[0].Field<int?>("OBJ_SortOrder") >= 0 ? tblInspection.Rows[0].Field<int?>("OBJ_SortOrder") : 1;
            var insNr = tblInspection.Rows[0].Field<int?>("INS_SortOrder") >= 0 ? tblInspection.Rows[0].Field<int?>("INS_SortOrder") : 1;

            bool canUpdateOMM_Key = CanUpdateOMM_Key(format); //If it is necessary we will update the key to meet our needs

            foreach (DataRow row in tblOBSMM.Rows)
            {
                var obsNr = row.Field<int?>("OBS_SortOrder");

                // alphabet counter for standards without number picture key
                string alpha = (row["OMM_Type"].ToString() == "PI1") ? "A" : "B";

                // The letter is "A" for type PI1 and "B" for any other type, including CLI.
                if (canUpdateOMM_Key)
                {
                    row["OMM_Key"] = FormatPictureKey(keyFormat, objNr.ToString(), insNr.ToString(), obsNr.ToString(), alpha, sequence++);
                }
            }
        }

        /// <summary>
        /// Replaces each stored folder with the full file path when the file exists, and with null
        /// otherwise, so templates can test for a missing picture.
        /// </summary>
        public void UpdatePicture_OMM_FilePath_Field(DataTable tblOBSMM)
        {
            foreach (DataRow row in tblOBSMM.Rows)
            {
                string fileName = Path.Combine(row["OMM_FilePath"].ToString(), row["OMM_FileName"].ToString());
                row["OMM_FilePath"] = (File.Exists(fileName) ? fileName : null);
            }
        }

        /// <summary>
        /// Adds name, key and photo number columns for PIC1 and PIC2, plus CLI name and key when
        /// acceptCLI is set, then fills them from each observation's media. The columns are added
        /// unconditionally, so a table can pass through once only. tblInspection row 0 supplies the
        /// object and inspection numbers.
        /// </summary>
        public void UpdatePicture_PICx_Key_Field(DataTable tblInspection, DataTable tblOBS, bool acceptCLI, PictureNumberFormat format = PictureNumberFormat.Full)
        {
            Type type = Type.GetType("System.String");

            tblOBS.Columns.Add("OBS_PIC1_Key", type);
            tblOBS.Columns.Add("OBS_PIC2_Key", type);
            tblOBS.Columns.Add("OBS_PIC1_Name", type);
            tblOBS.Columns.Add("OBS_PIC2_Name", type);
            tblOBS.Columns.Add("OBS_PIC1_PhotoNumber", type);
            tblOBS.Columns.Add("OBS_PIC2_PhotoNumber", type);

            if (acceptCLI)
            {
                tblOBS.Columns.Add("OBS_CLI_Key", type);
                tblOBS.Columns.Add("OBS_CLI_Name", type);
            }

            bool canUpdateOMM_Key = CanUpdateOMM_Key(format);

            m_numberFormats.TryGetValue(format, out string keyFormat);

            int sequence = 1;
            int pic1Sequence = 1;
            int pic2Sequence = 1;

            // Unlike UpdatePicture_OMM_Key_Field, only a negative value becomes 1. A null sort
            // order stays null and formats as empty text, so Full with inspection 1 and
            // observation 7 gives "-1-7A".
            var objNr = tblInspection.Rows[0].Field<int?>("OBJ_SortOrder") < 0 ? 1 : tblInspection.Rows[0].Field<int?>("OBJ_SortOrder");
            var insNr = tblInspection.Rows[0].Field<int?>("INS_SortOrder") < 0 ? 1 : tblInspection.Rows[0].Field<int?>("INS_SortOrder");

            foreach (DataRow row in tblOBS.Rows)
            {
                // One query per observation. The rows are filled in the order the media files come
                // back.
                var mediaFiles = PrintingQueriesHelper.GetMediaFilesForObservation((Guid)row["OBS_PK"], m_printSettings);

                foreach (var mediaObj in mediaFiles)
                {
                    string mediaFileName = mediaObj.OMM_FileName.DataField();

                    string photoType;
                    string alpha;

                    switch (mediaObj.OMM_Type)
                    {
                        case "PI1":
                            photoType = "PIC1";
                            alpha = "A";
                            break;
                        case "PI2":
                            photoType = "PIC2";
                            alpha = "B"; //don't count old Alp-B -- keyFormat always use the new B-key
                            break;
                        case "CLI":
                            photoType = "CLI";
                            alpha = "C";

                            // CLI media are skipped entirely when acceptCLI is false, so they use
                            // no sequence number.
                            if (!acceptCLI)
                            {
                                continue;
                            }
                            break;
                        default:
                            continue;
                    }

                    var obsNr = row.Field<int?>("OBS_SortOrder");

                    string fieldPrefix = "OBS_" + photoType;

                    // Update picture name.
                    row[fieldPrefix + "_Name"] = mediaFileName;

                    // Generated keys share one sequence across PIC1, PIC2 and CLI for the whole
                    // table. Several PI1 files on one observation overwrite the same cells, and
                    // each still uses up a number.
                    row[fieldPrefix + "_Key"] = canUpdateOMM_Key ?
                        FormatPictureKey(keyFormat, objNr.ToString(), insNr.ToString(), obsNr.ToString(), alpha, sequence++) :
                        mediaObj.OMM_Key;

                    // The CLI type has no photo number column, so it gets no photo number.
                    if (photoType != "CLI")
                    {
                        // PIC1 and PIC2 keep separate running counters over the whole table.
                        // Example: PI1, PI2, PI1 across two observations give photo numbers 1, 1
                        // and 2.
                        row[fieldPrefix + "_PhotoNumber"] = photoType == "PIC1" ? pic1Sequence++ : pic2Sequence++;
                    }
                }
            }
        }

        /// <summary>
        /// None and Filename keep the stored OMM_Key; Full, Sequence and AutoNumbering generate a
        /// new key.
        /// </summary>
        public bool CanUpdateOMM_Key(PictureNumberFormat printPictureFormat)
        {
            return printPictureFormat != PictureNumberFormat.None && printPictureFormat != PictureNumberFormat.Filename;
        }

        /// <summary>
        /// Same filling as the DataTable overload, but on typed items and with the object and
        /// inspection numbers passed in. No columns are added, so this overload can be called
        /// repeatedly.
        /// </summary>
        public void UpdatePicture_PICx_Key_Field<T>(int? objNr, int? insNr, List<T> obsList, bool acceptCLI, PictureNumberFormat format = PictureNumberFormat.Full)
            where T : IPICx_Key_Field
        {
            // A format not in the dictionary, such as None, leaves keyFormat null, and stored keys
            // are kept.
            m_numberFormats.TryGetValue(format, out string keyFormat);

            int sequence = 1;
            int pic1Sequence = 1;
            int pic2Sequence = 1;

            bool canUpdateOMM_Key = CanUpdateOMM_Key(format);

            foreach (var row in obsList)
            {
                var mediaFiles = PrintingQueriesHelper.GetMediaFilesForObservation(row.OBS_PK, m_printSettings);
                foreach (var mediaObj in mediaFiles)
                {
                    string mediaFileName = mediaObj.OMM_FileName.DataField();
                    switch (mediaObj.OMM_Type)
                    {
                        case "PI1":
                            // A second PI1 file on the same observation overwrites these
                            // properties; the sequence and photo counters still move forward.
                            row.OBS_PIC1_Name = mediaFileName;
                            row.OBS_PIC1_Key = canUpdateOMM_Key ? FormatPictureKey(keyFormat, objNr.ToString(), insNr.ToString(), row.OBS_SortOrder.ToString(), "A", sequence++) : mediaObj.OMM_Key;
                            row.OBS_PIC1_PhotoNumber = pic1Sequence++;
                            break;
                        case "PI2":
                             row.OBS_PIC2_Name = mediaFileName;
                            row.OBS_PIC2_Key = canUpdateOMM_Key ? FormatPictureKey(keyFormat, objNr.ToString(), insNr.ToString(), row.OBS_SortOrder.ToString(), "B", sequence++) : mediaObj.OMM_Key;
                            row.OBS_PIC2_PhotoNumber = pic2Sequence++;

                            break;
                        case "CLI":
                            if (acceptCLI)
                            {
                                row.OBS_CLI_Name = mediaFileName;
                                // CLI keys are generated whenever the format has a pattern, even
                                // when the format is set to keep stored keys.
                                row.OBS_CLI_Key = keyFormat != null ? FormatPictureKey(keyFormat, objNr.ToString(), insNr.ToString(), row.OBS_SortOrder.ToString(), "C", sequence++) : mediaObj.OMM_Key;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reorders each block of four rows as 0, 2, 1, 3. In a final block of two, an empty row
        /// goes between them (0, empty, 1); three rows give 0, 2, 1, and one row stays alone.
        /// Example: A B C D E F gives A C B D E empty F.
        /// </summary>
        protected virtual DataTable ReorderPicturesForReport(DataTable picturesTable)
        {
            var reorderedPicturesTable = picturesTable.Clone();

            for (int count = picturesTable.Rows.Count, row = 0; (row * 4) < count; ++row)
            {
                int obsRow = 4 * row;

                reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow]);

                if (obsRow + 2 < count)
                {
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 2]);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 1]);
                }
                else if (obsRow + 1 < count)
                {
                    //Using an empty line instead of the first foto
                    AddEmptyRow(reorderedPicturesTable, picturesTable, obsRow + 1);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 1]);
                }

                if (obsRow + 3 < count)
                {
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 3]);
                }
            }

            return reorderedPicturesTable;
        }

        /// <summary>
        /// The placeholder copies OBS_PK and OBS_Inspection_FK from the given source row and has
        /// empty file name and path. The table must have all four of these columns.
        /// </summary>
        protected virtual void AddEmptyRow(DataTable reorderedPicturesTable, DataTable picturesTable, int row)
        {
            //Using an empty line instead of the first foto
            DataRow emptyRow = reorderedPicturesTable.NewRow();
            emptyRow["OBS_PK"] = picturesTable.Rows[row]["OBS_PK"];
            emptyRow["OBS_Inspection_FK"] = picturesTable.Rows[row]["OBS_Inspection_FK"];
            emptyRow["OMM_FileName"] = "";
            emptyRow["OMM_FilePath"] = "";
            reorderedPicturesTable.Rows.Add(emptyRow);
        }

        /// <summary>
        /// Reorders each block of six rows as 0, 2, 4, 1, 3, 5. A partial final block gives: five
        /// rows 0, 2, 4, 1, 3; four rows 0, 2, empty, 1, 3; three rows 0, 2, empty, 1; two rows 0,
        /// empty, empty, 1; one row 0.
        /// </summary>
        protected DataTable Reorder6PicturesForReport(DataTable picturesTable)
        {
            var reorderedPicturesTable = picturesTable.Clone();

            for (int count = picturesTable.Rows.Count, row = 0; (row * 6) < count; ++row)
            {
                int obsRow = 6 * row;

                reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow]);

                if (obsRow + 4 < count)
                {
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 2]);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 4]);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 1]);
                }
                else if (obsRow + 2 < count)
                {
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 2]);
                    //Using an empty line instead of the first foto
                    AddEmptyRow(reorderedPicturesTable, picturesTable, obsRow + 1);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 1]);
                }
                else if (obsRow + 1 < count)
                {
                    //Using an empty line instead of the 2 first fotos
                    AddEmptyRow(reorderedPicturesTable, picturesTable, obsRow + 1);
                    AddEmptyRow(reorderedPicturesTable, picturesTable, obsRow + 1);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 1]);
                }

                if (obsRow + 3 < count)
                {
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 3]);
                }

                if (obsRow + 5 < count)
                {
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 5]);
                }
            }

            return reorderedPicturesTable;
        }

        /// <summary>
        /// Reorders each block of six rows as 0, 3, 1, 4, 2, 5. A partial final block gives: five
        /// rows 0, 3, 1, 4, 2; four rows 0, 3, 1, empty, 2; three rows 0, empty, 1, empty, 2; two
        /// rows 0, empty, 1; one row 0.
        /// </summary>
        protected DataTable Reorder6PicturesForReport_Landscape(DataTable picturesTable)
        {
            var reorderedPicturesTable = picturesTable.Clone();

            for (int count = picturesTable.Rows.Count, row = 0; (row * 6) < count; ++row)
            {
                int obsRow = 6 * row;

                reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow]);

                if (obsRow + 4 < count)
                {
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 3]);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 1]);
                    
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 4]);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 2]);
                }
                else if (obsRow + 3 < count)
                {
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 3]);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 1]);
                    //Using an empty line for repetition field{col 1 row 1} }
                    AddEmptyRow(reorderedPicturesTable, picturesTable, obsRow + 1);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 2]);
                }
                else if (obsRow + 2 < count)
                {
                    //Using an empty line for repetition field{col 1 row 1} }
                    AddEmptyRow(reorderedPicturesTable, picturesTable, obsRow + 1);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 1]);
                    //Using an empty line for repetition field{col 1 row 1} }
                    AddEmptyRow(reorderedPicturesTable, picturesTable, obsRow + 1);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 2]);
                }
                else if (obsRow + 1 < count)
                {
                     //Using an empty line for repetition field{col 1 row 1} }
                    AddEmptyRow(reorderedPicturesTable, picturesTable, obsRow + 1);
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 1]);
                }

                if (obsRow + 5 < count)
                {
                    reorderedPicturesTable.ImportRow(picturesTable.Rows[obsRow + 5]);
                }
            }

            return reorderedPicturesTable;
        }

        //Image management
        public static Image ResizeImage(PrintSettings printSettings, string filePath, int width, int height, int dpi)
        {
            // Returns null only when the path lies outside the project root and the file exists.
            // Any other path goes on to scaling; a missing or unreadable file ends with the
            // placeholder image.
            if (!filePath.StartsWith(printSettings.ProjectRootFolder) && File.Exists(filePath))
            {
                return null;
            }

            try
            {
                // The original is disposed when the block ends; ScaleImage draws it into a new
                // bitmap first, so the returned image stays usable.
                using (Image im = GetGraphicsFromOriginalImage(filePath))
                {
                    if (im != null)
                    {
                        return ScaleImage(im, width, height, dpi);
                    }
                }
            }
            catch (Exception)
            {
            }

            // Reached when the file is missing or loading or scaling throws. The placeholder can
            // itself be null when its resource file does not exist.
            return GetImageMissingOrCorruptedImage(filePath);
        }

        /// <summary>
        /// Logs a warning for the requested path and returns the placeholder image from the
        /// resources folder.
        /// </summary>
        private static Image GetImageMissingOrCorruptedImage(string filePath)
        {
            var imageNotFoundPath = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath,"Symbol", "Corrupt_File_Image.jpg");
            Logger.Get<BaseReport>(TORLATIX.Core.Logs.VXComponent.Printing)
                .Warning($"File missing or corrupted: {filePath}");
            return GetGraphicsFromOriginalImage(imageNotFoundPath);
        }

        /// <summary>
        /// Compose a temporary picture file name that is garanteed unique.
        /// </summary>
        /// <returns>Resulting file name.</returns>
        public static string ComposeTemporaryPictureFileName()
        {
            // The "N" format gives 32 hexadecimal digits without hyphens, so the name is usable as
            // a file name.
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Null for a missing file; Image.FromFile keeps the file open until the image is disposed.
        /// </summary>
        private static Image GetGraphicsFromOriginalImage(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }

            return Image.FromFile(fileName, true);
        }

        private static Image ScaleImage(Image image, int width, int height, int dpi)
        {
            // Target pixels are width or height times dpi times this factor. Example: width and
            // height 50000 at 300 dpi give about 590.55 pixels; a 2000×1000 image has ratios 0.295
            // and 0.59, so it becomes 590×295.
            double dotsPerMillimeter = 3.9370078740157485e-05 * dpi;

            double ratio = Math.Min(width * dotsPerMillimeter / image.Width, height * dotsPerMillimeter / image.Height);
            // Disable upscaling.
            if (ratio > 1)
            {
                ratio = 1;
            }

            int newImageWidth = (int)(image.Width * ratio);
            int newImageHeight = (int)(image.Height * ratio);

            // The result is always 24-bit RGB with no alpha channel, whatever the source format.
            Bitmap resizedImage = new Bitmap(newImageWidth, newImageHeight, PixelFormat.Format24bppRgb);
    
            using (var graphicsResult = Graphics.FromImage(resizedImage))
            {
                graphicsResult.DrawImage(image, 0, 0, newImageWidth, newImageHeight);
            }

            return resizedImage;
        }

        /// <summary>
        /// A null image, as ResizeImage can return, writes nothing. Quality is the JPEG encoder
        /// quality setting passed as a long.
        /// </summary>
        public static void SaveImageJPG(Image image, string filePath, long quality)
        {
            if (image == null)
            {
                return;
            }

            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            image.Save(filePath, GetEncoderInfo("image/jpeg"), encoderParams);
        }

        /// <summary>
        /// Linear search through the installed encoders; returns null when none has the MIME type.
        /// </summary>
        public static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            foreach (ImageCodecInfo encoder in ImageCodecInfo.GetImageEncoders())
            {
                if (encoder.MimeType == mimeType)
                {
                    return encoder;
                }
            }

            return null;
        }

        public static string ResizePicture(PrintSettings printSettings, string fileName, int width, int height, int dpi=300, int quality=30)
        {
            // Path.Combine returns fileName unchanged when it is rooted, so this check turns away
            // an absolute path outside the project root with null.
            string filePath = Path.Combine(printSettings.ProjectRootFolder, fileName ?? string.Empty);

            if (!filePath.StartsWith(printSettings.ProjectRootFolder))
            {
                return null;
            }

            // Example: root "C:\Prj", file "Media\a.jpg", 400×300 give "~400x300~~~Media~~a.jpg".
            // Size and relative path are part of the name, so each size of each picture is cached
            // separately.
            string tempFileName = $"~{width}x{height}~{filePath.Replace(printSettings.ProjectRootFolder, "")}".Replace("\\", "~~").Replace("/", "~~");

            string resizedFilePath = Path.Combine(printSettings.TemporaryPicturesPath, tempFileName);

            // A cached copy is reused until DeleteOutputReportFiles or DeleteTemporaryPictures
            // empties the folder.
            if (System.IO.File.Exists(resizedFilePath))
            {
                return resizedFilePath;
            }

            // The cache path is returned even when ResizeImage gave null and nothing was saved, so
            // callers may get a path to a file that does not exist.
            using (Image resizedImg = BaseReport.ResizeImage(printSettings, filePath, width, height, dpi))
            {
                BaseReport.SaveImageJPG(resizedImg, resizedFilePath, quality);
                return resizedFilePath;
            }
        }
    }
}
