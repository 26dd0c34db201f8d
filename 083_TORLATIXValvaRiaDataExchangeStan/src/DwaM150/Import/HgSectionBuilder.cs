/*
 * Creates or reuses the SECTION for one HG record and drives the node, inspection and document
 * builders for it. A section is identified by its key, which is HG011 for laterals and HG001
 * otherwise. A section already in the model is returned with its attributes untouched, while a new
 * one is filled from the HG fields. The node dictionary passed in is shared across calls, so nodes
 * met by earlier sections are reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using EF = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgSectionBuilder
    {
        /// <summary>
        /// Scope passed to the translation lookup for the warning messages below.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.DwaM150.Import.HgSectionBuilder";


        private HgDocBuilder m_hgDocBuilder;
        private HgHiSecInspBuilder m_secInspBuilder;
 
        private HgNodeBuilder m_nodeBuilder;
       

        public HgSectionBuilder(DataExchangeContext context)
        {
            this.m_hgDocBuilder = new HgDocBuilder();
            this.m_secInspBuilder = new HgHiSecInspBuilder(context);

            this.m_nodeBuilder = new HgNodeBuilder();

          
        }

        /// <summary>
        /// Requires at least one entry in vxModel.Projects, because a new section is bound to the
        /// first one. Parents of laterals are looked up among the sections already in the model. A
        /// parent must therefore be built before its laterals; otherwise a warning is logged and
        /// the reference stays empty.
        /// </summary>
        internal EF.SECTION BuildSection(DATAHG hg, DwaM150StandardModel standardModel, ValvariaModelImport vxModel, Dictionary<string, Guid> nodes, DataExchangeContext context)
        {
            var uniqueName = hg.IsLatheral ? hg.HG011 : hg.HG001;
            // The first section with the same key wins; a later HG record with that key adds its
            // nodes, inspections and documents to the existing section.
            var sec = vxModel.Sections.FirstOrDefault(t => t.OBJ_Key == uniqueName);

            if (sec == null)
            {
                sec = new EF.SECTION
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = vxModel.Projects[0].PRJ_PK,
                };

                if (hg.IsLatheral)
                {
                    sec.OBJ_Key = hg.HG011;
                    sec.OBJ_Type = "LAT";
                    sec.OBJ_ClockPos = hg.HG009.ToDecimal();
                    sec.OBJ_SatType = hg.HG008;
                    sec.OBJ_Distance = hg.HG007.ToDecimal();
                    sec.OBJ_ConnectionType = hg.HG006;

                    // HG012 is tried first as the parent; HG001 is used only when HG012 is empty
                    // or names no known section.
                    if (!string.IsNullOrWhiteSpace(hg.HG012))
                    {
                        var parentSec = vxModel.Sections.Where(t => t.OBJ_Key == hg.HG012).FirstOrDefault();
                        if (parentSec != null)
                            sec.OBJ_Section_REF = parentSec.OBJ_PK;
                        else
                            context.LogWarning(TORLATIX.Core.Translation.Msg(CLASS_NAME, "BuildSection_MissingParentLateral", "The lateral '{0}' has specified a parent lateral (HG012) with the name '{1}' but it does not exist",
                                hg.HG011,
                                hg.HG012));
                    }
                    if (!sec.OBJ_Section_REF.HasValue && !string.IsNullOrWhiteSpace(hg.HG001))
                    {
                        var parentSec = vxModel.Sections.Where(t => t.OBJ_Key == hg.HG001).FirstOrDefault();
                        if (parentSec != null)
                            sec.OBJ_Section_REF = parentSec.OBJ_PK;
                        else
                            context.LogWarning(TORLATIX.Core.Translation.Msg(CLASS_NAME, "BuildSection_MissingParentMainLine", "The lateral '{0}' has specified a parent section (HG001) with the name '{1}' but it does not exist",
                                hg.HG011,
                                hg.HG001));

                    }

                }
                else
                {
                    sec.OBJ_Key = hg.HG001;
                    sec.OBJ_Type = "SEC";
                }

                sec.OBJ_CommunityKey = hg.HG105;
                sec.OBJ_DistrictKey = hg.HG106;
                sec.OBJ_Catchment = hg.HG107;
                sec.OBJ_AssetNumber = hg.HG108;
                // Unit and flow direction are the same fixed values for every new section,
                // whatever the record holds.
                sec.OBJ_Unit = "mm";
                sec.OBJ_OldKey = hg.HG002;
                sec.OBJ_State = hg.HG401;
                sec.OBJ_Length = hg.HG310.ToDecimal();
                sec.OBJ_Shape = hg.HG305;
                sec.OBJ_Size1 = hg.HG307.ToDecimal();
                sec.OBJ_Size2 = hg.HG306.ToDecimal();
                sec.OBJ_ProfileState = hg.HG315;
                sec.OBJ_Drainage = hg.HG301;
                sec.OBJ_WasteWaterType = hg.HG006;
                sec.OBJ_GroundWater = hg.HG405;
                sec.OBJ_SectionType = hg.HG313;
                sec.OBJ_Situation = hg.HG404;
                sec.OBJ_Usage = hg.HG302;
                sec.OBJ_Ownership = hg.HG402;
                sec.OBJ_FlowDir = 1;
                sec.OBJ_CityKey = hg.HG103;
                sec.OBJ_City = hg.HG104;
                sec.OBJ_StreetKey = hg.HG101;
                sec.OBJ_Street = hg.HG102;
                sec.OBJ_MidDepth = hg.HG312.ToDecimal();
                sec.OBJ_FloodArea = hg.HG406;
                sec.OBJ_ProtectionArea = hg.HG403;
                sec.OBJ_PipeLength = hg.HG314.ToDecimal();
                sec.OBJ_PipeThickness = hg.HG410.ToDecimal();
                sec.OBJ_ConnectionName = hg.HG005;
                sec.OBJ_Material = hg.HG304;
                sec.OBJ_LiningType = hg.HG308;
                sec.OBJ_LiningMaterial = hg.HG309;
                sec.OBJ_LiningSelfSupporting = hg.HG316.ToBoolean();
                sec.OBJ_Storage = hg.HG411;
                sec.OBJ_Declination = hg.HG311.ToDecimal();
                sec.OBJ_SoilType = hg.HG409;
                // HG303 is parsed as a year only, using the "yyyy" format.
                sec.OBJ_ConstructionDate = hg.HG303.ToDateTime("yyyy");
                sec.OBJ_RetainIncidence = hg.HG408;
                sec.OBJ_Memo = hg.HG999;
                sec.OBJ_DataState = hg.HG407;
            }

            // The geometry is filled from GO only while it is empty, so a reused section keeps its
            // first shape; the node builder then sets the complex shape separately.
            if (string.IsNullOrEmpty(sec.OBJ_Shape_WKT))
                sec.OBJ_Shape_WKT = DwaM150ShapeWktCreator.CreateShapeString(hg.GO);

            // Nodes, then inspections, then documents are built against the same section and
            // model, whether the section is new or reused.
            this.m_nodeBuilder.Build(hg, sec, vxModel, nodes);
            this.m_secInspBuilder.Build(hg.HI, sec, vxModel);
            this.m_hgDocBuilder.BuildDocu(hg, sec, vxModel);

            return sec;
        }
    }
}
