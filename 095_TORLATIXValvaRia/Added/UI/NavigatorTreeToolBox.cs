using System.Drawing;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// The level definitions of the program's navigator trees: which table of which database
    /// each level reads, and how a level hangs below the one above it.
    /// </summary>
    public static class NavigatorTreeToolBox
    {
        private static NavigatorTreeDataSource Level(int level, string origin, WCSchemaType schema, string table, string prefix, string parentKey = null, string criteria = null)
        {
            return new NavigatorTreeDataSource
            {
                Level = level,
                Name = table,
                DataOrigin = origin,
                DataSourceType = schema,
                TableName = table,
                KeyFieldName = prefix + "_PK",
                TextFieldName = prefix + "_Key",
                OrderFieldName = prefix + "_SortOrder",
                ParentKeyField = parentKey,
                Criteria = prefix + "_Deleted IS NULL" + (string.IsNullOrEmpty(criteria) ? "" : " AND (" + criteria + ")"),
                Font = new Font("Tahoma", 9.75f, level == 0 ? FontStyle.Bold : FontStyle.Regular),
                NextLevel = level + 1,
            };
        }

        /// <summary>Nodes of the project, each with its node inspections.</summary>
        public static NavigatorTreeDataSource[] ModelMainNodeNavigator(DatabaseType databaseType)
        {
            return new[]
            {
                Level(0, "Node", WCSchemaType.WCUSER, "NODE", "OBJ"),
                Level(1, "NodeInspection", WCSchemaType.WCUSER, "NODINSP", "INS", "INS_Node_FK"),
            };
        }

        /// <summary>The jobs of the project.</summary>
        public static NavigatorTreeDataSource[] ModelMainJobNavigator(DatabaseType databaseType)
        {
            return new[] { Level(0, "Job", WCSchemaType.WCUSER, "JOB", "JOB") };
        }

        /// <summary>The system templates, each with the catalog directories; criteria[i] narrows level i.</summary>
        public static NavigatorTreeDataSource[] ModelTemplateDirectory(DatabaseType databaseType, string[] criteria)
        {
            return new[]
            {
                Level(0, "SysTemplate", WCSchemaType.WCSYS, "SYSTPL", "TPL", null, criteria?.Length > 0 ? criteria[0] : null),
                Level(1, "CatalogDir", WCSchemaType.WCSYS, "CATDIR", "CDIR", null, criteria?.Length > 1 ? criteria[1] : null),
            };
        }

        /// <summary>
        /// The method groups of a rehabilitation catalog: the top groups (MG1, SG1) and one level
        /// of sub groups; deeper levels are added by the caller.
        /// </summary>
        public static NavigatorTreeDataSource[] ModelRehabMethods(DatabaseType databaseType)
        {
            NavigatorTreeDataSource groups = Level(0, "MethodGroup", WCSchemaType.WCSYS, "METHODGROUP", "MG", null, "MG_Type IN ('MG1', 'SG1')");
            groups.IconFieldName = "MG_Type";
            NavigatorTreeDataSource subGroups = new NavigatorTreeDataSource
            {
                Level = 1,
                Name = "Group1",
                DataOrigin = "MethodGroup",
                KeyFieldName = "PrimaryKey",
                TextFieldName = "Text",
                IconFieldName = "Type",
                OrderFieldName = "Text",
                ParentKeyField = "PrimaryKey",
                ChildFieldName = "*",
                MethodName = "TreeSubGroups",
                Font = new Font("Tahoma", 9.75f, FontStyle.Regular),
                NextLevel = 2,
            };
            return new[] { groups, subGroups };
        }
    }
}
