/*
 * Builds the SUFRIB export records for one sewer section inspection. FillRiooSection is the entry
 * point. It works out node names, coordinates and pipe heights, then copies the section and
 * inspection fields into a RiooSufrib. It then reads the inspection's observations and
 * measurements from m_userDb, turning observations into WaarSufrib records and measurement points
 * into MrioSufrib records, and detaches each entity after use. Observation codes go through the
 * _nen3399_en13508_translations table, followed by per-code overrides. Media lookups pass through
 * base PrepareMediaModel, whose callback returns the exported file name, and that name is then
 * stripped of its extension.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ExportHandlers
{
    public partial class SufribModelCreatingHandler : ModelCreatingHandler
    {
        /// <summary>
        /// Node names come only from m_filteredNodes, while coordinates come from
        /// GetPointFromNodeRef on its own. A node missing from the filtered set therefore gives a
        /// null StartNode or EndNode even when its coordinates are exported.
        /// </summary>
        private RiooSufrib FillRiooSection(SECINSP inspection, SECTION section)
        {
            var startPoint = GetPointFromNodeRef(section.OBJ_FromNode_REF);
            var endPoint = GetPointFromNodeRef(section.OBJ_ToNode_REF);

            NODE startNode = null;
            NODE endNode = null;


            if (section.OBJ_FromNode_REF != null)
            {
                // TryGetValue leaves startNode null when the key is absent, and later reads use ?.
                // to allow for that.
                m_filteredNodes.TryGetValue(section.OBJ_FromNode_REF.Value, out startNode);
            }
            if (section.OBJ_ToNode_REF != null)
            {
                m_filteredNodes.TryGetValue(section.OBJ_ToNode_REF.Value, out endNode);
            }

            decimal? pipeStartZ = null;
            decimal? pipeEndZ = null;
            // Pipe height prefers the node surface Z minus the recorded depth (Z 5.20, depth 2.10
            // gives 3.10). It falls back to the stored invert only when depth or the point is
            // missing, and stays null when neither is available.
            if (section.OBJ_FromNodeDepth.HasValue
                && startPoint != null)
            {
                pipeStartZ = Convert.ToDecimal(startPoint.Value.Z) - section.OBJ_FromNodeDepth.Value;
            }
            else if (section.OBJ_FromNodeInvert.HasValue)
            {
                pipeStartZ = section.OBJ_FromNodeInvert.Value;
            }
            if (section.OBJ_ToNodeDepth.HasValue
                && endPoint != null)
            {
                pipeEndZ = Convert.ToDecimal(endPoint.Value.Z) - section.OBJ_ToNodeDepth.Value;
            }
            else if (section.OBJ_ToNodeInvert.HasValue)
            {
                pipeEndZ = section.OBJ_ToNodeInvert.Value;
            }

            var sufribSection = new RiooSufrib();
            sufribSection.SectionName = section.OBJ_Key;
            sufribSection.StartNode = startNode?.OBJ_Key;
            sufribSection.EndNode = endNode?.OBJ_Key;
            // A missing point is written as an empty string, not null.
            sufribSection.StartNodeCoordinateXy = startPoint == null ? string.Empty : FormatCoordinateXY(startPoint.Value.X, startPoint.Value.Y);
            sufribSection.PipeStartZ = pipeStartZ;
            sufribSection.EndNodeCoordinateXy = endPoint == null ? string.Empty : FormatCoordinateXY(endPoint.Value.X, endPoint.Value.Y);
            sufribSection.PipeEndZ = pipeEndZ;
            sufribSection.StartStreet = section.OBJ_Street;
            sufribSection.InspectionDir = GetInspectionDir(inspection.INS_InspectionDir);
            sufribSection.Situation = section.OBJ_Situation;
            sufribSection.Location = section.OBJ_District;
            sufribSection.Zone = section.OBJ_DrainageArea;
            sufribSection.LocationDetails = section.OBJ_Ownership;
            sufribSection.DrawingNumber = inspection.INS_MapNumber;
            sufribSection.AxialRef = inspection.INS_AxialRef;
            sufribSection.InspectionDate = inspection.INS_StartDate;
            sufribSection.InspectionStartTime = inspection.INS_StartTime;
            sufribSection.TapeRef = GetVideoFileName(inspection);
            // Tape and video location are filled only when GetVideoFileName found a file name.
            if (!String.IsNullOrEmpty(sufribSection.TapeRef))
            {
                sufribSection.TapeLocation = inspection.INS_VideoType;
                sufribSection.VideoLocation = "A";
            }
            sufribSection.MediaLocation = inspection.INS_PhotoMedia;
            sufribSection.MediaRef = inspection.INS_PhotoRef;
            sufribSection.SectionLength = section.OBJ_Length;
            sufribSection.SectionShape = section.OBJ_Shape;
            sufribSection.SectionSize1 = section.OBJ_Size1;
            sufribSection.SectionSize2 = section.OBJ_Size2;
            sufribSection.SectionMaterial = section.OBJ_Material;
            sufribSection.Lining = section.OBJ_Lining;
            sufribSection.LiningMaterial = section.OBJ_LiningMaterial;
            sufribSection.PipeLength = section.OBJ_PipeLength;
            // These take the raw node depths, not the computed pipe Z values, and a missing depth
            // becomes 0.
            sufribSection.StartInvertAlt = section.OBJ_FromNodeDepth ?? 0;
            sufribSection.EndInvertAlt = section.OBJ_ToNodeDepth ?? 0;
            sufribSection.SectionType = section.OBJ_SectionType;
            sufribSection.SectionUse = section.OBJ_Usage;
            sufribSection.Type = section.OBJ_Importance;
            // Only an INS_Cleaned value of exactly 1 gives "A". Null and every other value give
            // "B".
            sufribSection.Cleaned = (inspection.INS_Cleaned ?? 0) == 1 ? "A" : "B";
            sufribSection.ConstructionDate = section.OBJ_ConstructionDate;
            sufribSection.ConnectionType = section.OBJ_JointingMethod;
            sufribSection.SectionSurface = section.OBJ_Surface;
            sufribSection.Weather = inspection.INS_Weather;
            sufribSection.Temperature = inspection.INS_Temperature;
            sufribSection.Waterdrainage = inspection.INS_Drainage;
            // Both memos are joined with a space and not trimmed, so two null memos produce a
            // single space.
            sufribSection.Comment = string.Format("{0} {1}", section.OBJ_Memo, inspection.INS_Memo);

            // The query skips deleted observations and orders the rest by distance, so output
            // records follow position along the pipe. Count() is used only as the list capacity.
            var observations = from x in m_userDb.SECOBS where x.OBS_Inspection_FK == inspection.INS_PK && x.OBS_Deleted == null orderby x.OBS_Distance select x;
            sufribSection.SectionObservations = new List<WaarSufrib>(observations.Count());
            int? flowDir = section.OBJ_FlowDir;
            int? inspectionDir = inspection.INS_InspectionDir;
            var inspStartNodeName = startNode?.OBJ_Key;
            var inspEndNodeName = endNode?.OBJ_Key;
            // When flow and inspection directions differ, the start and end node names are swapped
            // for BCD/BCE quantifications. The one exception is flow 1 with no inspection
            // direction, which is kept unswapped. With int? values, null equals null, so two
            // missing directions also keep the names unswapped. For example, flow 1 with
            // inspection 2 swaps, and flow 2 with inspection null swaps.
            if (flowDir != inspectionDir)
            {
                if (!(flowDir == 1 && inspectionDir == null)) //assume oposit direction
                {
                    inspStartNodeName = endNode?.OBJ_Key;
                    inspEndNodeName = startNode?.OBJ_Key;
                }
            }
            // Holds the previous output record's MediaNumber. It is passed as the fallback video
            // name, so an observation without its own video inherits the last one, and the first
            // observation gets null.
            string prevPhotoFileName = null;
            foreach (var obs in observations)
            {
                // Observations coded exactly "C" produce no record, but they are still detached
                // below.
                if (obs.OBS_OpCode != "C")
                {
                    WaarSufrib wsufrib = FillWaarSectionObservation(inspection, section, obs, prevPhotoFileName, inspStartNodeName, inspEndNodeName);
                    sufribSection.SectionObservations.Add(wsufrib);
                    prevPhotoFileName = wsufrib.MediaNumber;
                }
                m_userDb.Detach(obs);
            }

            sufribSection.Measurements = new List<MrioSufrib>();
            // Each measurement can expand into several MrioSufrib rows, one per stored point.
            foreach (var meas in m_userDb.SECMES.Where(x => x.MES_Inspection_FK.Value == inspection.INS_PK && x.MES_Deleted == null))
            {
                var mes = FillMrioMeasurements(inspection, section, meas);
                sufribSection.Measurements.AddRange(mes);
                m_userDb.Detach(meas);
            }

            return sufribSection;
        }

        /// <summary>
        /// Returns the first "CLI" media file across all of the inspection's observations, with no
        /// deleted-flag filter and with its extension kept. It returns null when there is none.
        /// </summary>
        private static string GetVideoFileName(SECINSP inspection)
        {
            var filename = inspection.SECOBS.SelectMany(x => x.SECOBSMM).FirstOrDefault(x => x.OMM_Type == "CLI")?.OMM_FileName;
            return filename;
        }

        private string GetNodePhotoFileName(NODOBS observation)
        {
            // Takes a "PI1" or "PI2" picture. Ordering by type makes PI1 win when both exist. If
            // the callback never fires, photoFile stays null and TrimExtension returns null.
            var media = m_model.NodeObservationMedias.Where(x => (x.OMM_Observation_FK == observation.OBS_PK && (x.OMM_Type == "PI1" || x.OMM_Type == "PI2")) && x.OMM_Deleted == null).OrderBy(x => x.OMM_Type).FirstOrDefault();
            string photoFile = null;
            base.PrepareMediaModel(media, (newFileName) => photoFile = newFileName, System.IO.Path.Combine(_exportGroupPath, "Picture", "Nod"));
            return TrimExtension(photoFile);
        }
        private string GetNodeMediaNumber(NODOBS observation)
        {
            // Accepts "CLI" or "SCA" with no ordering, so the first match in source order is used.
            var media = m_model.NodeObservationMedias.Where(x => (x.OMM_Observation_FK == observation.OBS_PK && (x.OMM_Type == "CLI" || x.OMM_Type == "SCA")) && x.OMM_Deleted == null).FirstOrDefault();
            string filePath = null;
            base.PrepareMediaModel(media, (newFileName) => filePath = newFileName, System.IO.Path.Combine(_exportGroupPath, "Video", "Nod"));
            return TrimExtension(filePath);
        }

        private string GetPhotoFileName(Base.Infrastructure.ValvariaModelExport model, SECOBS observation)
        {
            // The ?. short-circuits the whole chain, so a null SectionObservationMedias yields a
            // null media.
            var media = model.SectionObservationMedias?.Where(x => (x.OMM_Observation_FK == observation.OBS_PK && (x.OMM_Type == "PI1" || x.OMM_Type == "PI2")) && x.OMM_Deleted == null).OrderBy(x => x.OMM_Type).FirstOrDefault();
            string photoFile = null;
            base.PrepareMediaModel(media, (newFileName) => photoFile = newFileName, System.IO.Path.Combine(_exportGroupPath, "Picture", "Sec"));
            return TrimExtension(photoFile);
        }

        private string GetVideoFileName(Base.Infrastructure.ValvariaModelExport model, SECOBS observation)
        {
            // Same selection rule as the node video lookup, but it reads section observation media
            // and writes under Video/Sec.
            var media = model.SectionObservationMedias?.Where(x => (x.OMM_Observation_FK == observation.OBS_PK && (x.OMM_Type == "CLI" || x.OMM_Type == "SCA")) && x.OMM_Deleted == null).FirstOrDefault();
            string filePath = null;
            base.PrepareMediaModel(media, (newFileName) => filePath = newFileName, System.IO.Path.Combine(_exportGroupPath, "Video", "Sec"));
            return TrimExtension(filePath);
        }

        /// <summary>
        /// Strips everything from the last dot, but only when a dot appears after the first
        /// character. "a.b.jpg" becomes "a.b", while ".jpg" and "clip" stay unchanged.
        /// </summary>
        private string TrimExtension(string fileName)
        {
            if (fileName == null)
                return null;
            return fileName.IndexOf(".") > 0 ? fileName.Substring(0, fileName.LastIndexOf(".")) : fileName;
        }

        /// <summary>
        /// Produces one record per non-deleted point in MP_SortOrder order. X becomes the position
        /// and Y the measured value, with the fixed reference "1" and unit "F" on every row.
        /// </summary>
        private IEnumerable<MrioSufrib> FillMrioMeasurements(SECINSP inspection, SECTION section, SECMES measurement)
        {
            var measPoints = new List<MrioSufrib>();
            var dbpoints = from mp in m_userDb.SECMP where mp.MP_Measurement_FK == measurement.MES_PK && mp.MP_Deleted == null orderby mp.MP_SortOrder select mp;
            foreach (var p in dbpoints)
            {
                var measSufrib = new MrioSufrib();
                measSufrib.Position = p.MP_X_Value;
                measSufrib.Reference = "1";
                measSufrib.SectionName = section.OBJ_Key; ;
                measSufrib.InspectionDate = inspection.INS_StartDate;
                measSufrib.InspectionStartTime = inspection.INS_StartTime;
                measSufrib.MeasurementType = GetMeasurementType(measurement.MES_Type);
                measSufrib.MeasurementUnit = "F";
                measSufrib.Measurement = p.MP_Y_Value;
                measPoints.Add(measSufrib);
                m_userDb.Detach(p);
            }
            return measPoints;
        }

        /// <summary>
        /// The class comes from the rate value, with null treated as 0. The main code is the first
        /// three characters of the opcode and char1 is the fourth. A table row matches on main code
        /// and class, and its OpCodeChar1 must be null (any char) or equal to char1. FirstOrDefault
        /// means the earlier row wins when several match.
        /// </summary>
        private void MapSectionObservationTranslateNEN_EN(WaarSufrib waarSufrib, SECOBS observation, string inspStartNodeName, string inspEndNodeName)
        {
            int nen3399class = Convert.ToInt32(observation.OBS_RateValue.GetValueOrDefault());
            string mainCode = observation.OBS_OpCode.SubstringSafe(0, 3);
            string char1 = observation.OBS_OpCode.SubstringSafe(3, 1);
            var translation = _nen3399_en13508_translations.FirstOrDefault(t => t.OpCodeMain == mainCode && (t.OpCodeChar1 == null || t.OpCodeChar1 == char1) && t.Class == nen3399class);

            waarSufrib.OpCode = observation.OBS_OpCode;

            // Characters four to six of the opcode, with "-" placeholders turned into empty
            // strings. For example, "BABA-C" gives "A", "" and "C".
            var origC1 = waarSufrib.OpCode.SubstringSafe(3, 1).Replace("-", string.Empty);
            var origC2 = waarSufrib.OpCode.SubstringSafe(4, 1).Replace("-", string.Empty);
            var origC3 = waarSufrib.OpCode.SubstringSafe(5, 1).Replace("-", string.Empty);
            // With no table row, the untranslated characters and the Q1/Q2 values pass through
            // unchanged.
            if (translation == null)
            {
                waarSufrib.Char1 = origC1;
                waarSufrib.Char2 = origC2;
                waarSufrib.Char3 = origC3;

                waarSufrib.Quantification = observation.OBS_Q1_Value;
                waarSufrib.Quantification2 = observation.OBS_Q2_Value;
            }
            else
            {
                // Each Set flag decides whether the table value or the original replaces the
                // field. Char3 is never taken from the table.
                waarSufrib.Char1 = translation.SetChar1 ? translation.ENChar1 : origC1;
                waarSufrib.Char2 = translation.SetChar2 ? translation.ENChar2 : origC2;
                waarSufrib.Char3 = origC3;

                waarSufrib.Quantification = translation.SetQuant1 ? translation.ENQuant1 : observation.OBS_Q1_Value;
                waarSufrib.Quantification2 = translation.SetQuant2 ? translation.ENQuant2 : observation.OBS_Q2_Value;

                // For these codes the original fourth character moves into Char2. The emptiness
                // test reads the translated Char1, but the value written is origC1. BAK is
                // included only when its translated Char1 is "D".
                if (mainCode == "BAB"
                 || mainCode == "BAF"
                 || (mainCode == "BAK" && waarSufrib.Char1 == "D")
                 || mainCode == "BDE")
                {
                    waarSufrib.Char2 = String.IsNullOrEmpty(waarSufrib.Char1) ? string.Empty : origC1;
                }
                else if (mainCode == "BAC")
                {
                    // BAC keeps the raw Q1 even when the table row sets a quantification.
                    waarSufrib.Quantification = observation.OBS_Q1_Value;
                }
                else if (mainCode == "BAD")
                {
                    waarSufrib.Char2 = string.IsNullOrEmpty(waarSufrib.Char1) ? string.Empty : origC1;
                    waarSufrib.Quantification = observation.OBS_Q1_Value;
                }
                else if ((mainCode == "BAI" && origC1 == "A") || mainCode == "BBB" || mainCode == "BBC" || mainCode == "BBE")
                {
                    waarSufrib.Char1 = origC1;
                }
                else if ((mainCode == "BAI" && origC1 == "Z") || mainCode == "BAJ")
                {
                    waarSufrib.Char1 = origC1;
                    waarSufrib.Char3 = observation.OBS_Q3_Value;
                }
                else if (mainCode == "BBA" || mainCode == "BBD")
                {
                    // Char1 reverts to the original only above class 1. Class 1 rows for these
                    // codes are cleared further down anyway.
                    if (nen3399class > 1) waarSufrib.Char1 = origC1;
                    waarSufrib.Char3 = observation.OBS_Q3_Value;
                }
                else if (mainCode == "BDD")
                {
                    waarSufrib.Char3 = observation.OBS_Q3_Value;
                }

            }

            // BCD and BCE carry the node name in inspection order, set after translation so it
            // overrides any table quantification.
            if (mainCode == "BCD")
            {
                waarSufrib.Quantification = inspStartNodeName;
            }
            else if (mainCode == "BCE")
            {
                waarSufrib.Quantification = inspEndNodeName;
            }

            // Runs after all the mapping above so that class 1 entries of these codes lose Char1,
            // clock positions and quantifications. That includes the clock positions copied in
            // FillWaarSectionObservation. Char2 and Char3 are kept.
            if ((mainCode == "BAA" 
                || mainCode == "BAC" 
                || mainCode == "BAD" 
                || mainCode == "BAF" 
                || mainCode == "BAH" 
                || mainCode == "BAI" 
                || mainCode == "BAK" 
                || mainCode == "BAL" 
                || mainCode == "BAM" 
                || mainCode == "BAN" 
                || mainCode == "BAO" 
                || mainCode == "BAP" 
                || mainCode == "BBA" 
                || mainCode == "BBD" 
                || mainCode == "BBF" 
                || mainCode == "BBG")
                && nen3399class == 1)
            {
                waarSufrib.Char1 = null;
                waarSufrib.ClockPosition1 = null;
                waarSufrib.ClockPosition2 = null;
                waarSufrib.Quantification = null;
                waarSufrib.Quantification2 = null;
            }

            // A Char1 of "Z" needs a non-empty comment, so "-" is supplied. This relies on
            // Comments already being set by the caller. Rows cleared above have a null Char1 and
            // skip this step.
            if (waarSufrib.Char1 == "Z" && string.IsNullOrEmpty(waarSufrib.Comments))
            {
                waarSufrib.Comments = "-";
            }
        }

        /// <summary>
        /// Mirrors the section mapping with D-prefixed codes, but has no start or end node name
        /// step.
        /// </summary>
        private void MapNodeObservationTranslateNEN_EN(WaarSufrib waarSufrib, NODOBS observation)
        {
            int nen3399class = Convert.ToInt32(observation.OBS_RateValue.GetValueOrDefault());
            string mainCode = observation.OBS_OpCode.SubstringSafe(0, 3);
            string char1 = observation.OBS_OpCode.SubstringSafe(3, 1);
            var translation = _nen3399_en13508_translations.FirstOrDefault(t => t.OpCodeMain == mainCode && (t.OpCodeChar1 == null || t.OpCodeChar1 == char1) && t.Class == nen3399class);

            waarSufrib.OpCode = observation.OBS_OpCode;

            var origC1 = waarSufrib.OpCode.SubstringSafe(3, 1).Replace("-", string.Empty);
            var origC2 = waarSufrib.OpCode.SubstringSafe(4, 1).Replace("-", string.Empty);
            var origC3 = waarSufrib.OpCode.SubstringSafe(5, 1).Replace("-", string.Empty);
            if (translation == null)
            {
                waarSufrib.Char1 = origC1;
                waarSufrib.Char2 = origC2;
                waarSufrib.Char3 = origC3;

                waarSufrib.Quantification = observation.OBS_Q1_Value;
                waarSufrib.Quantification2 = observation.OBS_Q2_Value;
            }
            else
            {
                waarSufrib.Char1 = translation.SetChar1 ? translation.ENChar1 : origC1;
                waarSufrib.Char2 = translation.SetChar2 ? translation.ENChar2 : origC2;
                waarSufrib.Char3 = origC3;

                waarSufrib.Quantification = translation.SetQuant1 ? translation.ENQuant1 : observation.OBS_Q1_Value;
                waarSufrib.Quantification2 = translation.SetQuant2 ? translation.ENQuant2 : observation.OBS_Q2_Value;

                if (mainCode == "DAB"
                 || mainCode == "DAF"
                 || (mainCode == "DAK" && waarSufrib.Char1 == "D")
                 || mainCode == "DDE")
                {
                    waarSufrib.Char2 = String.IsNullOrEmpty(waarSufrib.Char1) ? string.Empty : origC1;
                }
                else if (mainCode == "DAC")
                {
                    waarSufrib.Quantification = observation.OBS_Q1_Value;
                }
                else if (mainCode == "DAD")
                {
                    waarSufrib.Char2 = string.IsNullOrEmpty(waarSufrib.Char1) ? string.Empty : origC1;
                    waarSufrib.Quantification = observation.OBS_Q1_Value;
                }
                else if ((mainCode == "DAI" && origC1 == "A") || mainCode == "DBB" || mainCode == "DBC" || mainCode == "DBE")
                {
                    waarSufrib.Char1 = origC1;
                }
                else if ((mainCode == "DAI" && origC1 == "Z") || mainCode == "DAJ")
                {
                    waarSufrib.Char1 = origC1;
                    waarSufrib.Char3 = observation.OBS_Q3_Value;
                }
                else if (mainCode == "DBA" || mainCode == "DBD")
                {
                    if (nen3399class > 1) waarSufrib.Char1 = origC1;
                    waarSufrib.Char3 = observation.OBS_Q3_Value;
                }
                else if (mainCode == "DDD")
                {
                    waarSufrib.Char3 = observation.OBS_Q3_Value;
                }

            }

            if ((mainCode == "DAA"
                || mainCode == "DAC"
                || mainCode == "DAD"
                || mainCode == "DAF"
                || mainCode == "DAH"
                || mainCode == "DAI"
                || mainCode == "DAK"
                || mainCode == "DAL"
                || mainCode == "DAM"
                || mainCode == "DAN"
                || mainCode == "DAO"
                || mainCode == "DAP"
                || mainCode == "DBA"
                || mainCode == "DBD"
                || mainCode == "DBF"
                || mainCode == "DBG")
                && nen3399class == 1)
            {
                waarSufrib.Char1 = null;
                waarSufrib.ClockPosition1 = null;
                waarSufrib.ClockPosition2 = null;
                waarSufrib.Quantification = null;
                waarSufrib.Quantification2 = null;
            }

            if (waarSufrib.Char1 == "Z" && string.IsNullOrEmpty(waarSufrib.Comments))
            {
                waarSufrib.Comments = "-";
            }
        }

        /// <summary>
        /// Order matters here. Comments and clock positions must be set before
        /// MapSectionObservationTranslateNEN_EN, because that method reads Comments and may clear
        /// the clock positions.
        /// </summary>
        private WaarSufrib FillWaarSectionObservation(SECINSP inspection, SECTION section, SECOBS observation, string videoFileName, string inspStartNodeName, string inspEndNodeName)
        {
            var waarSufrib = new WaarSufrib();
            waarSufrib.Position = GetSectionObservationPosition(section, observation);
            waarSufrib.InspectionDir = GetObservationInspectionDir(inspection, observation);
            waarSufrib.ContinousDefect = GetContinousDefect(observation);
            waarSufrib.ContinousDefectNumber = GetContinousDefectNumber(observation);
            waarSufrib.SectionName = section.OBJ_Key;
            waarSufrib.ClockPosition1 = observation.OBS_ClockPos1;
            waarSufrib.ClockPosition2 = observation.OBS_ClockPos2;
            // Only an explicit true gives "A". Null and false give an empty string.
            waarSufrib.Joint = (observation.OBS_AtJoint ?? false) == true ? "A" : string.Empty;
            // Keeps at most the first eight characters of the time counter.
            waarSufrib.VideoPosition = observation.OBS_TimeCtr.SubstringSafe(0, 8);
            waarSufrib.PhotoFileName = GetPhotoFileName(m_model, observation);
            // The observation's own CLI/SCA video wins, otherwise the name passed in by the caller
            // is used.
            waarSufrib.MediaNumber = GetVideoFileName(m_model, observation) ?? videoFileName;
            // Trim removes the separator space when the memo or the value is missing. Both missing
            // give an empty string.
            waarSufrib.Comments = string.Format("{0} {1}", observation.OBS_Memo, observation.OBS_O1_Value).Trim();
            MapSectionObservationTranslateNEN_EN(waarSufrib, observation, inspStartNodeName, inspEndNodeName);
            return waarSufrib;
        }
    }
}
