/*
 * Builds the HZ entries of one inspection's HI record from the section observations in the export
 * model. BuildHz takes the observations of the inspection, leaves out five op codes, and sorts the
 * rest by distance and then by sort order. It then collects each observation's PI1 and PI2 media.
 * An observation without such media yields one entry with no picture; otherwise it yields one
 * entry per picture. GetHz fills an entry from the observation, and a second picture produces a
 * reduced entry with the fixed code "BDA" and a time one second off the observation's counter.
 * Helpers cut sub-fields out of the op code, and the two codes in specialHandlingCodes get their
 * own split.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

// ReSharper disable InconsistentNaming
namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    public class HgHiHzBuilder
    {
        /// <summary>
        /// For these two codes, matched case-insensitively, GetHz014 takes two characters from
        /// index 3 and GetHz015 and GetHz017 return empty, so "BCEXP" gives HZ014 "XP" and an empty
        /// HZ015.
        /// </summary>
        private string[] specialHandlingCodes = { "BCDXP", "BCEXP" };

        public void BuildHz(SECINSP secinsp, DATAHGHI hi, ValvariaModelExport valvariaModel)
        {
            // Observations whose op code is one of these are left out of the HZ list altogether.
            string[] codeToSkipp = new[]
                               {
                                   "AEA",
                                   "AEB",
                                   "AEE",
                                   "AEF",
                                   "AEG",
                               };

            // A null HI005 gives false; when true, AED op codes are translated by
            // TranslateDWAMaterialAED instead of being copied.
            bool isDWA = hi.HI005?.ContainsCaseLess("DWA") == true;

            // The list is replaced rather than appended to, so calling BuildHz again for the same
            // HI does not duplicate entries.
            hi.HZ = new List<DATAHGHIHZ>();

            // The sort decides the output order: entries follow distance, and observations at the
            // same distance follow their sort order.
            foreach (SECOBS obs in valvariaModel.SectionObservations
                                              .Where(x => x.OBS_Inspection_FK == secinsp.INS_PK && !x.OBS_OpCode.In(codeToSkipp))
                                              .OrderBy(x => x.OBS_Distance)
                                              .ThenBy(x => x.OBS_SortOrder)
                                              .ToList())
            {
                var obsMedia = new List<SECOBSMM>();

                // A missing media collection is treated like an observation without pictures.
                if (valvariaModel.SectionObservationMedias != null)
                {
                    // Only PI1 and PI2 media count, and sorting by type puts PI1 before PI2.
                    foreach (SECOBSMM mm in valvariaModel.SectionObservationMedias.Where(x => x.OMM_Observation_FK == obs.OBS_PK && (x.OMM_Type == "PI1" || x.OMM_Type == "PI2")).OrderBy(o => o.OMM_Type))
                    {
                        obsMedia.Add(mm);
                    }
                }

                // No picture gives a single full entry whose picture name HZ009 ends up empty.
                if (obsMedia.Count == 0)
                {
                    var hz = GetHz(obs, null, isDWA);
                    hi.HZ.Add(hz);
                }
                else
                {
                    // A null op code gives false here.
                    bool isCOS = obs.OBS_OpCode == "BCEXP" ||
                                 obs.OBS_OpCode?.StartsWith("BDC") == true;

                    // With both pictures, descending order puts PI2 first, so the reduced entry
                    // comes before the full one and its time is shifted back rather than forward.
                    if (isCOS && obsMedia.Count == 2)
                    {
                        obsMedia = obsMedia.OrderByDescending(t => t.OMM_Type).ToList();
                    }

                    for (int i = 0; i < obsMedia.Count; i++)
                    {
                        var media = obsMedia[i];
                        // Only a PI2 that has a PI1 beside it gives a reduced entry; a lone PI2
                        // gets a full entry.
                        bool secondObservationPicture = obsMedia.Count == 2 && media.OMM_Type == "PI2";

                        // isCOS arrives as lastObservation and sets only the direction of the
                        // one-second time shift.
                        var hz = GetHz(obs, media, isDWA, secondObservationPicture, isCOS);
                        hi.HZ.Add(hz);
                    }
                }
            }
        }

        private DATAHGHIHZ GetHz(SECOBS obs, SECOBSMM obsMedia, bool isDWA, bool secondObservationPicture = false, bool lastObservation = false)
        {
            // Distance keeps one decimal with a dot, so 12.34 gives "12.3"; a null distance gives
            // an empty field.
            var hz = new DATAHGHIHZ
                     {
                         // Distanz
                         HZ001 = obs.OBS_Distance?.ToString("#####0.0", CultureInfo.InvariantCulture) ?? string.Empty,
                     };

            // Code
            if (secondObservationPicture)
            {
                hz.HZ002 = "BDA";
            }
            else
            {
                // The code is the first three characters of the op code, so "BCEXP" gives "BCE".
                hz.HZ002 = obs.OBS_OpCode.SubstringSafe(0, 3) ?? string.Empty;
            }

            // Clock positions are padded to two digits, so 3 gives "03".
            hz.HZ006 = obs.OBS_ClockPos1?.ToString("D2") ?? string.Empty;
            hz.HZ007 = obs.OBS_ClockPos2?.ToString("D2") ?? string.Empty;

            if (secondObservationPicture)
            {
                // Counter "00:01:30" gives "00:01:29" when lastObservation is true and "00:01:31"
                // otherwise; a counter that does not parse leaves HZ008 empty.
                int add = lastObservation ? -1 : 1;
                string time = string.Empty;
                if (DateTime.TryParse(obs.OBS_TimeCtr, out var dt))
                {
                    time = dt.AddSeconds(add).ToString("HH:mm:ss");
                }

                hz.HZ008 = time;

                // These fields are cleared so the reduced entry carries only distance, code, clock
                // positions, time and the fields set after both branches.
                hz.HZ003 = string.Empty;
                hz.HZ004 = string.Empty;
                hz.HZ005 = string.Empty;
                hz.HZ014 = string.Empty;
                hz.HZ015 = string.Empty;
                hz.HZ016 = string.Empty;
                hz.HZ017 = string.Empty;
                hz.HZ205 = string.Empty;
                hz.HZ201 = string.Empty;
                hz.HZ202 = string.Empty;
                hz.HZ203 = string.Empty;
                hz.HZ999 = string.Empty;
                hz.HZ999 = string.Empty;
            }
            else
            {
                // Abmessung 1 / 2
                hz.HZ003 = obs.OBS_Q1_Value?.ToDecimal(CultureInfo.InvariantCulture)?.ToString("######0.0", CultureInfo.InvariantCulture) ?? string.Empty;
                // Both dimensions are parsed with invariant culture and written with one decimal,
                // so "7" gives "7.0"; a null value gives an empty field.
                hz.HZ004 = obs.OBS_Q2_Value?.ToDecimal(CultureInfo.InvariantCulture)?.ToString("######0.0", CultureInfo.InvariantCulture) ?? string.Empty;

                hz.HZ005 = GetValueFromCode(obs.OBS_CD_Code1) ?? string.Empty;
                hz.HZ008 = obs.OBS_TimeCtr.ToDateTimeString("HH:mm:ss") ?? string.Empty;

                // For AED codes HZ014 is either the DWA translation or everything after the third
                // character, and HZ015 stays empty.
                if (obs.OBS_OpCode?.StartsWith("AED") == true)
                {
                    hz.HZ014 = isDWA ? TranslateDWAMaterialAED(obs.OBS_OpCode) : obs.OBS_OpCode.SubstringSafe(3);
                    hz.HZ015 = string.Empty;
                }
                else if (obs.OBS_OpCode?.StartsWith("BDCZ") == true)
                {
                    // BDCZ codes keep the fourth character in HZ014, while HZ017 gets characters 4
                    // and 5 further down, so "BDCZAB" gives "Z" and "AB".
                    hz.HZ014 = GetHz014(obs.OBS_OpCode) ?? string.Empty;
                    hz.HZ015 = string.Empty;
                }
                else
                {
                    // Other codes split characters 3 and 4 into HZ014 and HZ015, so "BAAAB" gives
                    // "A" and "B".
                    hz.HZ014 = GetHz014(obs.OBS_OpCode) ?? string.Empty;
                    hz.HZ015 = GetHz015(obs.OBS_OpCode) ?? string.Empty;
                }

                hz.HZ016 = obs.OBS_O2_Value ?? string.Empty;

                // HZ017 draws on a different observation value depending on the op code; the first
                // matching branch wins, and all other codes use O3.
                if (obs.OBS_OpCode == "BAKZ" || obs.OBS_OpCode == "BALZ")
                {
                    hz.HZ017 = obs.OBS_Memo;
                }
                else if (obs.OBS_OpCode == "BCBZ" ||
                         obs.OBS_OpCode == "BDB")
                {
                    hz.HZ017 = obs.OBS_O1_Value ?? string.Empty;
                }
                else if (obs.OBS_OpCode?.StartsWith("BCA") == true)
                {
                    hz.HZ017 = obs.OBS_MaterialChange ?? string.Empty;
                }
                else if (obs.OBS_OpCode?.StartsWith("BDCZ") == true)
                {
                    hz.HZ017 = GetHz017(obs.OBS_OpCode) ?? string.Empty;
                }
                else
                {
                    hz.HZ017 = obs.OBS_O3_Value ?? string.Empty;
                }

                // folgemassnahmeTechnisch
                hz.HZ205 = obs.OBS_RateVisa ?? string.Empty;

                // folgemassnahme (Institution)
                hz.HZ201 = obs.OBS_Demand ?? string.Empty;

                // folgemassnahme (date)
                hz.HZ202 = obs.OBS_DemandDate?.ToString("yyyy-MM-dd") ?? string.Empty;

                // beobachter
                hz.HZ203 = obs.OBS_Observer ?? string.Empty;

                // formblattZustand[H]
                hz.HZ206 = obs.OBS_GradeH == null ? null : decimal.ToInt32(obs.OBS_GradeH.Value).ToString(CultureInfo.InvariantCulture);

                // formblattZustand[S]
                hz.HZ207 = obs.OBS_GradeS == null ? null : decimal.ToInt32(obs.OBS_GradeS.Value).ToString(CultureInfo.InvariantCulture);

                // formblattZustand[B]
                hz.HZ208 = obs.OBS_GradeO == null ? null : decimal.ToInt32(obs.OBS_GradeO.Value).ToString(CultureInfo.InvariantCulture);

                // The memo goes into HZ999 for every full entry, and for BAKZ and BALZ it goes
                // into HZ017 as well.
                hz.HZ999 = obs.OBS_Memo ?? string.Empty;
            }

            // bildName1..2
            hz.HZ009 = obsMedia?.OMM_FileName ?? string.Empty;

            // textKlartext
            hz.HZ010 = obs.OBS_Observation ?? string.Empty;

            // haltungsAnsatz
            hz.HZ011 = obs.OBS_AtJoint == true ? "A" : string.Empty;

            // auskleidungsAnsatz
            hz.HZ012 = obs.OBS_AtLining == true ? "1" : string.Empty;

            // ereignis
            hz.HZ204 = string.Empty;

            // Both kinds of entry share the picture name, the observation text and the joint and
            // lining flags set just above.
            return hz;
        }

        /// <summary>
        /// Reads the two characters after "AED", trimmed and upper-cased, and maps them to an
        /// output code; "AEDAL" gives "GFK". Anything unmatched, including null, gives "Z".
        /// </summary>
        private static string TranslateDWAMaterialAED(string opCode)
        {
            string repairPart = opCode
                                .SafeSubstringAndTrim(3, 2)
                                ?.ToUpper();

            switch (repairPart)
            {
                case "AA":
                    return "AZ";
                case "AB":
                    return "BIT";
                case "AC":
                    return "TF";
                case "AD":
                    return "ZG";
                case "AE":
                    return "STZ";
                case "AF":
                    return "ZM";
                case "AG":
                    return "B";
                case "AH":
                    return "SB";
                case "AI":
                    return "SZB";
                case "AJ":
                    return "BS";
                case "AK":
                    return "FZ";
                case "AL":
                    return "GFK";
                case "AM":
                    return "Z";
                case "AN":
                    return "GG";
                case "AO":
                    return "GGG";
                case "AP":
                    return "ST";
                case "AQ":
                    return "EIS";
                // AR and AS both map to the same output.
                case "AR":
                    return "MA";
                case "AS":
                    return "MA";
                case "AT":
                    return "EPX";
                case "AU":
                    return "PH";
                case "AV":
                    return "PE";
                case "AW":
                    return "PP";
                case "AX":
                    return "PVCU";
                case "AY":
                    return "KST";
                case "AZ":
                    return "W";
                case "Z":
                default:
                    return "Z";

            }
        }

        /// <summary>
        /// Returns one character at index 3, or two for the special codes.
        /// </summary>
        private string GetHz014(string obsOpCode)
        {
            if (specialHandlingCodes.Any(code => obsOpCode.EqualsCaseLess(code)))
            {
                return obsOpCode.SafeSubstringAndTrim(3, 2);
            }

            return obsOpCode.SafeSubstringAndTrim(3, 1);
        }

        /// <summary>
        /// Returns the character at index 4, or empty for the special codes.
        /// </summary>
        private string GetHz015(string obsOpCode)
        {
            if (specialHandlingCodes.Any(code => obsOpCode.EqualsCaseLess(code)))
            {
                return string.Empty;
            }

            return obsOpCode.SafeSubstringAndTrim(4, 1);
        }

        /// <summary>
        /// Returns two characters from index 4, or empty for the special codes.
        /// </summary>
        private string GetHz017(string obsOpCode)
        {
            if (specialHandlingCodes.Any(code => obsOpCode.EqualsCaseLess(code)))
            {
                return string.Empty;
            }

            return obsOpCode.SafeSubstringAndTrim(4, 2);
        }

        /// <summary>
        /// Joins the first character to the next one or two read as a number padded to two digits:
        /// "A5" gives "A05", "A12" stays "A12", and "A" alone gives "A1". Null or blank input gives
        /// null, which the caller turns into empty.
        /// </summary>
        private string GetValueFromCode(string obsCdCode1)
        {
            if (string.IsNullOrWhiteSpace(obsCdCode1))
            {
                return null;
            }

            string firstChar = obsCdCode1.SubstringSafe(0, 1);
            string secondChar = obsCdCode1.SubstringSafe(1, 2);

            if (string.IsNullOrWhiteSpace(secondChar))
            {
                return firstChar + "1";
            }

            return firstChar + secondChar.ToDecimal().ToString("00");
        }
    }
}
