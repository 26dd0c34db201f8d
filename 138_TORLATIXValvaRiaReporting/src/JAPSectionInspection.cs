/*
 * Holds the state for one section inspection report printed through combit List & Label. The
 * constructor records the inspection id, report file and URL, and builds a CultureInfo. The fields
 * carry data tables, observation arrays and lists, and pipe lists, kept in J, M, L and ALL groups,
 * plus layout sizes and the report pages.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using combit.ListLabel18;
using System.Data;
using System.Globalization;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Standards;
using MD = TORLATIX.ValvaRia.Data.EF.MDB;
using L = TORLATIX.ValvaRia.Data.EF.LATERAL;
using O = TORLATIX.ValvaRia.Business.Observation;
using C = TORLATIX.ValvaRia.Business.Component;
using BaseB = TORLATIX.ValvaRia.Business.Business;
using M = TORLATIX.ValvaRia.Business.Manager;
using System.ComponentModel;
using JR = System.Collections.Generic.List<int>;
using TORLATIX.ValvaRia.Data.Autofac;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class JAPSectionInspection : SectionInspectionReport
    {
        private SectionInspectionReport.PrintOptions m_printOptions;
        private Guid m_secID;
        private Guid m_inspID;
        private string m_reportFile;
        private string m_URL;
        private LLMain m_LLMain;
        private ListLabel m_LL;
        private DataTable m_tblSectionInspection;
        /// <summary>
        /// One table per suffix group, matching the SECOBS arrays and the observation and pipe
        /// lists that carry the same J, M, L or ALL suffix.
        /// </summary>
        private DataTable m_tblObservationsJ;
        private DataTable m_tblObservationsM;
        private DataTable m_tblObservationsL;
        private DataTable m_tblObservationsALL;
        private DataSet m_dsSECINSP;
        private SECOBS[] m_secobsListJ;
        private SECOBS[] m_secobsListM;
        private SECOBS[] m_secobsListL;
        private SECOBS[] m_secobsListALL;
        private Section m_section;
        private SecInspection m_inspection;
        private int m_endObsIndex;
        private int m_abandonedIndex;
        private Decimal m_pipeLengthPage;
        private int m_noOfObsOnPage1;
        private List<SectionInspectionReport.ReportObservation> m_observationListJ;
        private List<SectionInspectionReport.ReportObservation> m_observationListM;
        private List<SectionInspectionReport.ReportObservation> m_observationListL;
        private int m_noOfJoints;
        private int m_noOfDefectedPipes;
        private int m_noOfLaterals;
        private List<JAPSectionInspection.PipeStructure> m_pipeListJ;
        private List<JAPSectionInspection.PipeStructure> m_pipeListM;
        private List<JAPSectionInspection.PipeStructure> m_pipeListL;
        /// <summary>
        /// Each split list sits beside the pipe list with the same suffix, so the two must stay in
        /// the same group.
        /// </summary>
        private List<JAPSectionInspection.PipeStructure> m_splitPipeListJ;
        private List<JAPSectionInspection.PipeStructure> m_splitPipeListM;
        private List<JAPSectionInspection.PipeStructure> m_splitPipeListL;
        /// <summary>
        /// Column width and pipe height are whole numbers, while node and pipe-area sizes are
        /// doubles.
        /// </summary>
        private int m_obsColumnWidth;
        private int m_pipeHeight;
        private double m_nodeWidth;
        private double m_nodeHeight;
        private double m_pipeAreaStartY;
        private double m_pipeAreaHeight;
        private List<int> m_pageList;
        /// <summary>
        /// Created with the instance, so the page list is empty rather than null before any page is
        /// added.
        /// </summary>
        private List<SectionInspectionReport.ReportPage> m_reportPages = new List<SectionInspectionReport.ReportPage>();
        private int m_noOfReportPage = 0;
        private CultureInfo m_ci;

        /// <summary>
        /// Only stores its arguments and the culture; every other field keeps its default.
        /// </summary>
        public JAPSectionInspection(Guid inspID, string reportFile, string sURL)
        {
            m_inspID = inspID;
            m_reportFile = reportFile;
            m_URL = sURL;
            // The CultureInfo constructor throws if the option names no known culture.
            m_ci = new CultureInfo(Languages.ISO639.optionalParameterCultureInfo);
        }
    }
}
