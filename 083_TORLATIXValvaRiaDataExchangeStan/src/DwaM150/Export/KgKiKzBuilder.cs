/*
 * Builds the KZ observation records of a KI export record from the node observations of one
 * inspection. BuildKz takes that inspection's observations in depth and sort order and works out
 * each one's distance from the top. It then emits one KZ per attached PI1/PI2 picture, or a single
 * KZ when no picture is attached. GetKz fills the fields, with a separate path for the extra DDA
 * row made from a second picture, and sets some fields only for certain schema types.
 * TranslateDWAMaterialCED and GetValueFromCode turn parts of observation codes into output values.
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

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    internal class KgKiKzBuilder
    {
        /// <summary>
        /// Does nothing when either the inspection or the KI record is null; otherwise it replaces
        /// ki.KZ with a freshly built list.
        /// </summary>
        public void BuildKz(NODINSP insp, DATAKGKI ki, ValvariaModelExport exportModel, DwaM150StandardModel model)
        {
            if (insp == null || ki == null)
                return;

            // True only when KI005 is non-null and ContainsCaseLess finds "DWA"; GetKz uses it to
            // translate CED material codes instead of copying them.
            var isDWA = ki.KI005?.ContainsCaseLess("DWA")==true;
            // A new list is assigned, not appended to, so calling BuildKz again for the same KI
            // does not duplicate rows.
            ki.KZ = new List<DATAKGKIKZ>();
            foreach (NODOBS obs in exportModel.NodeObservations.Where(x => x.OBS_Inspection_FK == insp.INS_PK).OrderBy(x => x.OBS_Depth).ThenBy(x => x.OBS_SortOrder).ToList())
            {
                // Observations without an operation code produce no KZ row.
                if (string.IsNullOrEmpty(obs.OBS_OpCode))
                    continue;

                decimal? topDownDistance = obs.OBS_Depth;
                // For inspection direction 1, depth is measured from the other end. The
                // subtraction binds before ??, so with depth to invert 3.50 and observation depth
                // 1.20 the result is 2.30; if the node, either depth or the subtraction is null,
                // OBS_DepthToGo is used.
                if (insp.INS_InspectionDir != null && insp.INS_InspectionDir == 1)
                {
                    topDownDistance = insp.NODE?.OBJ_DepthToInvert - obs.OBS_Depth ?? obs.OBS_DepthToGo;
                }
                // PI1 sorts before PI2, so by default the first picture yields the normal row and
                // the second picture the extra one.
                var obsMedias = exportModel.NodeObservationMedias.Where(x => x.OMM_Observation_FK == obs.OBS_PK && (x.OMM_Type == "PI1" || x.OMM_Type == "PI2")).OrderBy(o => o.OMM_Type).ToList();
                if (obsMedias.Count == 0)
                {
                    DATAKGKIKZ kz = GetKz(obs, exportModel, model, topDownDistance, null, isDWA);
                    ki.KZ.Add(kz);
                }
                else
                {
                    // Passed to GetKz as lastObservation, where it turns the extra row's time
                    // shift from +1 to -1 second.
                    var sort = obs.OBS_OpCode.StartsWith("DDC");
                    if (sort && obsMedias.Count == 2)
                    {
                        // For DDC with both pictures, PI2 comes first, so its DDA row (time
                        // shifted back one second) is listed before the DDC row.
                        obsMedias = obsMedias.OrderByDescending(t => t.OMM_Type).ToList();
                    }
                    for (int i = 0; i < obsMedias.Count; i++)
                    {
                        var obsMedia = obsMedias[i];
                        // Only the PI2 picture of a pair becomes the extra DDA row; a single PI2
                        // picture on its own gives a normal row.
                        var secondAddDdc = obsMedias.Count == 2 && obsMedia.OMM_Type == "PI2";

                        DATAKGKIKZ kz = GetKz(obs, exportModel, model, topDownDistance, obsMedia, isDWA, secondAddDdc, sort);
                        ki.KZ.Add(kz);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one KZ row. With secondObservationPicture the row is an extra DDA entry that
        /// keeps only distance, clock positions, shifted time, part type, picture, text and joint
        /// flag; otherwise all observation fields are mapped.
        /// </summary>
        private DATAKGKIKZ GetKz(NODOBS obs, ValvariaModelExport exportModel, DwaM150StandardModel model, decimal? topDownDistance, NODOBSMM obsMedia, bool isDWA, bool secondObservationPicture = false, bool lastObservation = false)
        {
            var kz = new DATAKGKIKZ
            {
                KZ001 = topDownDistance?.ToString("######0.00", CultureInfo.InvariantCulture) ?? string.Empty,
            };
            if(secondObservationPicture)
            {
                kz.KZ002 = "DDA";
            }
            else
            {
                // Takes the first three characters of the operation code as the main code.
                kz.KZ002 = obs.OBS_OpCode.SubstringSafe(0, 3) ?? string.Empty;
            }
           
            // Clock positions are padded to two digits, so 3 becomes "03".
            kz.KZ006 = obs.OBS_ClockPos1?.ToString("D2") ?? string.Empty;
            kz.KZ007 = obs.OBS_ClockPos2?.ToString("D2") ?? string.Empty;
            if (secondObservationPicture)
            {
                // Example: with OBS_TimeCtr "12:00:05", a DDC pair gives "12:00:04" and any other
                // pair gives "12:00:06"; an unparsable time leaves KZ008 empty.
                var addition = lastObservation ? -1 : 1;
                var newTimeCtr = string.Empty;
                if (DateTime.TryParse(obs.OBS_TimeCtr, out DateTime value))
                {
                    newTimeCtr = value.AddSeconds(addition).ToString("HH:mm:ss");
                }
                kz.KZ008 = newTimeCtr;
                kz.KZ003 = string.Empty;
                kz.KZ004 = string.Empty;
                kz.KZ005 = string.Empty;
                kz.KZ013 = obs.OBS_PartType;
                kz.KZ014 = string.Empty;
                kz.KZ015 = string.Empty;
                // KZ016 and KZ997 are written only for schema Z, matching the normal path below.
                if (model.GetSchemaType() == schemaType.Z)
                {
                    kz.KZ016 = string.Empty;
                    kz.KZ997 = string.Empty;
                }
                kz.KZ017 = string.Empty;
                kz.KZ201 = string.Empty;
                kz.KZ202 = string.Empty;
                kz.KZ203 = string.Empty;

                if (model.GetSchemaType() == schemaType.D || model.GetSchemaType() == schemaType.Z)
                {
                    kz.KZ204 = string.Empty;
                    kz.KZ205 = string.Empty;
                }
             
            }
            else
            {
                kz.KZ003 = obs.OBS_Q1_Value ?? string.Empty;
                kz.KZ004 = obs.OBS_Q2_Value ?? string.Empty;
                kz.KZ005 = GetValueFromCode(obs.OBS_CD_Code1) ?? string.Empty;

                // On the normal path the time is written only for schema Z, unlike the DDA path,
                // which writes it for every schema.
                if (model.GetSchemaType() == schemaType.Z)
                    kz.KZ008 = obs.OBS_TimeCtr.ToDateTimeString("HH:mm:ss") ?? string.Empty;
                kz.KZ013 = obs.OBS_PartType;
                if (model.GetSchemaType() == schemaType.Z)
                {
                    kz.KZ016 = obs.OBS_O2_Value ?? string.Empty;
                    kz.KZ997 = obs.OBS_O1_Value ?? string.Empty;
                }

                // For DDB the rest of the operation code after its first three characters goes
                // into KZ017 and the characterisations stay empty.
                if (kz.KZ002 == "DDB")
                {
                    kz.KZ014 = string.Empty;
                    kz.KZ015 = string.Empty;
                    kz.KZ017 = obs.OBS_OpCode.SubstringSafe(3);
                }
                //8.3.3 Observation CED Sonderregelung
                else if (obs.OBS_OpCode?.StartsWith("CED") == true)
                {
                    // KZ017 is not assigned on this branch.
                    kz.KZ014 = isDWA? TranslateDWAMaterialCED(obs.OBS_OpCode): obs.OBS_OpCode.SubstringSafe(3);
                    kz.KZ015 = string.Empty;
                }
                else if (obs.OBS_OpCode == "DCBZ")
                {
                    // Characters 4 and 5 of the code become the two characterisations; DCBZ
                    // differs from the default only in taking KZ017 from OBS_O1_Value instead of
                    // OBS_O3_Value.
                    kz.KZ014 = obs.OBS_OpCode.SafeSubstringAndTrim(3, 1);
                    kz.KZ015 = obs.OBS_OpCode.SafeSubstringAndTrim(4, 1);
                    kz.KZ017 = obs.OBS_O1_Value ?? string.Empty;
                }
                else
                {
                    kz.KZ014 = obs.OBS_OpCode.SafeSubstringAndTrim(3, 1);
                    kz.KZ015 = obs.OBS_OpCode.SafeSubstringAndTrim(4, 1);
                    kz.KZ017 = obs.OBS_O3_Value ?? string.Empty;
                }

                kz.KZ201 = obs.OBS_Demand ?? string.Empty;
                kz.KZ202 = obs.OBS_DemandDate?.ToString("yyyy-MM-dd") ?? string.Empty;
                kz.KZ203 = obs.OBS_Observer ?? string.Empty;

                if (model.GetSchemaType() == schemaType.D || model.GetSchemaType() == schemaType.Z)
                {
                    kz.KZ204 = obs.OBS_RateDate?.ToString("yyyy-MM-dd") ?? string.Empty;
                    kz.KZ205 = obs.OBS_RateVisa ?? string.Empty;
                    // The grades are written for schema D or Z on the normal path only; the DDA
                    // path never sets KZ206 to KZ208.
                    kz.KZ206 = obs.OBS_GradeH.ToString(CultureInfo.InvariantCulture);
                    kz.KZ207 = obs.OBS_GradeS.ToString(CultureInfo.InvariantCulture);
                    kz.KZ208 = obs.OBS_GradeO.ToString(CultureInfo.InvariantCulture);
                }
            }

            // Empty when no picture is attached.
            kz.KZ009 = obsMedia?.OMM_FileName ?? string.Empty;
            kz.KZ010 = obs.OBS_Observation ?? string.Empty;
            // "A" only when OBS_AtJoint is true; null or false leaves it empty.
            kz.KZ011 = (obs.OBS_AtJoint != null && obs.OBS_AtJoint.Value) ? "A" : string.Empty;

            kz.KZ999 = string.Empty;
            return kz;
        }

        /// <summary>
        /// Maps the two characters after "CED" to a material code, case-insensitively, e.g. "CEDAX"
        /// gives "PVCU". AR and AS both give "MA", and any unlisted or missing value falls back to
        /// "Z".
        /// </summary>
        private static string TranslateDWAMaterialCED(string opCode)
        {
            var dwaMaterial = opCode.SafeSubstringAndTrim(3, 2);
            switch(dwaMaterial?.ToUpper())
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
                    return "Z";
                default:
                    return "Z";

            }
        }

        /// <summary>
        /// Returns null for a blank code, which the caller turns into an empty field.
        /// </summary>
        private string GetValueFromCode(string obsCdCode1)
        {
            if (string.IsNullOrWhiteSpace(obsCdCode1))
                return null;
            // The first character is kept and the next two are read as a number. A leading zero is
            // dropped, so "A05" gives "A5" when "05" is read as 5. A zero value gives only the
            // letter, and blank characters after it give the letter plus "1".
            var string1 = obsCdCode1.SubstringSafe(0, 1);
            var string12 = obsCdCode1.SubstringSafe(1, 2);
            if (string.IsNullOrWhiteSpace(string12))
                return string1 + "1";
            else
                return string1 + ConversionExtensions.ToDecimal(string12).ToString("##");
        }
    }
}
