/*
 * Turns the print settings' classification legends and category color options into the colors used
 * to draw observations. GetClasses picks a template per object type and builds class rows either
 * from default template entries or from the saved legend. PrepareTableClass then converts each
 * row's ARGB color into the packed RGB integer from ColorToInt, and the result is stored on the
 * shared PrintSettings. GetObservationColorRGB looks up a grade value in those rows, while the
 * category methods map a category key or the numbers 1 to 4 to a configured or fallback color. The
 * NoColors mode forces every class color to black.
 */
using System;
using TORLATIX.ValvaRia.Data.Interfaces;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Data.EF;
using System.Drawing;
using System.Collections;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;

namespace TORLATIX.ValvaRia.Reporting.Base.Helpers
{
    public class ObservationColorHelper
    {
        /// <summary>
        /// Shared with callers; GetClasses writes its latest class list back to UsrClasses here, so
        /// each lookup replaces what an earlier one stored.
        /// </summary>
        public PrintSettings PrintSettings;

        public ObservationColorHelper(PrintSettings m_printSettings)
        {
            this.PrintSettings = m_printSettings;
        }
        
        public IEnumerable<UsrClassExt> GetClasses(MainObjectType mainObjectType)
        {
            // Returns null rather than an empty list, both here and when the template key is
            // missing; GetObservationColorRGB turns that null into 0.
            if (mainObjectType == MainObjectType.Unknown)
                return null;
            // Only Node and Section have their own template keys; Lateral and any other remaining
            // type use the lateral template.
            Guid? templatePK = mainObjectType switch 
            {
                MainObjectType.Node => PrintSettings.TemplateNodPk,
                MainObjectType.Section => PrintSettings.TemplateSecPk,
                _ => PrintSettings.TemplateLatPk,
            };

            if (templatePK == null)
                return null;
    
            return GetClasses(templatePK.Value, mainObjectType);
        }

        public IEnumerable<UsrClassExt> GetClasses(Guid templatePK, MainObjectType mainObjectType)
        {
            List<LegendOfUserClassModel> uclasses = new List<LegendOfUserClassModel>();
            
            // The per-type flag picks the source: default template entries, which are told whether
            // NoColor mode applies, or the legend saved in the report options.
            if (LegendOfUserClassHelper.GetPrintSettingsForObjectType(PrintSettings, mainObjectType).IsTakenDefaultTemplateEntry)
            {
                uclasses = LegendOfUserClassHelper.GetDefaultTemplateSettings(PrintSettings, mainObjectType, templatePK, IsNoColor(mainObjectType)).ToList();
            }
            else
            {
                // An object type not listed here, or one with no legend saved yet (no report
                // options written), leaves the list empty, giving an empty result
                // rather than an error.
                switch (mainObjectType)
                {
                    case MainObjectType.Section:
                        uclasses = PrintSettings.OptLegendOfClassificationSection.CatalogLegends?.LegendOfUserClassList ?? uclasses;
                        break;
                    case MainObjectType.Lateral:
                        uclasses = PrintSettings.OptLegendOfClassificationLateral.CatalogLegends?.LegendOfUserClassList ?? uclasses;
                        break;
                    case MainObjectType.Node:
                        uclasses = PrintSettings.OptLegendOfClassificationNode.CatalogLegends?.LegendOfUserClassList ?? uclasses;
                        break;
                }
            }

            var objType = GetObjectType(mainObjectType);

            // CLASS_Key is left empty and CLASS_Type gets the code from GetObjectType, which is
            // empty for unlisted types; the color stays in ARGB form until PrepareTableClass
            // converts it.
            var classList = uclasses.Select(x => new USRCLASS()
            {
                CLASS_Key = "",
                CLASS_Type = objType,
                CLASS_Template_FK = templatePK,
                CLASS_TextA = x.TextA,
                CLASS_TextB = x.TextB,
                CLASS_Color = x.TextColor.ToArgb(),
                CLASS_NumberFrom = x.RangeFrom,
                CLASS_NumberTo = x.RangeTo
            });

            // Materialised once, so PrintSettings.UsrClasses and the return value are the same
            // list rather than a deferred query that would run again.
            var finalList = PrepareTableClass(mainObjectType, classList.ToArray()).ToList();
            
            PrintSettings.UsrClasses = finalList;

            return finalList;
        }

        private IEnumerable<UsrClassExt> PrepareTableClass(MainObjectType mainObjectType, USRCLASS[] classList)
        {
            var finalList = classList.Select(x => new UsrClassExt(x)).ToList();

            int white = Color.White.ToArgb();
            int black = Color.Black.ToArgb();

            foreach (var item in finalList)
            {
                // A missing color is stored as 0, the same value ColorToInt gives for black.
                if (!item.CLASS_Color.HasValue)
                {
                    item.CLASS_ColorRGB = 0;
                    continue;
                }

                var col = item.CLASS_Color.Value;

                // White (ARGB -1) is replaced by opaque black, whose packed value is 0; in
                // NoColors mode every color is replaced the same way, so all classes come out as
                // 0.
                if (col == white || IsNoColor(mainObjectType))
                    col = black;

                var net = Color.FromArgb(col);
                var intCol = ColorToInt(net);
                item.CLASS_ColorRGB = intCol;
            }
            
            return finalList;
        }

