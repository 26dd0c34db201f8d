/*
 * Wraps CLX records, each pairing a column key with a list key and an include flag, in the shared
 * BaseObjects<ClX, CLX> wrapper. The parameterised constructor builds one unsaved CLX with a fresh
 * Guid key and sets the wrapper's state. FindByColumnAndList resolves an existing pair by checking
 * pending additions and deletions in the context before it queries the stored rows. Delete and
 * CLXS hand their work to BaseObjects: the first passes every argument on unchanged, and the
 * second forwards the caller's criteria, ordering and paging to GetObjects.
 */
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
    // CLASS : ClX
    //----------------------------------------------------------------
    // Constructors:
    //  ClX()
    //  ClX(System.Exception)
    //  ClX(CLX)
    //  ClX(CLX[])
    // 
    //----------------------------------------------------------------
    // static variables:
    //
    //  CLX_PK
    //  CLX_COLUMN_FK
    //  CLX_BASECODE_FK
    //  CLX_CHAREXT_FK
    //  CLX_LIST_FK
    //  CLX_INCLUDE
    //  CLX_SORTORDER
    //  CLX_SYSDATA
    //  CLX_DELETED
    //  CLX_TIMESTAMP
    //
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
    public sealed class ClX : BaseObjects<ClX, CLX>
    {
        /// <summary>
        /// Each value is the name of a CLX property, spelled exactly as it appears on the entity;
        /// for example, CLX_COLUMN_FK holds "CLX_Column_FK", the property the constructor assigns
        /// below.
        /// </summary>
        public const string CLX_PK = "CLX_PK";
        public const string CLX_COLUMN_FK = "CLX_Column_FK";
        public const string CLX_BASECODE_FK = "CLX_BaseCode_FK";
        public const string CLX_CHAREXT_FK = "CLX_CharExt_FK";
        public const string CLX_LIST_FK = "CLX_List_FK";
        public const string CLX_INCLUDE = "CLX_Include";
        public const string CLX_SORTORDER = "CLX_SortOrder";
        public const string CLX_SYSDATA = "CLX_SysData";
        public const string CLX_DELETED = "CLX_Deleted";
        public const string CLX_TIMESTAMP = "CLX_TimeStamp";


        //------------------------------------------------------------
        // ClX(System.Guid column, System.Guid list, Boolean include)
        //------------------------------------------------------------
        // Constructor
        //------------------------------------------------------------

        public ClX(System.Guid column, System.Guid list, Boolean include = false)
            : base(true)
        {
            // The wrapper holds an array even for a single record, so a new link is a one-element
            // array. Only the key, column, list and include fields are set here; base code, char
            // extension and sort order keep the CLX defaults.
            m_object = new CLX[1];
            m_object[0] = new CLX();
            m_object[0].CLX_PK = System.Guid.NewGuid();
            m_object[0].CLX_Column_FK = column;
            m_object[0].CLX_List_FK = list;
            m_object[0].CLX_Include = include;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        //------------------------------------------------------------
        // FindByColumnAndList
        //------------------------------------------------------------
        // find cross with list and column
        // checks the local context first since it is a findby
        // before save and in cateditor multiple entries could be
        // new and not saved.
        //------------------------------------------------------------

        public static CLX FindByColumnAndList(WCCATEntities ent, System.Guid column, System.Guid list)
        {
            // Only entries in the Added or Deleted state are read here, filtered to CLX entities.
            // The first entry whose column and list keys both equal the arguments decides the
            // outcome, so at most one local match is ever looked at.
            foreach (ObjectStateEntry s in
                             ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CLX))))
            {
                CLX e = (CLX)(s.Entity);
                if (e.CLX_Column_FK == column && e.CLX_List_FK == list)
                {
                    // A pair marked for deletion counts as absent, even though the stored row
                    // still exists until the context is saved, so the caller does not receive a
                    // row that is about to disappear.
                    if (s.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    return e;
                }
            }
            // Reached only when no Added or Deleted entry matched. If no stored row has the same
            // column and list keys, FirstOrDefault yields null.
            return ent.CLX.Where(r => r.CLX_Column_FK == column && r.CLX_List_FK == list).FirstOrDefault();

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

            // Unlike Column and Rating, this class never branches on options; every call goes
            // straight to BaseObjects.Delete with the same arguments.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);

        }

        //------------------------------------------------------------
        // DEFAULT CONSTRUCTOR
        //------------------------------------------------------------

        public ClX()
            : base()
        {

        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR A DB OBJECT
        //------------------------------------------------------------

        public ClX(CLX obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR AN ARRAY OF DB OBJECTS
        //------------------------------------------------------------

        public ClX(CLX[] obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR EXCEPTIONS
        //------------------------------------------------------------

        public ClX(Exception err)
            : base(err)
        {
        }

        //------------------------------------------------------------
        // CLX[] CLXS
        //------------------------------------------------------------
        // Get for Export Sinc
        //------------------------------------------------------------

        public static CLX[] CLXS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // A static pass-through to GetObjects; the caller's criteria, orderBy, skip and take
            // reach it unchanged.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

    }
}
