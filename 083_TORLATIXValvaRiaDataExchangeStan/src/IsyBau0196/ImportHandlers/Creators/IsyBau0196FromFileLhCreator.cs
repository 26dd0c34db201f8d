/*
 * Builds laterals, their inspection, observations and picture records from IsyBau 0196 file Lh
 * records. The import model is taken from the context once. Observations and pictures are added
 * straight to its SectionObservations and SectionMedias collections, while laterals and
 * inspections come from base-class helpers. Each step takes the entity returned by the step
 * before: CreateInspection takes the lateral section, CreateObservation takes the inspection for
 * its key, and CreatePicture takes the observation.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators
{
    /// <summary>
    /// The creator obj.
    /// </summary>
    public class IsyBau0196FromFileLhCreator : IsyBauCommonBaseCreator, IIsyBauFromFileLhCreator
    {
        private readonly ValvariaModelImport m_model;
        private readonly ValvariaModelStandardService m_valvariaStandardService;

        public IsyBau0196FromFileLhCreator(DataExchangeContext context)
            : base(context)
        {
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            // The standard service is built without an export model and is used here only for
            // GetTimeCtr.
            m_valvariaStandardService = new ValvariaModelStandardService((ValvariaModelExport)null);
        }

        public SECTION CreateLateral(FileLhRecord1 record1, FileLhRecord2 record2)
        {
            // Record2 carries the key and street. The end-node keys come from LateralDetails and
            // are null when it is missing, in which case only the city is set below.
            var lateral = CreateLateralByKey(record2.LateralKey, record2.StreetName, record2.LateralDetails?.FromNodeKey, record2.LateralDetails?.ToNodeKey);

            if (record2.LateralDetails != null)
            {
                var fileLh_r3 = record2.LateralDetails;

                lateral.OBJ_Shape = Convert.ToString(fileLh_r3.ProfilShape);
                lateral.OBJ_Size1 = fileLh_r3.ProfilHeight == null ? (decimal?)null : Convert.ToDecimal(fileLh_r3.ProfilHeight);
                lateral.OBJ_Size2 = fileLh_r3.ProfilWidth == null ? (decimal?)null : Convert.ToDecimal(fileLh_r3.ProfilWidth);
                lateral.OBJ_Material = fileLh_r3.Material;
                lateral.OBJ_Protection = fileLh_r3.Protection;
                // Length is the largest observation distance; an empty or null observation list
                // leaves the length null.
                lateral.OBJ_Length = record2.Observations?.Max(t => t.Distance);


                // End keys are resolved as access points, not nodes. A null result leaves that
                // reference unset.
                var fromNode = CreateAccessPointByKey(fileLh_r3.FromNodeKey);
                if (fromNode != null)
                {
                    lateral.OBJ_FromNode_REF = fromNode.OBJ_PK;
                }

                var toNode = CreateAccessPointByKey(fileLh_r3.ToNodeKey);
                if (toNode != null)
                {
                    lateral.OBJ_ToNode_REF = toNode.OBJ_PK;
                }
            }

            lateral.OBJ_City = record1.CityName;

            return lateral;
        }

        public SECINSP CreateInspection(FileLhRecord1 record1, FileLhRecord2 record2, SECTION section)
        {
            var inspection = CreateInspectionBySectionOrLateral(section);

            // Same rule as the lateral length: the largest distance, or null for an empty or
            // missing list.
            inspection.INS_InspectedLength = record2.Observations?.Max(t => t.Distance);
            inspection.INS_StartDate = record1.StartDate;

            if (record2.LateralDetails != null)
            {
                var fileLh_r3 = record2.LateralDetails;
                inspection.INS_Method = Convert.ToString(fileLh_r3.Method);
                // Direction "O" maps to 1, "U" to 2, and anything else, including null, to null.
                inspection.INS_InspectionDir = fileLh_r3.Direction == "O" ? 1 : (fileLh_r3.Direction == "U" ? 2 : (int?)null);
                inspection.INS_RateValue = fileLh_r3.Rate == null ? (decimal?)null : Convert.ToDecimal(fileLh_r3.Rate);
                inspection.INS_RateManual = Convert.ToString(fileLh_r3.RateManual);
            }

            if (record2.Observations != null && record2.Observations.Any())
            {
                // This takes the first non-null VideoMedia in observation order.
                inspection.INS_VideoMedia = record2.Observations.Where(x => x.VideoMedia != null).Select(x => x.VideoMedia).FirstOrDefault();
            }
            // First() throws on an empty Jobs collection, so the model must hold a job before
            // inspections are created. The returned value is not used.
            CreateContactorByName(record1.OperatorName, this.m_model.Jobs.First());

            return inspection;
        }

        public SECOBS CreateObservation(FileLhRecord4 record4, SECINSP inspection)
        {
            var observation = new SECOBS();

            // Each observation gets a new GUID key and points at the inspection's key.
            observation.OBS_PK = Guid.NewGuid();
            observation.OBS_Inspection_FK = inspection.INS_PK;
            observation.OBS_Distance = record4.Distance;
            observation.OBS_TimeCtr = this.m_valvariaStandardService.GetTimeCtr(record4.TimeCtr, record4.TimeCtrMin, record4.TimeCtrSec, record4.TimeCtrScreen);
            // The opcode is cut to at most four characters, and the prefix tests below run on this
            // cut value.
            observation.OBS_OpCode = record4.OpCode.SubstringSafe(0, 4);

            // Opcode "II" keeps only the remark. Every other code gets values, clock positions and
            // the CD codes instead.
            if(record4.OpCode != "II")
            {
                var listQ1 = new System.Collections.Generic.List<string>() { "V", "C", "RX", "RS", "B", "A-D", "AP", "SO", "S-D", "SP" };
                var listQ2 = new System.Collections.Generic.List<string>() { "QVG" };
                var opCode = observation.OBS_OpCode ?? string.Empty;
                var q1Code = listQ1.Any(x => opCode.StartsWith(x));
                var q2Code = listQ2.Any(x => opCode.StartsWith(x));

                // Codes starting with a listQ1 prefix store the record's Q2 value as Q1. A "QVG"
                // prefix stores OtherValue as Q1. Any other code keeps Q1 and Q2 as given.
                if (q1Code)
                {
                    observation.OBS_Q1_Value = record4.Q2Value.ToNullableString();
                }
                else if (q2Code)
                {
                    observation.OBS_Q1_Value = record4.OtherValue.ToNullableString();
                }
                else
                {
                    observation.OBS_Q1_Value = record4.Q1Value.ToNullableString();
                    observation.OBS_Q2_Value = record4.Q2Value.ToNullableString();
                }

                observation.OBS_ClockPos1 = record4.ClockPos1;
                observation.OBS_ClockPos2 = record4.ClockPos2;

                // The CD codes read the full opcode, not the cut one, and need it longer than five
                // characters.
                if (record4.OpCode != null && record4.OpCode.Length > 5)
                {
                    var oC1 = record4.OpCode.SubstringSafe(5, 2);
                    // A two-character slice gets a zero inserted after its first character, e.g.
                    // "XY" becomes "X0Y". A shorter slice is kept as is.
                    observation.OBS_CD_Code1 = oC1.Length == 2 ? oC1.Insert(1, "0"): oC1;

                    var oC2 = record4.OpCode.SubstringSafe(5, 1);
                    // The sixth character maps "A" to "1", "E" to "9", and anything else to "0".
                    observation.OBS_CD_Code2 = oC2 == "A" ? "1" : (oC2 == "E" ? "9" : "0");
                }
            }
            else
            {
                observation.OBS_Memo = record4.Remarks;
            }
            
            m_model.SectionObservations.Add(observation);

            return observation;
        }

        public SECOBSMM CreatePicture(FileLhRecord4 record4, SECOBS observation)
        {
            // With no observation or a blank file name, null is returned and nothing is added.
            if (observation == null|| string.IsNullOrWhiteSpace(record4.FileName))
            {
                return null;
            }

            var mediaMeasurement = new SECOBSMM();

            mediaMeasurement.OMM_PK = Guid.NewGuid();
            mediaMeasurement.OMM_Observation_FK = observation.OBS_PK;
            // The type is PI2 only when the stored opcode is "FOTO", otherwise PI1. Because that
            // opcode was cut to four characters, longer codes starting with FOTO also get PI2.
            mediaMeasurement.OMM_Type = observation.OBS_OpCode != "FOTO" ? "PI1" : "PI2";
            mediaMeasurement.OMM_FileName = record4.FileName;
            m_model.SectionMedias.Add(mediaMeasurement);

            return mediaMeasurement;
        }
    }
}
