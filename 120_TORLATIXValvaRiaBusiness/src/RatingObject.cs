/*
 * Wraps RATOBJ records, which are identified in searches by a target id and a formula, in the
 * shared BaseObjects<RatingObject, RATOBJ> wrapper. The constructor creates one unsaved RATOBJ
 * with placeholder text by default. FindByTargetIDAndFormula rejects null or empty input, then
 * compares both strings ignoring case: first against pending additions and deletions in the
 * context, then against the stored rows. Delete chooses between BaseObjects.Delete and DeleteUndo
 * by the options value, and RATOBJS forwards to GetObjects.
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
    // CLASS : RatingObject
    //----------------------------------------------------------------
    // Constructors:
    //  RatingObject()
    //  RatingObject(System.Exception)
    //  RatingObject(RATOBJ)
    //  RatingObject(RATOBJ[])
    // 
    //----------------------------------------------------------------
    // static variables:
    //
    //  RAO_PK
    //  RAO_CATALOG_FK
    //  RAO_REFERENCE_ID
    //  RAO_TARGET_ID
    //  RAO_TARGETTYPE
    //  RAO_FORMULA
    //  RAO_SORTORDER
    //  RAO_SYSDATA
    //  RAO_DELETED
    //  RAO_TIMESTAMP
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

    public sealed class RatingObject : BaseObjects<RatingObject, RATOBJ>
    {
        /// <summary>
        /// Each value is a RATOBJ property name; for example, RAO_TARGET_ID holds "RAO_Target_ID",
        /// the property set by the constructor and compared by the finder.
        /// </summary>
        public const string RAO_PK = "RAO_PK";
        public const string RAO_CATALOG_FK = "RAO_Catalog_FK";
        public const string RAO_REFERENCE_ID = "RAO_Reference_ID";
        public const string RAO_TARGET_ID = "RAO_Target_ID";
        public const string RAO_TARGETTYPE = "RAO_TargetType";
        public const string RAO_FORMULA = "RAO_Formula";
        public const string RAO_SORTORDER = "RAO_SortOrder";
        public const string RAO_SYSDATA = "RAO_SysData";
        public const string RAO_DELETED = "RAO_Deleted";
        public const string RAO_TIMESTAMP = "RAO_TimeStamp";

        //------------------------------------------------------------
        // RatingObject(String targetID, String formula)
        //------------------------------------------------------------
        // Constructor
        //------------------------------------------------------------

        public RatingObject(String targetID = "New Target ID", String formula = "New Formula")
            : base(true)
        {
            // With both defaults taken, the record gets target id "New Target ID" and formula "New
            // Formula". The catalog key, reference id, target type and sort order keep the RATOBJ
            // defaults.
            m_object = new RATOBJ[1];
            m_object[0] = new RATOBJ();
            m_object[0].RAO_PK = System.Guid.NewGuid();
            m_object[0].RAO_Target_ID = targetID;
            m_object[0].RAO_Formula = formula;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        //------------------------------------------------------------
        // FindByTargetIDAndFormula
        //------------------------------------------------------------
        // find ratingobject by targetID and formula
        // checks the local context first since it is a findby
        // before save and in cateditor multiple entries could be
        // new and not saved.
        //------------------------------------------------------------

        public static RATOBJ FindByTargetIDAndFormula(WCCATEntities ent, String targetID, String formula)
        {
            // A null or empty target id or formula ends the search with null before the context or
            // the store is read, so ("T1", null) returns null.
            if (String.IsNullOrEmpty(targetID) ||
                String.IsNullOrEmpty(formula))
            {
                return null;
            }

            // Only Added and Deleted RATOBJ entries are read, and the first one whose target id
            // and formula both match decides the result.
            foreach (ObjectStateEntry s in
                             ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(RATOBJ))))
            {
                RATOBJ e = (RATOBJ)(s.Entity);
                // Both comparisons ignore case, so "t1" and "a+b" match an entry holding "T1" and
                // "A+B".
                if (targetID.Equals(e.RAO_Target_ID, StringComparison.OrdinalIgnoreCase) &&
                    formula.Equals(e.RAO_Formula, StringComparison.OrdinalIgnoreCase))
                {
                    if (s.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    return e;
                }
            }
            // Reached only when no Added or Deleted entry matched. It uses the same
            // case-insensitive conditions and returns null when no stored row matches.
            return ent.RATOBJ.Where(r => r.RAO_Target_ID.Equals(targetID, StringComparison.OrdinalIgnoreCase) &&
                                          r.RAO_Formula.Equals(formula, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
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

            // Values of 2 or more go to BaseObjects.Delete, while 1, 0 or a negative value go to
            // BaseObjects.DeleteUndo, with all arguments passed on unchanged.
            if (options > 1) { return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference); }
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);

        }

        //------------------------------------------------------------
        // DEFAULT CONSTRUCTOR
        //------------------------------------------------------------

        public RatingObject()
            : base()
        {

        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR A DB OBJECT
        //------------------------------------------------------------

        public RatingObject(RATOBJ obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR AN ARRAY OF DB OBJECTS
        //------------------------------------------------------------

        public RatingObject(RATOBJ[] obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR EXCEPTIONS
        //------------------------------------------------------------

        public RatingObject(Exception err)
            : base(err)
        {
        }

        //------------------------------------------------------------
        // RATOBJ[] RATOBJS
        //------------------------------------------------------------
        // Get for Export Sinc
        //------------------------------------------------------------

        public static RATOBJ[] RATOBJS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // A static pass-through to GetObjects with the caller's criteria, ordering and paging.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

    }
}
