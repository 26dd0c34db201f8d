/*
 * Wraps PARAMX records, which tie a parameter key to either a base code or a char extension and
 * carry display and validation settings, in the shared BaseObjects<ParamX, PARAMX> wrapper. The
 * constructor creates one unsaved PARAMX for a given parameter and column id. The two find methods
 * share one pattern: they scan every tracked PARAMX entry in the context, treat a match marked for
 * deletion as absent, and otherwise fall back to a store query. Delete and PARAMXS forward to
 * BaseObjects without adding their own logic.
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
    // CLASS : ParamX
    //----------------------------------------------------------------
    // Constructors:
    //  ParamX()
    //  ParamX(System.Exception)
    //  ParamX(PARAMX)
    //  ParamX(PARAMX[])
    // 
    //----------------------------------------------------------------
    // static variables:
    //
    //  PX_PK
    //  PX_BASECODE_FK
    //  PX_CHAREXT_FK
    //  PX_PARAM_FK
    //  PX_VISIBLE
    //  PX_MANDATORY
    //  PX_LENGTH
    //  PX_RANGEFROM
    //  PX_RANGETO
    //  PX_STEPS
    //  PX_PRECISION
    //  PX_DEFAULT
    //  PX_INPUTFMT
    //  PX_DISPLAYFMT
    //  PX_CLOCKTYPE
    //  PX_COLUMN_ID
    //  PX_LISTCLASS_ID
    //  PX_LINKEDTO_REF
    //  PX_SYSDATA
    //  PX_DELETED
    //  PX_TIMESTAMP
    //
    //  
    //----------------------------------------------------------------
    // instance variables
    //
    // 
    //----------------------------------------------------------------
    // property variables
    //
    //  none!
    //----------------------------------------------------------------

    [Serializable]
    [DataContractAttribute]
    [DefaultPropertyAttribute("Name")]

    public sealed class ParamX : BaseObjects<ParamX, PARAMX>
    {
        /// <summary>
        /// Each value is a PARAMX property name spelled as on the entity; for example, PX_PARAM_FK
        /// holds "PX_Param_FK", which the constructor and both finders read or write.
        /// </summary>
        public const string PX_PK = "PX_PK";
        public const string PX_BASECODE_FK = "PX_BaseCode_FK";
        public const string PX_CHAREXT_FK = "PX_CharExt_FK";
        public const string PX_PARAM_FK = "PX_Param_FK";
        public const string PX_VISIBLE = "PX_Visible";
        public const string PX_MANDATORY = "PX_Mandatory";
        public const string PX_LENGTH = "PX_Length";
        public const string PX_RANGEFROM = "PX_RangeFrom";
        public const string PX_RANGETO = "PX_RangeTo";
        public const string PX_STEPS = "PX_Steps";
        public const string PX_PRECISION = "PX_Precision";
        public const string PX_DEFAULT = "PX_Default";
        public const string PX_INPUTFMT = "PX_InputFmt";
        public const string PX_DISPLAYFMT = "PX_DisplayFmt";
        public const string PX_CLOCKTYPE = "PX_ClockType";
        public const string PX_COLUMN_ID = "PX_Column_ID";
        public const string PX_LISTCLASS_ID = "PX_ListClass_ID";
        public const string PX_LINKEDTO_REF = "PX_LinkedTo_REF";
        public const string PX_SYSDATA = "PX_SysData";
        public const string PX_DELETED = "PX_Deleted";
        public const string PX_TIMESTAMP = "PX_TimeStamp";

        //------------------------------------------------------------
        // ParamX(Guid param, string columnID);
        //------------------------------------------------------------
        // Constructor
        //------------------------------------------------------------

        public ParamX(Guid param, string columnID = "COL_ID_UNKNOWN")
            : base(true)
        {
            // Only the key, parameter key and column id are set here. The column id defaults to
            // "COL_ID_UNKNOWN", and the base code and char extension keys keep the PARAMX defaults
            // until the caller fills one of them in.
            m_object = new PARAMX[1];
            m_object[0] = new PARAMX();
            m_object[0].PX_PK = System.Guid.NewGuid();
            m_object[0].PX_Param_FK = param;
            m_object[0].PX_Column_ID = columnID;
            // set entity key
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        //------------------------------------------------------------
        // FindByBaseCodeAndParam
        //------------------------------------------------------------
        // find parameter extension by base code and parameter
        // without creating it; checks the local context first since
        // it is a findby before save and in cateditor multiple
        // entries could be new and not saved.
        //------------------------------------------------------------

        public static PARAMX FindByBaseCodeAndParam(WCCATEntities ent, Guid basecode, Guid param)
        {
            // Added, Modified, Unchanged and Deleted entries are all read, so a parameter
            // extension that is tracked but not yet saved, or that was edited in memory, is found
            // with its current values. The first matching entry decides the result.
            foreach (ObjectStateEntry s in
                             ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PARAMX))))
            {
                PARAMX e = (PARAMX)(s.Entity);
                // Both keys must be equal; the char extension key plays no part in this lookup.
                if (e.PX_BaseCode_FK == basecode && e.PX_Param_FK == param)
                {
                    if (s.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    return e;
                }
            }
            // Reached only when no tracked entry matched. The store query uses the same two keys
            // and returns null when no row has them.
            return ent.PARAMX.Where(r => r.PX_BaseCode_FK == basecode && r.PX_Param_FK == param).FirstOrDefault();

        }

        //------------------------------------------------------------
        // FindByCharExtAndParam
        //------------------------------------------------------------
        // find parameter extension by char extension and parameter
        // without creating it; checks the local context first since
        // it is a findby before save and in cateditor multiple
        // entries could be new and not saved.
        //------------------------------------------------------------

        public static PARAMX FindByCharExtAndParam(WCCATEntities ent, Guid charext, Guid param)
        {
            // The same four-state scan as FindByBaseCodeAndParam, but the match uses the char
            // extension key in place of the base code key.
            foreach (ObjectStateEntry s in
                             ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PARAMX))))
            {
                PARAMX e = (PARAMX)(s.Entity);
                if (e.PX_CharExt_FK == charext && e.PX_Param_FK == param)
                {
                    if (s.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    return e;
                }
            }
            // Runs only after the tracked entries gave no match, and returns null when no stored
            // row pairs this char extension with the parameter.
            return ent.PARAMX.Where(r => r.PX_CharExt_FK == charext && r.PX_Param_FK == param).FirstOrDefault();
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

            // Unlike Column and Rating, this class does not branch on options; each call goes to
            // BaseObjects.Delete unchanged.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);

        }

        //------------------------------------------------------------
        // DEFAULT CONSTRUCTOR
        //------------------------------------------------------------

        public ParamX()
            : base()
        {

        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR A DB OBJECT
        //------------------------------------------------------------

        public ParamX(PARAMX obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR AN ARRAY OF DB OBJECTS
        //------------------------------------------------------------

        public ParamX(PARAMX[] obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR EXCEPTIONS
        //------------------------------------------------------------

        public ParamX(Exception err)
            : base(err)
        {
        }

        //------------------------------------------------------------
        // PARAMX[] PARAMXS
        //------------------------------------------------------------
        // Get for Export Sinc
        //------------------------------------------------------------

        public static PARAMX[] PARAMXS(WCCATEntities ent, string criteria, string orderBy , int skip , int take)
        {
            // A static pass-through to GetObjects with the caller's criteria, ordering and paging.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

    }
}
