/*
 * Persists one rehab work order query as XML in a fixed file under the data root and evaluates it
 * against the user database. A stored query holds IF conditions and THEN/ELSE activities, and
 * ReadQuery returns it only when its catalog key and item type match the caller's.
 * ReadAndExecuteCondition joins the IF conditions into a SQL CASE expression and picks one of six
 * SELECT builders by item type and RunOnAllObjects. It runs that SQL and groups the rows by their
 * THEN/ELSE label. Each row's activities then become entries in the lists of jobs to add or remove
 * per inspection. Only one query is kept at a time, because SaveQuery overwrites the file.
 */
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ValvaRia.API.Validations;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class RehabLogicQueriesProvider
    {
        public const string QUERY_SAVE_PATH = @"Common\Config\RehabWorkOrderQuery";
        /// <summary>
        /// Labels produced by the CASE expression in every SQL builder and used as grouping keys
        /// for the result rows, so they must match the 'THEN'/'ELSE' literals in those SQL strings.
        /// </summary>
        public const string THEN_PART = "THEN";
        public const string ELSE_PART = "ELSE";
        /// <summary>
        /// Full path of the single file that every save, read and existence check in this class
        /// uses, rooted at V9DataStructure.RootFolder.
        /// </summary>
        private readonly string _querySavePath = Path.Combine(V9DataStructure.RootFolder, @"Common\Config\RehabWorkOrderQuery.xml");

        /// <summary>
        /// Replaces the whole file with the serialized query, so only the last saved query
        /// survives; I/O errors from the StreamWriter reach the caller.
        /// </summary>
        public void SaveQuery(RehabWorkOrderQueries query)
        {
            using (var writer = new StreamWriter(_querySavePath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(RehabWorkOrderQueries));
                serializer.Serialize(writer, query);
            }
        }

        public bool IsFileExists()
        {
            return File.Exists(_querySavePath);
        }

        /// <summary>
        /// Returns null without touching the file when it does not exist; otherwise it behaves
        /// exactly like ReadQuery.
        /// </summary>
        public RehabWorkOrderQueries ReadIfExists(Guid? catalogId = null, SewerItemType type = SewerItemType.Node)
        {
            if (IsFileExists())
            {
                return ReadQuery(catalogId, type);
            }

            return null;
        }

        /// <summary>
        /// Returns the stored query only if catalogId is given, the file exists, the stored
        /// CatalogPk and QueryType match, there is at least one IF condition and at least one THEN
        /// or ELSE activity. Every other case yields null, and a file that cannot be deserialized
        /// throws from the private overload.
        /// </summary>
        public RehabWorkOrderQueries ReadQuery(Guid? catalogId = null, SewerItemType type = SewerItemType.Node)
        {
            if (IsFileExists() && catalogId != null)
            {
                var query = ReadQuery();
                if (query.CatalogPk == catalogId && query.QueryType == type && query.IfCondition.Count > 0)
                {
                    if (query.ThenActivities.Count > 0 || query.ElseActivities.Count > 0)
                    {
                        return query;
                    }
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Deserializes the whole file with XmlSerializer; callers check that the file exists
        /// first.
        /// </summary>
        private RehabWorkOrderQueries ReadQuery()
        {
            using (var reader = new StreamReader(_querySavePath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(RehabWorkOrderQueries));
                return (RehabWorkOrderQueries)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Lighter check than ReadQuery: it streams the XML and looks only at the CatalogPk and
        /// QueryType attributes of the root element and at whether a non-empty IfCondition element
        /// follows. THEN/ELSE activities are not checked, so this can return true where ReadQuery
        /// returns null.
        /// </summary>
        public bool CheckExistenceOfCatalogPk(Guid desiredPk, SewerItemType type)
        {
            if (IsFileExists())
            {
                using (XmlReader reader = XmlReader.Create(_querySavePath))
                {
                    if (reader.ReadToFollowing("RehabWorkOrderQueries"))
                    {
                        // The parse result is ignored; if parsing fails catalogPk keeps its
                        // default value and the comparison still runs with it, and the same holds
                        // for queryType below.
                        Guid.TryParse(reader.GetAttribute("CatalogPk"), out Guid catalogPk);
                        if (catalogPk != desiredPk)
                        {
                            return false;
                        }

                        Enum.TryParse<SewerItemType>(reader.GetAttribute("QueryType"), out SewerItemType queryType);
                        if (queryType != type)
                        {
                            return false;
                        }

                        // if node does not exist or is empty element, IF node should not exist
                        return reader.ReadToFollowing("IfCondition") && !reader.IsEmptyElement;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Concatenates each component's SQL fragment in list order with no separator, relying on
        /// the fragments for spacing and logical operators. E.g. 'OBJ_Length &gt; 10' followed by '
        /// AND OBJ_Type = 'SEC'' gives 'OBJ_Length &gt; 10 AND OBJ_Type = 'SEC''.
        /// </summary>
        private string GetSqlConditionPart<T>(List<T> quaryPart) where T : IRehabQueryComponent
        {
            string condition = string.Empty;
            quaryPart.ForEach(c => 
            {
                condition += c.GetSqlPart();
            });

            return condition;
        }

        /// <summary>
        /// Records every generated SQL statement before it is executed.
        /// </summary>
        ILogger logger = Logger.Get<RehabLogicQueriesProvider>(VXComponent.ValvaRiaConnect);

        /// <summary>
        /// Returns null when ReadQuery finds no matching query. A non-null filteredGuids restricts
        /// the run to those object keys. type selects which stored query matches, and the query's
        /// own QueryType then picks the tables.
        /// </summary>
        public QueryConditionExecutionResult ReadAndExecuteCondition(UserDatabase userDB, Guid? catalogId = null, string[] filteredGuids = null, SewerItemType type = SewerItemType.Node)
        {
            var query = ReadIfExists(catalogId, type);
            if (query != null)
            {
                string sqlQuery = string.Empty;
                string ifPart = GetSqlConditionPart(query.IfCondition);

                // IF fields whose names start with STA come from the status table, so the builders
                // add a JOIN to SECSTAT for sections and laterals or NODSTAT for nodes on the
                // inspection key.
                var addSecStat = query.IfCondition.Any(c => c.FieldName.StartsWith("STA"));

                // Laterals are read from the SECTION table filtered by OBJ_Type 'LAT', and any
                // type other than Section or Lateral is handled as Node. With RunOnAllObjects
                // false only objects referenced by a non-deleted JOBPOS row are returned.
                if (query.QueryType == SewerItemType.Section)
                {
                    if (query.RunOnAllObjects)
                    {
                        sqlQuery = GetAllSectionsSql(ifPart, addSecStat, filteredGuids);
                    }
                    else
                    {
                        sqlQuery = GetSectionsWithRehabSql(ifPart, addSecStat, filteredGuids);
                    }
                }
                else if (query.QueryType == SewerItemType.Lateral)
                {
                    if (query.RunOnAllObjects)
                    {
                        sqlQuery = GetAllLateralsSql(ifPart, addSecStat, filteredGuids);
                    }
                    else
                    {
                        sqlQuery = GetLateralsWithRehabSql(ifPart, addSecStat, filteredGuids);
                    }
                }
                else
                {
                    if (query.RunOnAllObjects)
                    {
                        sqlQuery = GetAllNodesSql(ifPart, addSecStat, filteredGuids);
                    }
                    else
                    {
                        sqlQuery = GetNodesWithRehabSql(ifPart, addSecStat, filteredGuids);
                    }
                }

                logger.Info($"LogicQueryCommand: {sqlQuery}");
                // Each row carries object and inspection keys plus Result, the 'THEN' or 'ELSE'
                // label from the CASE expression.
                IEnumerable<QueryConditionResult> queryConditionResults = userDB.Entity.ExecuteStoreQuery<QueryConditionResult>(sqlQuery);
                // Groups rows by Result so THEN rows are paired with ThenActivities and ELSE rows
                // with ElseActivities.
                Dictionary<string, List<QueryConditionResult>> conditionResults = new Dictionary<string, List<QueryConditionResult>>();
                foreach (var condResult in queryConditionResults)
                {
                    AddItemToDictionary(conditionResults, condResult.Result, condResult);
                }

                // Both action lists are shared by all rows, so an inspection appears once per row
                // it occurs in.
                var executionResults = new QueryConditionExecutionResult();

                if (conditionResults != null)
                {
                    if (conditionResults.ContainsKey(THEN_PART))
                    {
                        foreach (var resultForSection in conditionResults[THEN_PART])
                        {
                            ProcessQueryResults(userDB, resultForSection, query.ThenActivities, executionResults.InspectionsToAddAJob, executionResults.InspectionsToRemoveAJob);
                        }
                    }

                    if (conditionResults.ContainsKey(ELSE_PART))
                    {
                        foreach (var resultForSection in conditionResults[ELSE_PART])
                        {
                            ProcessQueryResults(userDB, resultForSection, query.ElseActivities, executionResults.InspectionsToAddAJob, executionResults.InspectionsToRemoveAJob);
                        }
                    }
                }

                return executionResults;
            }

            return null;
        }

        /// <summary>
        /// For one result row, queues every ADD activity's field for the row's inspection. REMOVE
        /// values are queued only if that inspection already has a non-deleted JOBPOS whose
        /// POS_Text1 is one of them. When any one value matches, every REMOVE value is queued, not
        /// only the matched one.
        /// </summary>
        private void ProcessQueryResults(UserDatabase userDB, QueryConditionResult resultForSection, List<RehabQueryActivity> queryActivities, List<QueryResultActionItem> inspectionsToAddAJob, List<QueryResultActionItem> inspectionsToRemoveAJob)
        {
            var rehabToRemove = queryActivities.Where(a =>
                        { return a.ActivityOperator == ERehabActivity.REMOVE; }).Select(a =>
                        { return a.FieldValue; }).ToArray();

            queryActivities.Where(a =>
                    { return a.ActivityOperator == ERehabActivity.ADD; }).Select(a =>
                    { return a.Field; }).ToArray().ForEach(activity =>
                    {
                        inspectionsToAddAJob.Add(new QueryResultActionItem(activity, resultForSection));
                    });

            // Issues one database query per result row.
            if (userDB.Entity.JOBPOS.Where(jobPos => jobPos.POS_Inspection_REF == resultForSection.INS_PK && jobPos.POS_Deleted == null && rehabToRemove.Contains(jobPos.POS_Text1)).Count() > 0)
            {
                rehabToRemove.ForEach(fieldValue =>
                {
                    inspectionsToRemoveAJob.Add(new QueryResultActionItem(fieldValue, resultForSection));
                });
            }
        }

        /// <summary>
        /// Appends item to the list stored under key, creating that list on first use of the key.
        /// </summary>
        private void AddItemToDictionary<T, Y>(Dictionary<Y, List<T>> dictionary, Y key, T item)
        {
            if (dictionary.ContainsKey(key))
            {
                dictionary[key].Add(item);
            }
            else
            {
                dictionary.Add(key, new List<T> { item });
            }
        }

        /// <summary>
        /// Builds an IN clause over the keys with single quotes doubled, or returns nothing when
        /// the array is null. E.g. ["a", "b'c"] gives " AND OBJ_PK IN ('a','b''c')".
        /// </summary>
        private string GetFilterPart(string columnName, string[] filteredGuids)
        {
            if (filteredGuids == null)
            {
                return string.Empty;
            }

            return $" AND {columnName} IN ({string.Join(",", filteredGuids.Select(pk => $"'{pk?.Replace("'", "''")}'"))})";
        }

        /// <summary>
        /// E.g. JoinTable("SECSTAT", "STA_Inspection_FK", "INS_PK") gives " JOIN SECSTAT ON
        /// STA_Inspection_FK = INS_PK ", whose surrounding spaces let it sit between the FROM
        /// clause and WHERE.
        /// </summary>
        private string JoinTable(string tableToJoin, string fk, string pk)
        {
            return $" JOIN {tableToJoin} ON {fk} = {pk} ";
        }

        /// <summary>
        /// All six builders share one shape. They select object and inspection keys plus a CASE
        /// that labels each row 'THEN' when the condition holds and 'ELSE' otherwise, over
        /// non-deleted objects joined to their inspections, then add the optional status join and
        /// key filter. The condition is embedded as-is inside WHEN (...), so it must be a complete
        /// boolean expression.
        /// </summary>
        private string GetAllSectionsSql(string condition, bool addSecStat, string[] filteredGuids)
        {
            return $"SELECT OBJ_PK, INS_PK, OBJ_Type, OBJ_Length, CASE WHEN ({ condition}) THEN 'THEN' ELSE 'ELSE' END AS 'Result' FROM SECTION JOIN SECINSP ON OBJ_PK = INS_Section_FK {(addSecStat ? JoinTable("SECSTAT", "STA_Inspection_FK", "INS_PK") : string.Empty)}WHERE OBJ_Type = 'SEC' AND OBJ_Deleted IS NULL{GetFilterPart("OBJ_PK", filteredGuids)}";
        }

        /// <summary>
        /// Same as GetAllLateralsSql but limited to laterals referenced by a non-deleted JOBPOS
        /// row.
        /// </summary>
        private string GetLateralsWithRehabSql(string condition, bool addSecStat, string[] filteredGuids)
        {
            return $"SELECT OBJ_PK, INS_PK, OBJ_Type, OBJ_Length, CASE WHEN ({ condition}) THEN 'THEN' ELSE 'ELSE' END AS 'Result' FROM SECTION JOIN SECINSP ON OBJ_PK = INS_Section_FK {(addSecStat ? JoinTable("SECSTAT", "STA_Inspection_FK", "INS_PK") : string.Empty)}WHERE OBJ_Type = 'LAT' AND OBJ_Deleted IS NULL AND OBJ_PK IN (SELECT DISTINCT POS_Object_REF FROM JOBPOS WHERE POS_Deleted IS NULL){GetFilterPart("OBJ_PK", filteredGuids)}";
        }

        private string GetAllLateralsSql(string condition, bool addSecStat, string[] filteredGuids)
        {
            return $"SELECT OBJ_PK, INS_PK, OBJ_Type, OBJ_Length, CASE WHEN ({ condition}) THEN 'THEN' ELSE 'ELSE' END AS 'Result' FROM SECTION JOIN SECINSP ON OBJ_PK = INS_Section_FK {(addSecStat ? JoinTable("SECSTAT", "STA_Inspection_FK", "INS_PK") : string.Empty)}WHERE OBJ_Type = 'LAT' AND OBJ_Deleted IS NULL{GetFilterPart("OBJ_PK", filteredGuids)}";
        }

        /// <summary>
        /// Same as GetAllSectionsSql but limited to sections referenced by a non-deleted JOBPOS
        /// row.
        /// </summary>
        private string GetSectionsWithRehabSql(string condition, bool addSecStat, string[] filteredGuids)
        {
            return $"SELECT OBJ_PK, INS_PK, OBJ_Type, OBJ_Length, CASE WHEN ({ condition}) THEN 'THEN' ELSE 'ELSE' END AS 'Result' FROM SECTION JOIN SECINSP ON OBJ_PK = INS_Section_FK {(addSecStat ? JoinTable("SECSTAT", "STA_Inspection_FK", "INS_PK") : string.Empty)}WHERE OBJ_Type = 'SEC' AND OBJ_Deleted IS NULL AND OBJ_PK IN (SELECT DISTINCT POS_Object_REF FROM JOBPOS WHERE POS_Deleted IS NULL){GetFilterPart("OBJ_PK", filteredGuids)}";
        }

        /// <summary>
        /// The node builders read NODE and NODINSP, select OBJ_DepthToInvert instead of OBJ_Length
        /// and apply no OBJ_Type filter.
        /// </summary>
        private string GetNodesWithRehabSql(string condition, bool addSecStat, string[] filteredGuids)
        {
            return $"SELECT OBJ_PK, INS_PK, OBJ_Type, OBJ_DepthToInvert, CASE WHEN ({ condition}) THEN 'THEN' ELSE 'ELSE' END AS 'Result' FROM NODE JOIN NODINSP ON OBJ_PK = INS_Node_FK {(addSecStat ? JoinTable("NODSTAT", "STA_Inspection_FK", "INS_PK") : string.Empty)}WHERE OBJ_Deleted IS NULL AND OBJ_PK IN(SELECT DISTINCT POS_Object_REF FROM JOBPOS WHERE POS_Deleted IS NULL){GetFilterPart("OBJ_PK", filteredGuids)}";
        }

        /// <summary>
        /// Every non-deleted node that has an inspection, whether or not it has JOBPOS rows.
        /// </summary>
        private string GetAllNodesSql(string condition, bool addSecStat, string[] filteredGuids)
        {
            return $"SELECT OBJ_PK, INS_PK, OBJ_Type, OBJ_DepthToInvert, CASE WHEN ({ condition}) THEN 'THEN' ELSE 'ELSE' END AS 'Result' FROM NODE JOIN NODINSP ON OBJ_PK = INS_Node_FK {(addSecStat ? JoinTable("NODSTAT", "STA_Inspection_FK", "INS_PK") : string.Empty)}WHERE OBJ_Deleted IS NULL{GetFilterPart("OBJ_PK", filteredGuids)}";
        }
    }
}
