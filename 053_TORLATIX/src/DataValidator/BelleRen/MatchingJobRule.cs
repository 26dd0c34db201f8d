/*
 * Validation rule that reports inspections whose job does not match another job for the same
 * section or node; the check is picked by casting Id to JobIdRules. Proceed is an iterator. It
 * clears _objectsDictionary and then works in one of two ways. It either yields mismatches against
 * a section's read-only inspection at once, or it fills the dictionary through
 * AddToObjectDictionary and, in a closing loop, yields every collected item whose job differs from
 * the first one stored for its object. Each query is built by a Load…Sql method into _sql, which
 * GetSqlQuery returns, and each such call is made just before the GetDataReader call it prepares.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORLATIX.Core;

namespace DataValidator.BelleRen
{
    public class MatchingJobRule : TORLATIX.ValvaRia.DataValidator.BelleRen.UniversalRule
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataValidator.BelleRen.CatchmentIdRule";
        /// <summary>
        /// Only inspections whose INS_Control equals this value exactly count as read-only in
        /// GetReadOnlyJobForSection; a value with other bits set as well does not match.
        /// </summary>
        private const short READ_ONLY_FLAG = 1024;

        private int _id;
        /// <summary>
        /// Query text set by the Load…Sql methods and returned by GetSqlQuery; every Load call
        /// overwrites it, so it holds only the latest query.
        /// </summary>
        private string _sql;
        /// <summary>
        /// Collects the inspections per object across the switch cases; it is cleared at the start
        /// of each Proceed call.
        /// </summary>
        private Dictionary<Guid, ObjectType> _objectsDictionary = new Dictionary<Guid, ObjectType>();

        public override int Id => _id;
        public override string Description { get; set; }
        public override string FailureText { get; set; }

        /// <summary>
        /// The id is both the rule's Id and the JobIdRules case Proceed runs; an id matching no
        /// case yields nothing.
        /// </summary>
        public MatchingJobRule(int id)
        {
            _id = id;
        }

        /// <summary>
        /// Because the method uses yield, none of its body, the Clear included, runs until the
        /// result is enumerated, and enumerating it a second time runs every query again.
        /// </summary>
        public override IEnumerable<TORLATIX.ValvaRia.DataValidator.BelleRen.UniversalValidationResult> Proceed(IDbConnection dbConnection, Guid? inspPk)
        {
            Dictionary<Guid, string> objects = null;
            _objectsDictionary.Clear();
            switch ((JobIdRules)_id)
            {
                // Each non-deleted section that has a read-only inspection has every inspection
                // with a different job reported directly, and sections without one are skipped.
                // This case leaves the dictionary empty, so the closing loop adds nothing.
                case JobIdRules.SameAsReadOnlyInspection:
                    objects = GetObjects(dbConnection);
                    foreach (KeyValuePair<Guid, string> item in objects)
                    {
                        Guid readOnlyJob = GetReadOnlyJob(dbConnection, item.Key);
                        if (readOnlyJob == Guid.Empty)
                            continue;

                        LoadGetSectionJobsBySectionSql(item.Key);
                        // The reader is used inside the loop and disposed at the end of each section.
                        using (IDataReader reader = GetDataReader(dbConnection))
                        while (reader.Read())
                        {
                            // Column 2 is INS_Job_FK; the read-only inspection carries that same
                            // job, so it is never reported itself.
                            if (readOnlyJob != reader.GetGuid(2))
                            {
                                yield return new TORLATIX.ValvaRia.DataValidator.BelleRen.UniversalValidationResult()
                                {
                                    MainObjectPK = item.Key,
                                    MainObjectText = PrepareSectionText(item.Value, reader.GetString(0), reader.GetString(1)),                                    
                                    RuleId = this.Id,
                                    RuleFauilureText = this.FailureText
                                };
                            }
                        }
                    }
                    break;
                // Covers exactly the sections the first case skips, those with no read-only
                // inspection: all their inspections are collected per section and compared in the
                // closing loop.
                case JobIdRules.SameAsOtherIspections:
                    objects = GetObjects(dbConnection);
                    foreach (KeyValuePair<Guid, string> item in objects)
                    {
                        if (GetReadOnlyJob(dbConnection, item.Key) != Guid.Empty)
                            continue;

                        LoadGetSectionJobsBySectionSql(item.Key);
                        using (IDataReader reader = GetDataReader(dbConnection))
                        while (reader.Read())
                        {
                            // Items keep reader order, and this query has no ORDER BY, so which
                            // inspection ends up first and serves as the reference depends on the
                            // database.
                            AddToObjectDictionary(item.Value, reader.GetString(0), reader.GetString(1), item.Key, reader.GetGuid(2), true);
                        }
                    }       
                    break;
                // Both node cases group the inspections of each node reached through the named
                // section column: the UpNode case uses OBJ_FromNode_REF and the DownNode case uses
                // OBJ_ToNode_REF.
                case JobIdRules.AtLeastOneDoesNotMatch_UpNode:
                    ProcessNode(dbConnection, "OBJ_FromNode_REF");
                    break;
                case JobIdRules.AtLeastOneDoesNotMatch_DownNode:
                    ProcessNode(dbConnection, "OBJ_ToNode_REF");
                    break;
            }

            // Objects with a single item are never reported. Otherwise each item is compared with
            // the first item of its list. With jobs A, A, B only the B item is reported, while
            // with B, A, A both A items are, because the first item is the reference.
            foreach (KeyValuePair<Guid, ObjectType> match in _objectsDictionary)
            {
                if (match.Value.Items.Count > 1)
                {
                    foreach (InspectionJobItem matchedItem in match.Value.Items)
                    {
                        if (matchedItem.JOB_PK != match.Value.Items[0].JOB_PK)
                        {
                            yield return new TORLATIX.ValvaRia.DataValidator.BelleRen.UniversalValidationResult()
                            {
                                MainObjectPK = match.Key,
                                MainObjectText = match.Value.Section
                                                    ? PrepareSectionText(matchedItem.OBJ_Key, matchedItem.INS_Key, matchedItem.JOB_Key)
                                                    : PrepareNodeText(matchedItem.OBJ_Key, matchedItem.INS_Key, matchedItem.JOB_Key),
                                RuleId = this.Id,
                                RuleFauilureText = this.FailureText
                            };
                        }
                    }                        
                }
            }
        }

        /// <summary>
        /// Rows come sorted by JOB_Key, so the first item per node, the reference in the closing
        /// loop, has the lowest job key in that order. The join repeats each node inspection once
        /// per matching section, so a node that two sections point to stores each of its
        /// inspections twice.
        /// </summary>
        private void ProcessNode(IDbConnection dbConnection, string refToNode)
        {
            LoadGetNodeJobsSql(refToNode);
            using (IDataReader reader = GetDataReader(dbConnection))
            while (reader.Read())
            {
                // Column 3 is the section's node reference, used as the object key, and column 5 is the
                // job. The three key columns come in order NODE.OBJ_Key, INS_Key and JOB_Key.
                AddToObjectDictionary(reader.GetString(0), reader.GetString(1), reader.GetString(2),
                    reader.GetGuid(3), reader.GetGuid(5), false);
            }
        }

        /// <summary>
        /// ExecuteScalar gives the first column of the first row, so with several read-only
        /// inspections only one job is used. No row gives null, which becomes Guid.Empty, meaning
        /// the section has no read-only inspection.
        /// </summary>
        private Guid GetReadOnlyJob(IDbConnection dbConnection, Guid sectionKey)
        {
            using (IDbCommand cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = this.GetReadOnlyJobForSection(sectionKey);
                object result = cmd.ExecuteScalar();
                return (result == null) ? System.Guid.Empty : (Guid) result;
            }
        }

        /// <summary>
        /// The first item stored for a key fixes the object's Section flag and its reference job;
        /// later items for the same key are appended whatever isSection they pass.
        /// </summary>
        private void AddToObjectDictionary(string objKey, string insKey, string jobKey, Guid objectPk, Guid jobPk, bool isSection)
        {
            InspectionJobItem jobInfo = new InspectionJobItem(objKey, insKey, jobKey, jobPk);
            if (_objectsDictionary.ContainsKey(objectPk))
            {
                _objectsDictionary[objectPk].Items.Add(jobInfo);                
            }
            else
            {
                ObjectType objItem = new ObjectType(isSection);
                objItem.Items.Add(jobInfo);
                _objectsDictionary.Add(objectPk, objItem);
            }
        }

        /// <summary>
        /// Without nodeType the keys are section primary keys and the values are their OBJ_Key;
        /// Dictionary.Add throws ArgumentException if a key repeats.
        /// </summary>
        private Dictionary<Guid,string> GetObjects(IDbConnection dbConnection, string nodeType = null)
        {
            if (String.IsNullOrEmpty(nodeType))
            {
                LoadGetSectionsSql();
            }
            else
            {
                LoadGetNodesSql(nodeType);
            }
            Dictionary<Guid, string> sections = new Dictionary<Guid, string>();
            using (IDataReader reader = GetDataReader(dbConnection))
            {
                while (reader.Read())
                {
                    sections.Add(reader.GetGuid(0), reader.GetString(1));
                }
            }
            return sections;
        }

        /// <summary>
        /// The default pattern puts the inspection key ({1}) before the section key ({0}), so the
        /// arguments stay in the order section, inspection, job.
        /// </summary>
        private string PrepareSectionText(string sectionKey, string insKey, string jobKey)
        {
            return Translation.Txt(CLASS_NAME, "sectionObjectLabel", "Inspection: {1}, Section: {0} , Job: {2}"
                                                           , sectionKey, insKey, jobKey);
        }

        /// <summary>
        /// Same layout as PrepareSectionText, with Node in place of Section.
        /// </summary>
        private string PrepareNodeText(string nodeKey, string insKey, string jobKey)
        {
            return Translation.Txt(CLASS_NAME, "nodeObjectLabel", "Inspection: {1}, Node: {0} , Job: {2}"
                                                           , nodeKey, insKey, jobKey);
        }

        private void LoadGetSectionsSql()
        {
            _sql = "SELECT OBJ_PK, OBJ_Key " +
                       "FROM SECTION " +
                       "WHERE OBJ_Deleted IS NULL";
        }

        /// <summary>
        /// nodeType is placed into the SELECT list as a column name, so the dictionary key becomes
        /// that section column instead of OBJ_PK.
        /// </summary>
        private void LoadGetNodesSql(string nodeType)
        {
            _sql = $"SELECT {nodeType}, OBJ_Key " +
                       "FROM SECTION " +
                       "WHERE OBJ_Deleted IS NULL";
        }


        /// <summary>
        /// Columns come back as INS_Key, JOB_Key, INS_Job_FK, and both section cases in Proceed
        /// read them by these positions. The inner JOIN leaves out inspections that have no
        /// matching job row.
        /// </summary>
        private void LoadGetSectionJobsBySectionSql(Guid sectionPk)
        {
            _sql = "SELECT INS_Key, JOB_Key, INS_Job_FK " +
                       "FROM SECINSP " +
                           "JOIN JOB on INS_Job_FK = JOB_PK " +
                       $"WHERE INS_Section_FK = '{sectionPk}' " +
                           "AND INS_Deleted IS NULL";
        }

        /// <summary>
        /// Columns 0 to 5 are NODE.OBJ_Key, INS_Key, JOB_Key, the section's node column,
        /// SECTION.OBJ_Key and INS_Job_FK, read by position in ProcessNode. Deleted sections,
        /// inspections and jobs are left out.
        /// </summary>
        private void LoadGetNodeJobsSql(string nodeType)
        {
            _sql = "SELECT NODE.OBJ_Key, INS_Key, JOB_Key, " +
                              $"SECTION.{nodeType}, SECTION.OBJ_Key, INS_Job_FK " +
                       "FROM NODE " +
                          "JOIN NODINSP on NODE.OBJ_PK = INS_Node_FK " +
                          "JOIN JOB on JOB_PK = INS_Job_FK " +
                          $"JOIN SECTION on NODE.OBJ_PK = SECTION.{nodeType} " +
                       "WHERE SECTION.OBJ_Deleted IS NULL " +
                          "AND INS_Deleted IS NULL " + 
                          "AND JOB_Deleted IS NULL " + 
                       "ORDER BY JOB_Key";    
        }

        /// <summary>
        /// Unlike the Load methods, this returns the text instead of storing it in _sql, so running
        /// it never replaces a query waiting in _sql.
        /// </summary>
        private string GetReadOnlyJobForSection(Guid sectionPk)
        {
            return "SELECT INS_Job_FK " + 
                       "FROM SECINSP " +
                       $"WHERE INS_Control = {READ_ONLY_FLAG} " +
                          $"AND INS_Section_FK = '{sectionPk}' " +
                          "AND INS_Deleted IS NULL";
        }

        /// <summary>
        /// Hands back whatever the last Load…Sql call stored; it is null before any such call.
        /// </summary>
        protected override string GetSqlQuery()
        {
            return _sql;
        }
    }
}
