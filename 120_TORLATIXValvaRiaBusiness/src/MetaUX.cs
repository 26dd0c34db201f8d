/*
 * Wraps METAUX link rows, each joining one MetaDir entry to one User by foreign keys, with start
 * and expiration date columns. MetaDir.METADIRSByUser and MetaDir.USERS read these links, and
 * MetaDir.AddUser creates them through a callback. The pair lookup checks only tracked entries
 * that are added or pending delete before it queries the store. Delete hands every options value
 * to BaseObjects.Delete, unlike MetaDir, which picks DeleteUndo for options of 1 or less.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper for METAUX link rows.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class MetaUX : BaseObjects<MetaUX, METAUX>
    {
        #region Consants
        
        // MetaDir_X_User
        public const string MUX_PK = "MUX_PK";
        /// <summary>
        /// Column-name strings matching the METAUX entity properties.
        /// </summary>
        public const string MUX_METADIR_FK = "MUX_MetaDir_FK";
        public const string MUX_USER_FK = "MUX_User_FK";
        public const string MUX_STARTDATE = "MUX_StartDate";
        public const string MUX_EXPIRATIONDATE = "MUX_ExpirationDate";
        public const string MUX_TIMESTAMP = "MUX_TimeStamp";

        #endregion Consants
        #region Constructors

        // MetaDir_X_User
        public MetaUX(Guid metaDir, Guid user) : base(true)
        {
            // Builds one row with a new Guid key and the two foreign keys; the start and
            // expiration dates are left unset.
            m_object = new METAUX[1];
            m_object[0] = new METAUX();
            m_object[0].MUX_PK = System.Guid.NewGuid();
            m_object[0].MUX_MetaDir_FK = metaDir;
            m_object[0].MUX_User_FK = user;
            this.CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        #endregion
        #region Static Query Methods

        /// <summary>
        /// Passes straight through to the base GetObjects.
        /// </summary>
        public static METAUX[] METAUXS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        public static METAUX FindByMetaDirAndUser(WCSYSEntities ent, Guid metaDir, Guid user)
        {
            METAUX metaux;
            // Only Added and Deleted tracked entries are scanned, so a link added but not yet
            // saved is found, and a link pending delete yields null. Any other pair falls through
            // to the store query.
            foreach (ObjectStateEntry osentry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(METAUX))))
            {
                metaux = (METAUX)osentry.Entity;
                if (metaux.MUX_MetaDir_FK == metaDir && metaux.MUX_User_FK == user)
                {
                    if (osentry.State == System.Data.Entity.EntityState.Deleted)
                    {
                        return null;
                    }
                    return metaux;
                }
            }
            return ent.METAUX.FirstOrDefault(r => r.MUX_MetaDir_FK == metaDir && r.MUX_User_FK == user);
        }

        #endregion Static Query Methods
        #region Object Methods

        /// <summary>
        /// Options are passed on unchanged, so the DeleteUndo branch that MetaDir uses is never
        /// taken here.
        /// </summary>
        public static new ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, System.DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Wrapping constructors that hand nothing, one row, several rows, or an exception to the
        /// base class.
        /// </summary>
        public MetaUX() : base() { }

        public MetaUX(METAUX obj) : base(obj) { }

        public MetaUX(METAUX[] obj) : base(obj) { }

        public MetaUX(Exception err) : base(err) { }

        #endregion
    }
}
