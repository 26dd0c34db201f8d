using System.Drawing;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// The level definitions of the program's navigator trees: which query of which database (or
    /// of the tree's source object) each level reads, and how a level hangs below the one above it.
    /// </summary>
    public static class NavigatorTreeToolBox
    {
        private static NavigatorTreeDataSource Level(int level, string origin, WCSchemaType schema, string table, string prefix, string criteria = null)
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
                OrderFieldName = prefix + "_Key",
                Criteria = "T0." + prefix + "_Deleted IS NULL" + (string.IsNullOrEmpty(criteria) ? "" : " AND " + criteria),
                Font = new Font("Tahoma", 9.75f, level == 0 ? FontStyle.Bold : FontStyle.Regular),
                NextLevel = -1,
            };
        }

        /// <summary>The sections of the project (the document's section tree).</summary>
        public static NavigatorTreeDataSource[] ModelMainNodeNavigator(DatabaseType databaseType)
        {
            return new[] { Level(0, "Section", WCSchemaType.WCUSER, "SECTION", "OBJ") };
        }

        /// <summary>The jobs of the project.</summary>
        public static NavigatorTreeDataSource[] ModelMainJobNavigator(DatabaseType databaseType)
        {
            return new[] { Level(0, "Job", WCSchemaType.WCUSER, "JOB", "JOB") };
        }

        /// <summary>
        /// The catalog directories: level 0 holds the caller's paragraphs (one per catalog base
        /// type), level 1 the directories of a paragraph's base type, level 3 those of no base type;
        /// criteria[1] narrows the directories.
        /// </summary>
        public static NavigatorTreeDataSource[] ModelTemplateDirectory(DatabaseType databaseType, string[] criteria)
        {
            string directories = criteria?.Length > 1 ? criteria[1] : null;
            NavigatorTreeDataSource byType = Level(1, "CatalogDir", WCSchemaType.WCSYS, "CATDIR", "CDIR", directories);
            byType.ParagraphFieldName = "CDIR_BaseType";
            NavigatorTreeDataSource unassigned = Level(3, "CatalogDir", WCSchemaType.WCSYS, "CATDIR", "CDIR",
                "T0.CDIR_BaseType IS NULL" + (string.IsNullOrEmpty(directories) ? "" : " AND " + directories));
            return new[]
            {
                new NavigatorTreeDataSource { Level = 0, Name = "Paragraphs", Paragraphs = new NavigatorParagraph[0], NextLevel = 1 },
                byType,
                null,
                unassigned,
            };
        }

        /// <summary>
        /// The method groups of a rehabilitation catalog, read from the editor's own data (its
        /// TreeTopGroups and TreeSubGroups): the top groups and one level of sub groups; deeper
        /// levels are added by the caller.
        /// </summary>
        public static NavigatorTreeDataSource[] ModelRehabMethods(DatabaseType databaseType)
        {
            return new[]
            {
                new NavigatorTreeDataSource
                {
                    Level = 0, Name = "Group0", DataOrigin = "MethodGroup", DataSourceType = WCSchemaType.SourceObject, MethodName = "TreeTopGroups",
                    KeyFieldName = "MG_PK", TextFieldName = "MG_Key", IconFieldName = "MG_Type", OrderFieldName = "MG_Key",
                    Font = new Font("Tahoma", 9.75f, FontStyle.Bold), NextLevel = 1,
                },
                new NavigatorTreeDataSource
                {
                    Level = 1, Name = "Group1", DataOrigin = "MethodGroup", DataSourceType = WCSchemaType.SourceObject, MethodName = "TreeSubGroups",
                    KeyFieldName = "PrimaryKey", TextFieldName = "Text", IconFieldName = "Type", OrderFieldName = "Text",
                    ParentKeyField = "PrimaryKey", ChildFieldName = "*", Font = new Font("Tahoma", 9.75f, FontStyle.Regular), NextLevel = 2,
                },
            };
        }
    }
}
