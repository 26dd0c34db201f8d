/*
 * Builds the legend entries (value range, description, texts and colour) that a report shows for
 * sections, laterals or nodes under a given template. GetDefaultTemplateSettings first looks for
 * matching rows in the SYSCLASS table of the system database. Only if none are found does it fall
 * back to the classification colour scope stored in the template itself. Both paths tag entries
 * with the classification name taken from the template's classification preset for the object
 * type. The other public helpers map the object type to a code, a template scope or print
 * settings, and DeserializeLegendSettings loads a legend settings XML file.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
    /// <summary>
    /// Helps for creation of legend of user classes either from user class file or from default template colors settings
    /// </summary>
    public class LegendOfUserClassHelper
    {
        /// <summary>
        /// prvni vychozi se priorite nastavuji v user class
        /// pokud je jejich mnozina prazdna pak se zobrazuji vychozi uzivatelske tridy v sablone;
        /// pokud se pouziji vychozi z Template pak se barevne proudky ziskavaji ze sablony
        /// </summary>
        public static IEnumerable<LegendOfUserClassModel> GetDefaultTemplateSettings(PrintSettings printSettings, MainObjectType objectType, Guid? templatePk, bool noColour)
        {
            // Without a template neither source can be looked up, so callers get null here. The
            // other paths return a list, which may be empty.
            if (templatePk == null)
            {
                return null;
            }

            var defaultSettingsFromSysClass = ReadDefaultSettingsFromSysClass(printSettings, objectType, templatePk, noColour);
            // An empty result from the database is treated like a missing one, so database rows
            // only take precedence when at least one exists.
            if (defaultSettingsFromSysClass != null && defaultSettingsFromSysClass.Count() > 0)
            {
                return defaultSettingsFromSysClass;
            }

            return ReadDefaultTemplateSettings(printSettings, objectType, templatePk, noColour);
        }

        public static string GetStringObjectType(MainObjectType objectType)
        {
            // Produces the code stored in SYSCLASS.CLASS_Type. Any type other than section,
            // lateral or node throws, which also makes the database path of
            // GetDefaultTemplateSettings throw for such types.
            switch (objectType)
            {
                case MainObjectType.Section:
                    return "SEC";
                case MainObjectType.Lateral:
                    return "LAT";
                case MainObjectType.Node:
                    return "NOD";
                default:
                    throw new ArgumentException();
            }
        }

        public static string GetTemplateClassificationKey(MainObjectType objectType, Guid? templatePk)
        {
            if (templatePk == null)
            {
                return null;
            }

            WCTemplate template = TemplateCatalogProvider.GetWCTemplate(templatePk.Value);
            if (template == null)
            {
                return null;
            }
            // Unlike GetStringObjectType, unknown object types do not throw here but fall back to
            // the All scope.
            TemplateObjectType templateType;
            switch (objectType)
            {
                case MainObjectType.Section:
                    templateType = TemplateObjectType.Section;
                    break;
                case MainObjectType.Lateral:
                    templateType = TemplateObjectType.Lateral;
                    break;
                case MainObjectType.Node:
                    templateType = TemplateObjectType.Node;
                    break;
                default:
                    templateType = TemplateObjectType.All;
                    break;
            }

            // Takes the first preset of the Classification chapter for that scope. Null is
            // returned when no preset matches, as well as for a missing template.
            return template.ClassificationColorPresets
                                                    .FirstOrDefault(preset =>
                                                            preset.Chapter == TemplateClassificationColorChapter.Classification &&
                                                            preset.Scope == templateType)?.ClassificationColorName;
        }

        public static List<TemplateBoundProperty> GetTemplateColorKeys(MainObjectType objectType, Guid? templatePk)
        {
            if (templatePk == null)
            {
                return null;
            }

            WCTemplate template = TemplateCatalogProvider.GetWCTemplate(templatePk.Value);
            if (template == null)
            {
                return null;
            }
            TemplateObjectType templateType;
            switch (objectType)
            {
                case MainObjectType.Section:
                    templateType = TemplateObjectType.Section;
                    break;
                case MainObjectType.Lateral:
                    templateType = TemplateObjectType.Lateral;
                    break;
                case MainObjectType.Node:
                    templateType = TemplateObjectType.Node;
                    break;
                default:
                    templateType = TemplateObjectType.All;
                    break;
            }

            // Same lookup as GetTemplateClassificationKey, but for the Color chapter, returning
            // its bound object properties instead of the classification name.
            return template.ClassificationColorPresets
                                                    .FirstOrDefault(preset =>
                                                            preset.Chapter == TemplateClassificationColorChapter.Color &&
                                                            preset.Scope == templateType)?.ObjectProperties;
        }

        public static PrintSettings.OptionLegendOfClassification GetPrintSettingsForObjectType(PrintSettings printSettings, MainObjectType mainObjectType)
        {
            // Each object type has its own legend option block on PrintSettings. Other types throw
            // rather than returning a default block.
            switch (mainObjectType)
            {
                case MainObjectType.Section:
                    return printSettings.OptLegendOfClassificationSection;
                case MainObjectType.Lateral:
                    return printSettings.OptLegendOfClassificationLateral;
                case MainObjectType.Node:
                    return printSettings.OptLegendOfClassificationNode;
                default:
                    throw new ArgumentException();
            }
        }

        public static LegendOfClassificationSettings DeserializeLegendSettings(string filePath)
        {
            // A missing file and an unreadable or malformed file both end in null, so callers
            // cannot tell the two cases apart.
            if (!File.Exists(filePath))
            {
                return null;
            }

            try
            {
                var serializer = new XmlSerializer(typeof(LegendOfClassificationSettings));
                // FileShare.Read lets other readers keep the file open while it is deserialized.
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return (LegendOfClassificationSettings)serializer.Deserialize(stream);
                }
            }
            catch (Exception e)
            {
                // The failure is only logged and swallowed, so deserialization errors never reach
                // the caller.
                TORLATIX.Core.Logs.Logger.Get<LegendOfUserClassHelper>(TORLATIX.Core.Logs.VXComponent.CatalogReader).Exception(e, "Unable to deserialize legend setting file");
                return null;
            }
        }

        private static IEnumerable<LegendOfUserClassModel> ReadDefaultSettingsFromSysClass(PrintSettings printSettings, MainObjectType objectType, Guid? templatePk, bool noColour)
        {
            string classType = GetStringObjectType(objectType);
            string classKey = GetTemplateClassificationKey(objectType, templatePk);

            // Matches rows on all four of classification key, template, object type code and a
            // non-null lower bound. Rows without CLASS_NumberFrom never appear in the legend.
            return printSettings.SystemDatabase.Entity.SYSCLASS
                    .Where(x => x.CLASS_Key == classKey &&
                    x.CLASS_Template_FK == templatePk &&
                    x.CLASS_NumberFrom != null &&
                    x.CLASS_Type == classType)
                     .ToList()
                    .Select(x => new LegendOfUserClassModel
                    {
                        ClassKey = x.CLASS_Key,
                        Description = x.CLASS_Description,
                        RangeFrom = Convert.ToDecimal(x.CLASS_NumberFrom),
                        RangeTo = Convert.ToDecimal(x.CLASS_NumberTo),
                        SortOrder = Convert.ToInt32(x.CLASS_SortOrder),
                        Id = x.CLASS_PK,
                        TextA = x.CLASS_TextA,
                        TextB = x.CLASS_TextB,
                        TextColor = noColour ? System.Drawing.Color.Black : System.Drawing.Color.FromArgb(Convert.ToInt32(x.CLASS_Color))
                    }).ToList();
        }

        /// <summary>
        /// Vrati defaultni kolekci uzivatelskych legendy podle je podle nastaveni sablony
        /// </summary>
        private static IEnumerable<LegendOfUserClassModel> ReadDefaultTemplateSettings(PrintSettings printSettings, MainObjectType objectType, Guid? templatePk, bool noColour)
        {

            TemplateObjectType templateObjectType;

            // The template scope is found by matching enum member names. If no member of that name
            // exists, the parse result is ignored and the scope keeps the enum's default value.
            Enum.TryParse(objectType.ToString(), out templateObjectType);
            var defaultClassificationItem = TemplateCatalogProvider.GetWCTemplate(templatePk.Value)?.ClassificationColorScopes
                ?.FirstOrDefault(cs => cs.Scope == templateObjectType)?.Items;

            // A template without a scope for this type yields an empty list rather than null.
            if (defaultClassificationItem == null)
            {
                return new List<LegendOfUserClassModel>();
            }
            string classKey = LegendOfUserClassHelper.GetTemplateClassificationKey(objectType, templatePk);
            // Every entry gets the template key as Id and takes only the first localized value of
            // each text. Template items carry no sort order, so SortOrder stays at its default.
            List<LegendOfUserClassModel> classSettings = defaultClassificationItem.Select(x => new LegendOfUserClassModel
            {
                ClassKey = classKey,
                RangeFrom = Convert.ToDecimal(x.From),
                RangeTo = Convert.ToDecimal(x.To),
                Description = x.Description.Items?.FirstOrDefault()?.Value,
                Id = templatePk.Value,
                TextA = x.TextA.Items?.FirstOrDefault()?.Value,
                TextB = x.TextB.Items?.FirstOrDefault()?.Value,
                TextColor = noColour ? System.Drawing.Color.Black : x.Color.Color
            }).ToList();


            return classSettings;
        }
    }
}
