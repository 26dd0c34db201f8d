using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Business
{
    public partial class BaseObjects
    {
        /// <summary>The alias of the queried table in the classes' Entity SQL (criteria and order-by fragments: "T0.column").</summary>
        public const string T0 = "T0";

        /// <summary>The time stamp under the name of the generic object columns (a field name the classes' indexers accept as well as their own).</summary>
        public const string OBJECT_TIMESTAMP = "OBJECT_TimeStamp";

        /// <summary>Participants of this lateral record (its LSPX links), each with the role it has here, as S_PARTICIPANTS does for sections.</summary>
        protected TORLATIX.ValvaRia.Data.EF.PARTICIPANT[] L_PARTICIPANTS(string criteria, string orderBy, int skip, int take)
        {
            if (OnSelectCallBack != null)
            {
                var lsPx = (TORLATIX.ValvaRia.Data.EF.LSPX[])OnSelectCallBack(typeof(LsPX), "(" + ESQL.EqualGUID("OPX_TableDir_REF") + " '" + NameGuid.ToString() + "') AND (" + ESQL.EqualGUID("OPX_Record_REF") + " '" + PrimaryKey.ToString() + "')", "", 0, 0);
                if (lsPx.Length > 0)
                {
                    string c = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
                    foreach (var r in lsPx)
                        c += "(" + ESQL.EqualGUID("P_PK") + " '" + r.OPX_Participant_REF.ToString() + "') OR ";
                    c = c.Substring(0, c.Length - 3);
                    if (!string.IsNullOrEmpty(criteria))
                        c += ")";
                    var participants = (TORLATIX.ValvaRia.Data.EF.PARTICIPANT[])OnSelectCallBack(typeof(Participant), c, orderBy, skip, take);
                    if (participants != null)
                        foreach (var p in participants)
                            p.V_P_AsType = lsPx.Where(r => r.OPX_Participant_REF == p.P_PK).Select(r => r.OPX_Type).FirstOrDefault();
                    return participants;
                }
            }
            return null;
        }

        /// <summary>Links a participant to this lateral record under a role (a new LSPX), as S_AddParticipantAs does for sections.</summary>
        protected LsPX L_AddParticipantAs(Participant participant, string asType)
        {
            if (OnNewCallBack != null && IsValid(participant))
                return (LsPX)OnNewCallBack(typeof(LsPX), "", this.NameGuid, this.PrimaryKey, participant.PrimaryKey, asType, true);
            return null;
        }

        /// <summary>Bits of the options of Delete (the values BaseCode.Delete tests: 1 force the undo path, 2 recurse, 8 called from the parent).</summary>
        [System.Flags]
        public enum DeleteOptions
        {
            ForceDeleteUndo = 0x0001,
            Recurse = 0x0002,
            FromParent = 0x0008,
            /// <summary>The first bit under the name the lateral and UDV classes test (force the undo path).</summary>
            Force = ForceDeleteUndo,
            /// <summary>Check the references of other objects before deleting (tested, with nothing done yet, by LsHistory).</summary>
            CheckReferences = 0x0004,
            /// <summary>Delete by a conditional SQL statement (tested, with nothing done yet, by NodeUdc).</summary>
            ConditionalDeletionSQL = 0x0010
        }

        /// <summary>The primary key column (T0.column) of a business class's entity, found from its TABLE_NAME; the order paged reads default to.</summary>
        public static string PrimaryKeyField(System.Type businessType)
        {
            var table = businessType.GetField("TABLE_NAME")?.GetValue(null) as string;
            var entity = table == null ? null : typeof(TORLATIX.ValvaRia.Data.EF.WCUSEREntities).Assembly.GetType("TORLATIX.ValvaRia.Data.EF." + table);
            var key = entity?.GetProperties().FirstOrDefault(p => p.GetCustomAttributes(typeof(System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute), false)
                .Cast<System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute>().Any(a => a.EntityKeyProperty));
            return key == null ? null : T0 + "." + key.Name;
        }

        /// <summary>Bits of the options handed to OnNewCallBack: create in the parent's context, as an independent object.</summary>
        [System.Flags]
        public enum NewOptions
        {
            ParentContext = 0x0001,
            Independent = 0x0002
        }
    }
}

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// obj.IsFound() and obj.IsValid() as the program calls them on business objects: extension methods, so a
    /// null object (a record not read) is neither found nor valid instead of throwing. In the namespace that the
    /// callers' namespaces enclose or import.
    /// </summary>
    public static class BusinessObjectChecks
    {
#pragma warning disable CS0618 // the program's own checks, as the static ones are
        public static bool IsFound(this Business.BaseObjects obj) => Business.BaseObjects.IsFound(obj);
#pragma warning restore CS0618

        public static bool IsValid(this Business.BaseObjects obj) => Business.BaseObjects.IsValid(obj);
    }
}
