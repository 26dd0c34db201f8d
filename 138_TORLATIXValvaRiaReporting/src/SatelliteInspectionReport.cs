/*
 * Holds the state and page layout for printing a satellite inspection report on top of the section
 * inspection report base. Each constructor records what to print: a list of IDs, one inspection
 * ID, or an inspection ID with a main inspection ID and a report file, always together with a URL.
 * SetPrintingVariables writes layout values into base-class members, and they vary by paper size.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using combit.ListLabel18;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// Printing report class for satellite quality assements.
    /// </summary>
    public partial class SatelliteInspectionReport : SectionInspectionReport
    {
        private string m_colGradeField = "Col1_EN";

        private List<Guid> m_lstID;
        private Guid m_lsID = Guid.Empty;
        private Guid? m_lsInspID = null;
        private Guid? m_mainInspID = null;

        private string m_reportFile = "";
        private string m_URL = "";

        #region Data structures

        private USRCLASS[] m_classColours;

        #endregion

        #region  Containers

        private LLMain m_LLMain;
        private ListLabel m_LL;

        #endregion

        #region Datatables

        private DataTable m_tblProject;
        private DataTable m_tblLsInspection;
        private DataTable m_tblLsObservations;
        private DataTable m_tblSectionInspection;
        private DataTable m_tblObservations;
        private DataTable m_tblStat;
        private DataTable m_tblClass;

        #endregion

        private DataSet m_dsLSINSP;

        private string m_gradeField;

        private bool m_bIsMainALateral;

        /// <summary>
        /// A culture is built from Parameter.WINCANCULTURE once for each report instance.
        /// </summary>
        private CultureInfo m_ci = new CultureInfo(Parameter.WINCANCULTURE);

        public SatelliteInspectionReport()
            : base()
        {
            m_lstID = new List<Guid>();
        }

        /// <summary>
        /// The caller's list object itself becomes m_lstID, so later changes the caller makes to it
        /// are seen here, and a null argument leaves m_lstID null.
        /// </summary>
        public SatelliteInspectionReport(List<Guid> lstID, string sURL)
            : base()
        {
            m_lstID = new List<Guid>();
            m_lstID = lstID;
            m_URL = sURL;
            m_bIsMainALateral = false;
        }

        /// <summary>
        /// Only m_lsInspID is set here, so m_lstID stays empty and m_mainInspID stays null.
        /// </summary>
        public SatelliteInspectionReport(Guid inspID, string sURL)
            : base()
        {
            m_lstID = new List<Guid>();

            m_lsInspID = inspID;

            m_URL = sURL;
            m_bIsMainALateral = false;
        }

        /// <summary>
        /// Both IDs are nullable and are stored exactly as given, and reportFile is kept alongside
        /// the URL.
        /// </summary>
        public SatelliteInspectionReport(Guid? inspID, Guid? mainInspID, string reportFile, string sURL)
            : base()
        {
            m_lstID = new List<Guid>();

            m_lsInspID = inspID;
            m_mainInspID = mainInspID;

            m_reportFile = reportFile;
            m_URL = sURL;
            m_bIsMainALateral = false;
        }

        /// <summary>
        /// Prepares and initializes general printing variables
        /// </summary>
        private void SetPrintingVariables()
        {
            // ThreeLinesObs is forced to true here, so the three-line counts apply. On A4 paper
            // that means 14 observations on page 1 and 21 on later pages, and on other paper 14
            // and 18.
            ThreeLinesObs = true;

            if (GeneralPrintSettings.PaperA4)
            {
                PipeLengthPage1 = 125;
                PipeLengthPageN = 190;

                if (ThreeLinesObs)
                {
                    NoOfObsOnPage1 = 14;
                    NoOfObsOnPageN = 21;
                }
                else
                {
                    NoOfObsOnPage1 = 20;
                    NoOfObsOnPageN = 26;
                }

                PipeGraphicCentreX = GeneralPrintSettings.StartX + 15;
                // The pipe graphic starts 1.25 left of its centre. For example, StartX 20 gives a
                // centre of 35 and a start of 33.75.
                PipeGraphicStartX = (decimal)((double)(GeneralPrintSettings.StartX + 15 - 1.25));
                // The first page starts the graphic lower (StartY + 99) than later pages (StartY +
                // 42), which leaves room above it on page 1.
                PipeGraphicStartY1 = GeneralPrintSettings.StartY + 99;
                PipeGraphicStartYN = GeneralPrintSettings.StartY + 42;
            }
            else
            {
                PipeLengthPage1 = 115;
                PipeLengthPageN = 160;

                if (ThreeLinesObs)
                {
                    NoOfObsOnPage1 = 14;
                    NoOfObsOnPageN = 18;
                }
                else
                {
                    NoOfObsOnPage1 = 19;
                    NoOfObsOnPageN = 25;
                }

                PipeGraphicCentreX = GeneralPrintSettings.StartX + 15;
                PipeGraphicStartX = (decimal)((double)(GeneralPrintSettings.StartX + 15 - 1.25));
                PipeGraphicStartY1 = GeneralPrintSettings.StartY + 99;
                PipeGraphicStartYN = GeneralPrintSettings.StartY + 42;
            }

            if (ThreeLinesObs)
            {
                // Each observation row is spaced 10 mm apart in three-line mode and 7 mm apart
                // otherwise.
                ObsLineSpaceMM = 10;
            }
            else
            {
                ObsLineSpaceMM = 7;
            }
        }
    }
}
