/*
 * Holds one invoice of a job as an Entity Framework entity. It stores columns for addressees,
 * amounts, discounts, VAT, payment terms and payment, plus a required link to its JOB and a
 * collection of JOBINVPOS lines that the constructor seeds empty. No property computes or checks
 * another, so amounts, rates and totals agree only if the writing code keeps them so.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBINVOICE
    {
        /// <summary>
        /// Starts JOBINVPOS as an empty HashSet so a new invoice never has a null line collection.
        /// The shown entities do not override Equals, so the set tells lines apart by reference:
        /// adding the same instance twice keeps one.
        /// </summary>
        public JOBINVOICE()
        {
            this.JOBINVPOS = new HashSet<JOBINVPOS>();
        }

        public System.Guid JI_PK { get; set; }
        /// <summary>
        /// This is the required key of the owning job. It and JI_Job_FKNavigation are separate
        /// auto-properties, so assigning one does not update the other.
        /// </summary>
        public System.Guid JI_Job_FK { get; set; }
        /// <summary>
        /// Columns ending in _REF are bare Guid keys with no navigation property in this class, so
        /// reaching the referenced row takes its own query.
        /// </summary>
        public System.Nullable<System.Guid> JI_JobVariant_REF { get; set; }
        public System.Guid JI_InvoiceTo_REF { get; set; }
        public System.Nullable<System.Guid> JI_CopyTo1_REF { get; set; }
        public System.Nullable<System.Guid> JI_CopyTo2_REF { get; set; }
        public System.Nullable<System.Guid> JI_Clerk_REF { get; set; }
        public string JI_Key { get; set; }
        public string JI_Type { get; set; }
        public string JI_Number { get; set; }
        public string JI_Description { get; set; }
        public Nullable<System.DateTime> JI_Date { get; set; }
        public string JI_Revision { get; set; }
        public Nullable<System.DateTime> JI_RevisionDate { get; set; }
        public Nullable<System.DateTime> JI_ExecutionDate { get; set; }
        public string JI_Status { get; set; }
        public Nullable<long> JI_Condition { get; set; }
        public string JI_EnteredBy { get; set; }
        public Nullable<decimal> JI_GrossAmount { get; set; }
        /// <summary>
        /// Each of the three discount slots stores text, code, reference, rate and amount side by
        /// side. Nothing links rate to amount: setting Rate to 5 leaves Amount at whatever it held.
        /// </summary>
        public string JI_Discount1Text { get; set; }
        public string JI_Discount1Code { get; set; }
        public Nullable<decimal> JI_Discount1Ref { get; set; }
        public Nullable<decimal> JI_Discount1Rate { get; set; }
        public Nullable<decimal> JI_Discount1Amount { get; set; }
        public string JI_Discount2Text { get; set; }
        public string JI_Discount2Code { get; set; }
        public Nullable<decimal> JI_Discount2Ref { get; set; }
        public Nullable<decimal> JI_Discount2Rate { get; set; }
        public Nullable<decimal> JI_Discount2Amount { get; set; }
        public string JI_Discount3Text { get; set; }
        public string JI_Discount3Code { get; set; }
        public Nullable<decimal> JI_Discount3Ref { get; set; }
        public Nullable<decimal> JI_Discount3Rate { get; set; }
        public Nullable<decimal> JI_Discount3Amount { get; set; }
        public Nullable<bool> JI_VATIncluded { get; set; }
        public Nullable<decimal> JI_VATRate { get; set; }
        public Nullable<decimal> JI_VATAmount { get; set; }
        public Nullable<decimal> JI_NetAmount { get; set; }
        public string JI_IncomeAccount { get; set; }
        public string JI_CostUnit { get; set; }
        /// <summary>
        /// The Old amounts sit beside the current ones, and nothing in this class copies values
        /// between them.
        /// </summary>
        public Nullable<decimal> JI_OldGrossAmount { get; set; }
        public Nullable<decimal> JI_OldNetAmount { get; set; }
        public Nullable<decimal> JI_OldVATAmount { get; set; }
        public string JI_TermsOfPayment1Text { get; set; }
        /// <summary>
        /// Payment days are stored as text, so any date arithmetic must parse them first, and the
        /// caller must handle values that are not numbers.
        /// </summary>
        public string JI_TermsOfPayment1Days { get; set; }
        public Nullable<decimal> JI_TermsOfPayment1Rate { get; set; }
        public Nullable<decimal> JI_TermsOfPayment1Amount { get; set; }
        public string JI_TermsOfPayment2Text { get; set; }
        public string JI_TermsOfPayment2Days { get; set; }
        public Nullable<decimal> JI_TermsOfPayment2Rate { get; set; }
        public Nullable<decimal> JI_TermsOfPayment2Amount { get; set; }
        public string JI_TermsOfPayment3Text { get; set; }
        public string JI_TermsOfPayment3Days { get; set; }
        public Nullable<decimal> JI_TermsOfPayment3Rate { get; set; }
        public Nullable<decimal> JI_TermsOfPayment3Amount { get; set; }
        public Nullable<decimal> JI_AmountPaid { get; set; }
        public Nullable<System.DateTime> JI_DatePaid { get; set; }
        public string JI_Memo { get; set; }
        public string JI_HeaderAdvert { get; set; }
        public string JI_FooterAdvert { get; set; }
        public Nullable<int> JI_SortOrder { get; set; }
        public Nullable<decimal> JI_SysData { get; set; }
        public Nullable<System.DateTime> JI_Deleted { get; set; }
        public Nullable<System.DateTime> JI_TimeStamp { get; set; }

        public virtual JOB JI_Job_FKNavigation { get; set; }
        public virtual ICollection<JOBINVPOS> JOBINVPOS { get; set; }
    }
}
