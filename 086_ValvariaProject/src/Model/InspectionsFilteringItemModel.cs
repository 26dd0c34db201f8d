/*
 * Holds one row of an inspection filtering query and builds the SQL pieces for that query. Each
 * static helper takes SECINSP or NODINSP and returns join or select text for that inspection
 * table. The n1 and n2 aliases are shared between the join clause and the column list.
 */
using System;

namespace Valvaria.Project.Model
{
    public class InspectionsFilteringItemModel
    {
        /// <summary>
        /// These aliases must match between GetToNodeFromNodeJoinClause and
        /// GetSectionObjColumnNames, because the select list refers to the joined NODE rows by
        /// them.
        /// </summary>
        private const string _toNodeTableAlias = "n1";
        private const string _fromNodeTableAlias = "n2";

        public string SourceTable { get; set; }

        public Guid INS_PK { get; set; }

        public string INS_Key { get; set; }

        public DateTime? INS_StartDate { get; set; }

        public DateTime? INS_StartTime { get; set; }

        public int? INS_InspectionDir { get; set; }

        public decimal? INS_InspectedLength { get; set; }

        public long? INS_Control { get; set; }

        public Guid Parent { get; set; }

        public string Parent_Key { get; set; }
        public string DownstreamNode_KEY { get; set; }
        public string UpstreamNode_KEY { get; set; }

        public static string GetParentFkColumnName(string table)
        {
            // Only the two inspection tables are accepted; any other name throws
            // ArgumentException.
            switch (table)
            {
                case "SECINSP": return "INS_Section_FK";
                case "NODINSP": return "INS_Node_FK";
                default: throw new ArgumentException("Wrong table, should be SECINSP or NODINSP");
            }
        }

        public static string GetParentFKJoinClause(string table)
        {
            // Any table other than SECINSP maps to NODE here, but the GetParentFkColumnName call
            // below still throws for unknown names. Example: NODINSP gives JOIN NODE ON
            // NODE.OBJ_PK = INS_Node_FK.
            string parentTableName = table == "SECINSP" ? "SECTION" : "NODE";

            return $"JOIN {parentTableName} ON {parentTableName}.OBJ_PK = {GetParentFkColumnName(table)} ";
        }

        public static string GetToNodeFromNodeJoinClause(string table)
        {
            // Only section inspections join NODE twice: n1 for OBJ_ToNode_REF and n2 for
            // OBJ_FromNode_REF. Node inspections get no extra join.
            if (table == "SECINSP")
            {
                return $"JOIN NODE {_toNodeTableAlias} ON OBJ_ToNode_REF = {_toNodeTableAlias}.OBJ_PK JOIN NODE {_fromNodeTableAlias} ON OBJ_FromNode_REF = {_fromNodeTableAlias}.OBJ_PK ";
            }

            return string.Empty;
        }

        public static string GetSectionObjColumnNames(string table)
        {
            if (table == "SECINSP")
            {
                // The aliases match this class's Parent_Key, DownstreamNode_KEY and
                // UpstreamNode_KEY properties, with the to node filling DownstreamNode_KEY. Both
                // fragments end in a comma and a space, ready for more columns after them.
                return $"SECTION.OBJ_Key as Parent_Key, {_toNodeTableAlias}.OBJ_Key as DownstreamNode_KEY, {_fromNodeTableAlias}.OBJ_Key as UpstreamNode_KEY, ";
            }
            else
            {
                // Without the aliased NODE joins, OBJ_Key is left unqualified.
                return "OBJ_Key as Parent_Key, ";
            }
        }
    }
}
