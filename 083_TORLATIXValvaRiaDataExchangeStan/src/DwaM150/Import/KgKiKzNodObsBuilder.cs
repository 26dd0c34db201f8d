/*
 * Creates one node observation for each KZ record of an inspection record, links it to the given
 * inspection and adds it to the import model. Each observation gets a depth, the remaining depth
 * to the node's invert, clock positions, an op code and the characterization, quantity, grading
 * and dating fields. The op code has a separate path for "CED" with a material in KZ014 and an
 * empty KZ015. On that path, when KI005 contains "DWA", the material is translated through a fixed
 * table; otherwise it is appended as given.
 */
using System;
using System.Linq;
using TORLATIX.Core;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import;

internal class KgKiKzNodObsBuilder
{
    /// <summary>
    /// Maps material abbreviations to two-letter codes. "Z", unknown input and null all give "Z".
    /// Only the CED op code path uses this.
    /// </summary>
    private static string TranslateDWAMaterialCED( string materialCode)
    {
        switch (materialCode)
        {
            case "AZ": return "AA";
            case "BIT": return "AB";
            case "TF": return "AC";
            case "ZG": return "AD";
            case "STZ": return "AE";
            case "ZM": return "AF";
            case "B": return "AG";
            case "SB": return "AH";
            case "SZB": return "AI";
            case "BS": return "AJ";
            case "FZ": return "AK";
            case "GFK": return "AL";
            case "GG": return "AN";
            case "GGG": return "AO";
            case "ST": return "AP";
            case "EIS": return "AQ";
            case "MA": return "AR";
            case "EPX": return "AT";
            case "PH": return "AU";
            case "PE": return "AV";
            case "PP": return "AW";
            case "PVCU": return "AX";
            case "KST": return "AY";
            case "W": return "AZ";
            case "Z": return "Z";
            default: return "Z";
        }
    }

    public void BuildNodObs(DATAKGKI ki, NODE node, NODINSP insp, ValvariaModelImport importModel)
    {
        // A null or empty KZ list creates no observations.
        if (ki.KZ == null || !ki.KZ.Any())
        {
            return;
        }
        // The test is case-insensitive, and a null KI005 gives false.
        var isZusatzcode = ki.KI005?.ContainsCaseLess("DWA") ?? false;

        foreach (var kz in ki.KZ)
        {
            var obs = new NODOBS
            {
                OBS_PK = Guid.NewGuid(),
                OBS_Inspection_FK = insp.INS_PK,   
                OBS_Depth = kz.KZ001.ToDecimal(),
            };

            // Example: an invert depth of 3.20 and an observation depth of 1.05 give a depth-to-go
            // of 2.15. If either value is null, the field stays unset.
            if (obs.OBS_Depth != null && node.OBJ_DepthToInvert != null)
            {
                obs.OBS_DepthToGo = node.OBJ_DepthToInvert.Value - obs.OBS_Depth.Value;
            }

            var clockPos1 = kz.KZ006.ToInteger();
            // A zero, negative or unparsable clock position leaves the field unset.
            if (clockPos1 is not null and > 0)
            {
                obs.OBS_ClockPos1 = clockPos1;
            }

            var clockPos2 = kz.KZ007.ToInteger();
            if (clockPos2 is not null and > 0)
            {
                obs.OBS_ClockPos2 = clockPos2;
            }
            // Example: KZ002 "CED", KZ014 "pe" and a DWA standard give "CED" + "AV", that is
            // "CEDAV".
            if ( kz.KZ002.TrimSafe() == "CED" && !string.IsNullOrEmpty(kz.KZ014) && string.IsNullOrEmpty(kz.KZ015))
            {

                obs.OBS_OpCode =
                    kz.KZ002 + (isZusatzcode ? TranslateDWAMaterialCED(kz.KZ014.TrimSafe()?.ToUpper()) : kz.KZ014);


            }
            else
            {

                // Example: "BAB", "A", "B" and an empty KZ017 give "BABAB". Longer results are cut
                // to ten characters.
                obs.OBS_OpCode = (kz.KZ002.TrimSafe() + kz.KZ014.TrimSafe() + kz.KZ015.TrimSafe() + kz.KZ017.TrimSafe()).SubstringSafe(0, 10);

            }
            obs.OBS_Observation = kz.KZ010;
            obs.OBS_TimeCtr = kz.KZ008;

            obs.OBS_PartType = kz.KZ013;
            obs.OBS_Char1 = kz.KZ014;
            obs.OBS_Char2 = kz.KZ015;

            obs.OBS_Q1_Value = kz.KZ003;
            obs.OBS_Q2_Value = kz.KZ004;

            obs.OBS_O1_Value = kz.KZ997;
            obs.OBS_O2_Value = kz.KZ016;
            obs.OBS_O3_Value = kz.KZ017;

            obs.OBS_CD_Code1 = GetCode1(kz.KZ005);
            obs.OBS_CD_Code2 = GetCode2((kz.KZ005));
            obs.OBS_AtJoint = GetAtJoint(kz.KZ011);
            // This reads the same field as clock position 1, but as a decimal and without the
            // greater-than-zero filter.
            obs.OBS_BendClkH = kz.KZ006.ToDecimal();

            obs.OBS_RateDate = DwaM150DateParser.ParseDateString(kz.KZ204);
            obs.OBS_RateVisa = kz.KZ205;
            obs.OBS_Demand = kz.KZ201;
            obs.OBS_DemandDate = DwaM150DateParser.ParseDateString(kz.KZ202);
            obs.OBS_Observer = kz.KZ203;
            obs.OBS_GradeH = kz.KZ206.ToDecimal();
            obs.OBS_GradeS = kz.KZ207.ToDecimal();
            obs.OBS_GradeO = kz.KZ208.ToDecimal();

            // KZ017 feeds the op code, the O3 value and the memo.
            obs.OBS_Memo = kz.KZ017;

            importModel.NodeObservations.Add(obs);
        }
    }

    /// <summary>
    /// Only "A", in any case, yields true. Any other non-blank value yields null, never false.
    /// </summary>
    private bool? GetAtJoint(string kz011)
    {
        if (string.IsNullOrWhiteSpace(kz011))
        {
            return null;
        }

        return kz011.ToUpperInvariant() == "A" ? true : null;
    }

    private string GetCode1(string kz005)
    {
        if (string.IsNullOrWhiteSpace(kz005))
        {
            return null;
        }

        // Splits letter and number, so "b3" gives "B03"; a letter alone gives "B01". A non-numeric
        // tail gives no code.
        var code = kz005.Substring(0, 1).ToUpper();
        var number = kz005.Substring(1);
        if (string.IsNullOrWhiteSpace(number))
        {
            number = "01";
        }

        var value = number.ToDecimal();
        if (value == null)
        {
            return null;
        }
        return code + value.Value.ToString("00");
    }

    /// <summary>
    /// This reads the same first letter as GetCode1. "A" gives "1", "B" gives "9" and any other
    /// letter gives "5".
    /// </summary>
    private string GetCode2(string kz005)
    {
        if (string.IsNullOrWhiteSpace(kz005))
        {
            return null;
        }

        switch (kz005.Substring(0, 1).ToUpper())
        {
            case "A":
                return "1";
            case "B":
                return "9";
            default:
                return "5";
        }
    }
}
