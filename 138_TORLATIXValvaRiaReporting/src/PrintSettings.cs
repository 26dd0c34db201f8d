/*
 * Holds the settings and shared working state for a report run as one partial class: source and
 * output paths, paper and page choices, locale and inspection standard, a start point and size,
 * XML option strings, the chosen reports, one option object per report section, project and
 * template data, database handles and the report titles. Almost every property is a plain
 * pass-through to a private field. The exception is PaperA4, whose setter also calls
 * SetPrintingVariables once the new value is stored. The static counters and file lists are shared
 * by every instance, while all other state belongs to one instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;
using System.Xml.Serialization;
using TORLATIX.Core_VX;
using System.Data;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.DrawGraph;
using ListLabelsTORLATIX;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class PrintSettings
    {
        /// <summary>
        /// Static, so every PrintSettings instance reads and writes this one value. It starts at 0
        /// when the type loads and keeps whatever was last assigned until something sets it again.
        /// </summary>
        public static int reportPageNumber;
        /// <summary>
        /// Also static and starting at 0. Like reportPageNumber, it is not reset when a new
        /// PrintSettings is built, so a second run in the same process sees the value the first run
        /// left behind.
        /// </summary>
        public static int previewFileNumber;
        public static int previewPageNumber;
        /// <summary>
        /// Static list fields have no initializer, so they are null until some code assigns a list.
        /// Calling Add or Count on them before that throws NullReferenceException.
        /// </summary>
        public static List<String> previewFilesList; 
        /// <summary>
        /// Shared across instances like previewFilesList, but it is a separate reference. Assigning
        /// or clearing one list does not touch the other unless both fields are set to the same
        /// object.
        /// </summary>
        public static List<String> previewFilesListPerObject;
        /// <summary>
        /// Also null until assigned and shared by all instances, so a list filled during one run
        /// stays visible to later runs unless it is replaced.
        /// </summary>
        public static List<String> coverFilesList; 
        /// <summary>
        /// One Random is created when the type initializes and is reused for every draw. Creating a
        /// fresh Random per call would, on .NET Framework, seed from the clock, and instances made
        /// close together could then produce identical sequences.
        /// </summary>
        public static Random rand = new Random();

        // ValvaRia Connection
        TORLATIX.ValvaRia.Database.ICache m_cache;

        /// <summary>
        /// Defaults to false, so a new instance is not in demo mode until IsDemoMode is set to
        /// true.
        /// </summary>
        bool m_isDemoMode;

        /// <summary>
        /// These four path fields and m_webPicturePath start as null. The properties below store
        /// whatever string they are given, empty or null included, with no check that the folder
        /// exists.
        /// </summary>
        string m_sourceReportPath;
        string m_outputReportPath; 
        string m_sourcePreviewPath;
        string m_outputPreviewPath;
        string m_webPicturePath; 

        /// <summary>
        /// Stored as given; nothing in this part acts on its value, so changing it has no side
        /// effect here.
        /// </summary>
        bool m_printAll; 
        /// <summary>
        /// Write this field through the PaperA4 property rather than directly. Only the property
        /// setter follows the store with SetPrintingVariables, so a direct write leaves that step
        /// undone.
        /// </summary>
        bool m_paperA4;
        /// <summary>
        /// A free-form string with no set of allowed values enforced here; it starts as null.
        /// </summary>
        string m_output;
        /// <summary>
        /// Folder and file are kept as two separate strings. Neither is derived from the other
        /// here, so setting the folder does not update the file path.
        /// </summary>
        string m_pdfFolderPath;
        string m_pdfFilePath;
        /// <summary>
        /// Unlike m_paperA4, changing this through PaperPortrait triggers no extra call. Anything
        /// that depends on orientation must be recomputed by whoever reads it.
        /// </summary>
        bool m_paperPortrait; 
        bool m_printPage; 
        /// <summary>
        /// Country, language and inspection standard are plain strings with no validation or
        /// normalization. Comparisons elsewhere will see exactly what was assigned, including case
        /// and spacing.
        /// </summary>
        string m_country;
        string m_language;
        string m_inspStandard;
        /// <summary>
        /// Both keys start as null and are stored unchanged by their properties.
        /// </summary>
        string m_templateKey; 
        string m_catalogKey; 
        /// <summary>
        /// These four ints default to 0 and accept any value, negatives included. Nothing here
        /// checks that Width and Height are positive.
        /// </summary>
        int m_startX;
        int m_startY;
        int m_width;
        int m_height;
        /// <summary>
        /// Plain pass-through to m_isDemoMode; reading it has no side effect.
        /// </summary>
        public bool IsDemoMode
        {
            // MethodImplOptions.NoInlining stops the JIT from inlining this accessor, so every get
            // or set is a real call and shows as its own frame in stack traces. The same attribute
            // is on every accessor in this class, and removing it does not change the stored
            // values.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_isDemoMode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_isDemoMode = value; }
        }

        /// <summary>
        /// The value is stored as is. Null, empty or relative paths are accepted and only fail
        /// later, when something tries to use them.
        /// </summary>
        public string SourceReportPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_sourceReportPath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_sourceReportPath = value; }
        }

        public string OutputReportPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_outputReportPath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_outputReportPath = value; }
        }

        public string SourcePreviewPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_sourcePreviewPath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_sourcePreviewPath = value; }
        }

        public string OutputPreviewPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_outputPreviewPath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_outputPreviewPath = value; }
        }

        public string WebPicturePath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_webPicturePath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_webPicturePath = value; }
        }

        /// <summary>
        /// Returns and stores m_printAll with no side effect.
        /// </summary>
        public bool PrintAll
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_printAll; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_printAll = value; }
        }

        /// <summary>
        /// The only property in this part whose setter does more than store a value.
        /// </summary>
        public bool PaperA4
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_paperA4; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The field must be assigned before the call below. SetPrintingVariables can then
                // read the new paper choice from m_paperA4; swapping the two lines would make it
                // work with the previous value.
                m_paperA4 = value;
                // Runs on every assignment, even when the new value equals the old one, because
                // the setter does not compare before calling.
                SetPrintingVariables();
            }
        }

        /// <summary>
        /// Pass-through; any string, null included, is stored.
        /// </summary>
        public string Output
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_output; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_output = value; }
        }

        /// <summary>
        /// Pass-through to m_pdfFolderPath with no trimming or trailing separator added.
        /// </summary>
        public string PdfFolderPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_pdfFolderPath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_pdfFolderPath = value; }
        }

        public string PdfFilePath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_pdfFilePath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_pdfFilePath = value; }
        }

        /// <summary>
        /// Stores orientation only. No recalculation is triggered, unlike the PaperA4 setter above.
        /// </summary>
        public bool PaperPortrait
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_paperPortrait; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_paperPortrait = value; }
        }

        public bool PrintPage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_printPage; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_printPage = value; }
        }

        /// <summary>
        /// Country, Language and InspStandard are independent pass-throughs. Setting one does not
        /// change or check the other two.
        /// </summary>
        public string Country
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_country; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_country = value; }
        }

        public string Language
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_language; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_language = value; }
        }

        public string InspStandard
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_inspStandard; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_inspStandard = value; }
        }

        /// <summary>
        /// TemplateKey and CatalogKey are stored unchanged and start as null.
        /// </summary>
        public string TemplateKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_templateKey; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_templateKey = value; }
        }

        public string CatalogKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_catalogKey; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_catalogKey = value; }
        }

        /// <summary>
        /// StartX and StartY take any int. A new instance starts at (0, 0).
        /// </summary>
        public int StartX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_startX; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_startX = value; }
        }

        public int StartY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_startY; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_startY = value; }
        }

        /// <summary>
        /// Width and Height default to 0, so a caller that never sets them reads a zero size.
        /// </summary>
        public int Width
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_width; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_width = value; }
        }

        public int Height
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_height; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_height = value; }
        }

        /// <summary>
        /// The backing field for XmlDefinition. Its name differs from the property name, but both
        /// refer to this one string.
        /// </summary>
        string m_xmlOptions;
        /// <summary>
        /// Holds the XML as a single string. Nothing here parses or validates it, so malformed XML
        /// is stored without error.
        /// </summary>
        public string XmlDefinition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_xmlOptions; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_xmlOptions = value; }
        }

        /// <summary>
        /// Also a raw string, null until set, passed through with no parsing.
        /// </summary>
        string m_xmlInspIDList;
        public string XmlInspIDList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_xmlInspIDList; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_xmlInspIDList = value; }
        }

        /// <summary>
        /// Null until a dictionary is assigned through ListOfReports.
        /// </summary>
        Dictionary<string, bool> m_listOfReports;
        /// <summary>
        /// The getter hands out the stored dictionary reference itself. Adding or changing entries
        /// through the returned object changes this instance's state, while the setter replaces the
        /// reference outright.
        /// </summary>
        public Dictionary<string, bool> ListOfReports
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_listOfReports; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_listOfReports = value; }
        }

        /// <summary>
        /// This list and the three below are null until assigned. Their getters return the live
        /// list, so callers that modify it modify the settings.
        /// </summary>
        List<string> m_listOfStandards;
        public List<string> ListOfStandards
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_listOfStandards; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_listOfStandards = value; }
        }

        /// <summary>
        /// A separate reference from ListOfStandards. Filling one does not fill the other.
        /// </summary>
        List<string> m_listOfSecInspStandard;
        public List<string> ListOfSecInspStandard
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_listOfSecInspStandard; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_listOfSecInspStandard = value; }
        }

        /// <summary>
        /// Independent of the section and lateral lists; starts as null.
        /// </summary>
        List<string> m_listOfNodInspStandard;
        public List<string> ListOfNodInspStandard
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_listOfNodInspStandard; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_listOfNodInspStandard = value; }
        }

        /// <summary>
        /// Independent list with the same rules as the three above.
        /// </summary>
        List<string> m_listOfLsInspStandard;
        public List<string> ListOfLsInspStandard
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_listOfLsInspStandard; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_listOfLsInspStandard = value; }
        }

        /// <summary>
        /// This string and the two after it start as null. Nothing here checks that they appear in
        /// the matching ListOf... lists.
        /// </summary>
        string m_defSecInspStandard;
        /// <summary>
        /// Pass-through; assigning a value not contained in ListOfSecInspStandard is accepted.
        /// </summary>
        public string DefSecInspStandard
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_defSecInspStandard; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_defSecInspStandard = value; }
        }

        string m_defNodInspStandard;
        /// <summary>
        /// Pass-through for m_defNodInspStandard.
        /// </summary>
        public string DefNodInspStandard
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_defNodInspStandard; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_defNodInspStandard = value; }
        }

        string m_defLatInspStandard;
        /// <summary>
        /// Pass-through for m_defLatInspStandard.
        /// </summary>
        public string DefLatInspStandard
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_defLatInspStandard; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_defLatInspStandard = value; }
        }

        /// <summary>
        /// Each ListOf... field is paired with a Current... field of the same element type. The two
        /// are separate references, so replacing one does not replace the other.
        /// </summary>
        List<SecInspXMLNode> m_listOfSecInspXMLNode;
        public List<SecInspXMLNode> ListOfSecInspXMLNode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_listOfSecInspXMLNode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_listOfSecInspXMLNode = value; }
        }

        /// <summary>
        /// Starts as null. Assigning the same list object here and to ListOfSecInspXMLNode makes
        /// both properties share one list.
        /// </summary>
        List<SecInspXMLNode> m_currentSecInspXMLNode;
        public List<SecInspXMLNode> CurrentSecInspXMLNode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_currentSecInspXMLNode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_currentSecInspXMLNode = value; }
        }

        /// <summary>
        /// Node entries use NodeInspXMLNode, a different element type from the section lists.
        /// </summary>
        List<NodeInspXMLNode> m_listOfNodeInspXMLNode;
        public List<NodeInspXMLNode> ListOfNodeInspXMLNode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_listOfNodeInspXMLNode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_listOfNodeInspXMLNode = value; }
        }

        /// <summary>
        /// Same pairing rule as the section fields: null until assigned and independent of
        /// ListOfNodeInspXMLNode.
        /// </summary>
        List<NodeInspXMLNode> m_currentNodeInspXMLNode;
        public List<NodeInspXMLNode> CurrentNodeInspXMLNode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_currentNodeInspXMLNode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_currentNodeInspXMLNode = value; }
        }

        /// <summary>
        /// Declared with SecInspXMLNode, the same element type as the section lists, so section
        /// entries and these entries can be stored in either.
        /// </summary>
        List<SecInspXMLNode> m_listOfLsInspXMLNode;
        public List<SecInspXMLNode> ListOfLsInspXMLNode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_listOfLsInspXMLNode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_listOfLsInspXMLNode = value; }
        }

        /// <summary>
        /// Null until assigned, like the other Current... fields.
        /// </summary>
        List<SecInspXMLNode> m_currentLsInspXMLNode;
        public List<SecInspXMLNode> CurrentLsInspXMLNode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_currentLsInspXMLNode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_currentLsInspXMLNode = value; }
        }

        /// <summary>
        /// Every option object from here down starts as null. Reading a member through one of these
        /// properties before an object is assigned throws NullReferenceException.
        /// </summary>
        OptionCoverPage m_optionCoverPage;
        public OptionCoverPage OptCoverPage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionCoverPage; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionCoverPage = value; }
        }

        /// <summary>
        /// Pass-through; the object is stored by reference, so changes made through the returned
        /// object persist in this instance.
        /// </summary>
        OptionTableOfContents m_optionTableOfContents;
        public OptionTableOfContents OptTableOfContents
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionTableOfContents; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionTableOfContents = value; }
        }

        /// <summary>
        /// Same reference semantics as the other option properties.
        /// </summary>
        OptionProjectInformation m_optionProjectInformation;
        public OptionProjectInformation OptProjectInformation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionProjectInformation; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionProjectInformation = value; }
        }

        /// <summary>
        /// Three fields of the same type, OptionLegendOfClassification, each held separately.
        /// Assigning one does not set the other two unless the same object is passed to several
        /// setters.
        /// </summary>
        OptionLegendOfClassification m_optionLegendOfClassification;
        public OptionLegendOfClassification OptLegendOfClassification
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionLegendOfClassification; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionLegendOfClassification = value; }
        }

        /// <summary>
        /// Separate from m_optionLegendOfClassification even though the type is the same.
        /// </summary>
        OptionLegendOfClassification m_optionNodeLegendOfClassification;
        public OptionLegendOfClassification OptNodeLegendOfClassification
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionNodeLegendOfClassification; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionNodeLegendOfClassification = value; }
        }

        /// <summary>
        /// The third legend field, also independent.
        /// </summary>
        OptionLegendOfClassification m_optionLateralLegendOfClassification;
        public OptionLegendOfClassification OptLateralLegendOfClassification
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionLateralLegendOfClassification; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionLateralLegendOfClassification = value; }
        }

        /// <summary>
        /// Two OptionProfileReport fields, one per property. Each starts as null and is set on its
        /// own.
        /// </summary>
        OptionProfileReport m_optionSectionProfile;
        public OptionProfileReport OptSectionProfile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionSectionProfile; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionSectionProfile = value; }
        }

        /// <summary>
        /// Independent of m_optionSectionProfile.
        /// </summary>
        OptionProfileReport m_optionLateralProfile;
        public OptionProfileReport OptLateralProfile
        {  
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionLateralProfile; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionLateralProfile = value; }
        }

        /// <summary>
        /// Two OptionSummary fields with the same reference rules as the profile pair.
        /// </summary>
        OptionSummary m_optionSectionSummary;
        public OptionSummary OptSectionSummary
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionSectionSummary; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionSectionSummary = value; }
        }

        /// <summary>
        /// Independent of m_optionSectionSummary.
        /// </summary>
        OptionSummary m_optionLateralSummary;
        public OptionSummary OptLateralSummary
        {                 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionLateralSummary; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionLateralSummary = value; }
        }

        /// <summary>
        /// Single field of its type; pass-through.
        /// </summary>
        OptionSectionInspection m_optionSectionInspection;
        public OptionSectionInspection OptSectionInspection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionSectionInspection; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionSectionInspection = value; }
        }

        /// <summary>
        /// OptionSectionInspectionPictures is used for two fields, this one and
        /// m_optionSectionDrawings below.
        /// </summary>
        OptionSectionInspectionPictures m_optionSectionInspectionPictures;
        public OptionSectionInspectionPictures OptSectionInspectionPictures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionSectionInspectionPictures; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionSectionInspectionPictures = value; }
        }

        /// <summary>
        /// Same type as the pictures field above but a different field, so the two settings can
        /// differ.
        /// </summary>
        OptionSectionInspectionPictures m_optionSectionDrawings;
        public OptionSectionInspectionPictures OptSectionDrawings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionSectionDrawings; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionSectionDrawings = value; }
        }

        /// <summary>
        /// Pass-through for the node inspection option object.
        /// </summary>
        OptionNodeInspection m_optionNodeInspection;
        public OptionNodeInspection OptNodeInspection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionNodeInspection; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionNodeInspection = value; }
        }

        /// <summary>
        /// Like the section pair, OptionNodeInspectionPictures backs both this field and
        /// m_optionNodeDrawings.
        /// </summary>
        OptionNodeInspectionPictures m_optionNodeInspectionPictures;
        public OptionNodeInspectionPictures OptNodeInspectionPictures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionNodeInspectionPictures; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionNodeInspectionPictures = value; }
        }

        /// <summary>
        /// Separate from m_optionNodeInspectionPictures despite sharing its type.
        /// </summary>
        OptionNodeInspectionPictures m_optionNodeDrawings;
        public OptionNodeInspectionPictures OptNodeDrawings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionNodeDrawings; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionNodeDrawings = value; }
        }

        /// <summary>
        /// Pass-through for the satellite inspection option object.
        /// </summary>
        OptionSatelliteInspection m_optionSatelliteInspection;
        public OptionSatelliteInspection OptSatelliteInspection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionSatelliteInspection; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionSatelliteInspection = value; }
        }

        /// <summary>
        /// OptionSatelliteInspectionPictures backs this field and m_optionSatelliteDrawings.
        /// </summary>
        OptionSatelliteInspectionPictures m_optionSatelliteInspectionPictures;
        public OptionSatelliteInspectionPictures OptSatelliteInspectionPictures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionSatelliteInspectionPictures; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionSatelliteInspectionPictures = value; }
        }

        /// <summary>
        /// Separate from m_optionSatelliteInspectionPictures despite sharing its type.
        /// </summary>
        OptionSatelliteInspectionPictures m_optionSatelliteDrawings;
        public OptionSatelliteInspectionPictures OptSatelliteDrawings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionSatelliteDrawings; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionSatelliteDrawings = value; }
        }

        /// <summary>
        /// Single OptionInclination field; null until assigned.
        /// </summary>
        OptionInclination m_optionInclination;
        public OptionInclination OptInclination
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionInclination; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionInclination = value; }
        }

        /// <summary>
        /// Eight fields share the OptionStatistics type: Material, Inspected, WaterProtectionZone,
        /// Profile, Classification, SectionType, WasteWaterType and ConstructionYear. Each has its
        /// own property and starts as null.
        /// </summary>
        OptionStatistics m_optionStatisticsMaterial;
        public OptionStatistics OptStatisticsMaterial
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionStatisticsMaterial; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionStatisticsMaterial = value; }
        }

        /// <summary>
        /// Independent OptionStatistics instance; setting it does not affect the other seven.
        /// </summary>
        OptionStatistics m_optionStatisticsInspected;
        public OptionStatistics OptStatisticsInspected
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionStatisticsInspected; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionStatisticsInspected = value; }
        }

        /// <summary>
        /// Independent OptionStatistics instance.
        /// </summary>
        OptionStatistics m_optionStatisticsWaterProtectionZone;
        public OptionStatistics OptStatisticsWaterProtectionZone
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionStatisticsWaterProtectionZone; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionStatisticsWaterProtectionZone = value; }
        }

        /// <summary>
        /// Independent OptionStatistics instance.
        /// </summary>
        OptionStatistics m_optionStatisticsProfile;
        public OptionStatistics OptStatisticsProfile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionStatisticsProfile; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionStatisticsProfile = value; }
        }

        /// <summary>
        /// Independent OptionStatistics instance.
        /// </summary>
        OptionStatistics m_optionStatisticsClassification;
        public OptionStatistics OptStatisticsClassification
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionStatisticsClassification; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionStatisticsClassification = value; }
        }

        /// <summary>
        /// Independent OptionStatistics instance.
        /// </summary>
        OptionStatistics m_optionStatisticsSectionType;
        public OptionStatistics OptStatisticsSectionType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionStatisticsSectionType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionStatisticsSectionType = value; }
        }

        /// <summary>
        /// Independent OptionStatistics instance.
        /// </summary>
        OptionStatistics m_optionStatisticsWasteWaterType;
        public OptionStatistics OptStatisticsWasteWaterType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionStatisticsWasteWaterType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionStatisticsWasteWaterType = value; }
        }

        /// <summary>
        /// The eighth OptionStatistics field; pass-through like the others.
        /// </summary>
        OptionStatistics m_optionStatisticsConstructionYear;
        public OptionStatistics OptStatisticsConstructionYear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_optionStatisticsConstructionYear; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_optionStatisticsConstructionYear = value; }
        }

        /// <summary>
        /// These project fields have no public property in this part. A Guid field defaults to
        /// Guid.Empty, and the reference fields default to null.
        /// </summary>
        Guid m_projectID;
        Project m_project;
        string m_projectRootFolder;
        /// <summary>
        /// Five USRCOL arrays, one field each, all null until assigned. A zero-length array and
        /// null are different states for code that reads them.
        /// </summary>
        TORLATIX.ValvaRia.Data.EF.USRCOL[] m_projectTemplateColumns;
        TORLATIX.ValvaRia.Data.EF.USRCOL[] m_sectionTemplateColumns;
        TORLATIX.ValvaRia.Data.EF.USRCOL[] m_nodeTemplateColumns;
        TORLATIX.ValvaRia.Data.EF.USRCOL[] m_lateralTemplateColumns;
        TORLATIX.ValvaRia.Data.EF.USRCOL[] m_inspectionTemplateColumns;
        /// <summary>
        /// Four USRSYMBOL arrays, all null by default. The ByField and ByObscode pairs are separate
        /// arrays, so filling one does not fill its partner.
        /// </summary>
        TORLATIX.ValvaRia.Data.EF.USRSYMBOL[] m_nodeSymbolListByField;
        TORLATIX.ValvaRia.Data.EF.USRSYMBOL[] m_nodeSymbolListByObscode;
        TORLATIX.ValvaRia.Data.EF.USRSYMBOL[] m_obsSymbolListByField;
        TORLATIX.ValvaRia.Data.EF.USRSYMBOL[] m_obsSymbolListByObscode;

        /// <summary>
        /// A DataTable reference that starts as null.
        /// </summary>
        DataTable m_tblClass;

        // Common (Global) database variables
        TORLATIX.ValvaRia.Database.UserDatabase m_commonUserDatabase = null;
        /// <summary>
        /// Initialized to null explicitly, which is the same as the default. No instance exists
        /// until one is assigned.
        /// </summary>
        TORLATIX.ValvaRia.Database.SystemDatabase m_commonSystemDatabase = null;
        /// <summary>
        /// Also null until assigned.
        /// </summary>
        TORLATIX.ValvaRia.Database.MetaDatabase m_commonMetaDatabase = null;
        /// <summary>
        /// These four path strings start as null, so any code combining them into a path must
        /// assign them first.
        /// </summary>
        string m_commonResourcesPath = null;        // Resources folder
        string m_commonDataRoot = null;             // Data source root (database)
        string m_commonConfigPath = null;           // Config folder
        string m_commonReportsPath = null;          // Reports folder

        /// <summary>
        /// Public fields rather than properties, so they have no accessor and no hook. They start
        /// as "" rather than null, so concatenating or comparing them works without a null check
        /// unless null is assigned later.
        /// </summary>
        public string ReportTitle_CoverPage = "";
        public string ReportTitle_TableOfContents = "";
        public string ReportTitle_ProjectInfomation = "";
        public string ReportTitle_LegendSection = "";
        public string ReportTitle_LegendNode = "";
        public string ReportTitle_LegendLateral = "";
        public string ReportTitle_SectionProfile = "";
        public string ReportTitle_LateralProfile = "";
        public string ReportTitle_SectionSummary = "";
        public string ReportTitle_LateralSummary = "";
        /// <summary>
        /// Section, node and lateral each have an inspection, pictures and drawings title, matching
        /// the three option properties per object kind above.
        /// </summary>
        public string ReportTitle_SectionInspection = "";
        public string ReportTitle_SectionPictures = "";
        public string ReportTitle_SectionDrawings = "";
        public string ReportTitle_Inclination = "";
        public string ReportTitle_Deformation = "";
        public string ReportTitle_Temperature = "";
        public string ReportTitle_ScanExOverview = "";
        public string ReportTitle_3D = "";
        public string ReportTitle_NodeInspection = "";
        public string ReportTitle_NodePictures = "";
        public string ReportTitle_NodeDrawings = "";
        public string ReportTitle_LateralInspection = "";
        /// <summary>
        /// Used under this exact name. Any code that reads or sets this title must spell it the
        /// same way.
        /// </summary>
        public string ReportTitle_LateralPictues = "";
        public string ReportTitle_LateralDrawings = "";
        /// <summary>
        /// Besides this general title, there are eight Stat... titles, one for each
        /// OptionStatistics property with the same suffix.
        /// </summary>
        public string ReportTitle_Statistics = "";
        public string ReportTitle_StatMaterial = "";
        public string ReportTitle_StatInspected = "";
        public string ReportTitle_StatWaterProtectionZone = "";
        public string ReportTitle_StatProfile = "";
        public string ReportTitle_StatClassification = "";
        public string ReportTitle_StatSectionType = "";
        public string ReportTitle_StatWasteWaterType = "";
        /// <summary>
        /// The last title field; like the rest, it is "" until assigned.
        /// </summary>
        public string ReportTitle_StatConstructionYear = "";

    }
}
