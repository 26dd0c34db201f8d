/*
 * Builds one DATAHG record for a section and appends it to the HG list of the first input file,
 * creating that list on first use. Sections of type "SEC" supply their own key and from and to
 * node keys. Any other type is exported as a lateral: the header keys come from the nearest "SEC"
 * ancestor, reached through OBJ_Section_REF, and the connection fields come from the lateral
 * itself, its end node and its matching section observation, with the section's own values taking
 * precedence. Address, pipe and environment fields are copied for both kinds, with numbers
 * formatted in invariant culture and most nulls turned into empty strings. Geometry is added
 * unless the config disables coordinates, and the record then goes to the HI builder before it is
 * stored.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    public class HgBuilder
    {

        readonly HgGoBuilder m_goBuilder = new HgGoBuilder();
        readonly HgHiBuilder m_hghiBuilder = new HgHiBuilder();


        /// <summary>
        /// Requires standardModel.InputFiles to hold at least one entry, because only index 0 is
        /// read and written.
        /// </summary>
        public void BuildHg(SECTION section, DwaM150StandardModel standardModel, ValvariaModelExport valvariaModelExport, CultureInfo culture, DataExchangeContext context)
        {
            // Only ExportWithoutCoordinates is read from this config, when geometry is attached at
            // the end.
            var config = context.GetConfig<DataExchangeExportConfig>();   

            if (standardModel.InputFiles[0].ItemsHg == null)
            {
                standardModel.InputFiles[0].ItemsHg = new List<DATAHG>();
            }

            var item = new DATAHG();

            // Set here for both kinds; for a lateral whose main section is found, it is replaced
            // by the main section's old key.
            item.HG002 = section.OBJ_OldKey ?? string.Empty;

            if (section.OBJ_Type == "SEC")
            {
                item.HG001 = section.OBJ_Key ?? string.Empty;

                item.HG003 = GetFromNodeKey(section, valvariaModelExport) ?? string.Empty;
                item.HG004 = GetToNodeKey(section, valvariaModelExport) ?? string.Empty;
            }
            else
            {
                // Takes the first observation whose OBS_LateralSection_REF equals this section's
                // primary key; null switches to the branch that uses only section values.
                var sectionObservartion =
                    valvariaModelExport.SectionObservations.Where(
                        t => t.OBS_LateralSection_REF == section.OBJ_PK).FirstOrDefault();

                var mainSection = GetMainSectionOfLateral(valvariaModelExport, section);
                
                if(mainSection != null)
                {
                    item.HG001 = mainSection.OBJ_Key ?? string.Empty;
                    item.HG002 = mainSection.OBJ_OldKey ?? string.Empty;

                    item.HG003 = GetFromNodeKey(mainSection, valvariaModelExport) ?? string.Empty;
                    item.HG004 = GetToNodeKey(mainSection, valvariaModelExport) ?? string.Empty;
                }
                else
                {
                    // With no main section, all three header keys are empty, while HG002 keeps the
                    // lateral's own old key.
                    item.HG001 = string.Empty;
                    item.HG003 = string.Empty;
                    item.HG004 = string.Empty;

                    context.LogWarning($"Cannot find parrent Section for section.obj_key = {section.OBJ_Key}. HG003 and HG004 will not be set.");
                }

                // When no end node is found, HG005 and HG010 are not assigned, so they keep
                // whatever DATAHG initialises them to rather than an empty string.
                var lateralEndpoint = GetLateralEndPoint(valvariaModelExport, section);
                if (lateralEndpoint != null)
                {
                    item.HG005 = lateralEndpoint.OBJ_Key;
                    item.HG010 = lateralEndpoint.OBJ_NodeType;
                }

                item.HG006 = section.OBJ_ConnectionType ?? string.Empty;

                if (sectionObservartion != null)
                {
                    // The section's own distance wins over the observed one; with neither set,
                    // HG007 is left empty.
                    if(section.OBJ_Distance.HasValue)
                    {
                        // "######0.00" keeps two decimals and at least one integer digit, for
                        // example 3.456 becomes "3.46" and 0.5 becomes "0.50".
                        item.HG007 = section.OBJ_Distance.Value.ToString("######0.00", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        item.HG007 = sectionObservartion.OBS_Distance.HasValue ? sectionObservartion.OBS_Distance.Value.ToString("######0.00", CultureInfo.InvariantCulture) : string.Empty;
                    }

                    if (!string.IsNullOrWhiteSpace(section.OBJ_SatType))
                    {
                        item.HG008 = section.OBJ_SatType;
                    }
                    else
                    {
                        // With no SAT type on the section, the type comes from the inspection
                        // direction: Backward gives "G", and every other value gives "I".
                        var dir = sectionObservartion.SECINSP.INS_InspectionDir;

                        if (dir == (int)InspectionDirection.Backward)
                        {
                            item.HG008 = "G";
                        }
                        else
                        {
                            item.HG008 = "I";
                        }
                    }

                    if (section.OBJ_ClockPos.HasValue)
                    {
                        // "##" has no required digit, so a clock position of 0 formats to an empty
                        // string, while 3 becomes "3".
                        item.HG009 = section.OBJ_ClockPos.Value.ToString("##", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // If neither the section nor the observation has a clock position, HG009
                        // is not assigned in this branch.
                        if (sectionObservartion.OBS_ClockPos1.HasValue)      
                        {
                            item.HG009 = sectionObservartion.OBS_ClockPos1.Value.ToString("##", CultureInfo.InvariantCulture);
                        }
                    }
                }
                else
                {
                    // Without an observation only section values are used, and HG008 is copied as
                    // is, so it may be null.
                    item.HG007 = section.OBJ_Distance.HasValue ? section.OBJ_Distance.Value.ToString("######0.00", CultureInfo.InvariantCulture) : string.Empty;
                    item.HG008 = section.OBJ_SatType;
                    item.HG009 = section.OBJ_ClockPos.HasValue ? section.OBJ_ClockPos.Value.ToString("##", CultureInfo.InvariantCulture) : string.Empty;
                }

                // HG011 always carries the lateral's own key, while HG001 holds the key of its
                // main section.
                item.HG011 = section.OBJ_Key;

                // A non-null result means the direct parent is itself a lateral, so HG012 records
                // that intermediate lateral's key.
                var childOfSection = GetChildOf(valvariaModelExport, section);
                
                if (childOfSection != null)
                {
                    item.HG012 = childOfSection.OBJ_Key;
                }
            }

            item.HG101 = section.OBJ_StreetKey ?? string.Empty;
            item.HG102 = section.OBJ_Street ?? string.Empty;
            item.HG103 = section.OBJ_CityKey ?? string.Empty;
            item.HG104 = section.OBJ_City ?? string.Empty;
            item.HG105 = section.OBJ_CommunityKey ?? string.Empty;
            item.HG106 = section.OBJ_DistrictKey ?? string.Empty;
            item.HG107 = section.OBJ_Catchment ?? string.Empty;
            item.HG108 = section.OBJ_AssetNumber ?? string.Empty;

            item.HG301 = section.OBJ_Drainage ?? string.Empty;
            item.HG302 = section.OBJ_Usage ?? string.Empty;
            // Only the year is exported; "###" still prints every integer digit, so 1985 gives
            // "1985".
            item.HG303 = section.OBJ_ConstructionDate.HasValue ? section.OBJ_ConstructionDate.Value.Year.ToString("###", CultureInfo.InvariantCulture) : string.Empty;
            item.HG304 = section.OBJ_Material ?? string.Empty;
            item.HG305 = section.OBJ_Shape ?? string.Empty;
            // HG306 is filled from OBJ_Size2 and HG307 from OBJ_Size1.
            item.HG306 = section.OBJ_Size2.HasValue ? section.OBJ_Size2.Value.ToString("####", CultureInfo.InvariantCulture) : string.Empty;
            item.HG307 = section.OBJ_Size1.HasValue ? section.OBJ_Size1.Value.ToString("####", CultureInfo.InvariantCulture) : string.Empty;
            item.HG308 = section.OBJ_LiningType ?? string.Empty;
            item.HG309 = section.OBJ_LiningMaterial ?? string.Empty;
            // Three-decimal format, for example 12.3456 becomes "12.346".
            item.HG310 = section.OBJ_Length.HasValue ? section.OBJ_Length.Value.ToString("######0.000", CultureInfo.InvariantCulture) : string.Empty;
            item.HG311 = section.OBJ_Declination.HasValue ? section.OBJ_Declination.Value.ToString("######0.000", CultureInfo.InvariantCulture) : string.Empty;
            item.HG312 = section.OBJ_MidDepth.HasValue ? section.OBJ_MidDepth.Value.ToString("######0.000", CultureInfo.InvariantCulture) : string.Empty;
            item.HG313 = section.OBJ_SectionType ?? string.Empty;
            item.HG314 = section.OBJ_PipeLength.HasValue ? section.OBJ_PipeLength.Value.ToString("######0.000", CultureInfo.InvariantCulture) : string.Empty;
            item.HG315 = section.OBJ_ProfileState ?? string.Empty;
            // Both null and false export as "0".
            item.HG316 = section.OBJ_LiningSelfSupporting.HasValue ? (section.OBJ_LiningSelfSupporting.Value ? "1" : "0") : "0";

            item.HG401 = section.OBJ_State ?? string.Empty;
            item.HG402 = section.OBJ_Ownership ?? string.Empty;
            item.HG403 = section.OBJ_ProtectionArea ?? string.Empty;
            item.HG404 = section.OBJ_Situation ?? string.Empty;
            item.HG405 = section.OBJ_GroundWater ?? string.Empty;
            item.HG406 = section.OBJ_FloodArea ?? string.Empty;
            item.HG407 = section.OBJ_DataState ?? string.Empty;
            item.HG408 = section.OBJ_RetainIncidence ?? string.Empty;
            item.HG409 = section.OBJ_SoilType ?? string.Empty;
            item.HG410 = section.OBJ_PipeThickness.HasValue ? section.OBJ_PipeThickness.Value.ToString("###", CultureInfo.InvariantCulture) : string.Empty;
            item.HG411 = section.OBJ_Storage ?? string.Empty;

            item.HG999 = section.OBJ_Memo ?? string.Empty;

            if (!config.ExportWithoutCoordinates)
            {
                // The geometry uses the node keys of this section itself, even for a lateral whose
                // HG003 and HG004 came from its main section.
                item.GO = DwaM150ShapeWktCreator.GetHgGo(section, GetFromNodeKey(section, valvariaModelExport), GetToNodeKey(section, valvariaModelExport));
            }

            // Runs after every HG field is set and before the record is added, so the HI builder
            // sees the finished header.
            m_hghiBuilder.BuildHi(section, item, valvariaModelExport);

            standardModel.InputFiles[0].ItemsHg.Add(item);
        }

        /// <summary>
        /// Walks up the parent chain until it reaches a "SEC" section; for example, lateral L2 → L1
        /// → S returns S. It returns null when the lateral has no parent, when a referenced primary
        /// key is not in Sections, or when a non-"SEC" link has no parent or points to itself.
        /// </summary>
        private SECTION GetMainSectionOfLateral(ValvariaModelExport valvariaModelExport, SECTION lateral)
        {
            if (!lateral.OBJ_Section_REF.HasValue)
            {
                return null;
            }

            var ret = valvariaModelExport.Sections.FirstOrDefault(t => t.OBJ_PK == lateral.OBJ_Section_REF.Value);

            while (ret != null && ret.OBJ_Type != "SEC")
            {
                if (!ret.OBJ_Section_REF.HasValue || ret.OBJ_Section_REF.Value == ret.OBJ_PK)
                {
                    ret = null;
                    break;
                }

                ret = valvariaModelExport.Sections.FirstOrDefault(t => t.OBJ_PK == ret.OBJ_Section_REF.Value);
            }

            return ret;
        }

        /// <summary>
        /// Returns the direct parent only when that parent is not a "SEC", so a lateral hanging
        /// directly off a main section gives null.
        /// </summary>
        private SECTION GetChildOf(ValvariaModelExport valvariaModelExport, SECTION lateral)
        {
            SECTION ret = null;

            if (lateral.OBJ_Section_REF.HasValue)
            {
                ret =
                    valvariaModelExport.Sections.FirstOrDefault(
                        x => x.OBJ_PK == lateral.OBJ_Section_REF.Value);

                if (ret?.OBJ_Type == "SEC")
                {
                    ret = null;
                }
            }

            return ret;
        }

        private NODE GetLateralEndPoint(ValvariaModelExport valvariaModelExport, SECTION lateral)
        {
            NODE endPoint = null;

            // For the FromLateralToSewer flow direction, the to-node is tried first and the
            // from-node is the fallback; every other direction tries them the other way round.
            if (lateral.OBJ_FlowDir == (int)ConnectionFlowDirection.FromLateralToSewer)
            {
                if (lateral.OBJ_ToNode_REF.HasValue)
                {
                    endPoint = valvariaModelExport.Nodes.FirstOrDefault(t => t.OBJ_PK == lateral.OBJ_ToNode_REF.Value);
                }

                if (endPoint == null)
                {
                    if (lateral.OBJ_FromNode_REF.HasValue)
                    {
                        endPoint =
                            valvariaModelExport.Nodes.FirstOrDefault(t => t.OBJ_PK == lateral.OBJ_FromNode_REF.Value);
                    }
                }
            }
            else
            {
                if (lateral.OBJ_FromNode_REF.HasValue)
                {
                    endPoint =
                        valvariaModelExport.Nodes.FirstOrDefault(t => t.OBJ_PK == lateral.OBJ_FromNode_REF.Value);
                }

                if (endPoint == null)
                {
                    if (lateral.OBJ_ToNode_REF.HasValue)
                    {
                        endPoint = valvariaModelExport.Nodes.FirstOrDefault(t => t.OBJ_PK == lateral.OBJ_ToNode_REF.Value);
                    }
                }
            }

            return endPoint;
        }

        /// <summary>
        /// An empty GUID, or a reference with no matching node, gives an empty string; a found
        /// node's OBJ_Key is returned unchanged and may be null, which is why callers coalesce it.
        /// </summary>
        private string GetToNodeKey(SECTION section, ValvariaModelExport valvariaModelExport)
        {
            if (Guid.Empty == section.OBJ_ToNode_REF)
            {
                return string.Empty;
            }

            var node =
               valvariaModelExport.Nodes.FirstOrDefault(
                   x => x.OBJ_PK == section.OBJ_ToNode_REF);

            if (node == null)
            {
                return string.Empty;
            }

            return node.OBJ_Key;
        }

        /// <summary>
        /// Mirrors GetToNodeKey using OBJ_FromNode_REF.
        /// </summary>
        private string GetFromNodeKey(SECTION section, ValvariaModelExport valvariaModelExport)
        {
            if (Guid.Empty == section.OBJ_FromNode_REF)
            {
                return string.Empty;
            }

            var node =
               valvariaModelExport.Nodes.FirstOrDefault(
                   x => x.OBJ_PK == section.OBJ_FromNode_REF);

            if (node == null)
            {
                return string.Empty;
            }

            return node.OBJ_Key;
        }
    }
}
