/*
 * Reads lookup lists from the meta database for use as view data. Participants come from the
 * global project, while operators, equipment, work groups and work procedures come from the local
 * project. Each list excludes rows whose deleted marker is set and is ordered by its sort order
 * column. GetObjects picks the matching list by the requested entity type.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Win.UltraWinDataSource;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using System;
using TORLATIX.ValvaRia.Database.Filter;


namespace TORLATIX.App.ValvaRia.VX.Models.View
{
    public class GlobalMetaModel : BaseModel
    {
        private WCProject _wcProjectLocal;
        private WCProject _wcProjectGlobal;

        public GlobalMetaModel(WCProject wcProjectGlobal, WCProject wcProjectLocal)
        {
            _wcProjectLocal = wcProjectLocal;
            _wcProjectGlobal = wcProjectGlobal;
        }

        public PARTICIPANT[] GetParticipants(string participantType)
        {
            // The global project is used here, unlike the other lists, which read from the local
            // project.
            return _wcProjectGlobal.UserDatabase.MetaDatabase.Entity.PARTICIPANT
                .Where(o => o.P_Deleted == null && o.P_Type == participantType)
                .OrderBy(o => o.P_SortOrder).ToArray();
        }

        public OPERATOR[] GetOperators()
        {
            return _wcProjectLocal.UserDatabase.MetaDatabase.Entity.OPERATOR
                .Where(o => o.OP_Deleted == null)
                .OrderBy(o => o.OP_SortOrder).ToArray();
        }

        public EQUIPMENT[] GetEquipments()
        {
            return _wcProjectLocal.UserDatabase.MetaDatabase.Entity.EQUIPMENT
                .Where(o => o.EQ_Deleted == null)
                .OrderBy(o => o.EQ_SortOrder).ToArray();
        }

        public WORKGROUP[] GetWorkGroups()
        {
            return _wcProjectLocal.UserDatabase.MetaDatabase.Entity.WORKGROUP
                .Where(o => o.WG_Deleted == null)
                .OrderBy(o => o.WG_SortOrder).ToArray();
        }

        public WORKPROC[] GetWorkProcs()
        {
            return _wcProjectLocal.UserDatabase.MetaDatabase.Entity.WORKPROC
                .Where(o=>o.WP_Deleted == null)
                .OrderBy(o=>o.WP_SortOrder).ToArray();
        }

        /// <summary>
        /// Matches the exact type only; parameter is passed as the participant type and is ignored
        /// for the other types. An unknown type gives an empty array rather than null.
        /// </summary>
        public EntityObject[] GetObjects(Type type, string parameter = null)
        {
            if (type == typeof(PARTICIPANT))
                return GetParticipants(parameter);
            if (type == typeof(OPERATOR))
                return GetOperators();
            if (type == typeof(EQUIPMENT))
                return GetEquipments();
            if (type == typeof(WORKGROUP))
                return GetWorkGroups();
            if (type == typeof(WORKPROC))
                return GetWorkProcs();
            return new EntityObject[0];
        }
    }
}
