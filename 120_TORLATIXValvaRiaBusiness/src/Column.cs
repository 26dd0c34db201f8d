/*
 * Wraps COL records, which carry a profile key, a data array type, a column id, a caption and
 * display and validation settings, in the shared BaseObjects<Column, COL> wrapper. A constructor
 * with defaults creates one unsaved COL. FindByCatProAndDATAndColumnID looks for a match first
 * among the entries the context is tracking and then in the store. The base codes belonging to a
 * column are reached through OnSelectCallBack and OnNewCallBack, filtered or tagged with this
 * column's primary key, and both members return null while those callbacks are unset. COLUMNS and
 * COLS both lead to GetObjects.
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
    // CLASS : Column
    //----------------------------------------------------------------
    // Constructors:
    //  Column()
    //  Column(System.Exception)
    //  Column(COL)
    //  Column(COL[])
    // 
    //----------------------------------------------------------------
    // static variables:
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

    public sealed class Column : BaseObjects<Column, COL>
    {
        /// <summary>
        /// Each value is a COL property name spelled as on the entity; for example, COL_COLUMN_ID
        /// holds "COL_Column_ID", which the constructor and the find method both use.
        /// </summary>
        public const string COL_PK = "COL_PK";
        public const string COL_PROFILE_FK = "COL_Profile_FK";
        public const string COL_TABLEDIR_REF = "COL_TableDir_REF";
        public const string COL_DATAARRAYTYPE = "COL_DataArrayType";
        public const string COL_COLUMN_ID = "COL_Column_ID";
        public const string COL_EXPORT_ID = "COL_Export_ID";
        public const string COL_CAPTION = "COL_Caption";
        public const string COL_CATEGORY = "COL_Category";
        public const string COL_REFDATAARRAYTYPE = "COL_RefDataArrayType";
        public const string COL_REFCOLUMN_ID = "COL_RefColumn_ID";
        public const string COL_TRANSPORT = "COL_Transport";
        public const string COL_VIRTUAL = "COL_Virtual";
        public const string COL_VISIBLE = "COL_Visible";
        public const string COL_READONLY = "COL_ReadOnly";
        public const string COL_MANDATORY = "COL_Mandatory";
        public const string COL_TYPEFLAGS = "COL_TypeFlags";
        public const string COL_DATATYPE = "COL_DataType";
        public const string COL_LENGTH = "COL_Length";
        public const string COL_RANGEFROM = "COL_RangeFrom";
        public const string COL_RANGETO = "COL_RangeTo";
        public const string COL_STEPS = "COL_Steps";
        public const string COL_PRECISION = "COL_Precision";
        public const string COL_UNIT = "COL_Unit";
        public const string COL_INTERNAL = "COL_Internal";
        public const string COL_DEFAULT = "COL_Default";
        public const string COL_INPUTFMT = "COL_InputFmt";
        public const string COL_DISPLAYFMT = "COL_DisplayFmt";
        public const string COL_LISTCLASS_REF = "COL_ListClass_REF";
        public const string COL_TOOLTIP = "COL_ToolTip";
        public const string COL_SORTORDER = "COL_SortOrder";
        public const string COL_SYSDATA = "COL_SysData";
        public const string COL_DELETED = "COL_Deleted";
        public const string COL_TIMESTAMP = "COL_TimeStamp";

        //------------------------------------------------------------
        // Column(int dat, string columnID, string caption)
        //------------------------------------------------------------
        // Constructor
        //------------------------------------------------------------

        public Column(int dat = 0, string columnID = "COL_ID_UNKNOWN", string caption = "New Column")
            : base(true)
        {
            // With every default taken, the new column has data array type 0, column id
            // "COL_ID_UNKNOWN" and caption "New Column". The profile key is not set here, so it
            // keeps the COL default until the caller assigns it.
            m_object = new COL[1];
            m_object[0] = new COL();
            m_object[0].COL_PK = System.Guid.NewGuid();
            m_object[0].COL_DataArrayType = dat;
            m_object[0].COL_Column_ID = columnID;
            m_object[0].COL_Caption = caption;
            // set entity key
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        //------------------------------------------------------------
        // COL[] COLUMNS
        //------------------------------------------------------------
        // Get for Export Sinc
        //------------------------------------------------------------

        public static COL[] COLUMNS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Goes through COLS rather than calling GetObjects directly, so both public names
            // return the same rows for the same arguments.
            return COLS(ent, criteria, orderBy, skip, take);
        }

        //------------------------------------------------------------
        // FindByCatProAndDATAndColumnID
        //------------------------------------------------------------
        // find column by profile, data array type and column id
        // without creating it; checks the local context first since
        // it is a findby before save and in cateditor multiple
        // columns could be new and not saved.
        //------------------------------------------------------------

        public static COL FindByCatProAndDATAndColumnID(WCCATEntities ent, Guid catpro, int dat, string columnID)
        {
            // This lookup reads entries in all four tracked states (Added, Modified, Unchanged and
            // Deleted), whereas ClX reads only Added and Deleted. A tracked column that was edited
            // but not yet saved is therefore found with its current in-memory values.
            foreach (ObjectStateEntry s in
                             ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(COL))))
            {
                COL e = (COL)(s.Entity);
                // All three keys must agree. The column id is compared ignoring case, so a search
                // for "col_a" with the same profile and data array type matches an entry holding
                // "COL_A".
                if (e.COL_Profile_FK == catpro && e.COL_DataArrayType == dat && columnID.Equals(e.COL_Column_ID, StringComparison.OrdinalIgnoreCase))
                {
                    // A matching entry marked for deletion ends the search with null, and the
                    // store is not consulted for that key.
                    if (s.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    return e;
                }
            }
            // Reached only when no tracked entry matched. The same three conditions apply, and
            // FirstOrDefault returns null when nothing matches.
            return ent.COL.Where(r => r.COL_Profile_FK == catpro && r.COL_DataArrayType == dat && r.COL_Column_ID.Equals(columnID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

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

            // The options value selects the routine: 2 or more goes to BaseObjects.Delete, while
            // 1, 0 or a negative value goes to BaseObjects.DeleteUndo. Every other argument is
            // passed on unchanged in both cases.
            if (options > 1) { return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference); }
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);

        }

        //------------------------------------------------------------
        // BASECODE[] BASECODES
        //------------------------------------------------------------
        //
        //------------------------------------------------------------

        public BASECODE[] BASECODES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Without a select callback nothing is queried and the caller gets null, not an empty
            // array, so callers must check for null.
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                {
                    // The parentheses keep an OR in the caller's text from escaping the added
                    // filter: "A OR B" becomes "(A OR B) AND …" instead of binding the AND to B
                    // alone.
                    criteria = "(" + criteria + ") AND ";
                }
                // Limits the base codes to this column's key, for example "(T0.BC_Class_FK = GUID
                // '…')" appended after "(X) AND ". An empty criteria string yields only the filter.
                criteria += "(T0.BC_Class_FK = GUID '" + PrimaryKey.ToString() + "')";
                // The callback receives the BASECODE type and four arguments in the order
                // criteria, orderBy, skip, take. Its result is cast to BASECODE[], so any other
                // return type fails here.
                return (BASECODE[])OnSelectCallBack(typeof(BASECODE), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        //------------------------------------------------------------
        // BaseCode NewBaseCode(string item)
        //------------------------------------------------------------
        // bring new base code from 
        //------------------------------------------------------------

        public BaseCode NewBaseCode(string item = "New Item", bool seekFirst = false)
        {
            // With no creation callback set, no base code is made and null is returned.
            if (OnNewCallBack != null)
            {
                // The callback receives the item text, this column's primary key and the seekFirst
                // flag, in that order, and its result is cast to BaseCode.
                BaseCode bsc = (BaseCode)OnNewCallBack(typeof(BASECODE), new object[] { (string)item, (Guid)PrimaryKey, (bool)seekFirst });
                // The class key is assigned again after the callback returns, so the new base code
                // points at this column whatever the callback put there.
                bsc.Data.BC_Class_FK = this.PrimaryKey;
                return bsc;
            }
            return null;
        }

        //------------------------------------------------------------
        // BaseCode NewBaseCode(BASECODE obj)
        //------------------------------------------------------------
        // bring new base code from 
        //------------------------------------------------------------

        public BaseCode NewBaseCode(BASECODE obj)
        {
            if (OnNewCallBack != null)
            {
                // This overload passes only the given BASECODE to the callback. Unlike the string
                // overload, it does not set BC_Class_FK afterwards.
                return (BaseCode)OnNewCallBack(typeof(BASECODE), new object[] { obj });
            }
            return null;
        }

        //------------------------------------------------------------
        // BaseCode Cast(BASECODE obj)
        //------------------------------------------------------------
        // bring new base code from 
        //------------------------------------------------------------

        public BaseCode Cast(BASECODE obj)
        {
            // Identical to NewBaseCode(BASECODE), including returning null when no creation
            // callback is set.
            return this.NewBaseCode(obj);
        }

        //------------------------------------------------------------
        // DEFAULT CONSTRUCTOR
        //------------------------------------------------------------

        public Column()
            : base()
        {

        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR A DB OBJECT
        //------------------------------------------------------------

        public Column(COL obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR AN ARRAY OF DB OBJECTS
        //------------------------------------------------------------

        public Column(COL[] obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR EXCEPTIONS
        //------------------------------------------------------------

        public Column(Exception err)
            : base(err)
        {
        }

        //------------------------------------------------------------
        // COL[] COLS(ent, criteria, orderBy, skip, take)
        //------------------------------------------------------------
        // Static return of COLs
        //------------------------------------------------------------

        public static COL[] COLS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // A static pass-through to GetObjects with the caller's criteria, ordering and paging.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

    }
}
