/*
 * Wraps the TOFP entity, a payment term with term, discount, text and days for a first and a
 * second stage, in a BaseObjects-derived business object. New terms get a fresh GUID key, and the
 * lookup by first term and discount checks tracked entries before the database. Delete picks
 * physical deletion for any options value above 1, e.g. 2 or 4, and undo deletion for 0 or 1; it
 * has no cascade step.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContractAttribute()]
    [DefaultPropertyAttribute("Name")]
    public sealed class TermsOfPayment : BaseObjects<TermsOfPayment, TOFP>
    {

        #region field name definitions

        public const string TP_PK = "TP_PK";
        public const string TP_FIRSTTERM = "TP_FirstTerm";
        public const string TP_FIRSTDISCOUNT = "TP_FirstDiscount";
        public const string TP_FIRSTTEXT = "TP_FirstText";
        public const string TP_FIRSTDAYS = "TP_FirstDays";
        public const string TP_2NDTERM = "TP_2ndTerm";
        public const string TP_2NDDISCOUNT = "TP_2ndDiscount";
        public const string TP_2NDTEXT = "TP_2ndText";
        public const string TP_2NDDAYS = "TP_2ndDays";
        public const string TP_SORTORDER = "TP_SortOrder";
        public const string TP_SYSDATA = "TP_SysData";
        public const string TP_DELETED = "TP_Deleted";
        public const string TP_TIMESTAMP = "TP_TimeStamp";

        #endregion

        /// <summary>
        /// standard constructor
        /// </summary>
        public TermsOfPayment(int term = 0, decimal discount = 0, string text = "New Term of Payment")
            : base(true)
        {
            // Only the first stage is filled from the arguments. The defaults are term 0, discount
            // 0 and the text New Term of Payment, and TP_PK is a new GUID.
            m_object = new TOFP[1];
            m_object[0] = new TOFP();
            m_object[0].TP_PK = Guid.NewGuid();
            m_object[0].TP_FirstTerm = term;
            m_object[0].TP_FirstDiscount = discount;
            m_object[0].TP_FirstText = text;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        #region Table Specific Methods

        /// <summary>
        /// Matches the first stage only, with exact equality, so term 30 with discount 2.0m matches
        /// 2.00m but never 2.01m. Tracked entries come first: unsaved terms are found, and a first
        /// match marked Deleted returns null. Otherwise the result is the first database row or
        /// null. If several terms share term and discount, the first one met is returned.
        /// </summary>
        public static TOFP FindByTermAndDiscount(WCMETAEntities ent, int term, decimal discount)
        {
            foreach (ObjectStateEntry ose in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TOFP))))
            {
                TOFP term_data = (TOFP)ose.Entity;

                if (term_data.TP_FirstTerm == term && term_data.TP_FirstDiscount == discount)
                {
                    return (ose.State == System.Data.Entity.EntityState.Deleted) ? null : term_data;
                }
            }

            // still lost, DB query
            return ent.TOFP.FirstOrDefault(r => (r.TP_FirstTerm == term) && (r.TP_FirstDiscount == discount));
        }

        #endregion

        /// <summary>
        /// standard deletion behavior
        /// </summary>
        /// <param name="ent">database context</param>
        /// <param name="obj">CBObjects that is to be deleted</param>
        /// <param name="undoPoint">the date and time definition for this undo point</param>
        /// <param name="user">the user initiated the process</param>
        /// <param name="workstation">the workstation name</param>
        /// <param name="options">the delete options (DeleteOption)</param>
        /// <param name="reference">optional global user reference</param>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // delete physical
            return ((options > 1) ?
                BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference) :
                BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference));
        }

        /// <summary>
        /// redim an unititialized object
        /// </summary>
        public TermsOfPayment()
            : base()
        {
        }

        /// <summary>
        /// create an initialized object
        /// </summary>
        /// <param name="obj"></param>
        public TermsOfPayment(TOFP obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Wraps existing TOFP entities. Only the default-argument constructor allocates a new
        /// entity.
        /// </summary>
        public TermsOfPayment(TOFP[] obj)
            : base(obj)
        {
        }

        #region constructor for standard Error handling

        /// <summary>
        /// Builds the object from an exception for BaseObjects error handling.
        /// </summary>
        public TermsOfPayment(Exception err)
            : base(err)
        {
        }

        #endregion

        #region static functions

        /// <summary>
        /// Typed entry to GetObjects over TOFP, using entity SQL criteria with alias T0.
        /// </summary>
        public static TOFP[] TOFPS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// orderBy strings with alias T0. TermDiscount sorts by first term and then first discount,
        /// and DiscountTerm does the reverse.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.TP_SortOrder";

            public const string TermDiscount = "T0.TP_FirstTerm, T0.TP_FirstDiscount";
            public const string DiscountTerm = "T0.TP_FirstDiscount, T0.TP_FirstTerm";
        }

        #endregion
    }
}
