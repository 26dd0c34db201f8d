/*
 * Turns the descriptive texts of a BRAREZA MACP V6.0 import into the short codes ValvaRia stores,
 * with one static method per field. Most methods lower-case or upper-case their input and compare
 * it with fixed literals in a switch, so matching ignores letter case but not spacing, hyphens or
 * punctuation. Most methods return the input unchanged when no literal matches, so null stays null
 * and unknown or already-coded values pass through. A few methods instead fall back to a fixed
 * code, a number, null or a GUID. The methods share no state and can be called in any order.
 */
using TORLATIX.Core;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA
{
    /// <summary>
    /// Holds only static methods with no fields, so each result depends only on the arguments of
    /// that call.
    /// </summary>
    public class ImportConverter
    {
        #region Section Setup V6

        /// <summary>
        /// BRAREZA MACP V6.0 Section Setup Channel Exposure
        ///   CLOSED                                              --> C
        ///   FULLY OPENED                                        --> F
        ///   PARTIALLY OPENED                                    --> P
        /// </summary>
        /// <param name="channelExposure">BRAREZA MACP V6.0 Section Setup Channel Exposure</param>
        /// <returns>Section Setup ChannelExposure code</returns>
        public static string GetChannelExposure(string channelExposure)
        {
            // Null, empty and all-whitespace input is returned as given, so the caller gets back
            // the same null, "" or spaces rather than a code.
            if (string.IsNullOrWhiteSpace(channelExposure)) return channelExposure;

            // ToUpperInvariant makes the match case-insensitive without depending on the current
            // culture; for example "Fully Opened" becomes "FULLY OPENED" and yields "F".
            switch (channelExposure.ToUpperInvariant())
            {
                case "CLOSED":
                    return "C";

                case "FULLY OPENED":
                    return "F";

                case "PARTIALLY OPENED":
                    return "P";

                // Unrecognised text is returned in its original casing, not in the upper-cased
                // form used for matching, so "Half open" comes back exactly as passed.
                default:
                    return channelExposure;
            }
        }

        /// <summary>
        /// BRAREZA MACP V6.0 Section Entry Direction 
        ///       IN           --> INL  
        ///       OUT          --> OUL  
        ///       other        --> UKN
        /// </summary>
        /// <param name="direction">BRAREZA MACP V6.0 Section Entry Direction</param>
        /// <returns>Entry Direction code</returns>
        public static string MapEntryDirectionToValue(string direction)
        {
            // Only blank input is passed through here; any other text is forced into one of the
            // three codes below.
            if (string.IsNullOrWhiteSpace(direction)) return direction;

            switch (direction.ToUpperInvariant())
            {
                case "IN":
                    return "INL";

                case "OUT":
                    return "OUL";

                // Unlike most mappers here, unknown non-blank input does not pass through.
                // "inbound" gives "UKN", and so does "IN " with a trailing space, because it is
                // not equal to the literal "IN" after upper-casing.
                default:
                    return "UKN";
            }
        }

        /// <summary>
        /// Numeric counterpart of MapPreCleandedString: the same three texts map to 0, 1 and 2.
        /// Blank input gives null, and any other non-blank text gives 3.
        /// </summary>
        public static int? MapPreCleanded(string preCleaning)
        {
            if (string.IsNullOrWhiteSpace(preCleaning)) return null;
            // Lower-casing lets "Heavy Cleaning" match "heavy cleaning"; this ToLower call follows
            // the current culture, unlike the invariant upper-casing used above.
            switch (preCleaning.ToLower())
            {
                case "jetting":
                    return 0;

                case "heavy cleaning":
                    return 1;

                case "no pre-cleaning":
                    return 2;

                default:
                    return 3;
            }
        }

        /// <summary>
        /// Letter counterpart of MapPreCleanded with the same keys: "Jetting" gives "J" and unknown
        /// non-blank text gives "Z". Blank input is returned as given instead of becoming null.
        /// </summary>
        public static string MapPreCleandedString(string preCleaning)
        {
            if (string.IsNullOrWhiteSpace(preCleaning)) return preCleaning;
            switch (preCleaning.ToLower())
            {
                case "jetting":
                    return "J";

                case "heavy cleaning":
                    return "H";

                case "no pre-cleaning":
                    return "N";

                default:
                    return "Z";
            }
        }

        /// <summary>
        /// Turns only the first character of the continuous-defect text into a digit code, so "S01"
        /// and "Start" both give "1".
        /// </summary>
        public static string ContinuousDefectCode2(string continuous)
        {
            // Null or empty input becomes an empty string here, so Substring is never called on
            // it; that empty string falls to the default and yields "0".
            switch (string.IsNullOrEmpty(continuous) ? string.Empty : continuous.Substring(0, 1))
            {
                case "S":
                    return "1";

                case "F":
                    return "9";

                default:
                    return "0";
            }
        }

        /// <summary>
        /// Rebuilds the continuous-defect text as its first character, followed by the rest of the
        /// text read as a number and padded to at least two digits.
        /// </summary>
        public static string ContinuousDefectCode1(string continuous)
        {
            // This guard is needed because Substring(0, 1) would throw on an empty string; null
            // and empty input both give an empty string.
            if (string.IsNullOrEmpty(continuous)) { return string.Empty; }

            string firstChar = continuous.Substring(0, 1);
            // Everything after the first character is passed to ToInteger; for a one-character
            // input such as "S", the remainder handed over is an empty string.
            int? length = continuous.Substring(1).ToInteger();

            // The 00 format pads the number to two digits: 5 after "F" gives "F05", 12 gives "F12"
            // and 123 gives "F123". A null length is formatted as nothing, which leaves just the
            // first character.
            return string.Format("{0}{1:00}", firstChar, length);
        }

        /// <summary>
        /// The ?. operator turns a null argument into a null switch value; that value matches no
        /// case and is returned by the default branch. The same pattern applies to every mapper
        /// below that uses ?.ToLower().
        /// </summary>
        public static string MapLiningPipeToValue(string liningMethod)
        {
            switch (liningMethod?.ToLower())
            {
                case "cured in place":
                    return "CP";

                // The whole text, including "or" and the slash, must match to give "FF"; "fold and
                // form" on its own is passed through unchanged.
                case "fold and form or deform/reform":
                    return "FF";

                case "other":
                    return "ZZ";

                case "segmented panel":
                    return "SN";

                case "segmented pipe":
                    return "SP";

                case "spiral wound":
                    return "SW";

                // Unmatched text is returned with its original casing, including a value that is
                // already a code; "CP" lower-cases to "cp", matches nothing and comes back as
                // "CP".
                default:
                    return liningMethod;
            }
        }

        /// <summary>
        /// "stormwater" gives "SW", the same code MapLiningPipeToValue returns for "spiral wound",
        /// so what a code means depends on the field it is stored in.
        /// </summary>
        public static string MapUsageToValue(string sewerUse)
        {
            switch (sewerUse?.ToLower())
            {
                case "combined":
                    return "CB";

                case "force main":
                    return "FM";

                case "other":
                    return "ZZ";

                case "processes":
                    return "PR";

                case "sanitary":
                    return "SS";

                case "stormwater":
                    return "SW";

                default:
                    return sewerUse;
            }
        }

        /// <summary>
        /// Maps location texts to single letters that do not follow the alphabetical order of the
        /// texts; for example "main highway - urban" gives "A" and "yard" gives "Y".
        /// </summary>
        public static string MapSituationToValue(string locationCode)
        {
            switch (locationCode?.ToLower())
            {
                case "airport":
                    return "M";

                case "alley":
                    return "H";

                case "building":
                    return "J";

                case "creek":
                    return "K";

                case "ditch":
                    return "I";

                case "easement/right of way":
                    return "D";

                case "light highway":
                    return "C";

                // The hyphen and its surrounding spaces are part of the literal, so "main highway
                // suburban/rural" without them is passed through unchanged.
                case "main highway - suburban/rural":
                    return "B";

                case "main highway - urban":
                    return "A";

                case "parking lot":
                    return "G";

                case "railway":
                    return "L";

                case "sidewalk":
                    return "F";

                case "woods":
                    return "E";

                case "yard":
                    return "Y";

                case "other":
                    return "Z";

                default:
                    return locationCode;
            }
        }

        /// <summary>
        /// Most shapes map to their initial letter; the hyphen in "u-shaped" is required, so "U
        /// shaped" is passed through instead of becoming "U".
        /// </summary>
        public static string MapShapeToValue(string objShape)
        {
            switch (objShape?.ToLower())
            {
                case "arched":
                    return "A";

                case "barrel":
                    return "B";

                case "circular":
                    return "C";

                case "egg shaped":
                    return "E";

                case "horseshoe":
                    return "H";

                case "oval":
                    return "O";

                case "rectangular":
                    return "R";

                case "square":
                    return "S";

                case "trapezoidal":
                    return "T";

                case "u-shaped":
                    return "U";

                default:
                    return objShape;
            }
        }

        /// <summary>
        /// Every key in this pipe-material mapper also appears in MapNodeMaterialToValue with the
        /// same code, so both mappers give the same result for these texts.
        /// </summary>
        public static string MapPipeMaterialValue(string objMaterial)
        {
            switch (objMaterial?.ToLower())
            {
                case "asbestos cement":
                    return "AC";

                case "brick":
                    return "BR";

                case "cast iron":
                    return "CAS";

                case "clay tile":
                    return "CT";

                // The text in brackets is part of the key, so plain "concrete pipe" is passed
                // through rather than mapped to "CP".
                case "concrete pipe (non-reinforced)":
                    return "CP";

                case "concrete segments (bolted)":
                    return "CSB";

                case "concrete segments (unbolted)":
                    return "CSU";

                case "corrugated metal pipe":
                    return "CMP";

                case "ductile iron pipe":
                    return "DIP";

                case "fiberglass reinforced pipe":
                    return "FRP";

                case "glass reinforced cement":
                    return "GRC";

                // Here the catch-all "other" yields three letters, unlike the two-letter "ZZ" of
                // the lining and usage mappers.
                case "other":
                    return "ZZZ";

                case "pitch fiber (orangeburg)":
                    return "OB";

                case "plastic/steel composite":
                    return "PSC";

                case "polyethylene":
                    return "PE";

                case "polypropylene":
                    return "PP";

                case "polyvinyl chloride":
                    return "PVC";

                case "pre-stressed concrete cylinder pipe":
                    return "PCCP";

                case "reinforced concrete pipe":
                    return "RCP";

                case "reinforced plastic pipe (truss pipe)":
                    return "RPM";

                case "segmented block":
                    return "SB";

                case "steel pipe":
                    return "SP";

                case "transite pipe":
                    return "TTE";

                case "vitrified clay pipe":
                    return "VCP";

                case "wood":
                    return "WD";

                default:
                    return objMaterial;
            }
        }

        /// <summary>
        /// Only these five flow-control texts are converted; any other text is returned unchanged,
        /// and so is null.
        /// </summary>
        public static string MapFlowControlToValue(string flowControl)
        {
            switch (flowControl?.ToLower())
            {
                case "bypassed":
                    return "B";

                case "de-watered using jetter":
                    return "D";

                case "lift station":
                    return "L";

                case "not controlled":
                    return "N";

                case "plugged":
                    return "P";

                default:
                    return flowControl;
            }
        }

        /// <summary>
        /// Each weather text has a fixed digit string from "1" to "7" that does not follow the
        /// order of the texts; for example "dry" is "1" and "very dry" is "7".
        /// </summary>
        public static string MapWeatherToValue(string weather)
        {
            switch (weather?.ToLower())
            {
                case "damp":
                    return "6";

                case "dry":
                    return "1";

                case "heavy rain":
                    return "2";

                case "light rain":
                    return "3";

                case "saturated":
                    return "5";

                case "snow":
                    return "4";

                case "very dry":
                    return "7";

                default:
                    return weather;
            }
        }

        #endregion Section Setup V6

        /// <summary>
        /// Conversion for Node GIS Atrribute sheet
        /// </summary>
        public static string MapAccessTypeToValue(string accessType)
        {
            // Maps access-point texts for the node GIS attribute sheet to codes that all begin
            // with "A"; for example "manhole" gives "AMH" and "meter" gives "AM".
            switch (accessType?.ToLower())
            {
                case "catch basin":
                    return "ACB";

                case "clean out house":
                    return "ACOH";

                case "clean out mainline":
                    return "ACOM";

                case "clean out property":
                    return "ACOP";

                case "junction box":
                    return "AJB";

                case "manhole":
                    return "AMH";

                case "meter":
                    return "AM";

                case "other special chamber":
                    return "AOC";

                case "wastewater access":
                    return "AWA";

                case "wet well":
                    return "AWW";

                default:
                    return accessType;
            }
        }

        /// <summary>
        /// BRAREZA MACP V6.0 Inspection Purpose
        ///   MAINTENANCE RELATED                     --> A
        ///   INFILTRATION/INFLOW INVESTIGATION       --> B  
        ///   POST REHABILITATION SURVEY              --> C
        ///   PRE-REHABILITATION SURVEY               --> D
        ///   PRE-ACCEPTANCE                          --> E
        ///   ROUTINE ASSESSMENT                      --> F
        ///   CAPITAL IMPROVEMENT PROGRAM ASSESSMENT  --> G
        ///   RESURVEY                                --> H
        ///   REVERSAL                                --> V
        ///   NOT KNOWN                               --> Z
        /// </summary>
        /// <param name="purpose">BRAREZA MACP V6.0 Inspection Purpose</param>
        /// <returns>Inspection Purpose code</returns>
        public static string MapPurposeToValue(string purpose)
        {
            // Matching needs the exact lower-cased wording, so "Pre-Rehabilitation Survey" gives
            // "D", but "pre rehabilitation survey" without the hyphen is passed through; "post
            // rehabilitation survey" is matched without a hyphen.
            switch (purpose?.ToLower())
            {
                case "capital improvement program assessment":
                    return "G";

                case "infiltration/inflow investigation":
                    return "B";

                case "maintenance related":
                    return "A";

                case "not known":
                    return "Z";

                case "post rehabilitation survey":
                    return "C";

                case "pre-acceptance":
                    return "E";

                case "pre-rehabilitation survey":
                    return "D";

                case "resurvey":
                    return "H";

                case "reversal":
                    return "V";

                case "routine assessment":
                    return "F";

                default:
                    return purpose;
            }
        }

        /// <summary>
        /// Node version of the purpose mapper. It gives the same letters as MapPurposeToValue but
        /// needs different wording for B, E and H: "infiltration and inflow investigation", "pre
        /// acceptance - new sewers" and "resurvey for any reason". It also adds "sewer system
        /// evaluation survey" as "I" and has no "reversal".
        /// </summary>
        public static string MapNodePurposeToValue(string insPurpose)
        {
            switch (insPurpose?.ToLower())
            {
                case "maintenance related":
                    return "A";

                case "infiltration and inflow investigation":
                    return "B";

                case "post rehabilitation survey":
                    return "C";

                case "pre-rehabilitation survey":
                    return "D";

                case "pre acceptance - new sewers":
                    return "E";

                case "routine assessment":
                    return "F";

                case "capital improvement program assessment":
                    return "G";

                case "resurvey for any reason":
                    return "H";

                case "sewer system evaluation survey":
                    return "I";

                case "not known":
                    return "Z";

                default:
                    return insPurpose;
            }
        }

        /// <summary>
        /// Step materials other than these four texts, such as "concrete", are passed through
        /// rather than mapped to the catch-all "Z".
        /// </summary>
        public static string MapStepMaterialToValue(string material)
        {
            switch (material?.ToLower())
            {
                case "brick":
                    return "B";

                case "metal":
                    return "M";

                case "plastic":
                    return "P";

                case "other":
                    return "Z";

                default:
                    return material;
            }
        }

        /// <summary>
        /// Only "none" gives "N"; the text "no" is not a key, so it is passed through unchanged.
        /// </summary>
        public static string MapBenchPresentToValue(string benchPresent)
        {
            switch (benchPresent?.ToLower())
            {
                case "none":
                    return "N";

                case "partial":
                    return "P";

                case "yes":
                    return "Y";

                default:
                    return benchPresent;
            }
        }

        /// <summary>
        /// Maps [D, S, X]
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static long? MapConditionToValue(string condition)
        {
            // Unlike the text mappers, this match is exact and case-sensitive: only upper-case
            // "D", "S" and "X" are converted. "d", null and any other value give null.
            switch (condition)
            {
                // Defecive
                case "D":
                    return 1L;

                // Sound
                case "S":
                    return 2L;

                // Other
                case "X":
                    return 3L;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Contains every key of MapPipeMaterialValue with the same code and adds further keys. For
        /// example "ductile iron" gives "DI" while "ductile iron pipe" gives "DIP", and "steel"
        /// gives "S" while "steel pipe" gives "SP".
        /// </summary>
        public static string MapNodeMaterialToValue(string material)
        {
            switch (material?.ToLower())
            {
                case "asbestos cement":
                    return "AC";

                case "brick":
                    return "BR";

                case "cast iron":
                    return "CAS";

                case "corrugated metal":
                    return "CM";

                case "corrugated metal pipe":
                    return "CMP";

                case "concrete (non-reinforced)":
                    return "CN";

                case "concrete pipe (non-reinforced)":
                    return "CP";

                case "concrete (reinforced)":
                    return "CR";

                case "concrete segments (bolted)":
                    return "CSB";

                case "concrete segments (unbolted)":
                    return "CSU";

                case "clay tile":
                    return "CT";

                case "ductile iron":
                    return "DI";

                case "ductile iron pipe":
                    return "DIP";

                case "fiberglass reinforced":
                    return "FR";

                case "fiberglass reinforced pipe":
                    return "FRP";

                case "glass reinforced cement":
                    return "GRC";

                case "pitch fiber (orangeburg)":
                    return "OB";

                case "pre-stressed concrete cylinder pipe":
                    return "PCCP";

                case "polyethylene":
                    return "PE";

                case "polypropylene":
                    return "PP";

                case "plastic/steel composite":
                    return "PSC";

                case "polyvinyl chloride":
                    return "PVC";

                case "reinforced concrete pipe":
                    return "RCP";

                case "reinforced plastic pipe (truss pipe)":
                    return "RPM";

                case "segmented block":
                    return "SB";

                case "steel":
                    return "S";

                case "steel pipe":
                    return "SP";

                case "transite pipe":
                    return "TTE";

                case "vitrified clay":
                    return "VC";

                case "vitrified clay pipe":
                    return "VCP";

                case "wood":
                    return "WD";

                // "not known" has its own code, "XXX", which is kept apart from "ZZZ" for "other".
                case "not known":
                    return "XXX";

                case "other":
                    return "ZZZ";

                default:
                    return material;
            }
        }

        /// <summary>
        /// "cured in place" gives "CP", as it does in MapLiningPipeToValue. "none - no coating"
        /// must be given in full to yield "NC", so "none" on its own is passed through.
        /// </summary>
        public static string MapNodeLiningToValue(string lining)
        {
            switch (lining?.ToLower())
            {
                case "bitumastic":
                    return "B";

                case "cementitious":
                    return "C";

                case "cured in place":
                    return "CP";

                case "epoxy":
                    return "E";

                case "fiberglass":
                    return "F";

                case "none - no coating":
                    return "NC";

                case "plastic":
                    return "PL";

                case "polymer":
                    return "P";

                case "rubber":
                    return "R";

                case "other":
                    return "ZZ";

                default:
                    return lining;
            }
        }

        /// <summary>
        /// This yes/no/not-known mapper gives the same codes for the same texts as
        /// MapEvidenceSurchargeToValue.
        /// </summary>
        public static string MapChannelInstalledToValue(string channelInstalled)
        {
            switch (channelInstalled?.ToLower())
            {
                case "yes":
                    return "Y";

                case "no":
                    return "N";

                case "not known":
                    return "Z";

                default:
                    return channelInstalled;
            }
        }

        /// <summary>
        /// Most channel types map to their initial letter, but "precast" gives "R" because "P" is
        /// already used for "pipe".
        /// </summary>
        public static string MapChannelTypeToValue(string insertType)
        {
            switch (insertType?.ToLower())
            {
                case "formed":
                    return "F";

                case "insert":
                    return "I";

                case "pipe":
                    return "P";

                case "precast":
                    return "R";

                default:
                    return insertType;
            }
        }

        /// <summary>
        /// The key for "O" is the full text "oval or elliptical", so "oval" on its own is passed
        /// through.
        /// </summary>
        public static string MapCoverShapeToValue(string coverShape)
        {
            switch (coverShape?.ToLower())
            {
                case "circular":
                    return "C";

                case "oval or elliptical":
                    return "O";

                case "rectangular":
                    return "R";

                case "square":
                    return "S";

                case "other":
                    return "Z";

                default:
                    return coverShape;
            }
        }

        /// <summary>
        /// Each size-band text must match exactly after lower-casing, including the comparison
        /// signs and spacing. The "D" key is written "2 inch(50mm)" with no space before the
        /// bracket, and only input spelled that way yields "D".
        /// </summary>
        public static string MapHoleDiameterToValue(string holeDiameter)
        {
            switch (holeDiameter?.ToLower())
            {
                case "<= 1/2 inch (13mm)":
                    return "A";

                case "> 1/2 inch (13mm) <= 1 inch (25mm)":
                    return "B";

                case "> 1 inch (25mm) <= 1 1/2 inch (38mm)":
                    return "C";

                case "> 1 1/2 inch (38mm) <= 2 inch(50mm)":
                    return "D";

                case "> 2 inch (50mm)":
                    return "E";

                default:
                    return holeDiameter;
            }
        }

        /// <summary>
        /// "rocks/wobbles" must include the slash to map to "R".
        /// </summary>
        public static string MapFrameFitToValue(string frameFit)
        {
            switch (frameFit?.ToLower())
            {
                case "good":
                    return "G";

                case "oversized":
                    return "O";

                case "rocks/wobbles":
                    return "R";

                case "undersized":
                    return "U";

                default:
                    return frameFit;
            }
        }

        /// <summary>
        /// "none" gives "N" and "other" gives "Z"; any other text is passed through unchanged.
        /// </summary>
        public static string MapCoverInsertTypeToValue(string insertType)
        {
            switch (insertType?.ToLower())
            {
                case "metal":
                    return "M";

                case "other":
                    return "Z";

                case "plastic":
                    return "P";

                case "none":
                    return "N";

                default:
                    return insertType;
            }
        }

        /// <summary>
        /// MapChimneyIniToValue and MapInifiltrationToValue both delegate to this method, so
        /// changing a key here changes the result for all three fields.
        /// </summary>
        public static string MapSealingToValue(string sealing)
        {
            switch (sealing?.ToLower())
            {
                case "infil dripper":
                    return "ID";

                case "infil gusher":
                    return "IG";

                case "infil runner":
                    return "IR";

                // This key is "infil stained", while MapSealConditionToValue maps "infil stain" to
                // the same "IS"; each method accepts only its own spelling.
                case "infil stained":
                    return "IS";

                case "infil weeper":
                    return "IW";

                case "none":
                    return "N";

                default:
                    return sealing;
            }
        }

        /// <summary>
        /// Delegates to MapSealingToValue, so chimney infiltration uses exactly the sealing keys
        /// and the same pass-through for unmatched text.
        /// </summary>
        public static string MapChimneyIniToValue(string chimneyIni)
        {
            return MapSealingToValue(chimneyIni);
        }

        /// <summary>
        /// Uses the same delegation as MapChimneyIniToValue, here for the infiltration field.
        /// </summary>
        public static string MapInifiltrationToValue(string inifiltration)
        {
            return MapSealingToValue(inifiltration);
        }

        /// <summary>
        /// "flattop" is matched as one word, so "flat top" is passed through unchanged.
        /// </summary>
        public static string MapConeTypeToValue(string coneType)
        {
            switch (coneType?.ToLower())
            {
                case "conical centered":
                    return "CC";

                case "conical off centered":
                    return "CO";

                case "flattop":
                    return "FT";

                default:
                    return coneType;
            }
        }

        /// <summary>
        /// Adjustment ring types: "none" gives "N", and any text other than the three keys is
        /// returned unchanged.
        /// </summary>
        public static string MapAdjustmentRingTypeToValue(string ringType)
        {
            switch (ringType?.ToLower())
            {
                case "adjustable":
                    return "A";

                case "solid":
                    return "S";

                case "none":
                    return "N";

                default:
                    return ringType;
            }
        }

        /// <summary>
        /// Seal conditions reuse the infiltration codes of MapSealingToValue and add "C", "H" and
        /// "S". "none" is not a key here, so it is passed through instead of becoming "N".
        /// </summary>
        public static string MapSealConditionToValue(string sealCondition)
        {
            switch (sealCondition?.ToLower())
            {
                case "cracked":
                    return "C";

                case "hole":
                    return "H";

                case "infil dripper":
                    return "ID";

                case "infil gusher":
                    return "IG";

                case "infil runner":
                    return "IR";

                case "infil stain":
                    return "IS";

                case "infil weeper":
                    return "IW";

                case "sound":
                    return "S";

                default:
                    return sealCondition;
            }
        }

        /// <summary>
        /// For drops, the key must give both the side and the level; for example "inside drop
        /// lower" gives "IL" and "outside drop upper" gives "OU".
        /// </summary>
        public static string MapSpecialConditionToValue(string specialCondition)
        {
            switch (specialCondition?.ToLower())
            {
                case "force main":
                    return "FM";

                case "gravity relief connection":
                    return "GR";

                case "inside drop lower":
                    return "IL";

                case "inside drop upper":
                    return "IU";

                case "lateral to building":
                    return "LB";

                case "outside drop lower":
                    return "OL";

                case "outside drop upper":
                    return "OU";

                default:
                    return specialCondition;
            }
        }

        /// <summary>
        /// BM - Buried or Marked
        /// DI - Descent Inspection
        /// NI - Non-Traffic Intrusion
        /// NA - No Access
        /// NF - Not Found
        /// NO - Not Opened
        /// RI - Remote Inspection
        /// SD - Surcharged/Debris
        /// SI - Surface Inspection
        /// </summary>
        /// <param name="processingState"></param>
        /// <returns></returns>
        public static string MapProcessingStateToValue(string processingState)
        {
            // The key that yields "NI" is the text "ni traffic", not the wording in the summary,
            // so only that text is converted.
            switch (processingState?.ToLower())
            {
                case "buried or marked":
                    return "BM";

                case "descent inspection":
                    return "DI";

                case "ni traffic":
                    return "NI";

                case "no access":
                    return "NA";

                case "not found":
                    return "NF";

                case "not opened":
                    return "NO";

                case "remote inspection":
                    return "RI";

                case "surcharged/debris":
                    return "SD";

                case "surface inspection":
                    return "SI";

                default:
                    return processingState;
            }
        }

        /// <summary>
        /// Gives the same yes/no/not-known codes as MapChannelInstalledToValue.
        /// </summary>
        public static string MapEvidenceSurchargeToValue(string evidenceSurcharge)
        {
            switch (evidenceSurcharge?.ToLower())
            {
                case "yes":
                    return "Y";

                case "no":
                    return "N";

                case "not known":
                    return "Z";

                default:
                    return evidenceSurcharge;
            }
        }

        /// <summary>
        /// Surface run-off texts map to their initial letters; unmatched text is passed through.
        /// </summary>
        public static string MapRunOffToValue(string runOff)
        {
            switch (runOff?.ToLower())
            {
                case "inundated":
                    return "I";

                case "none":
                    return "N";

                case "ponding":
                    return "P";

                case "sheeting":
                    return "S";

                default:
                    return runOff;
            }
        }

        /// <summary>
        /// Only "defective" and "sound" are converted, giving "D" and "S", two of the letters
        /// MapConditionToValue turns into numbers; other text is passed through.
        /// </summary>
        public static string MapPipeSealContionsV6ToValue(string condition)
        {
            switch (condition?.ToLower())
            {
                case "defective":
                    return "D";

                case "sound":
                    return "S";

                default:
                    return condition;
            }
        }

        /// <summary>
        /// Always returns a GUID, never null: "level 1" and "level 2" each choose one of two GUIDs
        /// according to isImperial, and a new Guid is parsed from its string on every call.
        /// </summary>
        public static System.Guid MapInspectionLevelToValue(string level, bool isImperial)
        {
            switch (level?.ToLower())
            {
                case "level 1":
                    return isImperial
                        ? new System.Guid("A46520A4-3F8F-4780-B420-70AFDB5A3C01")
                        : new System.Guid("DF64E11E-356C-4645-9A70-229AED7293E2");

                case "level 2":
                    return isImperial
                        ? new System.Guid("CA1D4609-1A24-4C99-A1A0-5372AC2ACDE8")
                        : new System.Guid("C1652F60-6878-416B-B93D-429356E70B06");

                // The default ignores isImperial: "level 3", null or any other text returns the
                // same GUID as "level 1" with isImperial true.
                default:
                    return new System.Guid("A46520A4-3F8F-4780-B420-70AFDB5A3C01");
            }
        }

        /// <summary>
        /// "sub-meter" needs its hyphen to map to "M"; "sub meter" is passed through unchanged.
        /// </summary>
        public static string MapGpsAccuracyToValue(string accuracy)
        {
            switch (accuracy?.ToLower())
            {
                case "survey level":
                    return "L";

                case "sub-meter":
                    return "M";

                case "nearest meter":
                    return "N";

                default:
                    return accuracy;
            }
        }
    }
}
