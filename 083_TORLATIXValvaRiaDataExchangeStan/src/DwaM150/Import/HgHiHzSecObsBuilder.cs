/*
 * Turns the HZ records of one DATAHGHI inspection header into SECOBS observation rows and their
 * SECOBSMM media rows, adding both to the ValvariaModelImport. BuildSecObs is the only entry
 * point. It maps each HZ record field by field, attaches that record's HZ009 media file, and
 * finally ties the header's HI116 file to the first observation built. Each media row is also
 * registered in the shared MediaImportModel under the row's new key, with a path under the import
 * file's directory, so the files can be picked up later.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System.IO;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgHiHzSecObsBuilder
    {
        /// <summary>
        /// Also serves as the minimum length for a media file name, so a name shorter than four
        /// characters is typed "UKN".
        /// </summary>
        private const string MP2_FILE_EXTENSION = ".MP2";

        private readonly MediaImportModel m_mediaImportModel;

        /// <summary>
        /// Directory of the configured import file; HZ009 and HI116 names are combined with it, so
        /// media files are expected beside the import file.
        /// </summary>
        private readonly string m_importDirectory;

        public HgHiHzSecObsBuilder(DataExchangeContext context)
        {
            m_importDirectory = Path.GetDirectoryName(context.GetConfig<DataExchangeImportConfig>().ImportFileName);
            m_mediaImportModel = context.GetMediaModel<MediaImportModel>();
        }

        /// <summary>
        /// Maps a trimmed, upper-cased DWA material code to a two-letter code, e.g. "BIT" gives
        /// "AB". "Z" and any unlisted code give "Z".
        /// </summary>
        private static string TranslateDWAMaterialAED(string materialCode)
        {
            switch (materialCode)
            {
                case "AZ":
                    return "AA";
                case "BIT":
                    return "AB";
                case "TF":
                    return "AC";
                case "ZG":
                    return "AD";
                case "STZ":
                    return "AE";
                case "ZM":
                    return "AF";
                case "B":
                    return "AG";
                case "SB":
                    return "AH";
                case "SZB":
                    return "AI";
                case "BS":
                    return "AJ";
                case "FZ":
                    return "AK";
                case "GFK":
                    return "AL";
                case "GG":
                    return "AN";
                case "GGG":
                    return "AO";
                case "ST":
                    return "AP";
                case "EIS":
                    return "AQ";
                case "MA":
                    return "AR";
                case "EPX":
                    return "AT";
                case "PH":
                    return "AU";
                case "PE":
                    return "AV";
                case "PP":
                    return "AW";
                case "PVCU":
                    return "AX";
                case "KST":
                    return "AY";
                case "W":
                    return "AZ";
                case "Z":
                    return "Z";
                default:
                    return "Z";
            }
        }

        /// <summary>
        /// Observations are added in HZ order, and each one's media row is created right after it,
        /// so it can reference the observation's new OBS_PK.
        /// </summary>
        public void BuildSecObs(DATAHGHI hi, SECINSP result, ValvariaModelImport vxModel)
        {
            SECOBS firstObservation = null;
            // A null HI005 counts as non-DWA, which leaves AED material codes untranslated.
            var isDwa = hi.HI005?.ContainsCaseLess("DWA") ?? false;
            foreach (var hz in hi.HZ)
            {
                var obs = new SECOBS
                {
                    OBS_PK = Guid.NewGuid(),
                    OBS_Inspection_FK = result.INS_PK,
                    OBS_Distance = hz.HZ001.ToDecimal(),
                    OBS_OpCode =
                        (hz.HZ002.TrimSafe() == "AED" && !string.IsNullOrEmpty(hz.HZ014) &&
                         string.IsNullOrEmpty(hz.HZ015))
                            ? hz.HZ002 + (isDwa ? TranslateDWAMaterialAED(hz.HZ014.TrimSafe()?.ToUpper()) : hz.HZ014)
                            : (hz.HZ002.TrimSafe() + hz.HZ014.TrimSafe() + hz.HZ015.TrimSafe() + hz.HZ017.TrimSafe()).SubstringSafe(0, 10),
                    OBS_Observation = hz.HZ010,
                    OBS_TimeCtr = hz.HZ008,
                };

                // A clock value of zero, or one that does not convert, leaves the clock position
                // unset rather than storing it.
                var clock1 = hz.HZ006.ToInteger();
                if (clock1 != null && clock1 > 0)
                {
                    obs.OBS_ClockPos1 = clock1;
                }
                var clock2 = hz.HZ007.ToInteger();
                if (clock2 != null && clock2 > 0)
                {
                    obs.OBS_ClockPos2 = clock2;
                }
                obs.OBS_Char1 = hz.HZ014;
                obs.OBS_Char2 = hz.HZ015;
                // Blank quantities become null. A value that converts to a decimal is stored as
                // that decimal's text. Any other value is kept as its trimmed raw text, so
                // non-numeric input is never dropped.
                if (string.IsNullOrWhiteSpace(hz.HZ003))
                {
                    obs.OBS_Q1_Value = null;
                }
                else if (hz.HZ003.ToDecimal() != null)
                {
                    obs.OBS_Q1_Value = hz.HZ003.ToDecimal().ToString();
                }
                else
                {
                    obs.OBS_Q1_Value = hz.HZ003.Trim();
                }

                if (string.IsNullOrWhiteSpace(hz.HZ004))
                {
                    obs.OBS_Q2_Value = null;
                }
                else if (hz.HZ004.ToDecimal() != null)
                {
                    obs.OBS_Q2_Value = hz.HZ004.ToDecimal().ToString();
                }
                else
                {
                    obs.OBS_Q2_Value = hz.HZ004.Trim();
                }
                obs.OBS_O2_Value = hz.HZ016;
                // Both codes come from HZ005: its first letter plus its number padded to two
                // digits, and a class digit chosen by that first letter.
                obs.OBS_CD_Code1 = GetCode1(hz.HZ005);
                obs.OBS_CD_Code2 = GetCode2(hz.HZ005);
                obs.OBS_AtJoint = string.Equals(hz.HZ011, "A");
                obs.OBS_AtLining = string.Equals(hz.HZ012, "1");
                // Unlike OBS_ClockPos1, this takes HZ006 unfiltered, so zero is stored here.
                obs.OBS_BendClkH = hz.HZ006.ToDecimal();
                obs.OBS_RateVisa = hz.HZ205;
                obs.OBS_Demand = hz.HZ201;
                obs.OBS_DemandDate = DwaM150DateParser.ParseDateString(hz.HZ202);
                obs.OBS_Observer = hz.HZ203;
                obs.OBS_GradeH = hz.HZ206.ToInteger();
                obs.OBS_GradeS = hz.HZ207.ToInteger();
                obs.OBS_GradeO = hz.HZ208.ToInteger();
                obs.OBS_Memo = hz.HZ999;
                // Where HZ017 lands depends on the op code built above. For "BAKZ" and "BALZ" it
                // overwrites the memo taken from HZ999.
                if (!string.IsNullOrEmpty(hz.HZ017))
                {
                    if (obs.OBS_OpCode == "BCBZ" || obs.OBS_OpCode == "BDB")
                    {
                        obs.OBS_O1_Value = hz.HZ017;
                    }
                    else if (obs.OBS_OpCode == "BAKZ" || obs.OBS_OpCode == "BALZ")
                    {
                        obs.OBS_Memo = hz.HZ017;
                    }
                    else if (obs.OBS_OpCode?.StartsWith("BCA") == true)
                    {
                        obs.OBS_MaterialChange = hz.HZ017;
                    }
                    else
                    {
                        obs.OBS_O3_Value = hz.HZ017;
                    }
                }
                obs.OBS_RateDate = DwaM150DateParser.ParseDateString(hz.HZ204);
                // Only the first HZ record's observation is kept; CreateInspectionVideo hangs the
                // header video on it.
                if (firstObservation == null)
                {
                    firstObservation = obs;
                }
                vxModel.SectionObservations.Add(obs);

                CreateSecObsMm(vxModel, hz, obs);
            }

            // Runs after the loop, so with no HZ records firstObservation is null and no video row
            // is made.
            CreateInspectionVideo(hi, vxModel, firstObservation);
        }

        /// <summary>
        /// Links the HI116 file to the first observation and registers it for import, in the same
        /// way as CreateSecObsMm.
        /// </summary>
        private void CreateInspectionVideo(DATAHGHI hi, ValvariaModelImport vxModel, SECOBS firstObservation)
        {
            if (string.IsNullOrWhiteSpace(hi.HI116) || firstObservation == null)
            {
                return;
            }

            var mm = new SECOBSMM();
            mm.OMM_PK = Guid.NewGuid();
            mm.OMM_Type = GetSecObsMmType(hi.HI116);
            mm.OMM_Key = GetSecObsMMKey(hi.HI116);
            mm.OMM_FileName = hi.HI116;
            mm.OMM_Observation_FK = firstObservation.OBS_PK;
            vxModel.SectionMedias.Add(mm);
            // The media model is keyed by the new OMM_PK, which ties the file to be imported to
            // this row.
            m_mediaImportModel.SectionMedias.Add(mm.OMM_PK,
                new MediaImportFileModel
                {
                    InputFile = Path.Combine(m_importDirectory, mm.OMM_FileName),
                    Type = mm.OMM_Type
                });
        }

        private void CreateSecObsMm(ValvariaModelImport vxModel, DATAHGHIHZ hz, SECOBS secObs)
        {
            if (string.IsNullOrWhiteSpace(hz.HZ009))
            {
                return;
            }

            var mm = new SECOBSMM();
            mm.OMM_PK = Guid.NewGuid();
            mm.OMM_Type = GetSecObsMmType(hz.HZ009);
            mm.OMM_Key = GetSecObsMMKey(hz.HZ009);
            mm.OMM_FileName = hz.HZ009;
            mm.OMM_Observation_FK = secObs.OBS_PK;
            vxModel.SectionMedias.Add(mm);
            m_mediaImportModel.SectionMedias.Add(mm.OMM_PK,
                new MediaImportFileModel
                {
                    InputFile = Path.Combine(m_importDirectory, mm.OMM_FileName),
                    Type = mm.OMM_Type
                });
        }

        /// <summary>
        /// Strips the text after the last dot, e.g. "clip.v1.mpg" gives "clip.v1". A name without a
        /// dot gives null.
        /// </summary>
        private string GetSecObsMMKey(string hz009)
        {
            if (string.IsNullOrWhiteSpace(hz009) || !hz009.Contains('.'))
            {
                return null;
            }

            return hz009.Substring(0, hz009.LastIndexOf('.'));
        }

        private string GetSecObsMmType(string mediaType)
        {
            if (string.IsNullOrWhiteSpace(mediaType) || mediaType.Length < MP2_FILE_EXTENSION.Length || !mediaType.Contains("."))
            {
                return "UKN";
            }

            // The text after the last dot, upper-cased, picks the type, e.g. "a.mp4" gives "MP4"
            // and so "CLI". Image extensions give "PI1"; anything unlisted gives "UKN".
            var extension = mediaType.Substring(mediaType.LastIndexOf(".", StringComparison.InvariantCulture) + 1).ToUpperInvariant();
            switch (extension)
            {
                case "JPG":
                case "JPEG":
                case "BMP":
                case "GIF":
                    return "PI1";
                case "MPG":
                case "AVI":
                case "MP4":
                case "MP2":
                case "WMF":
                case "WMV":
                    return "CLI";
                default:
                    return "UKN";
            }
        }

        /// <summary>
        /// Only the first letter of HZ005 counts: "A" gives "1", "B" gives "9", and any other
        /// letter gives "5".
        /// </summary>
        private string GetCode2(string hz005)
        {
            if (string.IsNullOrWhiteSpace(hz005))
            {
                return null;
            }

            var typ = hz005.Substring(0, 1).ToUpper();
            switch (typ)
            {
                case "A":
                    return "1";
                case "B":
                    return "9";
                default:
                    return "5";
            }
        }

        /// <summary>
        /// Builds the first letter plus a two-digit number, e.g. "a3" gives "A03". A bare letter
        /// uses "01", so "B" gives "B01".
        /// </summary>
        private string GetCode1(string hz005)
        {
            if (string.IsNullOrWhiteSpace(hz005))
            {
                return null;
            }

            var typ = hz005.Substring(0, 1).ToUpper();
            var suffix = hz005.Substring(1);
            if (string.IsNullOrWhiteSpace(suffix))
            {
                suffix = "01";
            }
            var number = suffix.ToDecimal();
            // A suffix that does not convert to a number gives no code at all, rather than a
            // partial one.
            if (number == null)
            {
                return null;
            }
            return typ + number.Value.ToString("00");
        }
    }

}
