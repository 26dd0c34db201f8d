/*
 * Wraps RATING records, which are identified in searches by a code class and code mask and carry
 * grade, score and related fields, in the shared BaseObjects<Rating, RATING> wrapper. The
 * constructor creates one unsaved RATING from a class and mask. FindByCodeClassAndCodeMask matches
 * both strings ignoring case: it checks pending additions and deletions in the context first and
 * then the stored rows, and it gives up at once on a null or empty argument. Delete picks
 * BaseObjects.Delete or DeleteUndo from the options value, and RATINGS forwards to GetObjects.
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
    // CLASS : Rating
    //----------------------------------------------------------------
    // Constructors:
    //  Rating()
    //  Rating(System.Exception)
    //  Rating(RATING)
    //  Rating(RATING[])
    // 
    //----------------------------------------------------------------
    // static variables:
    //
    //  RAT_PK
    //  RAT_CATALOG_FK
    //  RAT_BASECODE_FK
    //  RAT_CHAREXT_FK
    //  RAT_REFERENCE_ID
    //  RAT_CODECLASS
    //  RAT_CODEMASK
    //  RAT_CODEEXTENSION
    //  RAT_PART
    //  RAT_CONSTRUCTION
    //  RAT_OPERATOR
    //  RAT_QUANTIFICATION
    //  RAT_GRADE
    //  RAT_SCORE
    //  RAT_SORTORDER
    //  RAT_SYSDATA
    //  RAT_DELETED
    //  RAT_TIMESTAMP
    //
    //  V_RAT_GRADEH
    //  V_RAT_GRADES
    //  V_RAT_GRADEO
    //  V_RAT_SCOREH
    //  V_RAT_SCORES
    //  V_RAT_SCOREO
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

    public sealed class Rating : BaseObjects<Rating, RATING>
    {
        /// <summary>
        /// Each RAT_ value is a RATING property name; for example, RAT_CODECLASS holds
        /// "RAT_CodeClass", the property that the constructor sets and the finder compares.
        /// </summary>
        public const string RAT_PK = "RAT_PK";
        public const string RAT_CATALOG_FK = "RAT_Catalog_FK";
        public const string RAT_BASECODE_FK = "RAT_BaseCode_FK";
        public const string RAT_CHAREXT_FK = "RAT_CharExt_FK";
        public const string RAT_REFERENCE_ID = "RAT_Reference_ID";
        public const string RAT_CODECLASS = "RAT_CodeClass";
        public const string RAT_CODEMASK = "RAT_CodeMask";
        public const string RAT_CODEEXTENSION = "RAT_CodeExtension";
        public const string RAT_PART = "RAT_Part";
        public const string RAT_CONSTRUCTION = "RAT_Construction";
        public const string RAT_OPERATOR = "RAT_Operator";
        public const string RAT_QUANTIFICATION = "RAT_Quantification";
        public const string RAT_GRADE = "RAT_Grade";
        public const string RAT_SCORE = "RAT_Score";
        public const string RAT_SORTORDER = "RAT_SortOrder";
        public const string RAT_SYSDATA = "RAT_SysData";
        public const string RAT_DELETED = "RAT_Deleted";
        public const string RAT_TIMESTAMP = "RAT_TimeStamp";

        /// <summary>
        /// These six names carry a V_ prefix. None of them is assigned or compared anywhere in this
        /// class; they are only exposed as constants.
        /// </summary>
        public const string V_RAT_GRADEH = "V_RAT_GradeH";
        public const string V_RAT_GRADES = "V_RAT_GradeS";
        public const string V_RAT_GRADEO = "V_RAT_GradeO";
        public const string V_RAT_SCOREH = "V_RAT_ScoreH";
        public const string V_RAT_SCORES = "V_RAT_ScoreS";
        public const string V_RAT_SCOREO = "V_RAT_ScoreO";

        //------------------------------------------------------------
        // Rating(String codeClass, String codeMask)
        //------------------------------------------------------------
        // Constructor
        //------------------------------------------------------------

        public Rating(String codeClass, String codeMask)
            : base(true)
        {
            // Only the key, code class and code mask are set. Catalog, base code, grade, score and
            // the other fields keep the RATING defaults, and the arguments are stored exactly as
            // given, with no check for null or empty values.
            m_object = new RATING[1];
            m_object[0] = new RATING();
            m_object[0].RAT_PK = System.Guid.NewGuid();
            m_object[0].RAT_CodeClass = codeClass;
            m_object[0].RAT_CodeMask = codeMask;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        //------------------------------------------------------------
        // FindByCodeClassAndCodeMask
        //------------------------------------------------------------
        // find rating by code class and code mask
        // checks the local context first since it is a findby
        // before save and in cateditor multiple entries could be
        // new and not saved.
        //------------------------------------------------------------

        public static RATING FindByCodeClassAndCodeMask(WCCATEntities ent, String codeClass, String codeMask)
        {
            // If either string is null or "", the method returns null without reading the context
            // or the store. For example, ("A", "") gives null even when a rating with class "A"
            // exists.
            if (String.IsNullOrEmpty(codeClass) ||
                String.IsNullOrEmpty(codeMask))
            {
                return null;
            }
            // Only Added and Deleted RATING entries are read, and the first one whose class and
            // mask both match decides the result.
            foreach (ObjectStateEntry s in
                             ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(RATING))))
            {
                RATING e = (RATING)(s.Entity);
                // Both comparisons ignore case, so a search for class "abc" and mask "x1" matches
                // an entry holding "ABC" and "X1".
                if (codeClass.Equals(e.RAT_CodeClass, StringComparison.OrdinalIgnoreCase) &&
                     codeMask.Equals(e.RAT_CodeMask, StringComparison.OrdinalIgnoreCase))
                {
                    if (s.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    return e;
                }
            }
            // Reached only when no Added or Deleted entry matched. Both strings are compared
            // ignoring case, and the result is null when no stored row matches.
            return ent.RATING.Where(r => r.RAT_CodeClass.Equals(codeClass, StringComparison.OrdinalIgnoreCase) &&
                                         r.RAT_CodeMask.Equals(codeMask, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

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

            // An options value of 2 or more goes to BaseObjects.Delete; 1, 0 or a negative value
            // goes to BaseObjects.DeleteUndo. Every other argument is passed through unchanged.
            if (options > 1) { return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference); }
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);

        }

        //------------------------------------------------------------
        // DEFAULT CONSTRUCTOR
        //------------------------------------------------------------

        public Rating()
            : base()
        {

        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR A DB OBJECT
        //------------------------------------------------------------

        public Rating(RATING obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR AN ARRAY OF DB OBJECTS
        //------------------------------------------------------------

        public Rating(RATING[] obj)
            : base(obj)
        {
        }

        //------------------------------------------------------------
        // CONSTRUCTOR FOR EXCEPTIONS
        //------------------------------------------------------------

        public Rating(Exception err)
            : base(err)
        {
        }

        //------------------------------------------------------------
        // RATING[] RATINGS
        //------------------------------------------------------------
        // Get for Export Sinc
        //------------------------------------------------------------

        public static RATING[] RATINGS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // A static pass-through to GetObjects with the caller's criteria, ordering and paging.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

    }
}
