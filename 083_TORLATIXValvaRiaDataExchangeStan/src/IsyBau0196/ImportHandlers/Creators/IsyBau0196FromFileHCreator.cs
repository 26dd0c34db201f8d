/*
 * Turns one ISYBAU 0196 type H record set into model entities: a section with its nodes, an
 * inspection of that section, observations and their pictures. The section and inspection are
 * built from record 1 (file-wide data) and record 2 with its optional record 3 details.
 * Observations and pictures come from record 4 entries and are added to the shared import model
 * taken from the context. Calls follow a fixed order: CreateSection, then CreateInspection with
 * that section, then CreateObservation with the inspection, then CreatePicture with the
 * observation each one returned.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators
{
    public class IsyBau0196FromFileHCreator : IsyBauCommonBaseCreator, IIsyBauFromFileHCreator
    {
        /// <summary>
        /// Import model shared through the context. It receives every observation and picture
        /// created here, and its first job takes the contractor.
        /// </summary>
        private readonly ValvariaModelImport m_model;
        private readonly ValvariaModelStandardService m_valvariaStandardService;

        public IsyBau0196FromFileHCreator(DataExchangeContext context)
            : base(context)
        {
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            // Used only to combine the three time counter parts of an observation.
            m_valvariaStandardService = new ValvariaModelStandardService(null);
        }

        public SECTION CreateSection(FileHRecord1 record1, FileHRecord2 record2)
        {
            // With no record 3 details, the from and to node keys passed on are null.
            SECTION section = CreateSectionByKey(record2.SectionKey, record2.StreetName,
                record2.SectionDetails?.FromNodeKey, record2.SectionDetails?.ToNodeKey);

            if (record2.SectionDetails != null)
            {
                FileHRecord3 sectionDetails = record2.SectionDetails;

                section.OBJ_Shape = System.Convert.ToString(sectionDetails.ProfilShape);
                // Each size goes through an int cast before it is stored as decimal, so only whole
                // numbers are stored; a null profile value stays null.
                section.OBJ_Size1 = (null == sectionDetails.ProfilHeight) ? (decimal?) null : (int) sectionDetails.ProfilHeight;
                section.OBJ_Size2 = (null == sectionDetails.ProfilWidth)  ? (decimal?) null : (int) sectionDetails.ProfilWidth;
                section.OBJ_Material = sectionDetails.Material;
                section.OBJ_Protection = sectionDetails.Protection;
                section.OBJ_Length = sectionDetails.InspectedLength;

                // A node reference is set only when a node comes back for the key; otherwise the
                // section keeps whatever reference it already had.
                NODE fromNode = CreateNodeByKey(sectionDetails.FromNodeKey);

                if (null != fromNode)
                    section.OBJ_FromNode_REF = fromNode.OBJ_PK;

                NODE toNode = CreateNodeByKey(sectionDetails.ToNodeKey);

                if (null != toNode)
                    section.OBJ_ToNode_REF = toNode.OBJ_PK;   
            }

            // The city is set even when the record has no details.
            section.OBJ_City = record1.CityName;

            return section;
        }

        public SECINSP CreateInspection(FileHRecord1 record1, FileHRecord2 record2, SECTION section)
        {
            SECINSP inspection = CreateInspectionBySectionOrLateral(section);

            inspection.INS_StartDate = record1.StartDate;

            if (record2.SectionDetails != null)
            {
                FileHRecord3 sectionDetails = record2.SectionDetails;

                inspection.INS_Method = System.Convert.ToString(sectionDetails.Method);
                // "O" maps to 1 and "U" maps to 2; any other value, null included, leaves the
                // direction null.
                inspection.INS_InspectionDir = (sectionDetails.Direction == "O") ? 1
                    : (sectionDetails.Direction == "U") ? (int?)2 : null;
                inspection.INS_RateValue = (null == sectionDetails.Rate) ? (decimal?)null : (decimal)sectionDetails.Rate;
                inspection.INS_RateManual = System.Convert.ToString(sectionDetails.RateManual);
                inspection.INS_VideoRef = sectionDetails.VideoTape;
            }

            if (record2.Observations != null
                && record2.Observations.Any())
            {
                // Takes the first observation that has video media. The Any check only skips an
                // empty list.
                inspection.INS_VideoMedia = record2.Observations
                    .Where(x => x.VideoMedia != null)
                    .Select(x => x.VideoMedia)
                    .FirstOrDefault();
            }

            // The contractor is attached to the first job; First throws if the model has no jobs.
            CreateContactorByName(record1.OperatorName, m_model.Jobs.First());

            return inspection;
        }

        public SECOBS CreateObservation(FileHRecord4 record4, SECINSP inspection)
        {
            var observation = new SECOBS
            {
                OBS_PK = System.Guid.NewGuid(),
                OBS_Inspection_FK = inspection.INS_PK,
                OBS_Distance = record4.Distance,
                OBS_TimeCtr = m_valvariaStandardService.GetTimeCtr(record4.TimeCtr, record4.TimeCtrMin,
                    record4.TimeCtrSec, null),
                OBS_OpCode = record4.OpCode.SubstringSafe(0, 4)
            };

            // The remark branch runs only when the full code is exactly "II". Every other code,
            // null included, gets quantities and clock positions.
            if (record4.OpCode != "II")
            {
                // Codes are matched by prefix, so "C01" matches "C" and stores the Q2 value as Q1,
                // leaving Q2 unset. A code starting with "QVG" matches neither list entry by
                // chance, so it reaches the second test.
                var q2AsQ1Codes = new List<string> { "V", "C", "RX", "RS", "B", "A-D", "AP", "SO", "S-D", "SP" };
                var otherValueCodes = new List<string> { "QVG" };
                // A null code becomes empty, so the prefix tests can run; an empty code matches no
                // entry and goes to the plain Q1/Q2 branch.
                string opCode = observation.OBS_OpCode ?? string.Empty;
                bool usesQ2AsQ1 = q2AsQ1Codes.Any(opCode.StartsWith);
                bool usesOtherValue = otherValueCodes.Any(opCode.StartsWith);

                if (usesQ2AsQ1)
                {
                    observation.OBS_Q1_Value = record4.Q2Value.ToNullableString();
                }
                else if (usesOtherValue)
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

                if (null != record4.OpCode && record4.OpCode.Length > 5)
                {
                    string extent = record4.OpCode.SubstringSafe(5, 2);
                    // When two characters are read at index 5, a "0" goes between them, so "A1"
                    // becomes "A01".
                    observation.OBS_CD_Code1 = (2 == extent.Length) ? extent.Insert(1, "0") : extent;

                    string level = record4.OpCode.SubstringSafe(5, 1);
                    // The character at index 5 selects the level: "A" gives "1", "E" gives "9",
                    // anything else gives "0".
                    observation.OBS_CD_Code2 = ("A" == level) ? "1" : ("E" == level) ? "9" : "0";
                }
            }
            else // IIxx RemarkLabel
            {
                observation.OBS_Memo = record4.Remarks;
            }

            // Every observation is added to the model, whichever branch it took.
            m_model.SectionObservations.Add(observation);

            return observation;
        }

        public SECOBSMM CreatePicture(FileHRecord4 record4, SECOBS observation)
        {
            // Nothing is added when the observation is missing or the file name is blank; callers
            // must accept null.
            if (null == observation || string.IsNullOrWhiteSpace(record4.FileName))
                return null;

            var picture = new SECOBSMM();
            picture.OMM_PK = System.Guid.NewGuid();
            picture.OMM_Observation_FK = observation.OBS_PK;
            // "PI2" only when the shortened code is exactly "FOTO", otherwise "PI1".
            picture.OMM_Type = (observation.OBS_OpCode == "FOTO") ? "PI2" : "PI1";
            picture.OMM_FileName = record4.FileName;

            m_model.SectionMedias.Add(picture);

            return picture;
        }
    }
}