        /// <summary>
        /// Three-letter codes written into CLASS_Type; any unlisted type gives an empty string.
        /// </summary>
        private string GetObjectType(MainObjectType mainObjectType)
        {
            switch (mainObjectType)
            {
                case MainObjectType.Section:
                    return "SEC";
                case MainObjectType.Lateral:
                    return "LAT";
                case MainObjectType.Node:
                    return "NOD";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Each call rebuilds the class list through GetClasses and so also overwrites
        /// PrintSettings.UsrClasses.
        /// </summary>
        public Int32 GetObservationColorRGB(decimal gradeValue, MainObjectType type)
        {
            // Can be null when no template is set, which then gives 0 (black).
            var colors = GetClasses(type);
            if (colors == null)
                return 0;

            // The first matching class wins, so overlapping ranges resolve in list order. A grade
            // matches when it equals the start or lies strictly between start and end, which makes
            // the end exclusive: with classes 1–2 and 2–3, grade 2 picks the second class and 1.5
            // the first. Missing bounds count as 0.
            foreach (var color in colors)
            {
                var start = color.CLASS_NumberFrom.GetValueOrDefault();
                var end = color.CLASS_NumberTo.GetValueOrDefault();

                if (gradeValue == start || gradeValue > start && gradeValue < end)
                    return color.CLASS_ColorRGB;
            }

            return 0;
        }

        public bool IsNoColor(MainObjectType objectType)
        {
            return GetCurrentObservationColors(objectType, this.PrintSettings) == ObservationColors.NoColors;
        }

        public bool IsCategoryColors(MainObjectType mainObjectType)
        {
            var observationColors = this.GetCurrentObservationColors(mainObjectType);

            return observationColors == ObservationColors.CategoryColors;
        }

        
        /// <summary>
        /// Node reads PrintObservationColors while Section and Lateral read ObservationColors; any
        /// other type counts as GradedColors.
        /// </summary>
        public static ObservationColors GetCurrentObservationColors(MainObjectType mainObjectType, PrintSettings printSettings)
        {
            return mainObjectType switch
            {
                MainObjectType.Section => printSettings.OptSectionInspection.ObservationColors,
                MainObjectType.Lateral => printSettings.OptLateralInspection.ObservationColors,
                MainObjectType.Node => printSettings.OptNodeInspection.PrintObservationColors,
                _ => ObservationColors.GradedColors
            };
        }

        private ObservationColors GetCurrentObservationColors(MainObjectType mainObjectType)
        {
            return GetCurrentObservationColors(mainObjectType, PrintSettings);
        }

        public Int32 GetCategoryColor(decimal inputValue)
        {
            var value = GetCategoryByNumber(inputValue);
            return ColorToInt(GetCategoryColorInternal(value));
        }

        /// <summary>
        /// Decimal values compare by value, so 1.0 maps like 1, while 0, 5 or 1.5 give an empty key
        /// and hence the default-branch color.
        /// </summary>
        private string GetCategoryByNumber(decimal inputValue)
        {
            return inputValue switch
            {
                1 => "CLS_ICO_STRUCT",
                2 => "CLS_ICO_OPER",
                3 => "CLS_ICO_CONSTR",
                4 => "CLS_ICO_MISC",
                _ => ""
            };
        }
        
        public Int32 GetCategoryColor(string inputValue)
        {
            return ColorToInt(GetCategoryColorInternal(inputValue));
        }

        /// <summary>
        /// Unlike the two GetCategoryColor overloads, this returns the ARGB value with alpha
        /// instead of the packed RGB from ColorToInt; the empty default key gives the
        /// default-branch color.
        /// </summary>
        public Int32 GetCategoryColorAsArgb(string inputValue = "")
        {
            return GetCategoryColorInternal(inputValue).ToArgb();
        }

        /// <summary>
        /// A configured color wins when set. Otherwise operational falls back to green,
        /// miscellaneous to blue, and construction to black. Unknown keys try the structural color,
        /// then black. Structural alone breaks out of the switch and ends with red.
        /// </summary>
        private Color GetCategoryColorInternal(string inputValue)
        {
            switch (inputValue)
            {
                case "CLS_ICO_STRUCT":
                    if (this.PrintSettings.OptGeneral.CategoryStructuralColor != null)
                        return Color.FromArgb((int)PrintSettings.OptGeneral.CategoryStructuralColor);
                    break;

                case "CLS_ICO_OPER":
                    if (this.PrintSettings.OptGeneral.CategoryOperationalColor != null)
                        return Color.FromArgb((int)this.PrintSettings.OptGeneral.CategoryOperationalColor);
                    return Color.Green;

                case "CLS_ICO_MISC":
                    if (this.PrintSettings.OptGeneral.CategoryMiscColor != null)
                        return Color.FromArgb((int)this.PrintSettings.OptGeneral.CategoryMiscColor);
                    return Color.Blue;

                case "CLS_ICO_CONSTR":
                    if (this.PrintSettings.OptGeneral.CategoryConstructionColor != null)
                        return Color.FromArgb((int)this.PrintSettings.OptGeneral.CategoryConstructionColor);
                    return Color.Black;

                default:
                    if (this.PrintSettings.OptGeneral.CategoryStructuralColor != null)
                        return Color.FromArgb((int)this.PrintSettings.OptGeneral.CategoryStructuralColor);
                    return Color.Black;
            }

            return Color.Red;
        }

        public static Int32 ColorToInt(Color color)
        {
            // Packs red into the low byte, then green, then blue, and drops alpha: Color.Red gives
            // 255 and Color.Blue gives 255 * 65536 = 16711680.
            return color.R + color.G * 256 + color.B * 256 * 256;
        }
    }
}
