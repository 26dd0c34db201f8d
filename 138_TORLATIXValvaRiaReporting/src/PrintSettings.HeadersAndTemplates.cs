/*
 * Supplies the data that report printing needs. It turns a section's and an inspection's node
 * orientation into a flow-direction number. It builds contractor and contact header DataTables by
 * joining participant records with contact records. It resolves an inspection's template into
 * column lists for one table or for a whole object type, reading from m_cache when it is set and
 * from the system database otherwise. GetSymbolLists reloads four sorted symbol arrays held in
 * instance fields, replacing whatever an earlier call stored.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.DrawGraph;

using System.Windows.Forms;

using TORLATIX.ValvaRia.Reporting;

using System.Runtime.CompilerServices;
using TORLATIX.Data;
using System.Data.Common;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class PrintSettings
    {
        /// <summary>
        /// Returns 0 or 1 by checking the side the inspection started from against the section's
        /// node flags. The user database resolves both keys, and the method dereferences the
        /// results without a validity check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetWaterFlowSymbolNumber(Guid secPK, Guid inspPK)
        {
            // Stays 0 whenever no branch below matches, including when every flag is null.
            int nWaterflowDirection = 0;

            Section section = this.m_commonUserDatabase.FindSectionByPK(secPK);
            SecInspection inspection = this.m_commonUserDatabase.FindSecInspectionByPK(inspPK);

            // Each nullable flag counts only when it is non-null and true, so null behaves like
            // false. The start side is checked before the end side, so an inspection flagged both
            // ways is treated as starting at the from-node.
            if (inspection.IsFromNodeStart() != null && (bool)inspection.IsFromNodeStart())
            {
                if (section.IsFromNodeUpper() != null && (bool)section.IsFromNodeUpper())
                {
                    nWaterflowDirection = 0;
                }
                else if (section.IsFromNodeLower() != null && (bool)section.IsFromNodeLower())
                {
                    // Example: IsFromNodeStart true, IsFromNodeUpper null and IsFromNodeLower true
                    // give 1. If IsFromNodeUpper were true, the result would be 0 and the lower
                    // flag would never be read.
                    nWaterflowDirection = 1;
                }
            }
            else if (inspection.IsFromNodeEnd() != null && (bool)inspection.IsFromNodeEnd())
            {
                // On the end side, the section's to-node flags decide the result in place of its
                // from-node flags, with the same upper-before-lower order.
                if (section.IsToNodeUpper() != null && (bool)section.IsToNodeUpper())
                {
                    nWaterflowDirection = 0;
                }
                else if (section.IsToNodeLower() != null && (bool)section.IsToNodeLower())
                {
                    nWaterflowDirection = 1;
                }
            }

            return nWaterflowDirection;
        }

        /// <summary>
        /// Builds a one-row HEADERCONTRACTOR table that pairs contractor participant columns (P_*)
        /// with contact columns (Cont_*). Returns null only when no branch assigns t, which happens
        /// when the project returns a non-empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetContractorHeader()
        {
            DataTable t = null;

            // The view names get the current schema prefix from GlobalizationManager, so the same
            // code reads from whichever schema is active.
            var participants = this.m_project.PARTICIPANTS(
                GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish + ".VW_CTR_PART",
                GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish + ".VW_CTR_CONT", 0, 1);

            if (participants != null)
            {
                // Three paths follow: a non-empty project list is processed per participant; an
                // empty one joins against every contact from the meta database; a null one reloads
                // participants from the user database.
                if (participants.Count() > 0)
                {
                    foreach (var participant in participants)
                    {
                        var contractor = this.m_commonUserDatabase.Cast(participant);

                        Guid pPK = contractor.Data.P_PK;

                        CONTACT[] cArray = null;

                        // Picks the contact filter. Responsible1 wins when set; Responsible2 is
                        // used only when Responsible1 is null; with neither set, all of the
                        // contractor's contacts are fetched unfiltered.
                        if (contractor.Data.P_Responsible1_REF == null)
                        {
                            if (contractor.Data.P_Responsible2_REF == null)
                            {
                                cArray = contractor.CONTACTS();
                            }
                            else
                            {
                                Guid pResponsible2PK = contractor.Data.P_Responsible2_REF.Value;
                                // The key is concatenated between quotes into the filter text,
                                // giving a clause of the form schema.VW_CTR_CONT.CONT_PK = 'key'.
                                cArray = contractor.CONTACTS(GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish +
                                    ".VW_CTR_CONT.CONT_PK = '" + pResponsible2PK + "'");
                            }
                        }
                        else
                        {
                            Guid pResponsible1PK = contractor.Data.P_Responsible1_REF.Value;
                            cArray = contractor.CONTACTS(GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish +
                                ".VW_CTR_CONT.CONT_PK = '" + pResponsible1PK + "'");
                        }

                        // The join matches a participant's P_PK against a contact's CONT_PK, not
                        // against a participant reference. It uses the full participants sequence,
                        // not just the current participant.
                        var zQuery = from p in participants
                                     join c in cArray
                                     on p.P_PK equals c.CONT_PK
                                     select new
                                     {
                                         //Contractor
                                         Company = p.P_Company,
                                         P_FirstName = p.P_FirstName,
                                         P_LastName = p.P_LastName,
                                         P_Function = p.P_Function,
                                         P_Phone = p.P_Phone,
                                         P_Fax = p.P_Fax,
                                         P_Email = p.P_Email,
                                         P_Street = p.P_Street,
                                         P_ZIP = p.P_ZIP,
                                         P_City = p.P_City,
                                         P_Country = p.P_Country,
                                         //Project Engineer
                                         Cont_Company = c.CONT_Company,
                                         Cont_FirstName = c.CONT_FirstName,
                                         Cont_LastName = c.CONT_LastName,
                                         Cont_Function = c.CONT_Function,
                                         Cont_Phone = c.CONT_Phone,
                                         Cont_Fax = c.CONT_Fax,
                                         Cont_Email = c.CONT_Email,
                                         Cont_Street = c.CONT_Street,
                                         Cont_ZIP = c.CONT_ZIP,
                                         Cont_City = c.CONT_City,
                                         Cont_Country = c.CONT_Country
                                     };

                        // Take(1) keeps at most the first joined row. Because t is reassigned on
                        // every iteration, the table built for the last participant is the one
                        // returned.
                        t = (zQuery.Take(1)).CopyEntityObjectToDataTable("HEADERCONTRACTOR",
                            new string[] { "PRJ_BEGIN", "PRJ_END" });
                    }
                }
                else
                {
                    // Reached only when the project list is empty. All contacts are loaded with an
                    // empty filter, and the join runs against that empty participant list.
                    var cArray = m_commonMetaDatabase.CONTACTS(GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish + ".VW_CTR_CONT", "");

                    var zQuery = from p in participants
                                 join c in cArray
                                 on p.P_PK equals c.CONT_PK
                                 select new
                                 {
                                     //Contractor
                                     Company = p.P_Company,
                                     P_FirstName = p.P_FirstName,
                                     P_LastName = p.P_LastName,
                                     P_Function = p.P_Function,
                                     P_Phone = p.P_Phone,
                                     P_Fax = p.P_Fax,
                                     P_Email = p.P_Email,
                                     P_Street = p.P_Street,
                                     P_ZIP = p.P_ZIP,
                                     P_City = p.P_City,
                                     P_Country = p.P_Country,
                                     //Project Engineer
                                     Cont_Company = c.CONT_Company,
                                     Cont_FirstName = c.CONT_FirstName,
                                     Cont_LastName = c.CONT_LastName,
                                     Cont_Function = c.CONT_Function,
                                     Cont_Phone = c.CONT_Phone,
                                     Cont_Fax = c.CONT_Fax,
                                     Cont_Email = c.CONT_Email,
                                     Cont_Street = c.CONT_Street,
                                     Cont_ZIP = c.CONT_ZIP,
                                     Cont_City = c.CONT_City,
                                     Cont_Country = c.CONT_Country
                                 };

                    t = (zQuery.Take(1)).CopyEntityObjectToDataTable("HEADERCONTRACTOR",
                        new string[] { "PRJ_BEGIN", "PRJ_END" });
                }
            }
            else
            {
                // Reached when the project call returned null. Participants are reloaded from the
                // user database with an empty filter, and contacts come from the meta database as
                // in the empty case.
                participants = this.m_commonUserDatabase.PARTICIPANTS(GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish +
                      ".VW_CTR_PART", "");

                var cArray = m_commonMetaDatabase.CONTACTS(GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish + ".VW_CTR_CONT", "");

                var zQuery = from p in participants
                             join c in cArray
                             on p.P_PK equals c.CONT_PK
                             select new
                             {
                                 //Contractor
                                 Company = p.P_Company,
                                 P_FirstName = p.P_FirstName,
                                 P_LastName = p.P_LastName,
                                 P_Function = p.P_Function,
                                 P_Phone = p.P_Phone,
                                 P_Fax = p.P_Fax,
                                 P_Email = p.P_Email,
                                 P_Street = p.P_Street,
                                 P_ZIP = p.P_ZIP,
                                 P_City = p.P_City,
                                 P_Country = p.P_Country,
                                 //Project Engineer
                                 Cont_Company = c.CONT_Company,
                                 Cont_FirstName = c.CONT_FirstName,
                                 Cont_LastName = c.CONT_LastName,
                                 Cont_Function = c.CONT_Function,
                                 Cont_Phone = c.CONT_Phone,
                                 Cont_Fax = c.CONT_Fax,
                                 Cont_Email = c.CONT_Email,
                                 Cont_Street = c.CONT_Street,
                                 Cont_ZIP = c.CONT_ZIP,
                                 Cont_City = c.CONT_City,
                                 Cont_Country = c.CONT_Country
                             };

                // The same one-row HEADERCONTRACTOR shape as the other paths, so callers receive
                // an identical column layout whichever branch ran.
                t = (zQuery.Take(1)).CopyEntityObjectToDataTable("HEADERCONTRACTOR",
                    new string[] { "PRJ_BEGIN", "PRJ_END" });
            }

            return t;
        }

        /// <summary>
        /// Builds a table named headerName by joining participantList with contacts whose P_REF
        /// equals the participant's P_PK. cType is not read. An empty list leaves cArray empty, so
        /// the join yields no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetContactHeader(string cType, string headerName, PARTICIPANT[] participantList)
        {
            // Only the first participant drives the contact lookup, but the join below pairs every
            // participant in the list with the contacts found.
            DataTable t = null;

            //Contact
            CONTACT[] cArray = new CONTACT[0];

            if (participantList.Length > 0)
            {
                //Check Responsible 1
                if (!String.IsNullOrEmpty(participantList[0].P_Responsible1_REF.ToString()))
                {
                    // A reference whose string form is empty counts as unset. When it is set,
                    // contacts must belong to participant 0 and also match its Responsible1 key.
                    cArray = this.m_commonUserDatabase.CONTACTS(GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish +
                        ".VW_CTR_CONT.P_REF = '" + participantList[0].P_PK + "' and " +
                        GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish + ".VW_CTR_CONT.CONT_PK = '" +
                        participantList[0].P_Responsible1_REF + "'", "");
                }
                //Check Responsible 2
                else if (!String.IsNullOrEmpty(participantList[0].P_Responsible2_REF.ToString()))
                {
                    // Same two-part filter as above, using Responsible2 when Responsible1 is
                    // unset.
                    cArray = this.m_commonUserDatabase.CONTACTS(GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish +
                        ".VW_CTR_CONT.P_REF = '" + participantList[0].P_PK + "' and " +
                        GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish + ".VW_CTR_CONT.CONT_PK = '" +
                        participantList[0].P_Responsible2_REF + "'", "");
                }
                else
                {
                    // With no responsible set, the filter matches CONT_PK to the participant's own
                    // P_PK and passes 0 and 1 as extra arguments.
                    cArray = this.m_commonUserDatabase.CONTACTS(GlobalizationManager.CurrentGlobalizationInfo.DBSchemaNameEnglish +
                         ".VW_CTR_CONT.CONT_PK = '" + participantList[0].P_PK + "'", "", 0, 1);
                }
            }

            // Each result row holds the whole participant p and contact c objects, not selected
            // columns as in GetContractorHeader. No Take(1) is applied, so every match becomes a
            // row.
            var zQuery = from p in participantList
                         join c in cArray
                         on p.P_PK equals c.P_REF
                         select new { p, c };

            t = zQuery.CopyEntityObjectToDataTable(headerName,
                new string[] { "PRJ_BEGIN", "PRJ_END" });

            return t;
        }

        /// <summary>
        /// Returns the distinct field names of the DIRECT columns that the inspection's template
        /// defines for sTableName. colList receives the matching column objects themselves,
        /// duplicates included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetTemplateFieldsPerTable(Guid inspID, string sObjectType, string sTableName,
            ref USRCOL[] colList)
        {
            Guid tPK;

            // "SC" selects a node inspection, "LS" selects an LS inspection, and any other value,
            // including null, falls through to a section inspection.
            if (sObjectType == "SC")
            {
                NodeInspection nodeInspection = this.m_commonUserDatabase.FindNodeInspectionByPK(inspID);
                // The template reference is read with .Value, so the method relies on the
                // inspection existing and carrying a template.
                tPK = nodeInspection.Data.INS_Template_REF.Value;
            }
            else if (sObjectType == "LS")
            {
                LsInspection lsInspection = this.m_commonUserDatabase.FindLsInspectionByPK(inspID);
                tPK = lsInspection.Data.INS_Template_REF.Value;
            }
            else
            {
                SecInspection secInspection = this.m_commonUserDatabase.FindSecInspectionByPK(inspID);
                tPK = secInspection.Data.INS_Template_REF.Value;
            }

            // The table name is resolved to its directory key so that columns can be matched by
            // USRCOL_TDIR_REF.
            TableDir tab = this.m_commonSystemDatabase.FindTableDirByKey(sTableName);
            Guid tablePK = tab.Data.TDIR_PK;

            USRCOL[] fArray = null;

            // m_cache, when set, supplies the template columns. Otherwise the system database
            // builds the working template, with the user database passed in as a second source.
            if (this.m_cache != null)
            {
                fArray = this.m_cache.GetTemplateUSRCOL(tPK);
            }
            else
            {
                fArray = this.m_commonSystemDatabase.GetWorkingTemplateForReports(tPK, m_commonUserDatabase);
            }

            // colList keeps every matching row. Example: two DIRECT rows for this table both named
            // DEPTH give colList two entries, while the returned array below holds DEPTH once.
            colList = (from f in fArray
                       where (f.USRCOL_DataProvider == "DIRECT") &&
                            (f.USRCOL_TDIR_REF == tablePK)
                       select f).ToArray<USRCOL>();

            // Distinct works on the field-name strings, so rows that share a name collapse to a
            // single entry.
            var zQuery = (from f in fArray
                          where (f.USRCOL_DataProvider == "DIRECT") &&
                               (f.USRCOL_TDIR_REF == tablePK)
                          select f.USRCOL_FieldName).Distinct();

            string[] strColArray = zQuery.ToArray<string>();

            return strColArray;
        }

        /// <summary>
        /// Uses the same inspection and template resolution as GetTemplateFieldsPerTable but
        /// applies no DataProvider filter. It returns every template column attached to sTableName,
        /// regardless of provider.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public USRCOL[] GetTemplatePerTable(Guid inspID, string sObjectType, string sTableName)
        {
            Guid tPK;

            if (sObjectType == "SC")
            {
                NodeInspection nodeInspection = this.m_commonUserDatabase.FindNodeInspectionByPK(inspID);
                tPK = nodeInspection.Data.INS_Template_REF.Value;
            }
            else if (sObjectType == "LS")
            {
                LsInspection lsInspection = this.m_commonUserDatabase.FindLsInspectionByPK(inspID);
                tPK = lsInspection.Data.INS_Template_REF.Value;
            }
            else
            {
                SecInspection secInspection = this.m_commonUserDatabase.FindSecInspectionByPK(inspID);
                tPK = secInspection.Data.INS_Template_REF.Value;
            }

            TableDir tab = this.m_commonSystemDatabase.FindTableDirByKey(sTableName);
            Guid tablePK = tab.Data.TDIR_PK;

            USRCOL[] fArray = null;

            if (this.m_cache != null)
            {
                fArray = this.m_cache.GetTemplateUSRCOL(tPK);
            }
            else
            {
                fArray = this.m_commonSystemDatabase.GetWorkingTemplateForReports(tPK, m_commonUserDatabase);
            }

            // Only the table key is tested, so columns from any data provider are kept, and their
            // order follows fArray.
            USRCOL[] fArray2 = (from f in fArray
                                where (f.USRCOL_TDIR_REF == tablePK)
                                select f).ToArray<USRCOL>();

            return fArray2;
        }

        /// <summary>
        /// Returns the inspection template's full column set without any table filter. Only "SC" is
        /// recognised; any other value, "LS" included, is looked up as a section inspection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public USRCOL[] GetTemplatePerObjectType(Guid inspID, string sObjectType)
        {
            // Starts as Guid.Empty and is passed on unchanged when the inspection fails
            // BaseObjects.IsValid.
            Guid tPK = Guid.Empty;

            if (sObjectType == "SC")
            {
                NodeInspection nodeInspection = this.m_commonUserDatabase.FindNodeInspectionByPK(inspID);
                // Unlike the per-table methods, this one checks validity before reading the
                // template reference.
                if (BaseObjects.IsValid(nodeInspection)) tPK = nodeInspection.Data.INS_Template_REF.Value;
            }
            else
            {
                SecInspection secInspection = this.m_commonUserDatabase.FindSecInspectionByPK(inspID);
                if (BaseObjects.IsValid(secInspection)) tPK = secInspection.Data.INS_Template_REF.Value;
            }

            USRCOL[] fArray = null;

            if (this.m_cache != null)
            {
                fArray = this.m_cache.GetTemplateUSRCOL(tPK);
            }
            else
            {
                fArray = this.m_commonSystemDatabase.GetWorkingTemplateForReports(tPK, m_commonUserDatabase);
            }

            return fArray;
        }

        /// <summary>
        /// Loads the template's working symbols and rebuilds the node and section symbol arrays.
        /// Each call replaces all four fields, so they always reflect the last template passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSymbolLists(System.Guid tplPK)
        {
            TORLATIX.ValvaRia.Business.SysTemplate sysTemplate = this.m_commonSystemDatabase.FindSysTemplateByPK(tplPK);
            // These two fields name the code field used for the default section list and for the
            // default node list.
            string obsSymbolField = sysTemplate.Data.TPL_DefaultSecSymbolField;
            string obsNodeSymbolField = sysTemplate.Data.TPL_DefaultNodSymbolField;
            TORLATIX.ValvaRia.Data.EF.USRSYMBOL[] wSymbols = this.m_commonSystemDatabase.GetWorkingSymbols(tplPK, this.m_commonUserDatabase);
            // Node symbols restricted to the template's default node code field, sorted by symbol
            // name. Any non-zero SYMB_ApplyToNode counts as applicable.
            this.m_nodeSymbolListByField = (from s in wSymbols
                                            where s.SYMB_ApplyToNode != 0 && s.SYMB_CodeField == obsNodeSymbolField
                                            orderby s.SYMB_SymbolName
                                            select s).ToArray<TORLATIX.ValvaRia.Data.EF.USRSYMBOL>();
            // Every node-applicable symbol, with no field filter, sorted by code field. This is
            // the superset of the list above.
            this.m_nodeSymbolListByObscode = (from s in wSymbols
                                              where s.SYMB_ApplyToNode != 0
                                              orderby s.SYMB_CodeField
                                              select s).ToArray<TORLATIX.ValvaRia.Data.EF.USRSYMBOL>();
            // Section counterpart of the node-by-field list: SYMB_ApplyToSec must be non-zero and
            // the code field must equal the template's default section symbol field.
            this.m_obsSymbolListByField = (from s in wSymbols
                                           where s.SYMB_ApplyToSec != 0 && s.SYMB_CodeField == obsSymbolField
                                           orderby s.SYMB_SymbolName
                                           select s).ToArray<TORLATIX.ValvaRia.Data.EF.USRSYMBOL>();
            // Every section-applicable symbol sorted by code field. Ties keep their order from
            // wSymbols, because LINQ's orderby is a stable sort.
            this.m_obsSymbolListByObscode = (from s in wSymbols
                                             where s.SYMB_ApplyToSec != 0
                                             orderby s.SYMB_CodeField
                                             select s).ToArray<TORLATIX.ValvaRia.Data.EF.USRSYMBOL>();
        }
    }
}
