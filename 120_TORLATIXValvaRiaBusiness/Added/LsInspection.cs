using System.Data.Entity.Core.Objects;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>The names LsInspection's queries and defaults are written with: its entity set, its Entity SQL texts and the inspection codes it sets.</summary>
    public sealed partial class LsInspection
    {
        /// <summary>Codes of a lateral inspection: the direction (as the inspections' INS_InspectionDir, 1 downstream, 2 upstream) and the origin a navigator row names.</summary>
        public static class INS
        {
            public enum INSDIR { DOWNSTREAM = 1, UPSTREAM = 2 }
            public enum ORG { INSPECTION = 1 }
        }

        /// <summary>Appended to the table name where a row names its table.</summary>
        private const string TABLE_POSTFIX = "";
        /// <summary>Qualified entity set name (container.set) of the lateral inspections.</summary>
        private const string TABLE_ENAME = "WCUSEREntities." + TABLE_NAME;
        private const string TABLE_SQL_SIMPLE = "SELECT VALUE T0 FROM " + TABLE_ENAME + " AS T0";
        /// <summary>Opens the sub-query that the caller closes with ")X".</summary>
        private const string TABLE_SQL_COUNTING = "SELECT VALUE X FROM (" + TABLE_SQL_SIMPLE;
        private const string TABLE_SQL_COUNT = "SELECT VALUE COUNT(0) FROM (" + TABLE_SQL_SIMPLE;

        private static ObjectSet<LSINSP> TABLE_OBJ(WCUSEREntities ent)
        {
            return ent.CreateObjectSet<LSINSP>();
        }
    }
}
