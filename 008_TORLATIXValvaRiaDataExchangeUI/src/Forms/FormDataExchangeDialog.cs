/*
 * Defines the workflow kinds the data exchange wizard can run: a few broad directions (from file,
 * to file, to a project or target) and one member per standard or target variant. It also declares
 * a parameterless delegate type for a refresh callback.
 */
namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    #region Enums and Delegates

    /// <summary>
    /// No member has an explicit value, so members are numbered from zero in declaration order:
    /// FromFile is 0, ToTv3 is 6 and BEFDSS is 7. The default value of this type is therefore
    /// FromFile, not the member named Default.
    /// </summary>
    public enum WizardWorkflowType
    {
        FromFile, FromCityWorks, FromCiti, ToFile,
        /// <summary>
        /// These seven general members hold the lowest values. Inserting a new member before any
        /// existing one shifts the number of every member after it, which matters wherever a value
        /// is stored or compared as an integer.
        /// </summary>
        ToCityWorksImportedProject, ToCityWorksNewProject, ToTv3,

        // The wizard's workflows (Wizard*.cs), one per standard, direction and target.
        BEFDSS, BEFDSS_2, Citi, CityDbExportCreateNew, CityDbImport, CityWorks, CityWorksV71, CityWorksV72,
        CsvSchachtklasse, CsvSchachtklasseLVPSV, D20, DALTAREL, DANDAS_2_4_6, DANDAS_2_5_2, DANDAS_2_6, DDMS,
        DR_II, DWA_M150, DaltarelCsv, DatabaseExport, DatabaseTo2020Export, DbToCityDbExport, DdmsExport,
        Default, DwaM150Xml, EayD, Export, ExportToArcGIS, ExportToArcGIS_GeoDatabase,
        ExportToArcGIS_GeoDatabase_On_Desktop, ExportToArcGIS_Online, ExportToArcGIS_Portal, ExportToGIG_DKVR,
        ExportToNetSyncWizard, ExportToShapefile, ExportTo_10_Version80, ExportTo_11_Version80,
        ExportTo_12_Version80, ExportTo_13_Version80, ExportTo_14_Version80, ExportTo_15_Version80,
        ExportTo_16_Version80, ExportTo_17_Version80, ExportTo_18_Version80, ExportTo_20_Version80,
        ExportUnconnected, Export_BEFDSS, Export_BEFDSS_2_0, Export_DANDAS246, Export_DANDAS252,
        Export_DANDAS26, Export_DWAM150, Export_Daltarel, Export_EN13508, Export_Gemini_2014,
        Export_Gemini_2018, Export_Hansen, Export_INFONET, Export_INTERLIS, Export_INTERLIS2020,
        Export_ISYBAU1996, Export_ISYBAU2006, Export_ISYBAU2013, Export_ISYBAU2017, Export_NZPIM3,
        Export_NZPIM4, Export_PACP4_2, Export_PACP4_4, Export_PACP6, Export_PACP7, Export_RIBX, Export_SIA405,
        Export_SUFRIB, Export_TV31, Export_TV40, Export_WELLATOR, GIG, GIG_Bonn, GIG_Straflos, GIG_Wanderung,
        Gemini_2019, Gemini_235_2018, Gis, GisExport, Gpt110, Hansen, HansenExport, INFONET, INTERLIS_SIA405,
        INTERLIS_VSA_SSIM, INTERLIS_VSA_SSIM_2020, ISYBAU_0196, ISYBAU_0601, ISYBAU_2006, ISYBAU_2013,
        ISYBAU_2017, Import, IsyBau2013Xml, IsyBau2017Xml, IsyBauXml, IsyBauZip, IsyBauZip_0196, MIGRATION,
        MigratePro, NORMEN_2013, NZPIM3_MOATA, NZPIM4_MOATA, PACP_4_2, PACP_4_4, PACP_6, PACP_7, PacpXml,
        ProjectTransportationToSource, RIBX, RenameSectionsFromATV_M_150, SIA_C2, SUFRIB_21, Smart2020, TV_31,
        TV_40, Tegova, TestSingleSections, ValvaRiaToXML, WELLATOR, WISnet, WRc3, WRc4, WRc5, evo_II, iKa
    }

    /// <summary>
    /// A delegate to trigger a refresh in the project selection window after an 
    /// export has been conducted.
    /// </summary>
    public delegate void RereshPoject();

    #endregion

}
