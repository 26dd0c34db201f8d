using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using System.Data.OleDb;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.Descriptor;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// Local interface to Project stuff within ValvaRia
    /// </summary>
    public partial class WCProject
    {
        /// <summary>
        /// Recomputes section keys and asset numbers; when sectionIds is given, only those sections
        /// are processed, and no deleted filter is applied to them, otherwise every section with no
        /// OBJ_Deleted value is processed. Callers pass an open context and a naming service, and
        /// the method opens the connection itself if needed.
        /// </summary>
        private static void RegenerateAutonamingKeys_Section(WCUSEREntities context, AutoNamingService autonamingService, List<Guid> sectionIds = null)
        {
            // Only nodes that are not deleted are indexed, so a section pointing at a deleted or
            // missing node gets no from/to node key or asset number.
            var nodesNamingValues = context.NODE.Where(x => x.OBJ_Deleted == null).Select(t => new
            {
                OBJ_PK = t.OBJ_PK,
                OBJ_Key = t.OBJ_Key,
                OBJ_AssetNumber = t.OBJ_AssetNumber
            }).ToDictionary(t => t.OBJ_PK);

            // The query stays deferred here and runs once in the projection below.
            var sections = sectionIds != null ? context.SECTION.Where(x => sectionIds.Contains(x.OBJ_PK))
                : context.SECTION.Where(x => x.OBJ_Deleted == null);

            var sectionNamingData = sections.Select(t => new
            {
                OBJ_PK = t.OBJ_PK,
                OBJ_Key = t.OBJ_Key,
                OBJ_Type = t.OBJ_Type,
                OBJ_PLRSuffix = t.OBJ_PLRSuffix,
                OBJ_AssetNumber = t.OBJ_AssetNumber,
                OBJ_Group = t.OBJ_Group,
                OBJ_FromNode_REF = t.OBJ_FromNode_REF,
                OBJ_ToNode_REF = t.OBJ_ToNode_REF
            }).ToDictionary(t => t.OBJ_PK);

            List<SectionAutoNamingParameters> sectionAutonamingParameters = new List<SectionAutoNamingParameters>();

            // Builds one parameter set per section, taking its own naming fields plus the key and
            // asset number of its from and to nodes.
            sectionNamingData.ForEach(t =>
            {
                var parameters = new SectionAutoNamingParameters
                {
                    SectionPk = t.Key,
                    IsLateral = t.Value.OBJ_Type == "LAT",
                    SectionKey = t.Value.OBJ_Key,
                    SectionPlrSuffix = t.Value.OBJ_PLRSuffix,
                    SectionAssetNumber = t.Value.OBJ_AssetNumber,
                    SectionObjGroup = t.Value.OBJ_Group,
                };

                if (t.Value.OBJ_FromNode_REF.HasValue && nodesNamingValues.ContainsKey(t.Value.OBJ_FromNode_REF.Value))
                {
                    var nodeSource = nodesNamingValues[t.Value.OBJ_FromNode_REF.Value];
                    parameters.FromNodeKey = nodeSource.OBJ_Key;
                    parameters.FromNodeAssetNumber = nodeSource.OBJ_AssetNumber;
                }

                if (t.Value.OBJ_ToNode_REF.HasValue && nodesNamingValues.ContainsKey(t.Value.OBJ_ToNode_REF.Value))
                {
                    var nodeSource = nodesNamingValues[t.Value.OBJ_ToNode_REF.Value];
                    parameters.ToNodeKey = nodeSource.OBJ_Key;
                    parameters.ToNodeAssetNumber = nodeSource.OBJ_AssetNumber;
                }

                // Start/end node parameters are added only when the project's auto-naming
                // configuration uses them for this section kind.
                if (AutoNaming.ProjectInstance.HasStartEndNodeReference(parameters.IsLateral))
                {
                    parameters.AddStartEndNodeParametrs(context, parameters.FromNodeKey, parameters.ToNodeKey);
                }

                sectionAutonamingParameters.Add(parameters);
            });

            // Keeps only results with a non-blank new key where the key or the asset number
            // actually differs. For example, a section keyed "S1" that gets "S1" with the same
            // asset number is dropped, so untouched rows cause no update.
            Dictionary<Guid, ObjectAutoNamingResult> sectionAutonamingResults = sectionAutonamingParameters.Select(t => new { Parameters = t, Result = autonamingService.GetName(t) })
                .Where(t => !string.IsNullOrWhiteSpace(t.Result.NewKey) && (t.Parameters.SectionKey != t.Result.NewKey || t.Parameters.SectionAssetNumber != t.Result.NewAssetNumber))
                .ToDictionary(t => t.Parameters.SectionPk, t => t.Result);

            // Nothing to write, so the connection is never opened.
            if (sectionAutonamingResults.Count == 0)
                return;

            // The original state is remembered so the finally block closes the connection only if
            // this method opened it.
            var connectionState = context.Connection.State;
            if (connectionState != ConnectionState.Open)
                context.Connection.Open();

            try
            {
            // With fewer than 5000 changes the changed sections are fetched by key in one pass.
            // Otherwise all SECTION rows are paged by primary key, 5000 at a time, and only those
            // found in the results dictionary are updated.
            int SAVE_CHUNK_SIZE = 5000;
            int currentChunk = 0;

            while (true)
            {
                IQueryable<SECTION> sections1 = null;
                // In this branch at most Count rows match, so counter stays below 5000 and the
                // loop ends after one pass.
                if (sectionAutonamingResults.Count < SAVE_CHUNK_SIZE)
                {
                    var keys = sectionAutonamingResults.Select(t => t.Key).ToList();
                    sections1 = context.SECTION.Where(t => keys.Contains(t.OBJ_PK));
                }
                else
                {
                    // A stable OrderBy is needed for Skip/Take paging. For example, 12,000 rows
                    // are read as pages of 5000, 5000 and 2000, and the short third page ends the
                    // loop. With exactly 10,000 rows, an extra empty page ends it.
                    sections1 = context.SECTION.OrderBy(t => t.OBJ_PK).Skip(currentChunk).Take(SAVE_CHUNK_SIZE);
                }

                using (var transaction = context.Connection.BeginTransaction())
                {
                    int counter = 0;
                    // All sections changed in one chunk share a single timestamp.
                    var timeStamp = DateTime.Now;
                    sections1.ForEach(t =>
                    {
                        ObjectAutoNamingResult sectionResult;
                        if (sectionAutonamingResults.TryGetValue(t.OBJ_PK, out sectionResult))
                        {
                            // The current database values are checked again, so rows that already
                            // hold the new values keep their old timestamp.
                            if (t.OBJ_Key != sectionResult.NewKey || t.OBJ_AssetNumber != sectionResult.NewAssetNumber)
                            {
                                t.OBJ_AssetNumber = sectionResult.NewAssetNumber;
                                t.OBJ_Key = sectionResult.NewKey;
                                t.OBJ_TimeStamp = timeStamp;
                            }
                        }

                        // Every row read is counted, changed or not, because the count decides
                        // whether a full page was read.
                        counter++;
                    });

                    // Each chunk is saved and committed in its own transaction, so earlier chunks
                    // stay committed if a later one fails.
                    context.SaveChanges(true);
                    transaction.Commit();

                    if (counter < SAVE_CHUNK_SIZE)
                        break;
                }

                currentChunk += SAVE_CHUNK_SIZE;
            }
            }
            finally
            {
                if (connectionState != ConnectionState.Open)
                    context.Connection.Close();
            }
        }

        /// <summary>
        /// Returns the unit of the current project as a string (e.g. "m")
        /// </summary>
        /// <returns>The unit of the project's default template, "m" if none is defined</returns>
        public string ProjectUnit()
        {
            // After the first call the cached value is returned, even if the default template
            // changes later.
            if (m_projectUnit != null)
                return m_projectUnit;

            string projectUnit = "m";

            // A project without a default template looks up Guid.Empty. If no template is found,
            // the unit stays "m".
            WCTemplate wcTemplate = TemplateCatalogProvider.GetWCTemplate(this.ThisProject.PRJ_DefTemplate_REF.HasValue ? this.ThisProject.PRJ_DefTemplate_REF.Value : Guid.Empty);

            if (wcTemplate != null)
            {
                projectUnit = wcTemplate.Unit();

                // A blank unit from the template also falls back to "m".
                projectUnit = string.IsNullOrWhiteSpace(projectUnit) ? "m" : projectUnit;
            }

            m_projectUnit = projectUnit;

            return projectUnit;
        }

        /// <summary>
        /// Handles the import of an inclination file (*.txt) populated by a KSK device
        /// </summary>
        /// <param name="filePath">The file location</param>
        /// <param name="inspectionId">The guid of the inspection</param>
        /// <remarks>Google 'KSK Dateiformat 1999' for further information</remarks>
        public void ImportInclinationFromFile(string filePath, Guid inspectionId)
        {
            // A blank path or a missing file returns without error and creates nothing.
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
                return;

            TORLATIX.Core.LOGIC.Inclination inclination = new TORLATIX.Core.LOGIC.Inclination();
            inclination.Load(filePath);

            // One SECMES measurement row of type "INC" holds the header values, and one SECMP row
            // per point references it through mesId.
            SECMES secMes = new SECMES();
            Guid mesId = Guid.NewGuid();
            secMes.MES_PK = mesId;
            secMes.MES_Inspection_FK = inspectionId;
            secMes.MES_Visa = inclination.Visa;
            secMes.MES_Method = inclination.Method;
            // The axis captions are translated texts that describe which header values each axis
            // holds.
            secMes.MES_X_Axis = Translation.Txt(CLASS_NAME, "TxtXAxis", "Start Offset/End Length/Scale Position/Unit");
            secMes.MES_X_StartRef = inclination.StartOffset;
            // The X end reference is derived from the start offset and the end length by
            // CoreLib.AddDecimal.
            secMes.MES_X_EndRef = CoreLib.AddDecimal(inclination.StartOffset, inclination.EndLength);
            secMes.MES_X_AxisFrom = inclination.ScalePosition;
            secMes.MES_X_AxisUnit = inclination.Unit;
            secMes.MES_Y_Axis = Translation.Txt(CLASS_NAME, "TxtYAxis", "Unit");
            secMes.MES_Y_AxisUnit = inclination.Unit;
            secMes.MES_Z_Axis = Translation.Txt(CLASS_NAME, "TxtZAxis", "Start-/End-/Scale-Altitude/Unit");
            secMes.MES_Z_StartRef = inclination.StartAltitude;
            secMes.MES_Z_EndRef = inclination.EndAltitude;
            secMes.MES_Z_AxisFrom = inclination.ScaleAltitude;
            secMes.MES_Z_AxisUnit = inclination.Unit;
            secMes.MES_Type = "INC";

            m_UserDatabase.Entity.SECMES.AddObject(secMes);

            // Sort order starts at 1 and follows the order of inclination.Points.
            int i = 1;

            foreach (TORLATIX.Core.LOGIC.Inclination.Point point in inclination.Points)
            {
                SECMP secMp = new SECMP();
                secMp.MP_PK = Guid.NewGuid();
                secMp.MP_Measurement_FK = mesId;
                secMp.MP_X_Value = point.m_X;
                secMp.MP_Y_Value = point.m_Y;
                secMp.MP_SortOrder = i++;

                m_UserDatabase.Entity.SECMP.AddObject(secMp);
            }

            // The measurement and all its points are saved in a single call at the end. If the
            // file has no points, only the header row is saved.
            m_UserDatabase.Entity.SaveChanges(false);
        }

        /// <summary>
        /// Does historisation for selected properties
        /// </summary>
        /// <param name="obj">Database entity, popular for type specification</param>
        /// <param name="property">Property, which changed value</param>
        /// <param name="newValue">New value</param>
        public void LogValueChange(EntityObject obj, string property, object newValue)
        {
            // A null entity or an empty property name is ignored. Entity types other than JOBPOS,
            // SECTION and NODE are also ignored.
            if (obj == null)
                return;

            if (String.IsNullOrEmpty(property))
                return;

            if (obj is JOBPOS)
            {
                // Add history for work order position status changes

                this.LogValueChange_JOBPOS((JOBPOS)obj, property, newValue);
            }
            else
                if (obj is SECTION)
                {
                    // Add history for section status changes

                    this.LogValueChange_SECTION((SECTION)obj, property, newValue);
                }
                else
                    if (obj is NODE)
                    {
                        // Add history for node status changes

                        this.LogValueChange_NODE((NODE)obj, property, newValue);
                    }
        }

        /// <summary>
        /// Does historisation for selected properties of work order positions
        /// </summary>
        /// <param name="obj">Database entity, popular for type specification</param>
        /// <param name="property">Property, which changed value</param>
        /// <param name="newValue">New value</param>
        private void LogValueChange_JOBPOS(JOBPOS obj, string property, object newValue)
        {
            // The work order and its variant are loaded on demand because both keys go into the
            // order number, e.g. job "1001" and variant "A" give "1001/A".
            if (!obj.JOBReference.IsLoaded)
                obj.JOBReference.Load();

            if (!obj.JOBVARReference.IsLoaded)
                obj.JOBVARReference.Load();

            string orderNo = string.Format("{0}/{1}", obj.JOB.JOB_Key, obj.JOBVAR.JV_Key);

            // The property name is matched without regard to case, so "pos_workstatus" also
            // matches. All other properties produce no history.
            switch (property.ToUpperInvariant())
            {
                case "POS_GAEBSTATUS":
                case "POS_WORKSTATUS":
                    JOBHIST oJobHist = new JOBHIST();

                    oJobHist.H_PK = Guid.NewGuid();

                    // The table reference marks the entry as belonging to JOBPOS, and the entry is
                    // attached to the position's work order through H_Job_FK.
                    oJobHist.H_Table_REF = DataDescriptor.Instance.GetTableId("JOBPOS");
                    oJobHist.H_Type = "MEM";
                    oJobHist.H_Job_FK = obj.POS_Job_FK;

                    // The entering date keeps only the date, while H_TimeStamp below keeps the
                    // full time.
                    oJobHist.H_EnteringDate = DateTime.Now.Date;
                    oJobHist.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;

                    oJobHist.H_ShortText = "Status changed";
                    oJobHist.H_Concerning = "StatusChange";
                    oJobHist.H_Memo = string.Format(@"{6} of work order ""{0}"" position ""{1}"" changed to ""{2}"" by ""{3}\{4}"" on computer ""{5}""", orderNo, obj.POS_Text1, newValue,
                        System.Environment.UserDomainName, System.Environment.UserName, System.Environment.MachineName, property);
                    oJobHist.H_TimeStamp = DateTime.Now;

                    this.m_UserDatabase.Entity.JOBHIST.AddObject(oJobHist);

                    // Each status change is committed right away, not batched with the caller's
                    // save.
                    this.m_UserDatabase.Commit(true);

                    break;
            }
        }

        /// <summary>
        /// Does historisation for selected properties of sections
        /// </summary>
        /// <param name="obj">Database entity, popular for type specification</param>
        /// <param name="property">Property, which changed value</param>
        /// <param name="newValue">New value</param>
        private void LogValueChange_SECTION(SECTION obj, string property, object newValue)
        {
            // Formatting through "{0}" turns a null key into an empty string in the memo.
            string sectionKey = string.Format("{0}", obj.OBJ_Key);

            switch (property.ToUpperInvariant())
            {
                case "OBJ_GAEBSTATUS":
                case "OBJ_WORKSTATUS":
                    SECHIST oSecHist = new SECHIST();

                    oSecHist.H_PK = Guid.NewGuid();
                    oSecHist.H_Section_FK = obj.OBJ_PK;
                    oSecHist.H_Type = "MEM";

                    oSecHist.H_EnteringDate = DateTime.Now.Date;
                    oSecHist.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;

                    oSecHist.H_ShortText = "Status changed";
                    oSecHist.H_Concerning = "StatusChange";
                    // This follows the work order message, with the section key in place of the
                    // order number and position text.
                    oSecHist.H_Memo = string.Format(@"{5} of section ""{0}"" changed to ""{1}"" by ""{2}\{3}"" on computer ""{4}""", sectionKey, newValue,
                        System.Environment.UserDomainName, System.Environment.UserName, System.Environment.MachineName, property);
                    oSecHist.H_TimeStamp = DateTime.Now;

                    this.m_UserDatabase.Entity.SECHIST.AddObject(oSecHist);

                    this.m_UserDatabase.Commit(true);

                    break;
            }
        }

        /// <summary>
        /// Does historisation for selected properties of nodes
        /// </summary>
        /// <param name="obj">Database entity, popular for type specification</param>
        /// <param name="property">Property, which changed value</param>
        /// <param name="newValue">New value</param>
        private void LogValueChange_NODE(NODE obj, string property, object newValue)
        {
            // As with sections, a null node key appears as an empty string.
            string nodeKey = string.Format("{0}", obj.OBJ_Key);

            switch (property.ToUpperInvariant())
            {
                case "OBJ_GAEBSTATUS":
                case "OBJ_WORKSTATUS":
                    NODHIST oNodHist = new NODHIST();

                    oNodHist.H_PK = Guid.NewGuid();
                    oNodHist.H_Node_FK = obj.OBJ_PK;

                    oNodHist.H_EnteringDate = DateTime.Now.Date;
                    oNodHist.H_PersonEntering = TORLATIXCommon.Application.CurrentUser.UserName;

                    oNodHist.H_ShortText = "Status changed";
                    oNodHist.H_Concerning = "StatusChange";
                    oNodHist.H_Memo = string.Format(@"{5} of node ""{0}"" changed to ""{1}"" by ""{2}\{3}"" on computer ""{4}""", nodeKey, newValue,
                        System.Environment.UserDomainName, System.Environment.UserName, System.Environment.MachineName, property);
                    oNodHist.H_TimeStamp = DateTime.Now;

                    this.m_UserDatabase.Entity.NODHIST.AddObject(oNodHist);

                    // As with the other history tables, the entry is committed as soon as it is
                    // added.
                    this.m_UserDatabase.Commit(true);

                    break;
            }
        }

        /// <summary>
        /// Gets all sections 
        /// </summary>
        /// <param name="filtered">indicates if visibility filter shall be applied to sections</param>
        /// <returns>all sections</returns>
        public IEnumerable<SECTION> GetSections(bool filtered = true)
        {
            // The ids are materialized to a list first so that Contains can be translated into a
            // database query over the fixed set. With an empty id list the result is empty.
            var secIds = GetSectionIds(filtered).ToList();
            // ToList runs the query inside ExecuteFunc, so callers receive loaded entities and not
            // a deferred query.
            return this.UserDatabase.ExecuteFunc(ctx => ctx.SECTION.Where(sec => secIds.Contains(sec.OBJ_PK))).ToList();
        }
    }
}
