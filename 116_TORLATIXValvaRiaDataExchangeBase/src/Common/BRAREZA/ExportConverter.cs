/*
 * Turns nullable numbers and short code strings from inspection records into display text for
 * export. The numeric helpers pick a rounding or a format string by a metric/imperial flag, or
 * read the precision from a column restriction in a WCTemplate view. Most other methods are
 * separate lookup tables built on switch statements that match codes exactly and return any
 * unmatched code unchanged, so a null code comes back as null. A few lower- or upper-case the
 * input first, and three methods share the MapSealingToLabel table. No state is kept, so the
 * methods can be called in any order.
 */
using TORLATIX.ValvaRia.Template;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA
{
    /// <summary>
    ///     Конвертирует поля в требуемый формат.
    /// </summary>
    public static class ExportConverter
    {

        /// <summary>
        /// Formats with two decimals for imperial and one for metric, one more than
        /// ToImperialFormat gives. The "#0" part keeps at least one integer digit, so 0.5 gives
        /// "0.5" and not ".5". For example, 12.341 gives "12.3" for metric and "12.34" for
        /// imperial. No format provider is passed, so the decimal separator comes from the current
        /// culture.
        /// </summary>
        public static string ToImperialFormat2(this decimal? val, bool isImperial)
        {
            // A null value yields null, not an empty string or "0.0".
            if (val == null)
            {
                return null;
            }

            return !isImperial ? val.Value.ToString("#0.0") : val.Value.ToString("#0.00");
        }

        /// <summary>
        /// Follows ToImperialFormat2 with one fewer decimal: whole numbers for metric and one
        /// decimal for imperial, so 7.26 becomes "7" or "7.3". It is not an extension method, so it
        /// is called as ExportConverter.ToImperialFormat(value, flag).
        /// </summary>
        public static string ToImperialFormat(decimal? val, bool isImperial)
        {
            if (val == null)
            {
                return null;
            }

            return !isImperial ? val.Value.ToString("#0") : val.Value.ToString("#0.0");
        }

        /// <summary>
        /// Numeric counterpart of ToImperialFormat2: keeps the value as a decimal, rounded to two
        /// places for imperial and one for metric. Math.Round on decimal uses banker's rounding by
        /// default, so 2.25 becomes 2.2 at one place while 2.35 becomes 2.4.
        /// </summary>
        public static decimal? RoundDecimal2(this decimal? val, bool isImperial)
        {
            if (val == null)
            {
                return null;
            }

            return isImperial ? Math.Round(val.Value, 2) : Math.Round(val.Value, 1);
        }

        /// <summary>
        /// Rounds to one place for imperial and to whole numbers for metric, the same digit counts
        /// as ToImperialFormat. Midpoints go to the even neighbour, so for metric 2.5 gives 2 and
        /// 3.5 gives 4.
        /// </summary>
        public static decimal? RoundDecimal(this decimal? val, bool isImperial)
        {
            if (val == null)
            {
                return null;
            }

            return isImperial ? Math.Round(val.Value, 1) : Math.Round(val.Value, 0);
        }

        /// <summary>
        /// Rounds to the precision set on a template column instead of a fixed unit rule. It takes
        /// the first view whose Name equals viewName, then the first column in that view whose
        /// bound property name equals boundColumn; both comparisons are exact and case-sensitive.
        /// </summary>
        public static decimal? RoundDecimal(this decimal? value, WCTemplate template, string viewName, string boundColumn)
        {
            if (value == null)
            {
                return null;
            }

            // Through the null-conditional chain, a missing view and a missing column both end as
            // a null column, which the next check handles.
            var column = template.Views.FirstOrDefault(view => view.Name == viewName)?.Columns.FirstOrDefault(col => col.BoundProperty.PropertyName == boundColumn);
            // If no column matches, or the column has no numeric restriction, the value is
            // returned unrounded rather than rejected.
            if (column?.NumericRangeRestriction == null)
            {
                return value;
            }

            // Precision goes straight to Math.Round, which throws ArgumentOutOfRangeException for
            // a digit count outside 0 to 28. For example, a restriction with precision 2 turns
            // 4.567 into 4.57.
            return Math.Round(value.Value, column.NumericRangeRestriction.Precision);
        }

        /// <summary>
        /// Maps the two entry-direction codes to short labels. Matching is case-sensitive, so "inl"
        /// and null are returned unchanged.
        /// </summary>
        public static string MapEntryDirectionToLabel(this string type)
        {
            switch (type)
            {
                case "INL": return "In";
                case "OUL": return "Out";

                default: return type;
            }
        }

        /// <summary>
        /// Integer form of the pre-cleaning lookup: 0, 1 and 2 map to labels. Null and every other
        /// number, such as 3 or -1, skip the switch and end as "Not Known", so this overload never
        /// returns null.
        /// </summary>
        public static string MapPreCleaning(this int? insCleaned)
        {
            if (insCleaned != null)
            {
                switch (insCleaned)
                {
                    case 0: return "Jetting";
                    case 1: return "Heavy Cleaning";
                    case 2: return "No Pre-Cleaning";
                }
            }

            return "Not Known";
        }
        /// <summary>
        /// String form of the pre-cleaning lookup. Here "Z" is the explicit code for "Not Known",
        /// and unknown codes, null included, come back unchanged instead of as "Not Known". The
        /// static type of the argument, int? or string, decides which overload runs.
        /// </summary>
        public static string MapPreCleaning(this string insCleaned)
        {
            switch (insCleaned)
            {
                case "J": return "Jetting";
                case "H": return "Heavy Cleaning";
                case "N": return "No Pre-Cleaning";
                case "Z": return "Not Known";
                default: return insCleaned;
            }
        }

        /// <summary>
        /// Not an extension method. Null, empty and whitespace-only input is returned as is before
        /// any upper-casing, so ToUpperInvariant is never called on null.
        /// </summary>
        public static string MapChannelExposure(string channelExposure)
        {
            if (string.IsNullOrWhiteSpace(channelExposure))
            {
                return channelExposure;
            }

            // Upper-casing with the invariant culture makes the lookup case-insensitive, so "p"
            // and "P" both give "Partially Opened". The default branch returns the input in its
            // original casing, not the upper-cased copy.
            switch (channelExposure.ToUpperInvariant())
            {
                case "C": return "Closed";
                case "F": return "Fully Opened";
                case "P": return "Partially Opened";

                default: return channelExposure;
            }
        }


        /// <summary>
        /// Location letters are matched exactly and case-sensitively. The cases are ordered by
        /// label, not by code, so check the whole list before adding a letter; C# rejects a
        /// duplicate case label at compile time.
        /// </summary>
        public static string SituationToLabel(this string objSituation)
        {
            switch (objSituation)
            {
                case "M":
                    return "Airport";
                case "H":
                    return "Alley";
                case "J":
                    return "Building";
                case "K":
                    return "Creek";
                case "I":
                    return "Ditch";
                case "D":
                    return "Easement/Right of Way";
                case "C":
                    return "Light Highway";
                case "B":
                    return "Main Highway - Suburban/Rural";
                case "A":
                    return "Main Highway - Urban";
                case "Z":
                    return "Other";
                case "G":
                    return "Parking Lot";
                case "L":
                    return "Railway";
                case "F":
                    return "Sidewalk";
                case "E":
                    return "Woods";
                case "Y":
                    return "Yard";
                default:
                    return objSituation;
            }
        }

        /// <summary>
        /// Codes are the digit strings "1" to "7". The switch compares strings, so "01" or " 1" is
        /// returned unchanged. MapPrecipTypeToLabel holds the same seven codes with the same labels
        /// in its own table, so a change here does not reach it.
        /// </summary>
        public static string MapWeatherToLabel(this string insWeather)
        {
            switch (insWeather)
            {
                case "6":
                    return "Damp";
                case "1":
                    return "Dry";
                case "2":
                    return "Heavy Rain";
                case "3":
                    return "Light Rain";
                case "5":
                    return "Saturated";
                case "4":
                    return "Snow";
                case "7":
                    return "Very Dry";
                default:
                    return insWeather;
            }
        }

        /// <summary>
        /// Inspection purpose codes for pipes. MapNodePurposeToLabel covers most of the same
        /// letters with different wording and adds "I", while "V" exists only here. The two methods
        /// share no labels, so editing one leaves the other as it is.
        /// </summary>
        public static string MapPurposeToLabel(this string insPurpose)
        {
            switch (insPurpose)
            {
                case "A": return "Maintenance Related";
                case "B": return "Infiltration/Inflow Investigation";
                case "C": return "Post Rehabilitation Survey";
                case "D": return "Pre-Rehabilitation Survey";
                case "E": return "Pre-Acceptance";
                case "F": return "Routine Assessment";
                case "G": return "Capital Improvement Program Assessment";
                case "H": return "Resurvey";
                case "V": return "Reversal";
                case "Z": return "Not Known";
                default: return insPurpose;
            }
        }

        /// <summary>
        /// Node form of the purpose table. It follows the same pattern but is not an extension
        /// method, and its wording differs from MapPurposeToLabel; for example, "E" gives "Pre
        /// acceptance - new sewers" here but "Pre-Acceptance" there.
        /// </summary>
        public static string MapNodePurposeToLabel(string insPurpose)
        {
            switch (insPurpose)
            {
                case "A":
                    return "Maintenance Related";
                case "B":
                    return "Infiltration and Inflow investigation";
                case "C":
                    return "Post rehabilitation survey";
                case "D":
                    return "Pre rehabilitation survey";
                case "E":
                    return "Pre acceptance - new sewers";
                case "F":
                    return "Routine assessment";
                case "G":
                    return "Capital Improvement Program Assessment";
                case "H":
                    return "Resurvey for any reason";
                case "I":
                    return "Sewer System Evaluation Survey";
                case "Z":
                    return "Not known";
                default:
                    return insPurpose;
            }
        }

        /// <summary>
        /// Two-letter lining codes. Here "CP" gives a lining label, while in the material tables
        /// the same code gives a concrete pipe label, so a code's meaning depends on the method it
        /// is passed to.
        /// </summary>
        public static string LiningTypeToLabel(this string objLiningType)
        {

            switch (objLiningType)
            {
                case "CP":
                    return "Cured in Place";
                case "FF":
                    return "Fold and Form or Deform/Reform";
                case "ZZ":
                    return "Other";
                case "SN":
                    return "Segmented Panel";
                case "SP":
                    return "Segmented Pipe";
                case "SW":
                    return "Spiral Wound";
                default:
                    return objLiningType;
            }
        }

        /// <summary>
        /// Pipe material codes of two to four letters, with "XXX" for not known and "ZZZ" for
        /// other. MapNodeMaterialToLabel accepts every code listed here with identical labels, plus
        /// more, in its own table, so a label changed here is not changed there.
        /// </summary>
        public static string MaterialToLabel(this string objMaterial)
        {
            switch (objMaterial)
            {

                case "AC":
                    return "Asbestos Cement";
                case "BR":
                    return "Brick";
                case "CAS":
                    return "Cast Iron";
                case "CT":
                    return "Clay Tile";
                case "CP":
                    return "Concrete Pipe (non-reinforced)";
                case "CSB":
                    return "Concrete Segments (bolted)";
                case "CSU":
                    return "Concrete Segments (unbolted)";
                case "CMP":
                    return "Corrugated Metal Pipe";
                case "DIP":
                    return "Ductile Iron Pipe";
                case "FRP":
                    return "Fiberglass Reinforced Pipe";
                case "GRC":
                    return "Glass Reinforced Cement";
                case "XXX":
                    return "Not Known";
                case "ZZZ":
                    return "Other";
                case "OB":
                    return "Pitch Fiber (Orangeburg)";
                case "PSC":
                    return "Plastic/Steel Composite";
                case "PE":
                    return "Polyethylene";
                case "PP":
                    return "Polypropylene";
                case "PVC":
                    return "Polyvinyl Chloride";
                case "PCCP":
                    return "Pre-stressed Concrete Cylinder Pipe";
                case "RCP":
                    return "Reinforced Concrete Pipe";
                case "RPM":
                    return "Reinforced Plastic Pipe (Truss Pipe)";
                case "SB":
                    return "Segmented Block";
                case "SP":
                    return "Steel Pipe";
                case "TTE":
                    return "Transite Pipe";
                case "VCP":
                    return "Vitrified Clay Pipe";
                case "WD":
                    return "Wood";
                default:
                    return objMaterial;
            }
        }

        /// <summary>
        /// Single-letter pipe shape codes, with "Z" for other. Any other input, including
        /// lower-case letters and null, is returned unchanged.
        /// </summary>
        public static string MapShapeToLabel(this string objShape)
        {
            switch (objShape)
            {

                case "A":
                    return "Arched";
                case "B":
                    return "Barrel";
                case "C":
                    return "Circular";
                case "E":
                    return "Egg Shaped";
                case "H":
                    return "Horseshoe";
                case "Z":
                    return "Other";
                case "O":
                    return "Oval";
                case "R":
                    return "Rectangular";
                case "S":
                    return "Square";
                case "T":
                    return "Trapezoidal";
                case "U":
                    return "U-Shaped";
                default:
                    return objShape;
            }
        }

        /// <summary>
        /// Maps five single-letter flow-control codes; anything else is returned as given.
        /// </summary>
        public static string MapFlowControlToLabel(this string insDrainage)
        {
            switch (insDrainage)
            {

                case "B":
                    return "Bypassed";
                case "D":
                    return "De-Watered using Jetter";
                case "L":
                    return "Lift Station";
                case "N":
                    return "Not Controlled";
                case "P":
                    return "Plugged";
                default:
                    return insDrainage;
            }
        }

        /// <summary>
        /// Three outcomes: null gives the single letter "U", exactly 2 gives "Upstream", and any
        /// other number, whether 1, 0 or negative, gives "Downstream".
        /// </summary>
        public static string DirectionLabel(this int? insInspectionDir)
        {
            if (insInspectionDir == null)
            {
                return "U";
            }

            if (insInspectionDir == 2)
            {
                return "Upstream";
            }
            else
            {
                return "Downstream";
            }
        }

        /// <summary>
        /// Two-letter sewer use codes, with "ZZ" for other. The same "SW" code gives a different
        /// label in LiningTypeToLabel, which is a separate table.
        /// </summary>
        public static string SewerUseToLabel(this string objUsage)
        {
            switch (objUsage)
            {
                case "CB":
                    return "Combined";
                case "FM":
                    return "Force Main";
                case "ZZ":
                    return "Other";
                case "PR":
                    return "Processes";
                case "SS":
                    return "Sanitary";
                case "SW":
                    return "Stormwater";
                default:
                    return objUsage;
            }
        }

        /// <summary>
        /// Access point codes, each beginning with "A"; not an extension method. Matching is exact,
        /// so "amh", or "AMH" with a trailing space, is returned unchanged.
        /// </summary>
        public static string AccessTypeToLabel(string accessType)
        {
            switch (accessType)
            {
                case "ACB":
                    return "Catch Basin";
                case "ACOH":
                    return "Clean Out House";
                case "ACOM":
                    return "Clean Out Mainline";
                case "ACOP":
                    return "Clean Out Property";
                case "AJB":
                    return "Junction Box";
                case "AMH":
                    return "Manhole";
                case "AM":
                    return "Meter";
                case "AOC":
                    return "Other Special Chamber";
                case "AWA":
                    return "Wastewater Access";
                case "AWW":
                    return "Wet Well";
                default:
                    return accessType;
            }
        }

        /// <summary>
        /// Step material letters, with "Z" for other; not an extension method.
        /// </summary>
        public static string StepMaterialToLabel(string material)
        {
            switch (material)
            {
                case "B":
                    return "Brick";
                case "M":
                    return "Metal";
                case "P":
                    return "Plastic";
                case "Z":
                    return "Other";
                default:
                    return material;
            }
        }

        /// <summary>
        /// Bench presence codes: "N" gives "None", "P" gives "Partial" and "Y" gives "Yes"; unknown
        /// codes are returned as given.
        /// </summary>
        public static string MapBenchPresentToLabel(string benchPresent)
        {
            switch (benchPresent)
            {
                case "N":
                    return "None";
                case "P":
                    return "Partial";
                case "Y":
                    return "Yes";
                default:
                    return benchPresent;
            }
        }

        /// <summary>
        /// Turns a numeric condition into a one-letter code, not a label: null stays null, 1 gives
        /// "D", 2 gives "S", and any other value, 0 and 3 included, gives "X". "D" and "S" are
        /// codes that MapPipeSealContionsV6ToLabel in this class turns into labels.
        /// </summary>
        public static string MapConditionToLabel(long? condition)
        {
            if (condition == null)
            {
                return null;
            }

            if (condition == 1)
            {
                return "D";
            }

            if (condition == 2)
            {
                return "S";
            }

            return "X";
        }

        /// <summary>
        /// Node material table: it holds every code of MaterialToLabel with the same label and adds
        /// others, such as "CN", "CR", "DI", "S", "VC" and "Z". "Z" and "ZZZ" are separate cases
        /// whose labels differ in casing.
        /// </summary>
        public static string MapNodeMaterialToLabel(this string material)
        {
            switch (material)
            {
                case "AC":
                    return "Asbestos Cement";
                case "BR":
                    return "Brick";
                case "CAS":
                    return "Cast Iron";
                case "CM":
                    return "Corrugated Metal";
                case "CMP":
                    return "Corrugated Metal Pipe";
                case "CN":
                    return "Concrete (non-reinforced)";
                case "CP":
                    return "Concrete Pipe (non-reinforced)";
                case "CR":
                    return "Concrete (reinforced)";
                case "CSB":
                    return "Concrete Segments (bolted)";
                case "CSU":
                    return "Concrete Segments (unbolted)";
                case "CT":
                    return "Clay Tile";
                case "DI":
                    return "Ductile Iron";
                case "DIP":
                    return "Ductile Iron Pipe";
                case "FR":
                    return "Fiberglass Reinforced";
                case "FRP":
                    return "Fiberglass Reinforced Pipe";
                case "GRC":
                    return "Glass Reinforced Cement";
                case "OB":
                    return "Pitch Fiber (Orangeburg)";
                case "PCCP":
                    return "Pre-stressed Concrete Cylinder Pipe";
                case "PE":
                    return "Polyethylene";
                case "PP":
                    return "Polypropylene";
                case "PSC":
                    return "Plastic/Steel Composite";
                case "PVC":
                    return "Polyvinyl Chloride";
                case "RCP":
                    return "Reinforced Concrete Pipe";
                case "RPM":
                    return "Reinforced Plastic Pipe (Truss Pipe)";
                case "S":
                    return "Steel";
                case "SB":
                    return "Segmented Block";
                case "SP":
                    return "Steel Pipe";
                case "TTE":
                    return "Transite Pipe";
                case "VC":
                    return "Vitrified Clay";
                case "VCP":
                    return "Vitrified Clay Pipe";
                case "WD":
                    return "Wood";
                case "XXX":
                    return "Not Known";
                case "Z":
                    return "other";
                case "ZZZ":
                    return "Other";
                default:
                    return material;
            }
        }

        /// <summary>
        /// Node lining and coating codes mix one- and two-letter codes, so "C" and "CP" are
        /// separate entries. Matching is exact, so a prefix never matches a longer code.
        /// </summary>
        public static string MapNodeLiningToLabel(string lining)
        {
            switch (lining)
            {
                case "B":
                    return "Bitumastic";
                case "C":
                    return "Cementitious";
                case "CP":
                    return "Cured in Place";
                case "E":
                    return "Epoxy";
                case "F":
                    return "Fiberglass";
                case "NC":
                    return "None - No Coating";
                case "PL":
                    return "Plastic";
                case "P":
                    return "Polymer";
                case "R":
                    return "Rubber";
                case "ZZ":
                    return "Other";
                default:
                    return lining;
            }
        }

        /// <summary>
        /// Yes, No and Not Known codes for channel installation. MapEvidenceSurchargeToLabel uses
        /// the same three codes and labels in its own table.
        /// </summary>
        public static string MapChannelInstalledToLabel(string channelInsltalled)
        {
            switch (channelInsltalled)
            {
                case "Y":
                    return "Yes";
                case "N":
                    return "No";
                case "Z":
                    return "Not Known";
                default:
                    return channelInsltalled;
            }
        }

        /// <summary>
        /// This switch has no default branch. An unmatched code leaves the switch and is returned
        /// by the final statement, which has the same effect as a default.
        /// </summary>
        public static string MapChannelTypeToLabel(string insertType)
        {
            switch (insertType)
            {
                case "F":
                    return "Formed";
                case "I":
                    return "Insert";
                case "P":
                    return "Pipe";
                case "R":
                    return "Precast";
            }

            return insertType;
        }

        /// <summary>
        /// Cover shape letters: "O" gives the single label "Oval or Elliptical" and "Z" gives
        /// "Other".
        /// </summary>
        public static string MapCoverShapeToLabel(string coverShape)
        {
            switch (coverShape)
            {
                case "C":
                    return "Circular";
                case "O":
                    return "Oval or Elliptical";
                case "R":
                    return "Rectangular";
                case "S":
                    return "Square";
                case "Z":
                    return "Other";
                default:
                    return coverShape;
            }
        }

        /// <summary>
        /// Hole size classes "A" to "E" form consecutive ranges in inches with millimetre
        /// equivalents, and "E" is open-ended above 2 inches. The label text is returned verbatim,
        /// comparison signs included.
        /// </summary>
        public static string MapHoleDiameterToLabel(string holeDiameter)
        {
            switch (holeDiameter)
            {
                case "A":
                    return "<= 1/2 inch (13mm)";
                case "B":
                    return "> 1/2 inch (13mm) <= 1 inch (25mm)";
                case "C":
                    return "> 1 inch (25mm) <= 1 1/2 inch (38mm)";
                case "D":
                    return "> 1 1/2 inch (38mm) <= 2 inch(50mm)";
                case "E":
                    return "> 2 inch (50mm)";
                default:
                    return holeDiameter;
            }
        }

        /// <summary>
        /// Frame fit letters mapped to labels; unknown codes and null pass through.
        /// </summary>
        public static string MapFrameFitToLabel(string frameFit)
        {
            switch (frameFit)
            {
                case "G":
                    return "Good";
                case "O":
                    return "Oversized";
                case "R":
                    return "Rocks/Wobbles";
                case "U":
                    return "Undersized";
                default:
                    return frameFit;
            }
        }

        /// <summary>
        /// Cover insert letters: "N" gives "None" and "Z" gives "Other".
        /// </summary>
        public static string MapCoverInsertTypeToLabel(string insertType)
        {
            switch (insertType)
            {
                case "M":
                    return "Metal";
                case "Z":
                    return "Other";
                case "P":
                    return "Plastic";
                case "N":
                    return "None";
                default:
                    return insertType;
            }
        }

        /// <summary>
        /// Infiltration codes beginning with "I", plus "N" for none. MapChimneyIniToLabel and
        /// MapInifiltrationToInfiltration also use this table, so any change here changes the
        /// output of all three.
        /// </summary>
        public static string MapSealingToLabel(string sealing)
        {
            switch (sealing)
            {
                case "ID":
                    return "Infil Dripper";
                case "IG":
                    return "Infil Gusher";
                case "IR":
                    return "Infil Runner";
                case "IS":
                    return "Infil Stained";
                case "IW":
                    return "Infil Weeper";
                case "N":
                    return "None";
                default:
                    return sealing;
            }
        }

        /// <summary>
        /// Delegates entirely, so null and unknown codes pass through exactly as they do in
        /// MapSealingToLabel.
        /// </summary>
        public static string MapChimneyIniToLabel(string chimneyIni)
        {
            // The same mapping
            return MapSealingToLabel(chimneyIni);
        }

        public static string MapInifiltrationToInfiltration(string inifiltration)
        {
            // The same mapping
            return MapSealingToLabel(inifiltration);
        }

        /// <summary>
        /// Two-letter cone type codes; centred and off-centred conical cones have separate codes.
        /// </summary>
        public static string MapConeTypeToLabel(string coneType)
        {
            switch (coneType)
            {
                case "CC":
                    return "Conical centered";
                case "CO":
                    return "Conical off centered";
                case "FT":
                    return "Flattop";
                default:
                    return coneType;
            }
        }

        /// <summary>
        /// Adjustment ring letters: "A" gives "Adjustable", "S" gives "Solid" and "N" gives "None".
        /// </summary>
        public static string MapAdjustmentRingTypeToLabel(string ringType)
        {
            switch (ringType)
            {
                case "A":
                    return "Adjustable";
                case "S":
                    return "Solid";
                case "N":
                    return "None";
                default:
                    return ringType;
            }
        }

        /// <summary>
        /// Seal condition table with its own copy of the infiltration codes plus "C", "H" and "S".
        /// It does not call MapSealingToLabel, and its "IS" label is "Infil Stain" where that
        /// method gives "Infil Stained", so an edit to one does not reach the other.
        /// </summary>
        public static string MapSealConditionToValue(string sealCondition)
        {
            switch (sealCondition)
            {
                case "C":
                    return "Cracked";
                case "H":
                    return "Hole";
                case "ID":
                    return "Infil Dripper";
                case "IG":
                    return "Infil Gusher";
                case "IR":
                    return "Infil Runner";
                case "IS":
                    return "Infil Stain";
                case "IW":
                    return "Infil Weeper";
                case "S":
                    return "Sound";
                default:
                    return sealCondition;
            }
        }

        /// <summary>
        /// Codes for special connections and drops. It is an extension method, so it can be called
        /// directly on a string value.
        /// </summary>
        public static string MapSpecialConditionToValue(this string specialCondition)
        {
            switch (specialCondition)
            {
                case "FM":
                    return "Force Main";
                case "GR":
                    return "Gravity Relief Connection";
                case "IL":
                    return "Inside Drop Lower";
                case "IU":
                    return "Inside Drop Upper";
                case "LB":
                    return "Lateral to Building";
                case "OL":
                    return "Outside Drop Lower";
                case "OU":
                    return "Outside Drop Upper";
                default:
                    return specialCondition;
            }
        }

        /// <summary>
        /// Two-letter processing state codes. Each listed code maps to one fixed label, and any
        /// code not listed is returned as given.
        /// </summary>
        public static string MapProcessingStateToLabel(string processingState)
        {
            switch (processingState)
            {
                case "BM":
                    return "Buried or Marked";
                case "DI":
                    return "Descent Inspection";
                case "NI":
                    return "Traffic";
                case "NA":
                    return "No Access";
                case "NF":
                    return "Not Found";
                case "NO":
                    return "Not Opened";
                case "RI":
                    return "Remote Inspection";
                case "SD":
                    return "Surcharged/Debris";
                case "SI":
                    return "Surface Inspection";
                default:
                    return processingState;
            }
        }

        /// <summary>
        /// Same three codes and labels as MapChannelInstalledToLabel, kept in a separate table.
        /// </summary>
        public static string MapEvidenceSurchargeToLabel(string evidenceSurcharge)
        {
            switch (evidenceSurcharge)
            {
                case "Y":
                    return "Yes";
                case "N":
                    return "No";
                case "Z":
                    return "Not Known";
                default:
                    return evidenceSurcharge;
            }
        }

        /// <summary>
        /// Surface run-off letters: "I", "N", "P" and "S", where "N" gives "None".
        /// </summary>
        public static string MapRunOffToLabel(string runOff)
        {
            switch (runOff)
            {
                case "I":
                    return "Inundated";
                case "N":
                    return "None";
                case "P":
                    return "Ponding";
                case "S":
                    return "Sheeting";
                default:
                    return runOff;
            }
        }

        /// <summary>
        /// Two-code seal condition lookup with only "D" and "S". These are two of the three letters
        /// MapConditionToLabel can return; its third letter, "X", comes back unchanged.
        /// </summary>
        public static string MapPipeSealContionsV6ToLabel(this string condition)
        {
            switch (condition)
            {
                case "D":
                    return "Defective";
                case "S":
                    return "Sound";
                default:
                    return condition;
            }
        }

        /// <summary>
        /// Chooses an inspection level from the template id. The Guid is turned into its standard
        /// hyphenated text and lower-cased before the comparison. Two listed ids give "Level 2".
        /// Every other input gives "Level 1", including the ids listed beside the default branch,
        /// any unknown id, and null, which the null-conditional turns into a null switch value.
        /// </summary>
        public static string MapInspectionLevelToLabel(Guid? templateId)
        {
            switch (templateId?.ToString().ToLower())
            {
                case "ca1d4609-1a24-4c99-a1a0-5372ac2acde8":
                case "c1652f60-6878-416b-b93d-429356e70b06":
                    return "Level 2";
                case "a46520a4-3f8f-4780-b420-70afdb5a3c01":
                case "df64e11e-356c-4645-9a70-229aed7293e2":
                default:
                    return "Level 1";
            }
        }

        /// <summary>
        /// GPS accuracy letters are matched case-insensitively after lower-casing. The default
        /// branch returns the original input, not the lowered copy. Null passes through because the
        /// null-conditional makes the switch value null, which only the default branch matches.
        /// </summary>
        public static string MapGpsAccuracyToLabel(this string accuracy)
        {
            switch (accuracy?.ToLower())
            {
                case "l":
                    return "Survey Level";
                case "m":
                    return "Sub-Meter";
                case "n":
                    return "Nearest Meter";
                default:
                    return accuracy;
            }
        }

        /// <summary>
        /// Same seven codes and labels as MapWeatherToLabel, listed in code order; not an extension
        /// method.
        /// </summary>
        public static string MapPrecipTypeToLabel(string weather)
        {
            switch (weather)
            {
                case "1":
                    return "Dry";
                case "2":
                    return "Heavy Rain";
                case "3":
                    return "Light Rain";
                case "4":
                    return "Snow";
                case "5":
                    return "Saturated";
                case "6":
                    return "Damp";
                case "7":
                    return "Very Dry";
                default:
                    return weather;
            }
        }
    }
}
