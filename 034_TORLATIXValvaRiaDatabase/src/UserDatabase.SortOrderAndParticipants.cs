using System;
using System.Linq;

using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core;
using System.Data.SqlClient;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// ValvaRia-UserDatabase
    /// </summary>
    public partial class UserDatabase : Database, IDisposable
    {
        #region Database Functions

        /// <summary>
        /// Λήψη της μέγιστης τιμής SORT_ORDER για την οντότητα T
        /// </summary>
        /// <param name="T">Per Type</param>
        /// <returns>Records</returns>
        public override int MaxSortOrder(Type T)
        {
            // Every outcome, including an exception, ends in the DetectError call below. A null T
            // throws on T.Equals, and that exception is caught here and turned into an error state
            // rather than escaping the method.
            try
            {
                // Αρχικοποίησε το CurrentState
                CurrentState = new ObjectState(true, 0);

                // Project
                if (T.Equals(typeof(Project)))
                {
                    // Matching uses Type.Equals, which compares exact types. A class derived from
                    // Project, or from any entity below, falls through every branch and gets the
                    // default 0.
                    CurrentState.Records = Project.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // ProjectHistory
                else if (T.Equals(typeof(ProjectHistory)))
                {
                    // Each branch asks its own entity class for the maximum over m_entity, the
                    // user context typed as WCUSEREntities. The result is stored as Records and
                    // returned at the end.
                    CurrentState.Records = ProjectHistory.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // ProjectPX
                else if (T.Equals(typeof(ProjectPX)))
                {
                    CurrentState.Records = ProjectPX.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // TechAsset
                else if (T.Equals(typeof(TechAsset)))
                {
                    CurrentState.Records = TechAsset.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // TechAssetPX
                else if (T.Equals(typeof(TechAssetPX)))
                {
                    CurrentState.Records = TechAssetPX.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // Docu
                else if (T.Equals(typeof(Docu)))
                {
                    CurrentState.Records = Docu.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // DocuX
                else if (T.Equals(typeof(DocuX)))
                {
                    CurrentState.Records = DocuX.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // _Location
                else if (T.Equals(typeof(_Location)))
                {
                    CurrentState.Records = _Location.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // GeoObject
                else if (T.Equals(typeof(GeoObject)))
                {
                    CurrentState.Records = GeoObject.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // GeoArea
                else if (T.Equals(typeof(GeoArea)))
                {
                    CurrentState.Records = GeoArea.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // GeoAreaAsset
                else if (T.Equals(typeof(GeoAreaAsset)))
                {
                    CurrentState.Records = GeoAreaAsset.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // GeoObjX
                else if (T.Equals(typeof(GeoObjX)))
                {
                    CurrentState.Records = GeoObjX.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // _Point
                else if (T.Equals(typeof(_Point)))
                {
                    CurrentState.Records = _Point.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // Job
                else if (T.Equals(typeof(Job)))
                {
                    CurrentState.Records = Job.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // JobPos
                else if (T.Equals(typeof(JobPos)))
                {
                    CurrentState.Records = JobPos.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // JobPX
                else if (T.Equals(typeof(JobPX)))
                {
                    CurrentState.Records = JobPX.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // Node
                else if (T.Equals(typeof(Node)))
                {
                    CurrentState.Records = Node.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeHistory
                else if (T.Equals(typeof(NodeHistory)))
                {
                    CurrentState.Records = NodeHistory.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodePX
                else if (T.Equals(typeof(NodePX)))
                {
                    CurrentState.Records = NodePX.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodePart
                else if (T.Equals(typeof(NodePart)))
                {
                    CurrentState.Records = NodePart.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeEntry
                else if (T.Equals(typeof(NodeEntry)))
                {
                    CurrentState.Records = NodeEntry.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeBuilding
                else if (T.Equals(typeof(NodeBuilding)))
                {
                    CurrentState.Records = NodeBuilding.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeStatistics
                else if (T.Equals(typeof(NodeStatistics)))
                {
                    CurrentState.Records = NodeStatistics.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeReport
                else if (T.Equals(typeof(NodeReport)))
                {
                    CurrentState.Records = NodeReport.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeInspection
                else if (T.Equals(typeof(NodeInspection)))
                {
                    CurrentState.Records = NodeInspection.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeObservation
                else if (T.Equals(typeof(NodeObservation)))
                {
                    CurrentState.Records = NodeObservation.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeObsMM
                else if (T.Equals(typeof(NodeObsMM)))
                {
                    CurrentState.Records = NodeObsMM.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeMes
                else if (T.Equals(typeof(NodeMes)))
                {
                    CurrentState.Records = NodeMes.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // NodeMesPoint
                else if (T.Equals(typeof(NodeMesPoint)))
                {
                    CurrentState.Records = NodeMesPoint.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // Section
                else if (T.Equals(typeof(Section)))
                {
                    CurrentState.Records = Section.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecSocket
                else if (T.Equals(typeof(SecSocket)))
                {
                    CurrentState.Records = SecSocket.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecHistory
                else if (T.Equals(typeof(SecHistory)))
                {
                    CurrentState.Records = SecHistory.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecPX
                else if (T.Equals(typeof(SecPX)))
                {
                    CurrentState.Records = SecPX.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecStatistics
                else if (T.Equals(typeof(SecStatistics)))
                {
                    CurrentState.Records = SecStatistics.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecReport
                else if (T.Equals(typeof(SecReport)))
                {
                    CurrentState.Records = SecReport.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecInspection
                else if (T.Equals(typeof(SecInspection)))
                {
                    CurrentState.Records = SecInspection.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecObservation
                else if (T.Equals(typeof(SecObservation)))
                {
                    CurrentState.Records = SecObservation.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecObsMM
                else if (T.Equals(typeof(SecObsMM)))
                {
                    CurrentState.Records = SecObsMM.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecMes
                else if (T.Equals(typeof(SecMes)))
                {
                    CurrentState.Records = SecMes.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // SecMesPoint
                else if (T.Equals(typeof(SecMesPoint)))
                {
                    CurrentState.Records = SecMesPoint.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // UserTemplate
                else if (T.Equals(typeof(UserTemplate)))
                {
                    CurrentState.Records = UserTemplate.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // UserVariant
                else if (T.Equals(typeof(UserVariant)))
                {
                    CurrentState.Records = UserVariant.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // UserColumn
                else if (T.Equals(typeof(UserColumn)))
                {
                    CurrentState.Records = UserColumn.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // UserColExt
                else if (T.Equals(typeof(UserColExt)))
                {
                    CurrentState.Records = UserColExt.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // UserColCond
                else if (T.Equals(typeof(UserColCond)))
                {
                    CurrentState.Records = UserColCond.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // UserClass
                else if (T.Equals(typeof(UserClass)))
                {
                    CurrentState.Records = UserClass.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // UserSymbol
                else if (T.Equals(typeof(UserSymbol)))
                {
                    CurrentState.Records = UserSymbol.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // UserTrash
                else if (T.Equals(typeof(UserTrash)))
                {
                    CurrentState.Records = UserTrash.MaxSortOrder<WCUSEREntities>(m_entity);
                }

                // UserVers
                else if (T.Equals(typeof(UserVers)))
                {
                    // This is the last branch. A new entity type needs a branch of its own here,
                    // or MaxSortOrder silently reports 0 for it.
                    CurrentState.Records = UserVers.MaxSortOrder<WCUSEREntities>(m_entity);
                }
            }
            catch (Exception ex)
            {
                // Error detected
                CurrentState = new ObjectState(ex);
            }

            // Detect Errors
            DetectError("MaxSortOrder()", new object[] { T});

            // Return
            return CurrentState.Records;
        }

        /// <summary>
        /// Επισύναψε οντότητα στο περιβάλλον του m_entity
        /// </summary>
        /// <param name="obj">Entity</param>
        /// <param name="referenceNames">Reference Names</param>
        /// <returns></returns>
        public override void Attach(ref BaseObjects obj, string[] referenceNames)
        {
            // obj is passed by ref because the caller's variable is overwritten with what
            // BaseObjects.Attach returns. Callers should keep using obj after the call, not a
            // reference saved before it. There is no try/catch here, so any exception from Attach
            // reaches the caller directly and CurrentState is not updated.
            obj = BaseObjects.Attach(m_entity, obj, referenceNames);
        }

        /// <summary>
        /// Επισύναψε οντότητα στο περιβάλλον του m_entity
        /// </summary>
        /// <param name="obj">Entity</param>
        /// <param name="loadingLevel">Loading Level</param>
        /// <returns></returns>
        public override void Attach(ref BaseObjects obj, Int32 loadingLevel)
        {
            // This follows the same overwrite rule as the other overload, and loadingLevel is
            // handed on as given. Like that overload, it neither catches exceptions nor touches
            // CurrentState.
            obj = BaseObjects.Attach(m_entity, obj, loadingLevel);
        }

        /// <summary>
        /// Αποδέσμευσε οντότητα από το περιβάλλον του m_entity
        /// </summary>
        /// <param name="obj">Entity</param>
        public override void Detach(BaseObjects obj)
        {
            // Detach does not replace the caller's reference. Any exception from
            // BaseObjects.Detach propagates, because nothing here catches it.
            BaseObjects.Detach(m_entity, obj);
        }

        #endregion

        #region MetaObjects Functions

        /// <summary>
        /// Λίστα με τους συμμετέχοντες
        /// </summary>
        /// <param name="criteria">LINQ Criteria</param>
        /// <param name="orderBy">LINQ Order By</param>
        /// <param name="skip">Records to skip</param>
        /// <param name="take">Records to take</param>
        /// <returns>Coll</returns>
        public PARTICIPANT[] PARTICIPANTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Without a meta database the result is null and CurrentState keeps whatever the
            // previous call left in it. A null here does not by itself tell the caller why.
            if (this.MetaDatabase != null)
            {
                // criteria, orderBy, skip and take are forwarded unchanged. The default empty
                // strings and zeros are interpreted by the meta database, not here.
                var res = m_metaDatabase.PARTICIPANTS(criteria, orderBy, skip, take);
                // The meta database's state is copied so callers reading CurrentState on this
                // object see the outcome of the call they just made. The copy has to follow the
                // call, or it would describe the previous operation.
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Δημιούργησε και επέστρεψε ένα νέο συμμετέχοντος
        /// </summary>
        /// <param name="key">Key of participant</param>
        /// <param name="name">Name of participant</param>
        /// <param name="address">Address of participant</param>
        /// <param name="city">City of participant</param>
        /// <param name="type">Type of participant</param>
        /// <param name="seekFirst">If exist yet would be returned instead of new created one</param>
        /// <returns>Participant</returns>
        public Participant NewParticipant(string key = null, string name = "New Participant", string address = null, string city = null, string type = "UKN", bool seekFirst = false)
        {
            // Every argument, including seekFirst, is forwarded unchanged. Whether an existing
            // participant is returned instead of a new one is decided by the meta database.
            if (this.MetaDatabase != null)
            {
                // When the caller omits name or type, the defaults "New Participant" and "UKN" are
                // what reach the meta database, while key, address and city default to null.
                var res = m_metaDatabase.NewParticipant(key, name, address, city, type, seekFirst);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Βρες συμμετέχοντος με το δοθέν KEY
        /// </summary>
        /// <param name="pk">Key</param>
        /// <returns></returns>
        public Participant FindParticipantByPK(Guid pk)
        {
            // Lookups by primary key and by string key are separate methods. Both copy
            // CurrentState after the call in the same way as the list methods.
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.FindParticipantByPK(pk);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Βρες συμμετέχοντος με το δοθέν κλειδί
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns></returns>
        public Participant FindParticipantByKey(string key)
        {
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.FindParticipantByKey(key);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Finds (and returns) the Participant for the PARTICIPANT object given
        /// </summary>
        /// <param name="obj">PARTICIPANT object</param>
        /// <returns></returns>
        public Participant Cast(PARTICIPANT obj)
        {
            // Unlike the lookups, Cast does not copy CurrentState. After it returns, CurrentState
            // still describes the call made before it.
            if (this.MetaDatabase != null)
            {
                return m_metaDatabase.Cast(obj);
            }
            else
                return null;
        }

        /// <summary>
        /// Λίστα με τους χειριστές
        /// </summary>
        /// <param name="criteria">LINQ Criteria</param>
        /// <param name="orderBy">LINQ Order By</param>
        /// <param name="skip">Records to skip</param>
        /// <param name="take">Records to take</param>
        /// <returns>Coll</returns>
        public OPERATOR[] OPERATORS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // This follows the same pattern as PARTICIPANTS: null when there is no meta database,
            // otherwise the forwarded result with CurrentState copied.
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.OPERATORS(criteria, orderBy, skip, take);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Βρες Operator με το δοθέν PK
        /// </summary>
        /// <param name="pk">Key</param>
        /// <returns></returns>
        public _Operator FindOperatorByPK(Guid pk)
        {
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.FindOperatorByPK(pk);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Βρες Operator με το δοθέν κλειδί
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns></returns>
        public _Operator FindOperatorByKey(string key)
        {
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.FindOperatorByKey(key);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Βρες Operator με το δοθέν KEY, NAME1, NAME2, FUNCTION
        /// </summary>
        /// <param name="key">Operator's key</param>
        /// <param name="name1">Operator's name1</param>
        /// <param name="name2">Operator's name2</param>
        /// <param name="function">Operator's function</param>
        /// <returns></returns>
        public _Operator FindOperatorByOperator(string key, string name1, string name2, string function)
        {
            if (this.MetaDatabase != null)
            {
                // All four values are passed as given, and none is checked, trimmed or defaulted
                // here.
                var res = m_metaDatabase.FindOperatorByOperator(key, name1, name2, function);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Δημιούργησε και επέστρεψε ένα νέο Operator
        /// </summary>
        /// <param name="key">Key of Operator</param>
        /// <param name="name1">Name1 of Operator</param>
        /// <param name="name2">Name2 of Operator</param>
        /// <param name="function">Function of Operator</param>
        /// <param name="type">Type of Operator</param>
        /// <param name="seekFirst">If exist yet would be returned instead of new created one</param>
        /// <returns>Operator</returns>
        public _Operator NewOperator(string key = null, string name1 = "New Operator", string name2 = null, string function = null, string type = "UKN", bool seekFirst = false)
        {
            if (this.MetaDatabase != null)
            {
                // Here name1, not key, carries the "New Operator" default, and type defaults to
                // "UKN" as for participants.
                var res = m_metaDatabase.NewOperator(key, name1, name2, function, type, seekFirst);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Finds (and returns) the Operator for the OPERATOR object given
        /// </summary>
        /// <param name="obj">OPERATOR object</param>
        /// <returns></returns>
        public _Operator Cast(OPERATOR obj)
        {
            // As with the participant Cast, CurrentState is left unchanged by this call.
            if (this.MetaDatabase != null)
            {
                return m_metaDatabase.Cast(obj);
            }
            else
                return null;
        }

        /// <summary>
        /// Λίστα με τα μηχανήματα
        /// </summary>
        /// <param name="criteria">LINQ Criteria</param>
        /// <param name="orderBy">LINQ Order By</param>
        /// <param name="skip">Records to skip</param>
        /// <param name="take">Records to take</param>
        /// <returns>Coll</returns>
        public EQUIPMENT[] EQUIPMENTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.EQUIPMENTS(criteria, orderBy, skip, take);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Βρες Equipment με το δοθέν PK
        /// </summary>
        /// <param name="pk">Key</param>
        /// <returns></returns>
        public Equipment FindEquipmentByPK(Guid pk)
        {
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.FindEquipmentByPK(pk);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Βρες Equipment με το δοθέν κλειδί
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns></returns>
        public Equipment FindEquipmentByKey(string key)
        {
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.FindEquipmentByKey(key);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Δημιούργησε και επέστρεψε ένα νέο Equipment
        /// </summary>
        /// <param name="key">Key of Equipment</param>
        /// <param name="brand">Brand of Equipment</param>
        /// <param name="model">Model of Equipment</param>
        /// <param name="serialNumber">Serial number of Equipment</param>
        /// <param name="type">Type of Equipment</param>
        /// <param name="seekFirst">If exist yet would be returned instead of new created one</param>
        /// <returns>Equipment</returns>
        public Equipment NewEquipment(string key = "New Equipment", string brand = null, string model = null, string serialNumber = null, string type = "UKN", bool seekFirst = false)
        {
            // For equipment the "New Equipment" default sits on key, so an omitted key reaches the
            // meta database as that text. In NewParticipant and NewOperator, by contrast, key
            // defaults to null.
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.NewEquipment(key, brand, model, serialNumber, type, seekFirst);
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        /// <summary>
        /// Finds (and returns) the Equipment for the EQUIPMENT object given
        /// </summary>
        /// <param name="obj">EQUIPMENT object</param>
        /// <returns></returns>
        public Equipment Cast(EQUIPMENT obj)
        {
            // CurrentState is not updated here either, matching the other Cast methods.
            if (this.MetaDatabase != null)
            {
                return m_metaDatabase.Cast(obj);
            }
            else
                return null;
        }

        /// <summary>
        /// Λίστα με τα directories
        /// </summary>
        /// <param name="criteria">LINQ criteria</param>
        /// <param name="orderBy">LINQ order by</param>
        /// <param name="skip">Records to skip</param>
        /// <param name="take">Records to take</param>
        public DIRECTORY[] DIRECTORYS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // DIRECTORYS has the same null and state rules as the other list methods. There is no
            // find, create or Cast counterpart for directories in this class.
            if (this.MetaDatabase != null)
            {
                var res = m_metaDatabase.DIRECTORYS(criteria, orderBy, skip, take);
                // The state is copied only after the meta database call returns, so it reflects
                // this listing.
                CurrentState = m_metaDatabase.CurrentState;
                return res;
            }
            else
                return null;
        }

        #endregion
    }
}
