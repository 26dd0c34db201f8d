/*
 * Chooses and builds the import configuration for a named exchange standard. GetImportConfig is
 * the public entry point. It checks the standard name in a fixed order and delegates to one
 * private builder, which passes the file, config, database, merge and media settings on to a
 * config constructor. Most standards share the plain DataExchangeImportConfig, while Miraculix,
 * DWA M-150, DanDas 2.5.2, Infonet and Excel get their own config types.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using TORLATIX.ValvaRia.Database.Model;
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public class DataExchangeConfigFactory
    {
        /// <summary>
        /// The convertMeterToFeet flag is used only on the Miraculix path; every other builder
        /// ignores it.
        /// </summary>
        public DataExchangeImportConfig GetImportConfig(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles, string standard, bool convertMeterToFeet)
        {
            // Miraculix and DWA M-150 are tested with ContainsCaseLess before the exact switch
            // below, so a name passing either test never reaches the switch.
            if (standard.ContainsCaseLess("MIRACULIX"))
            {
                return GetMiraculixConfig(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles, convertMeterToFeet);
            }
            if (standard.ContainsCaseLess("DWA M-150"))
            {
                return GetDwaConfig(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
            }
            // The remaining standards must match one of these exact strings, because a switch on a
            // string compares ordinally and case-sensitively. For example, "isybau 0196" falls
            // through to the default branch and throws.
            switch (standard)
            {
                case "WELLATOR":
                case "HANSEN":
                case "BEFDSS":
                case "GEMINI":
                case "EN13508_STANDARD":
                case "INTERLIS_2":
                case "DANDAS 2.6":
                case "INTERLIS_2020":
                case "INTERLIS SIA405":
                case "BEFDSS V2.0 IDP":
                case "GEMINI 235/2018":
                case "GEMINI 252/2020":
                case "PACP / MACP 4.2":
                case "INTERLIS SIA405 2020":
                case "ISYBAU 2006":
                case "ISYBAU 0196":
                case "ISYBAU 2013":
                case "ISYBAU 2017":
                case "ISYBAU 0601":
                case "BEFDSS V2.0":
                case "BEFDSS V2.0 DP":
                case "PACP / LACP / MACP 8.0":
                case "PACP / LACP / MACP 7.0":
                case "PACP / LACP / MACP 6.0":
                case "PACP / LACP / MACP 4.4":
                case "INFOR":
                case "TV_31":
                case "TV_40":
                case "SUFRIB_21":
                case "RIBX":
                case "DANDAS 2.4.6":
                    // None of these standards needs extra settings, so they all share the base
                    // config type built by GetDefaultConfig.
                    return GetDefaultConfig(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
                case "DANDAS 2.5.2":
                    return GetDanDas252Config(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
                case "INFONET":
                    return GetInfonetConfig(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
                case "EXCEL":
                    return GetExcelConfig(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
                // Any name not listed above throws here instead of returning null, so callers
                // always get a config or an exception.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Builds the base config shared by every standard in the first case group of the switch.
        /// </summary>
        private DataExchangeImportConfig GetDefaultConfig(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles)
        {
            return new DataExchangeImportConfig(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
        }

        private DataExchangeImportConfigExcel GetExcelConfig(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles)
        {
            // Excel import needs a current project. When WCProject.CurrentProject is null, this
            // throws InvalidOperationException before any config is constructed.
            if (WCProject.CurrentProject == null)
                throw new InvalidOperationException("Current project is not set");
            return new DataExchangeImportConfigExcel(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
        }

        /// <summary>
        /// Reached only through the exact "INFONET" case in the switch.
        /// </summary>
        private DataExchangeImportConfigInfonet GetInfonetConfig(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles)
        {
            return new DataExchangeImportConfigInfonet(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
        }

        /// <summary>
        /// The only builder that receives convertMeterToFeet, which it passes on to its config
        /// constructor.
        /// </summary>
        private DataExchangeImportConfigMiraculix GetMiraculixConfig(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles, bool convertMeterToFeet)
        {
            return new DataExchangeImportConfigMiraculix(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles, convertMeterToFeet);
        }

        /// <summary>
        /// Reached only through the DWA M-150 check near the top of GetImportConfig, never through
        /// the switch.
        /// </summary>
        private DataExchangeImportConfigDwaM150 GetDwaConfig(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles)
        {
            return new DataExchangeImportConfigDwaM150(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
        }

        /// <summary>
        /// DanDas 2.5.2 gets its own config type, while "DANDAS 2.4.6" and "DANDAS 2.6" use the
        /// default one.
        /// </summary>
        private DataExchangeImportConfigDanDas252 GetDanDas252Config(FileName fileName, ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, bool mergeProjects, Guid targetProjectToMergeGuid, bool excludeMediaFiles, bool skipMediaFiles)
        {
            return new DataExchangeImportConfigDanDas252(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles);
        }
    }
}
