using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Data
{
    /// <summary>
    /// The schemas the program works with: their display names, their current versions and the
    /// directory of their tables.
    /// </summary>
    public static partial class ValvaRiaData
    {
        public const string VER_VERSION_COLUMN = "VER_Version";
        public const string VER_DATE_COLUMN = "VER_Date";
        public const string VER_MEMO_COLUMN = "VER_Memo";

        // column prefixes of the link tables read by name
        public const string SDX = "SDX_";
        public const string RA = "RA_";
        public const string RAX = "RAX_";
        public const string MSX = "MSX_";
        public const string MMX = "MMX_";

        /// <summary>The ending of the control columns' names (e.g. REHA_Control), which a copy of a table's rows leaves out.</summary>
        public const string CONTROL_SUFIX = "_Control";

        /// <summary>The name a schema is shown and stored under (WCUSER, WCMETA, WCSYS, WCCAT).</summary>
        public static string GetSchemaTypeDisplayByType(WCSchemaType schemaType)
        {
            switch (schemaType)
            {
                case WCSchemaType.WCUSER: return "WCUSER";
                case WCSchemaType.WCMETA: return "WCMETA";
                case WCSchemaType.WCSYS: return "WCSYS";
                case WCSchemaType.WCCAT: return "WCCAT";
                default: return schemaType.ToString();
            }
        }

        /// <summary>The schema a display name stands for; None when the text names none.</summary>
        public static WCSchemaType GetTypeBySchemaTypeDisplay(string text)
        {
            WCSchemaType schemaType;
            return Enum.TryParse(text == null ? "" : text.Trim(), true, out schemaType) ? schemaType : WCSchemaType.None;
        }

        /// <summary>The key of a table in the table directory; null for a table of no schema.</summary>
        public static Guid? GetTableId(string tableName)
        {
            TABLEDIR table = TABLES.TABLEDIRList.FirstOrDefault(t => string.Equals(t.TDIR_Key, tableName, StringComparison.OrdinalIgnoreCase));
            return table == null ? (Guid?)null : table.TDIR_PK;
        }

        public static partial class SCHEMAS
        {
            /// <summary>
            /// The schema versions this program's models have; a database of an older version gets updated. The project
            /// database's is the newest the program's own checks name (the updater's last migration is for databases below
            /// 2023.16; the merger merges none below 2023.15.2.70).
            /// </summary>
            public static SYSVER[] SCHEMAList =
            {
                new SYSVER { VER_PK = new Guid("8c1b7a8e-1f7c-4f52-9a1e-0f2c57e1a001"), VER_Type = "WCUSER", VER_Version = "2023.16.0.0", VER_Date = new DateTime(2026, 1, 1), VER_Creator = "ValvaRia", VER_Update = 0 },
                new SYSVER { VER_PK = new Guid("8c1b7a8e-1f7c-4f52-9a1e-0f2c57e1a002"), VER_Type = "WCMETA", VER_Version = "8.0.0.0", VER_Date = new DateTime(2026, 1, 1), VER_Creator = "ValvaRia", VER_Update = 0 },
                new SYSVER { VER_PK = new Guid("8c1b7a8e-1f7c-4f52-9a1e-0f2c57e1a003"), VER_Type = "WCSYS", VER_Version = "8.0.0.0", VER_Date = new DateTime(2026, 1, 1), VER_Creator = "ValvaRia", VER_Update = 0 },
                new SYSVER { VER_PK = new Guid("8c1b7a8e-1f7c-4f52-9a1e-0f2c57e1a004"), VER_Type = "WCCAT", VER_Version = "8.0.0.0", VER_Date = new DateTime(2026, 1, 1), VER_Creator = "ValvaRia", VER_Update = 0 },
            };
        }

        public static partial class PROGRAMS
        {
            /// <summary>The programs the application defines beside the PROGRAM rows of the system database (none: every program is a row).</summary>
            public static PROGRAM[] PROGRAMList = new PROGRAM[0];
        }

        public static partial class DATS
        {
            /// <summary>The data array types the application defines beside the SYSDAT rows of the system database (none: every type is a row).</summary>
            public static SYSDAT[] DATList = new SYSDAT[0];
        }

        public static partial class TABLES
        {
            /// <summary>Every table of the four schemas, keyed as in the Guid classes, in the order of the classes.</summary>
            public static readonly TABLEDIR[] TABLEDIRList = new[] { typeof(WCUSERGuid), typeof(WCMETAGuid), typeof(WCSYSGuid), typeof(WCCATGuid) }
                .SelectMany(c => c.GetFields().Select((f, i) => new TABLEDIR
                {
                    TDIR_PK = new Guid((string)f.GetValue(null)),
                    TDIR_Key = f.Name,
                    TDIR_Schema = c.Name.Substring(0, c.Name.Length - "Guid".Length),
                    TDIR_CreationOrder = i,
                    TDIR_OriginalPrefix = ColumnPrefix(f.Name),
                    TDIR_TargetPrefix = ColumnPrefix(f.Name)
                }))
                .ToArray();

            /// <summary>The prefix of a table's columns (SECTION: "OBJ_", PROJECT: "PRJ_"), read from its entity class's key column.</summary>
            private static string ColumnPrefix(string table)
            {
                var key = typeof(TABLEDIR).Assembly.GetType(typeof(TABLEDIR).Namespace + "." + table)?.GetProperties()
                    .FirstOrDefault(p => p.GetCustomAttributes(typeof(System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute), false)
                        .Cast<System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute>().Any(a => a.EntityKeyProperty));
                return key == null || key.Name.IndexOf('_') < 0 ? null : key.Name.Substring(0, key.Name.LastIndexOf('_') + 1);
            }
        }

        public static partial class CC
        {
            /// <summary>The category of the catalog editor's log entries.</summary>
            public const string LOG = "LOG";
        }
    }
}

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SYSVER
    {
        /// <summary>The schema this version row is of.</summary>
        public WCSchemaType VER_Database
        {
            get { return ValvaRiaData.GetTypeBySchemaTypeDisplay(VER_Type); }
        }
    }
}

namespace TORLATIX.ValvaRia.Data
{
    /// <summary>The general helpers of the Core, as the data library's own instance.</summary>
    internal class ValvaRiaDataLib : TORLATIX.Core.CoreLib
    {
    }
}
