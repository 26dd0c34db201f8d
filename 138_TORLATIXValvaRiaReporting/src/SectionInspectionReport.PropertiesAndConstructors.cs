/*
 * Holds the state behind a section inspection report: protected accessors for a rehab code 3
 * description, a rehab footer flag and four USRSYMBOL arrays (node and observation symbols, each
 * by field and by observation code), plus three constructors. Every constructor starts with an
 * empty ID list, section, inspection, observation list and page list and an en-US culture, so
 * later code can add to them without null checks. The list constructor then keeps the caller's ID
 * list. The single-Guid constructor stores one inspection ID and leaves the list empty. The
 * parameterless one leaves file, URL and cache unset.
 */
namespace TORLATIX.ValvaRia.Reporting
{
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using combit.ListLabel18;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    public partial class SectionInspectionReport
    {
        /// <summary>
        /// Plain pass-through accessors with no checks, so a null description is stored and
        /// returned as given.
        /// </summary>
        protected string RehabCode3Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_rehabCode3Description;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_rehabCode3Description = value;
            }
        }
        /// <summary>
        /// The flag stays false until something sets it, since the accessors add no logic.
        /// </summary>
        protected bool ToPrintRehabFooter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_toPrintRehabFooter;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_toPrintRehabFooter = value;
            }
        }
        /// <summary>
        /// The four symbol arrays are kept by reference: setting one stores the caller's array, so
        /// later edits to its elements show through the getter.
        /// </summary>
        protected USRSYMBOL[] NodeSymbolListByField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_nodeSymbolListByField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_nodeSymbolListByField = value;
            }
        }
        protected USRSYMBOL[] NodeSymbolListByObscode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_nodeSymbolListByObscode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_nodeSymbolListByObscode = value;
            }
        }
        protected USRSYMBOL[] ObsSymbolListByField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_obsSymbolListByField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_obsSymbolListByField = value;
            }
        }
        protected USRSYMBOL[] ObsSymbolListByObscode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_obsSymbolListByObscode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_obsSymbolListByObscode = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionInspectionReport()
        {
            this.m_lstID = new List<Guid>();
            this.m_section = new SectionInspectionReport.ReportSection();
            this.m_inspection = new SectionInspectionReport.ReportInspection();
            this.m_observationList = new List<SectionInspectionReport.ReportObservation>();
            this.m_reportPages = new List<SectionInspectionReport.ReportPage>();
            this.m_cache = null;
            // With a fixed en-US culture, any formatting done with m_ci ignores the machine's
            // culture, e.g. 1.5 keeps a period as decimal separator.
            this.m_ci = new CultureInfo("en-US");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionInspectionReport(List<Guid> lstID, string reportFile, string sURL, ICache cache)
        {
            this.m_lstID = new List<Guid>();
            this.m_section = new SectionInspectionReport.ReportSection();
            this.m_inspection = new SectionInspectionReport.ReportInspection();
            this.m_observationList = new List<SectionInspectionReport.ReportObservation>();
            this.m_reportPages = new List<SectionInspectionReport.ReportPage>();
            this.m_cache = null;
            // This replaces the empty list made above with the caller's own list, so outside
            // changes to it show here, and a null argument leaves m_lstID null.
            this.m_lstID = lstID;
            this.m_reportFile = reportFile;
            this.m_URL = sURL;
            this.m_ci = new CultureInfo("en-US");
            // The cache is stored as passed, so null is accepted here too.
            this.m_cache = cache;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionInspectionReport(Guid inspID, string reportFile, string sURL, ICache cache)
        {
            this.m_lstID = new List<Guid>();
            this.m_section = new SectionInspectionReport.ReportSection();
            this.m_inspection = new SectionInspectionReport.ReportInspection();
            this.m_observationList = new List<SectionInspectionReport.ReportObservation>();
            this.m_reportPages = new List<SectionInspectionReport.ReportPage>();
            this.m_cache = null;
            // Only m_inspID holds the single ID; m_lstID stays the empty list created above.
            this.m_inspID = inspID;
            this.m_reportFile = reportFile;
            this.m_URL = sURL;
            this.m_ci = new CultureInfo("en-US");
            this.m_cache = cache;
        }
    }
}
