using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    //----------------------------------------------------------------
    // CLASS : CpX
    //----------------------------------------------------------------
    // Constructors:
    // 
    //  CpX(System.Guid catalog, System.Guid catpro, bool isStart)
    //  CpX()
    //  CpX(System.Exception)
    //  CpX(CPX)
    //  CpX(CPX[])
    // 
    //----------------------------------------------------------------
    // static variables:
    //
    //  CPX_PK
    //  CPX_CATALOG_FK
    //  CPX_PROFILE_FK
    //  CPX_ISSTART
    //  CPX_ISWINCAN
    //  CPX_SYSDATA;
    //  CPX_DELETED;
    //  CPX_TIMESTAMP;
    //  
    //----------------------------------------------------------------
    // instance variables
    //
    // 
    //----------------------------------------------------------------
    // property variables
    //
    //  none
    //----------------------------------------------------------------
    [Serializable]
    [DataContractAttribute]
    [DefaultPropertyAttribute("Name")]
    public sealed class CpX : BaseObjects<CpX, CPX>
    {
        /// <summary>
        /// Column-name constants for CPX criteria and order-by strings. CPX_ISWINCAN holds the
        /// column name "CPX_IsValvaRia".
        /// </summary>
        public const string CPX_PK = "CPX_PK";
        public const string CPX_CATALOG_FK = "CPX_Catalog_FK";
        public const string CPX_PROFILE_FK = "CPX_Profile_FK";
        public const string CPX_ISSTART = "CPX_IsStart";
        public const string CPX_ISWINCAN = "CPX_IsValvaRia";
        public const string CPX_SYSDATA = "CPX_SysData";
        public const string CPX_DELETED = "CPX_Deleted";
        public const string CPX_TIMESTAMP = "CPX_TimeStamp";


        //------------------------------------------------------------
        // CpX(System.Guid catalog, System.Guid catpro, bool isStart)
        //------------------------------------------------------------
        // Constructor
        //------------------------------------------------------------

        public CpX(System.Guid catalog, System.Guid catpro, bool isStart = false)
            : base(true)
        {
            // A new link holds exactly one record in a one-element array.
            m_object = new CPX[1];
            m_object[0] = new CPX();
            // The key is created on the client before CreateEntityKey, so the link is tracked with
            // a stable identity.
            m_object[0].CPX_PK = System.Guid.NewGuid();
            m_object[0].CPX_Catalog_FK = catalog;
            m_object[0].CPX_Profile_FK = catpro;
            m_object[0].CPX_IsStart = isStart;
            // A link created here always starts with CPX_IsValvaRia set to false. Only isStart is
            // chosen by the caller, and it defaults to false.
            m_object[0].CPX_IsValvaRia = false;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        //------------------------------------------------------------
        // FindByCatalogAndCatPro
        //------------------------------------------------------------
        // find cross with catalog and catpro
        // checks the local context first since it is a findby
        // before save and in cateditor multiple entries could be
        // new and not saved.
        //------------------------------------------------------------

        public static CPX FindByCatalogAndCatPro(WCCATEntities ent, System.Guid catalog, System.Guid catPro)
        {
            // Only Added and Deleted entries are scanned. A link added in this context is found
            // before save, and one pending deletion makes the method return null.
            foreach (ObjectStateEntry s in
                             ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CPX))))
            {
                CPX e = (CPX)(s.Entity);
                if (e.CPX_Catalog_FK == catalog && e.CPX_Profile_FK == catPro)
                {
                    if (s.State == EntityState.Deleted)
                    {
                        // A pending delete wins over the stored row, so a catalog and profile pair
                        // being removed counts as absent.
                        return null;
                    }
                    return e;
                }
            }
            // Falls back to the store. If duplicates exist, only the first row is returned.
            return ent.CPX.Where(r => r.CPX_Catalog_FK == catalog && r.CPX_Profile_FK == catPro).FirstOrDefault();

        }

        //------------------------------------------------------------
        // Delete
        //------------------------------------------------------------
        // delete (mark as deleted)
        //------------------------------------------------------------

        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent,
                                      BaseObjects obj, 
                                      DateTime undoPoint, string user, string workstation, int options,
                                      Guid? reference = null)
        {

            // Always the plain delete, with options passed through unchanged.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);

        }

        //------------------------------------------------------------
        // DEFAULT CONSTRUCTOR
        //------------------------------------------------------------

        public CpX()
            : base()
        {

        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR A DB OBJECT
        //------------------------------------------------------------

        public CpX(CPX obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR AN ARRAY OF DB OBJECTS
        //------------------------------------------------------------

        public CpX(CPX[] obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR EXCEPTIONS
        //------------------------------------------------------------

        public CpX(Exception err)
            : base(err)
        {
        }

        //------------------------------------------------------------
        // CPX[] CPXS
        //------------------------------------------------------------
        // Get for Export Sinc
        //------------------------------------------------------------

        public static CPX[] CPXS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paged read for export, through the base GetObjects.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
