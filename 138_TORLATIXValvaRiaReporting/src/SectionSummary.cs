/*
 * Holds the inputs and working state for a section summary report: the constructor stores a list
 * of section and inspection nodes, a report file, a URL and a summary type, while print settings
 * and the template path are set through properties. Every field starts at its default value (null,
 * or zero for the counters and lengths) until it is assigned.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core_VX.Extensions;
using combit.ListLabel18;
using combit.ListLabel18.DataProviders;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Reporting.BEHAVIORS;
using TORLATIX.ValvaRia.Data;
using System.Data;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Database.Business;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Inclination.BEHAVIORS;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionSummary
    {
        PrintSettings m_generalPrintSettings;
        /// <summary>
        /// This is a plain pass-through to m_generalPrintSettings with no check, so null can be
        /// stored here.
        /// </summary>
        public PrintSettings GeneralPrintSettings
        {
            get { return m_generalPrintSettings; }
            set { m_generalPrintSettings = value; }
        }

        string m_reportFile;
        string m_URL;
        int m_summaryType;
        private string m_reportTemplateFullPath;
        public string ReportTemplateFullPath
        {
            get { return m_reportTemplateFullPath; }
            set { m_reportTemplateFullPath = value; }
        }


        /// <summary>
        /// The constructor stores the caller's list reference, so later changes the caller makes to
        /// that list are visible here.
        /// </summary>
        List<PrintSettings.SecInspXMLNode> m_listOfID;


        LLMain m_LLMain;
        ListLabel m_LL;
        DataTable m_tblProject;
        DataTable m_tblInspection;
        DataTable m_tblObservations;
        DataTable m_tblClass;
        DataSet m_dsSummary;
        USRCLASS[] m_classColours;


        /// <summary>
        /// The counters are long and the lengths are decimal, and all of them start at zero.
        /// </summary>
        private long m_noOfSec;
        private long m_noOfAbandonedSec;
        private long m_noOfLateral;
        private long m_noOfAbandonedLateral;
        private long m_noOfPhoto;



        private decimal m_lenAllSec;
        private decimal m_lenInspectedSec;
        private decimal m_lenNotInspectedSec;
        private decimal m_lenAbandonedSec;
        private decimal m_lenInspectedAbandonedSec;
        private decimal m_lenNotInspectedAbandonedSec;
        private decimal m_lenAllLateral;
        private decimal m_lenInspectedLateral;
        private decimal m_lenNotInspectedLateral;
        private decimal m_lenAbandonedLateral;
        private decimal m_lenInspectedAbandonedLateral;
        private decimal m_lenNotInspectedAbandonedLateral;
        
        

        SectionSummary.PrintOptions m_printOptions;

        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor, so it keeps its own stack
        /// frame. The parameterless form leaves every field at its default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionSummary()
        {
        }

        /// <summary>
        /// When summaryType is omitted it is 1, so new SectionSummary(list, file, url) sets
        /// m_summaryType to 1. No argument is validated, so nulls are stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionSummary(List<PrintSettings.SecInspXMLNode> lstID, string reportFile, string sURL, int summaryType = 1)
        {
            m_listOfID = lstID;
            m_reportFile = reportFile;
            m_URL = sURL;
            m_summaryType = summaryType;
        }


    }
}
