using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    /// <summary>
    /// Report generator settings held in static properties, loaded once from application
    /// configuration the first time the type is used.
    /// </summary>
    public static class ReportGeneratorConfig
    {
        static ReportGeneratorConfig()
        {
            Load();
        }

        private static void Load()
        {
            IsTakeValuesFromTemplate = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ReportGeneratorConfig_IsTakeValuesFromTemplate", true);
            IsCenterAlignmentVertical = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ReportGeneratorConfig_IsCenterAlignmentVertical", false);
            IsCenterAlignmentHorizontal = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ReportGeneratorConfig_IsCenterAlignmentHorizontal", false);
            NumberOfColumnsInPdf = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("ReportGeneratorConfig_NumberOfColumnsInPdf", 8);
            IncludeProjectData = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ReportGeneratorConfig_IncludeProjectData", false);
            IncludeJobInfo = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("ReportGeneratorConfig_IncludeJobInfo", false);
            // The title is never read from configuration and Save does not write it, so it starts
            // empty in each session.
            ReportTitle = string.Empty;
        }

        /// <summary>
        /// Writes every setting except ReportTitle and then persists the configuration. Each
        /// setting is written with the CheckBox control kind, the integer column count included.
        /// </summary>
        public static void Save()
        {
            TORLATIXCommon.Application.Configuration.SetSetting("ReportGeneratorConfig_IsTakeValuesFromTemplate", Core.ConfigControl.CheckBox, IsTakeValuesFromTemplate);
            TORLATIXCommon.Application.Configuration.SetSetting("ReportGeneratorConfig_IsCenterAlignmentVertical", Core.ConfigControl.CheckBox, IsCenterAlignmentVertical);
            TORLATIXCommon.Application.Configuration.SetSetting("ReportGeneratorConfig_IsCenterAlignmentHorizontal", Core.ConfigControl.CheckBox, IsCenterAlignmentHorizontal);
            TORLATIXCommon.Application.Configuration.SetSetting("ReportGeneratorConfig_NumberOfColumnsInPdf", Core.ConfigControl.CheckBox, NumberOfColumnsInPdf);
            TORLATIXCommon.Application.Configuration.SetSetting("ReportGeneratorConfig_IncludeProjectData", Core.ConfigControl.CheckBox, IncludeProjectData);
            TORLATIXCommon.Application.Configuration.SetSetting("ReportGeneratorConfig_IncludeJobInfo", Core.ConfigControl.CheckBox, IncludeJobInfo);
            TORLATIXCommon.Application.Configuration.Save();
        }

        /// <summary>
        /// Napojení generovaných tabulek na objekty v šabloně je alignována ve vertikální ose středem
        /// </summary>
        public static bool IsCenterAlignmentHorizontal { get; set; }

        /// <summary>
        /// Napojení generovaných tabulek na objekty v šabloně je alignována v horizontální ose středem
        /// </summary>
        public static bool IsCenterAlignmentVertical { get; set; }

        /// <summary>
        /// Načítat výchozí formátování z šablony. Šablona musí být ve formátu xlsx nebo nebo také doc.  Xls nepodporuje velikost a typy zarovnání. 
        /// Nelze manipulovat s grafy, vačtaně animovaných.
        /// </summary>
        public static bool IsTakeValuesFromTemplate { get; set; }

        /// <summary>
        /// Exists only in memory for the current session.
        /// </summary>
        public static string ReportTitle { get; set; }

        /// <summary>
        /// Only for pdf export
        /// </summary>
        public static int NumberOfColumnsInPdf { get; set; }

        /// <summary>
        /// Defaults to false when the setting is absent.
        /// </summary>
        public static bool IncludeProjectData { get; set; }

        public static bool IncludeJobInfo { get; set; }
    }
}
