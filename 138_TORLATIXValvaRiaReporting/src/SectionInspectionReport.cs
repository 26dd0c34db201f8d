/*
 * Holds the state of a section inspection report and exposes it through plain properties. The
 * state covers page and pipe-graphic measurements, per-page observation counts, observation column
 * widths, the loaded section, inspection, observations and pages, rehab codes, colours and
 * descriptions, symbol lists, the List & Label objects and the data tables. Every property reads
 * or writes its backing field directly, with no checks and no side effects, so a value written
 * through either the property or the field is seen by the other at once. Apart from the two public
 * properties, all of them are protected, so only this class and derived classes can use them.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.Business;
using combit.ListLabel18;
using System.Data;
using System.Globalization;
using TORLATIX.Data;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionInspectionReport
    {
        #region ". Variables definitions .."

        /// <summary>
        /// Backs the public GeneralPrintSettings property and stays null until a caller assigns it.
        /// </summary>
        private PrintSettings m_generalPrintSettings;

        //Pages for PipeGraphic
        private decimal m_pipeLengthPage1;
        /// <summary>
        /// The first page and the following pages each keep their own value. Both are decimals that
        /// read as 0 until they are set.
        /// </summary>
        private decimal m_pipeLengthPageN;

        /// <summary>
        /// Decimal coordinates for the pipe graphic. Start Y is split into a first-page value and a
        /// later-page value, and all of them default to 0.
        /// </summary>
        private decimal m_pipeGraphicCentreX;
        private decimal m_pipeGraphicStartX;
        private decimal m_pipeGraphicStartY1;
        private decimal m_pipeGraphicStartYN;


        //Pagebreak
        private int m_noOfObsOnPage1;
        /// <summary>
        /// Observation counts per page, split the same way into the first page and later pages;
        /// both default to 0.
        /// </summary>
        private int m_noOfObsOnPageN;

        //Observationlines
        private bool m_threeLinesObs;
        /// <summary>
        /// Defaults to false and 0 until set; both are exposed through the ThreeLinesObs and
        /// ObsLineSpaceMM properties.
        /// </summary>
        private int m_obsLineSpaceMM;

        /// <summary>
        /// This single spacing value has no property and can only be reached from inside the class.
        /// </summary>
        private decimal m_obsSpacing;
        /// <summary>
        /// Null until assigned. ObsSpacings hands out this same array reference, so writing to an
        /// element through the property changes this field's contents.
        /// </summary>
        private decimal[] m_obsSpacings;

        /// <summary>
        /// Integer column widths for the observation lines. None of them has a property, and all
        /// default to 0.
        /// </summary>
        private int m_colWidthLeftOffset;
        private int m_colWidthScale;
        private int m_colWidthPos;
        private int m_colWidthCD;
        private int m_colWidthOpcode;
        private int m_colWidthObsText;
        private int m_colWidthTimecode;
        private int m_colWidthPhoto;
        private int m_colWidthGrade;

        /// <summary>
        /// Null until assigned; it has no property.
        /// </summary>
        private string m_colGradeField;

        /// <summary>
        /// Null until a list is created and assigned; it has no property.
        /// </summary>
        private List<Guid> m_lstID;
        /// <summary>
        /// Guid fields default to Guid.Empty, so an unset ID cannot be told apart from one that was
        /// explicitly set to empty.
        /// </summary>
        private Guid m_secID;
        private Guid m_inspID;
        /// <summary>
        /// These three strings have no property and are null until set.
        /// </summary>
        private string m_reportFile;
        private string m_URL;
        private string m_reportTemplateFullPath;

        /// <summary>
        /// The section and inspection are single objects, while observations and pages are lists.
        /// All four are null until assigned, and their properties return the same references.
        /// </summary>
        private ReportSection m_section;
        private ReportInspection m_inspection;
        private List<ReportObservation> m_observationList;
        private List<ReportPage> m_reportPages;

        /// <summary>
        /// Index fields default to 0 and the flag defaults to false, so an unset index looks the
        /// same as a real index of 0.
        /// </summary>
        private int m_startObsIndex;
        private int m_endObsIndex;
        private bool m_bNegativeStart;
        private int m_abandonedIndex;

        /// <summary>
        /// A decimal length and an integer scale, exposed through SectionLengthToPrint and
        /// GraphicScale.
        /// </summary>
        private decimal m_sectionLengthToPrint;
        private int m_graphicScale;

        private PrintOptions m_printOptions;
        /// <summary>
        /// The flags default to false and the symbol value defaults to 0 until set.
        /// </summary>
        private bool m_bFlipWaterFlow;
        private bool m_bFlipNodes;
        private int m_WaterFlowSymbol;

        /// <summary>
        /// Node IDs that default to Guid.Empty, exposed through NodeInspStartAt and NodeInspEndAt.
        /// </summary>
        private Guid m_NodeInspStartAt;
        private Guid m_NodeInspEndAt;

        private int m_StartNodeSymbol;
        private int m_EndNodeSymbol;

        /// <summary>
        /// An array of USRCLASS entities, exposed unchanged through ClassColours.
        /// </summary>
        private TORLATIX.ValvaRia.Data.EF.USRCLASS[] m_classColours;

        /// <summary>
        /// The rehab type, code, colour and description are each held in three numbered slots.
        /// </summary>
        private RehabType m_rehab1;
        private RehabType m_rehab2;
        private RehabType m_rehab3;

        private int m_rehabCode1;
        private int m_rehabCode2;
        private int m_rehabCode3;

        private string m_rehabColour1;
        private string m_rehabColour2;
        private string m_rehabColour3;

        /// <summary>
        /// The third description has no property here, unlike the first two.
        /// </summary>
        private string m_rehabCode1Description;
        private string m_rehabCode2Description;
        private string m_rehabCode3Description;

        private bool m_toPrintRehabFooter;

        /// <summary>
        /// Node symbols and observation symbols each come as two arrays, one keyed by field and one
        /// by obscode. All four are null until assigned.
        /// </summary>
        private TORLATIX.ValvaRia.Data.EF.USRSYMBOL[] m_nodeSymbolListByField;
        private TORLATIX.ValvaRia.Data.EF.USRSYMBOL[] m_nodeSymbolListByObscode;

        private TORLATIX.ValvaRia.Data.EF.USRSYMBOL[] m_obsSymbolListByField;
        private TORLATIX.ValvaRia.Data.EF.USRSYMBOL[] m_obsSymbolListByObscode;

        /// <summary>
        /// The List &amp; Label objects from combit.ListLabel18. They are null until created and
        /// have no properties.
        /// </summary>
        private LLMain m_LLMain;
        private ListLabel m_LL;
        /// <summary>
        /// The data tables and the data set have no properties and are null until assigned.
        /// </summary>
        private DataTable m_tblSectionInspection;
        private DataTable m_tblObservations;
        private DataTable m_tblStat;
        private DataTable m_tblClass;
        private DataSet m_dsSECINSP;
        private CultureInfo m_ci;
        /// <summary>
        /// With no access modifier, this field is private by default, the same as the others.
        /// </summary>
        TORLATIX.ValvaRia.Database.ICache m_cache;
        #endregion
        #region ". Properties .."

        /// <summary>
        /// Public, so callers outside the class and its subclasses can set print settings before
        /// the report uses them.
        /// </summary>
        public PrintSettings GeneralPrintSettings
        {
            get { return m_generalPrintSettings; }
            set { m_generalPrintSettings = value; }
        }

        /// <summary>
        /// Protected properties from here on, visible only to this class and derived classes.
        /// </summary>
        protected decimal PipeLengthPage1
        {
            get { return m_pipeLengthPage1; }
            set { m_pipeLengthPage1 = value; }
        }

        protected decimal PipeLengthPageN
        {
            get { return m_pipeLengthPageN; }
            set { m_pipeLengthPageN = value; }
        }

        protected decimal PipeGraphicCentreX
        {
            get { return m_pipeGraphicCentreX; }
            set { m_pipeGraphicCentreX = value; }
        }

        protected decimal PipeGraphicStartX
        {
            get { return m_pipeGraphicStartX; }
            set { m_pipeGraphicStartX = value; }
        }

        protected decimal PipeGraphicStartY1
        {
            get { return m_pipeGraphicStartY1; }
            set { m_pipeGraphicStartY1 = value; }
        }

        protected decimal PipeGraphicStartYN
        {
            get { return m_pipeGraphicStartYN; }
            set { m_pipeGraphicStartYN = value; }
        }

        protected int NoOfObsOnPage1
        {
            get { return m_noOfObsOnPage1; }
            set { m_noOfObsOnPage1 = value; }
        }

        protected int NoOfObsOnPageN
        {
            get { return m_noOfObsOnPageN; }
            set { m_noOfObsOnPageN = value; }
        }

        protected bool ThreeLinesObs
        {
            get { return m_threeLinesObs; }
            set { m_threeLinesObs = value; }
        }

        protected int ObsLineSpaceMM
        {
            get { return m_obsLineSpaceMM; }
            set { m_obsLineSpaceMM = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself, not a copy, so callers share it.
        /// </summary>
        protected decimal[] ObsSpacings
        {
            get { return m_obsSpacings; }
            set { m_obsSpacings = value; }
        }

        /// <summary>
        /// The other public property: a plain string path that is returned exactly as stored.
        /// </summary>
        public string ReportTemplateFullPath
        {
            get { return m_reportTemplateFullPath; }
            set { m_reportTemplateFullPath = value; }
        }

        /// <summary>
        /// Returns the same ReportSection reference held in m_section.
        /// </summary>
        protected ReportSection mSection
        {
            get { return m_section; }
            set { m_section = value; }
        }

        protected ReportInspection mInspection
        {
            get { return m_inspection; }
            set { m_inspection = value; }
        }

        /// <summary>
        /// Returns the list object itself, so adding to or removing from it changes the field's
        /// list.
        /// </summary>
        protected List<ReportObservation> mObservationList
        {
            get { return m_observationList; }
            set { m_observationList = value; }
        }

        protected List<ReportPage> ReportPages
        {
            get { return m_reportPages; }
            set { m_reportPages = value; }
        }

        protected int StartObsIndex
        {
            get { return m_startObsIndex; }
            set { m_startObsIndex = value; }
        }

        protected int EndObsIndex
        {
            get { return m_endObsIndex; }
            set { m_endObsIndex = value; }
        }

        protected bool NegativeStart
        {
            get { return m_bNegativeStart; }
            set { m_bNegativeStart = value; }
        }

        /// <summary>
        /// An integer index that defaults to 0 until set.
        /// </summary>
        protected int AbandonedIndex
        {
            get { return m_abandonedIndex; }
            set { m_abandonedIndex = value; }
        }

        protected decimal SectionLengthToPrint
        {
            get { return m_sectionLengthToPrint; }
            set { m_sectionLengthToPrint = value; }
        }

        protected int GraphicScale
        {
            get { return m_graphicScale; }
            set { m_graphicScale = value; }
        }

        protected PrintOptions SecPrintOptions
        {
            get { return m_printOptions; }
            set { m_printOptions = value; }
        }

        protected bool FlipWaterFlow
        {
            get { return m_bFlipWaterFlow; }
            set { m_bFlipWaterFlow = value; }
        }

        protected bool FlipNodes
        {
            get { return m_bFlipNodes; }
            set { m_bFlipNodes = value; }
        }

        protected int WaterFlowSymbol
        {
            get { return m_WaterFlowSymbol; }
            set { m_WaterFlowSymbol = value; }
        }

        /// <summary>
        /// Reads as Guid.Empty until assigned.
        /// </summary>
        protected Guid NodeInspStartAt
        {
            get { return m_NodeInspStartAt; }
            set { m_NodeInspStartAt = value; }
        }

        protected Guid NodeInspEndAt
        {
            get { return m_NodeInspEndAt; }
            set { m_NodeInspEndAt = value; }
        }

        protected int StartNodeSymbol
        {
            get { return m_StartNodeSymbol; }
            set { m_StartNodeSymbol = value; }
        }

        protected int EndNodeSymbol
        {
            get { return m_EndNodeSymbol; }
            set { m_EndNodeSymbol = value; }
        }

        /// <summary>
        /// Returns the stored USRCLASS array reference without copying it.
        /// </summary>
        protected TORLATIX.ValvaRia.Data.EF.USRCLASS[] ClassColours
        {
            get { return m_classColours; }
            set { m_classColours = value; }
        }

        /// <summary>
        /// Three RehabType slots, each a direct wrapper of its numbered field.
        /// </summary>
        protected RehabType Rehab1
        {
            get { return m_rehab1; }
            set { m_rehab1 = value; }
        }

        protected RehabType Rehab2
        {
            get { return m_rehab2; }
            set { m_rehab2 = value; }
        }

        protected RehabType Rehab3
        {
            get { return m_rehab3; }
            set { m_rehab3 = value; }
        }

        protected int RehabCode1
        {
            get { return m_rehabCode1; }
            set { m_rehabCode1 = value; }
        }

        protected int RehabCode2
        {
            get { return m_rehabCode2; }
            set { m_rehabCode2 = value; }
        }

        protected int RehabCode3
        {
            get { return m_rehabCode3; }
            set { m_rehabCode3 = value; }
        }

        /// <summary>
        /// Colour strings that are null until assigned.
        /// </summary>
        protected string RehabColour1
        {
            get { return m_rehabColour1; }
            set { m_rehabColour1 = value; }
        }

        protected string RehabColour2
        {
            get { return m_rehabColour2; }
            set { m_rehabColour2 = value; }
        }

        protected string RehabColour3
        {
            get { return m_rehabColour3; }
            set { m_rehabColour3 = value; }
        }

        protected string RehabCode1Description
        {
            get { return m_rehabCode1Description; }
            set { m_rehabCode1Description = value; }
        }

        /// <summary>
        /// The last property in the region; it wraps the second description exactly like the first.
        /// </summary>
        protected string RehabCode2Description
        {
            get { return m_rehabCode2Description; }
            set { m_rehabCode2Description = value; }
        }
        #endregion
    }
}
