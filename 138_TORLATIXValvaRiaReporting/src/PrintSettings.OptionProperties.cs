/*
 * Holds the print configuration for inspection reports as get/set properties over backing fields.
 * The properties cover option sets for sections, nodes, satellites, inclination and statistics,
 * plus the project identity and folder, template columns, symbol lists, database handles and
 * common paths. A static constructor sets up counters, file lists and a random source that every
 * instance shares. The instance methods advance those shared counters, so numbering carries on
 * across all PrintSettings objects. CloneList makes a deep copy of a list by serializing it to
 * memory and reading it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class PrintSettings
    {
        #region OPTIONS

        /// <summary>
        /// Optionen für die Druckliste
        /// </summary>
        public OptionSectionInspection OptSectionInspection
        {
            get { return m_optionSectionInspection; }
            set { m_optionSectionInspection = value; }
        }

        public OptionSectionInspectionPictures OptSectionInspectionPictures
        {
            get { return m_optionSectionInspectionPictures; }
            set { m_optionSectionInspectionPictures = value; }
        }

        /// <summary>
        /// Drawings reuse the pictures option type but have their own field, so picture and drawing
        /// settings for sections change independently. The node and satellite drawings below follow
        /// the same pattern.
        /// </summary>
        public OptionSectionInspectionPictures OptSectionDrawings
        {
            get { return m_optionSectionDrawings; }
            set { m_optionSectionDrawings = value; }
        }

        public OptionNodeInspection OptNodeInspection
        {
            get { return m_optionNodeInspection; }
            set { m_optionNodeInspection = value; }
        }

        public OptionNodeInspectionPictures OptNodeInspectionPictures
        {
            get { return m_optionNodeInspectionPictures; }
            set { m_optionNodeInspectionPictures = value; }
        }

        public OptionNodeInspectionPictures OptNodeDrawings
        {
            get { return m_optionNodeDrawings; }
            set { m_optionNodeDrawings = value; }
        }

        public OptionSatelliteInspection OptSatelliteInspection
        {
            get { return m_optionSatelliteInspection; }
            set { m_optionSatelliteInspection = value; }
        }

        public OptionSatelliteInspectionPictures OptSatelliteInspectionPictures
        {
            get { return m_optionSatelliteInspectionPictures; }
            set { m_optionSatelliteInspectionPictures = value; }
        }

        public OptionSatelliteInspectionPictures OptSatelliteDrawings
        {
            get { return m_optionSatelliteDrawings; }
            set { m_optionSatelliteDrawings = value; }
        }

        public OptionInclination OptInclination
        {
            get { return m_optionInclination; }
            set { m_optionInclination = value; }
        }

        /// <summary>
        /// Eight statistics groupings share the OptionStatistics type, and each has its own field.
        /// Changing one grouping's options does not affect the others.
        /// </summary>
        public OptionStatistics OptStatisticsMaterial
        {
            get { return m_optionStatisticsMaterial; }
            set { m_optionStatisticsMaterial = value; }
        }

        public OptionStatistics OptStatisticsInspected
        {
            get { return m_optionStatisticsInspected; }
            set { m_optionStatisticsInspected = value; }
        }

        public OptionStatistics OptStatisticsWaterProtectionZone
        {
            get { return m_optionStatisticsWaterProtectionZone; }
            set { m_optionStatisticsWaterProtectionZone = value; }
        }

        public OptionStatistics OptStatisticsProfile
        {
            get { return m_optionStatisticsProfile; }
            set { m_optionStatisticsProfile = value; }
        }

        public OptionStatistics OptStatisticsClassification
        {
            get { return m_optionStatisticsClassification; }
            set { m_optionStatisticsClassification = value; }
        }

        public OptionStatistics OptStatisticsSectionType
        {
            get { return m_optionStatisticsSectionType; }
            set { m_optionStatisticsSectionType = value; }
        }

        public OptionStatistics OptStatisticsWasteWaterType
        {
            get { return m_optionStatisticsWasteWaterType; }
            set { m_optionStatisticsWasteWaterType = value; }
        }

        public OptionStatistics OptStatisticsConstructionYear
        {
            get { return m_optionStatisticsConstructionYear; }
            set { m_optionStatisticsConstructionYear = value; }
        }
        #endregion

        #region PROJECT

        /// <summary>
        /// ProjectID and Project are stored separately, and neither setter updates the other.
        /// Callers must keep them consistent.
        /// </summary>
        public Guid ProjectID
        {
            get { return m_projectID; }
            set { m_projectID = value; }
        }

        public Project Project
        {
            get { return m_project; }
            set { m_project = value; }
        }

        /// <summary>
        /// = DataRoot\&lt;Project&gt;\
        /// </summary>
        public string ProjectRootFolder
        {
            // The value is returned exactly as assigned. Nothing here builds it from
            // CommonDataRoot and the project, so a caller has to set it.
            get { return m_projectRootFolder; }
            set { m_projectRootFolder = value; }
        }
        #endregion

        #region COLUMNS

        public USRCOL[] ProjectTemplateColumns
        {
            get { return m_projectTemplateColumns; }
            set { m_projectTemplateColumns = value; }
        }

        /// <summary>
        /// Setting the section, node or lateral columns also overwrites InspectionTemplateColumns,
        /// so the last of these setters called wins. For example, after SectionTemplateColumns = A
        /// and then NodeTemplateColumns = B, InspectionTemplateColumns returns B.
        /// </summary>
        public USRCOL[] SectionTemplateColumns
        {
            get { return m_sectionTemplateColumns; }
            set { m_sectionTemplateColumns = value; m_inspectionTemplateColumns = value; }
        }

        public USRCOL[] NodeTemplateColumns
        {
            get { return m_nodeTemplateColumns; }
            // Shares the inspection-column overwrite rule described for SectionTemplateColumns.
            set { m_nodeTemplateColumns = value; m_inspectionTemplateColumns = value; }
        }

        public USRCOL[] LateralTemplateColumns
        {
            get { return m_lateralTemplateColumns; }
            // Shares the inspection-column overwrite rule described for SectionTemplateColumns.
            set { m_lateralTemplateColumns = value; m_inspectionTemplateColumns = value; }
        }

        /// <summary>
        /// This setter writes only the inspection columns. Call it after the section, node or
        /// lateral setters to override what they copied in.
        /// </summary>
        public USRCOL[] InspectionTemplateColumns
        {
            get { return m_inspectionTemplateColumns; }
            set { m_inspectionTemplateColumns = value; }
        }
        #endregion

        #region SYMBOLS
        /// <summary>
        /// Unlike the other three symbol lists, this one is protected, so only this class and
        /// derived classes can read or replace it.
        /// </summary>
        protected USRSYMBOL[] NodeSymbolListByField
        {
            get { return m_nodeSymbolListByField; }
            set { m_nodeSymbolListByField = value; }
        }

        public USRSYMBOL[] NodeSymbolListByObscode
        {
            get { return m_nodeSymbolListByObscode; }
            set { m_nodeSymbolListByObscode = value; }
        }

        public USRSYMBOL[] ObsSymbolListByField
        {
            get { return m_obsSymbolListByField; }
            set { m_obsSymbolListByField = value; }
        }

        public USRSYMBOL[] ObsSymbolListByObscode
        {
            get { return m_obsSymbolListByObscode; }
            set { m_obsSymbolListByObscode = value; }
        }
        #endregion

        #region STUFF
        /// <summary>
        /// Stores the table reference itself, not a copy, so later changes to the table are visible
        /// through this property.
        /// </summary>
        public DataTable TblClass
        {
            get { return m_tblClass; }
            set { m_tblClass = value; }
        }

        /// <summary>
        /// Only the database handles are kept here; nothing opens or closes them.
        /// </summary>
        public UserDatabase CommonUserDatabase
        {
            get { return m_commonUserDatabase; }
            set { m_commonUserDatabase = value; }
        }

        public SystemDatabase CommonSystemDatabase
        {
            get { return m_commonSystemDatabase; }
            set { m_commonSystemDatabase = value; }
        }

        public MetaDatabase CommonMetaDatabase
        {
            get { return m_commonMetaDatabase; }
            set { m_commonMetaDatabase = value; }
        }

        /// <summary>
        /// The common paths are plain strings. They are stored without checks or normalization.
        /// </summary>
        public string CommonResourcesPath
        {
            get { return m_commonResourcesPath; }
            set { m_commonResourcesPath = value; }
        }

        public string CommonDataRoot
        {
            get { return m_commonDataRoot; }
            set { m_commonDataRoot = value; }
        }

        public string CommonConfigPath
        {
            get { return m_commonConfigPath; }
            set { m_commonConfigPath = value; }
        }

        public string CommonReportsPath
        {
            get { return m_commonReportsPath; }
            set { m_commonReportsPath = value; }
        }
        #endregion

        /// <summary>
        /// Runs once, before the first use of PrintSettings, and initializes state shared by all
        /// instances. Report and preview file numbers start at 1, while the preview page number
        /// starts at 0.
        /// </summary>
        static PrintSettings()
        {

            reportPageNumber = 1;
            previewFileNumber = 1;
            previewPageNumber = 0;
            // The three file lists start empty and are static, so files added through any instance
            // are visible to all.
            PrintSettings.previewFilesList = new List<string>();
            PrintSettings.previewFilesListPerObject = new List<string>();
            PrintSettings.coverFilesList = new List<string>();
            // One shared Random serves every instance rather than each creating its own.
            PrintSettings.rand = new Random();
        }
        public int AddReportPageNumber()
        {
            // The assignment expression both stores and returns the incremented value. Because the
            // counter starts at 1, the first call returns 2 and leaves the counter at 2.
            return PrintSettings.reportPageNumber = PrintSettings.reportPageNumber +1;
        }
        public int AddPreviewFileNumber()
        {

            // Works like AddReportPageNumber on the shared preview file counter: the first call
            // after startup returns 2.
            return PrintSettings.previewFileNumber = PrintSettings.previewFileNumber + 1;
        }

        /// <summary>
        /// The copy is made through a BinaryFormatter round trip, so changes to the clone or its
        /// elements never reach the original. Every element type and everything it references must
        /// be serializable, or Serialize throws.
        /// </summary>
        public static List<T> CloneList<T>(List<T> oldList)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, oldList);
            // Serialize leaves the stream at its end. Without rewinding to 0, Deserialize would
            // start reading past the written data and fail.
            stream.Position = 0;
            return (List<T>)formatter.Deserialize(stream);
        }
    }
}
