/*
 * Holds the settings for one Miraculix import: the base import settings, plus the editor mapping,
 * standard name, meter-to-feet flag, multiple-inspections flag, autonaming format and mapping file
 * path. The full constructor fills most of these from ConfigInfo.
 */
using System;
using static TORLATIX.Core.AutoNaming;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    public class DataExchangeImportConfigMiraculix : DataExchangeImportConfig
    {
        public MiraculixEditorModel Mapping { get; set; }

        public string StandardName { get; set; }

        public bool ConvertMeterToFeet { get; set; }

        public bool CreateMultipleInspections { get; set; }
        
        public AutoNameFormat Autonaming { get; set; }
        
        public string MappingFilePath { get; set; }

        /// <summary>
        /// Leaves every property at its default, so Mapping and all the strings stay null until
        /// they are assigned.
        /// </summary>
        public DataExchangeImportConfigMiraculix()
        {
        }

        /// <summary>
        /// Takes every Miraculix value from configInfo except ConvertMeterToFeet, which comes from
        /// its own argument. Mapping is not set here, and MiraculixModelBuilder throws
        /// MissingMappingException while it is null.
        /// </summary>
        public DataExchangeImportConfigMiraculix(FileName fileName,
            ConfigInfo configInfo,
            DbConnectionProperties dbConnectionProperties,
            bool mergeProjects, 
            Guid targetProjectToMergeGuid,
            bool excludeMediaFiles, 
            bool skipMediaFiles, 
            bool convertMeterToFeet) 
            : base(fileName, configInfo, dbConnectionProperties, mergeProjects, targetProjectToMergeGuid, excludeMediaFiles, skipMediaFiles)
        {
            StandardName = configInfo.StandardName;
            ConvertMeterToFeet = convertMeterToFeet;
            Autonaming = configInfo.MiraculixAutonamingType;
            CreateMultipleInspections = configInfo.MiraculixCreateMultipleInspections;
            MappingFilePath = configInfo.MiraculixMappingFilePath;
        }
    }
}
