/*
 * Saves print settings as two XML files. SaveReportOptions has each option group write its own
 * child element into an indented UTF-8 document under one root, held in memory.
 * SavePrintSettingsToFile then copies that buffer to XmlOptionsPath. SaveOptionProperty is the
 * public entry that option groups can use for single values: it picks a SaveReportOption overload
 * from the value's runtime type, and lists go through XmlSerializer instances cached per key.
 * SaveLegendOfClasificationSettings first merges the section, node and lateral catalog legends
 * into LegendOfClassificationSettings, then serializes that object to XmlLegendOptionsPath. The
 * file-writing steps log their exceptions instead of rethrowing them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.Core.Logs;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Reporting.Base.Helpers;

public class PrintSettingsSavingHelper
{
    private static string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.Base.Helpers.PrintSettingsSavingHelper";
    /// <summary>
    /// Serializers are keyed by the list's runtime type and its root element name. An XmlSerializer
    /// built with a custom XmlRootAttribute is not cached by the framework, so reusing one per key
    /// avoids building a new serializer for every list that is written.
    /// </summary>
    private static readonly Dictionary<(Type, string), XmlSerializer> ListSerializers = new();
    /// <summary>
    /// Creates or overwrites the file at XmlOptionsPath, creating a missing parent folder first,
    /// and copies the whole stream into it. Any failure is logged with an empty message and the
    /// caller is not told.
    /// </summary>
    private static void SavePrintSettingsToFile(Stream stream, PrintSettings ps)
    {
        var file = new FileInfo(ps.XmlOptionsPath);
        try
        {
            // A path with no parent directory gives a null Directory, and the pattern then skips
            // folder creation.
            if (file.Directory is { Exists: false })
            {
                Directory.CreateDirectory(file.DirectoryName);
            }

            using var fs = File.Create(ps.XmlOptionsPath);
            {
                // The writer leaves the position at the end of the buffer. Without rewinding,
                // CopyTo would copy nothing and leave an empty file.
                stream.Seek(0, SeekOrigin.Begin);
                stream.CopyTo(fs);
            }
        }
        catch (Exception ex)
        {
            Logger.Get<PrintSettingsSavingHelper>(VXComponent.ValvaRia)
                .Exception(ex, "");
        }
    }

    /// <summary>
    /// Builds the whole document in memory under a single ValvaRiaReporting root, one child element
    /// per option group, then hands it to SavePrintSettingsToFile.
    /// </summary>
    public static void SaveReportOptions(PrintSettings ps)
    {
        try
        {
            // The document is built in memory, and the file is written only after every group has
            // been written. An exception partway through is caught below, and the existing
            // settings file is left untouched.
            using var stream = new MemoryStream();
            // The writer is only flushed, never closed, because closing an XmlTextWriter also
            // closes the MemoryStream that is copied afterwards.
            var writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("ValvaRiaReporting");
            // The order of these calls sets the order of the child elements under the root. The
            // second argument of each call is the element name written for that group.
            ps.OptGeneral.SaveOption(writer, "GeneralSettings");
            ps.OptCoverPage.SaveOption(writer, "CoverPage");
            ps.OptTableOfContents.SaveOption(writer, "TableOfContents");
            ps.OptProjectInformation.SaveOption(writer, "ProjectInformation");
            ps.OptProjectPictures.SaveOption(writer, "ProjectPictures");
            ps.OptScoringSummary.SaveOption(writer, "ScoringSummary");
            ps.OptLegendOfClassificationSection.SaveOption(writer, "SectionLegendOfClassification");
            ps.OptLegendOfClassificationNode.SaveOption(writer, "NodeLegendOfClassification");
            ps.OptLegendOfClassificationLateral.SaveOption(writer, "LateralLegendOfClassification");
            ps.OptProfileSection.SaveOption(writer, "SectionProfile");
            ps.OptProfileLateral.SaveOption(writer, "LateralProfile");
            ps.OptProfileNode.SaveOption(writer, "NodeProfile");
            ps.OptSectionSummary.SaveOption(writer, "SectionSummary");
            ps.OptProjectSummary.SaveOption(writer, "ProjectSummary");
            ps.OptCleaningSummary.SaveOption(writer, "CleaningSummary");
            ps.OptLateralSummary.SaveOption(writer, "LateralSummary");
            ps.OptInspectionCommon.SaveOption(writer, "InspectionCommon");
            ps.OptSectionInspection.SaveOption(writer, "SectionInspection");
            ps.OptSectionPictures.SaveOption(writer, "SectionPictures");
            ps.OptSectionRehab.SaveOption(writer, "SectionRehab");
            ps.OptSectionDrawings.SaveOption(writer, "SectionDrawing");
            ps.OptSectionInclination.SaveOption(writer, "SectionInclination");
            ps.OptSectionZProfile.SaveOption(writer, "SectionZProfile");
            ps.OptSectionTemperature.SaveOption(writer, "SectionTemperature");
            ps.OptSectionScanEx.SaveOption(writer, "SectionScanEx");
            ps.OptSectionSonarPictures.SaveOption(writer, "SectionSonarPictures");
            ps.OptSectionDocuments.SaveOption(writer, "SectionDocuments");
            ps.OptNodeInspection.SaveOption(writer, "NodeInspection");
            ps.OptNode2DSketch.SaveOption(writer, "Node2DSketch");
            ps.OptNodePictures.SaveOption(writer, "NodePictures");
            ps.OptNodeDrawings.SaveOption(writer, "NodeDrawings");
            ps.OptNodeCleverScan.SaveOption(writer, "CleverScan");
            ps.OptNodeDocuments.SaveOption(writer, "NodeDocuments");
            ps.OptLateralInspection.SaveOption(writer, "LateralInspection");
            ps.OptLateralPictures.SaveOption(writer, "LateralPictures");
            ps.OptLateralRehab.SaveOption(writer, "LateralRehab");
            ps.OptLateralInclination.SaveOption(writer, "LateralInclination");
            ps.OptLateralZProfile.SaveOption(writer, "LateralZProfile");
            ps.OptLateralDocuments.SaveOption(writer, "LateralDocuments");
            ps.OptOverviewWorkOrder.SaveOption(writer, "OverviewWorkOrder");
            ps.OptSummaryPerMethodWorkOrder.SaveOption(writer, "SummaryPerMethodWorkOrder");
            ps.OptScheduleOfServicesWorkOrder.SaveOption(writer, "ScheduleOfServicesWorkOrder");
            ps.OptGroupsPerObjectWorkOrder.SaveOption(writer, "GroupsPerObjectWorkOrder");
            ps.OptProcessesPerObjectWorkOrder.SaveOption(writer, "ProcessesPerObjectWorkOrder");
            ps.OptVariantComparisonWorkOrder.SaveOption(writer, "VariantComparisonWorkOrder");
            ps.OptVerfahrenWorkOrder.SaveOption(writer, "VerfahrenWorkOrder");
            ps.OptStatisticsSynthesisReport.SaveOption(writer, "StatisticsSynthesisReport");
            ps.OptLateralDrawings.SaveOption(writer, "LateralDrawings");
            ps.OptStatisticsMaterial.SaveOption(writer, "StatisticsMaterial");
            ps.OptStatisticsInspected.SaveOption(writer, "StatisticsInspected");
            ps.OptStatisticsWaterProtectionZone.SaveOption(writer, "StatisticsWaterProtectionZone");
            ps.OptStatisticsProfile.SaveOption(writer, "StatisticsProfile");
            ps.OptStatisticsClassification.SaveOption(writer, "StatisticsClassification");
            ps.OptStatisticsSectionType.SaveOption(writer, "StatisticsSectionType");
            ps.OptStatisticsWasteWaterType.SaveOption(writer, "StatisticsWasteWaterType");
            ps.OptStatisticsConstructionYear.SaveOption(writer, "StatisticsConstructionYear");
            ps.OptStatisticsInfiltration.SaveOption(writer, "StatisticsInfiltration");
            // The end calls close the root element, and Flush pushes any buffered bytes into the
            // MemoryStream. Without Flush, the copied file could be cut short.
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            
            SavePrintSettingsToFile(stream, ps);
        }
        catch (Exception ex)
        {
            Logger.Get<PrintSettingsSavingHelper>(VXComponent.ValvaRia)
                .Exception(ex, "Unable to save settings");
        }
    }
    
    /// <summary>
    /// The update has to run first, so that the serialized object holds the legends currently
    /// selected in the options.
    /// </summary>
    public static void SaveLegendOfClasificationSettings(PrintSettings ps)
    {
        UpdateLegendOfClassificationSettings(ps);
        SerializeLegendOfClasificationSettings(ps);
    }

    /// <summary>
    /// Creates LegendOfClassificationSettings when it is null. For each of section, node and
    /// lateral, the legend from the options replaces the stored entry with the same catalog key,
    /// but only when ValidateCatalog accepts it. For example, a section legend with an unset key
    /// and a TemplateSecPk present takes that pk as its key and is then stored.
    /// </summary>
    private static void UpdateLegendOfClassificationSettings(PrintSettings ps)
    {
        ps.LegendOfClassificationSettings = ps.LegendOfClassificationSettings ?? new LegendOfClassificationSettings();
        if (ValidateCatalog(ps.OptLegendOfClassificationSection.CatalogLegends, ps.TemplateSecPk))
        {
            AddOrUpdateCatalogLegendModel(ps.LegendOfClassificationSettings.SectionLegendOfClassification, ps.OptLegendOfClassificationSection.CatalogLegends);
        }

        if (ValidateCatalog(ps.OptLegendOfClassificationNode.CatalogLegends, ps.TemplateNodPk))
        {
            AddOrUpdateCatalogLegendModel(ps.LegendOfClassificationSettings.NodeLegendOfClassification, ps.OptLegendOfClassificationNode.CatalogLegends);
        }

        if (ValidateCatalog(ps.OptLegendOfClassificationLateral.CatalogLegends, ps.TemplateLatPk))
        {
            AddOrUpdateCatalogLegendModel(ps.LegendOfClassificationSettings.LateralLegendOfClassification, ps.OptLegendOfClassificationLateral.CatalogLegends);
        }
    }
    /// <summary>
    /// Removes every entry whose CatalogKey matches and appends the new legend, so one entry per
    /// key remains, placed at the end. For example, with [A, B, A2] where A and A2 share a key, the
    /// result is [B, legend].
    /// </summary>
    private static void AddOrUpdateCatalogLegendModel(List<CatalogLegendOfUserClassModel> catalogLegends, CatalogLegendOfUserClassModel legend)
    {
        // ToList takes a copy of the matches first. Removing items while enumerating Where over
        // the same list would throw InvalidOperationException.
        catalogLegends.Where(cl => cl.CatalogKey == legend.CatalogKey).ToList().ForEach(cl =>
        {
            catalogLegends.Remove(cl);
        });
        catalogLegends.Add(legend);
    }

    /// <summary>
    /// Returns false for a null legend and true when CatalogKey already differs from Guid.Empty.
    /// Otherwise it writes templatePk into the legend's CatalogKey, a side effect, and returns
    /// true; with no templatePk it returns false.
    /// </summary>
    private static bool ValidateCatalog(CatalogLegendOfUserClassModel catalogLegend, Guid? templatePk)
    {
        if (catalogLegend == null)
        {
            return false;
        }

        if (catalogLegend.CatalogKey != Guid.Empty)
        {
            return true;
        }
        
        if (templatePk != null)
        {
            catalogLegend.CatalogKey = templatePk.Value;
            return true;
        }

        return false;
    }

    /// <summary>
    /// FileMode.Create overwrites any existing file, and FileShare.None keeps other openers out
    /// while the file is written. Unlike SavePrintSettingsToFile, no folder is created here, so a
    /// missing directory ends in the logged exception.
    /// </summary>
    private static void SerializeLegendOfClasificationSettings(PrintSettings ps)
    {
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(LegendOfClassificationSettings));
            using var stream = new FileStream(ps.XmlLegendOptionsPath, FileMode.Create, FileAccess.Write, FileShare.None);
            serializer.Serialize(stream, ps.LegendOfClassificationSettings);
        }
        catch (Exception ex)
        {
            Logger.Get<PrintSettingsSavingHelper>(VXComponent.ValvaRia)
                .Exception(ex, "Unable to save classification legend");
        }
    }

    
    /// <summary>
    /// Chooses the output format from the value's runtime type. Null, and any type not matched
    /// below, such as long or DateTime, writes no element at all. Arrays also match IList and take
    /// the serializer path. For example, true writes "1", and 1.5 writes "1.5".
    /// </summary>
    public static void SaveOptionProperty(XmlTextWriter textWriter, object value, string propName)
    {
        switch (value)
        {
            case bool b:
                SaveReportOption(textWriter, propName, b);
                break;
            case int i:
                SaveReportOption(textWriter, propName, i);
                break;
            case string s:
                SaveReportOption(textWriter, propName, s);
                break;
            case double d:
                // Invariant culture keeps the decimal separator a dot whatever the machine's
                // locale is.
                SaveReportOption(textWriter, propName, d.ToString(CultureInfo.InvariantCulture));
                break;
            case decimal decimalValue:
                SaveReportOption(textWriter, propName, decimalValue.ToString(CultureInfo.InvariantCulture));
                break;
            // Writes the member name, such as "GradedColors". A combined flags value writes its
            // names separated by commas.
            case Enum enumValue:
                SaveReportOption(textWriter, propName, enumValue.ToString());
                break;
            case IList list:
                SaveReportOption(textWriter, propName, list);
                break;
        }
    }

    /// <summary>
    /// Writes the digits in invariant culture. A null value writes no element.
    /// </summary>
    private static void SaveReportOption(XmlTextWriter writer, string element, int? value)
    {
        if (value == null) return;
        writer.WriteElementString(element, value.Value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The writer escapes any markup characters in the text.
    /// </summary>
    private static void SaveReportOption(XmlTextWriter writer, string element, string value)
    {
        writer.WriteElementString(element, value);
    }

    private static void SaveReportOption(XmlTextWriter writer, string element, bool value)
    {
        // Booleans are stored as "1" and "0", not as "true" and "false".
        writer.WriteElementString(element, value ? "1" : "0");
    }

    /// <summary>
    /// The lock guards the shared static dictionary, which is not thread-safe. Serialization runs
    /// outside the lock and writes the list as an element named after the property, inside the open
    /// document.
    /// </summary>
    private static void SaveReportOption(XmlTextWriter writer, string element, IList value)
    {
        XmlSerializer serializer;
        lock (ListSerializers)
        {
            var key = (value.GetType(), element);
            if (!ListSerializers.TryGetValue(key, out serializer))
            {
                serializer = new XmlSerializer(value.GetType(), new XmlRootAttribute(element));
                ListSerializers[key] = serializer;
            }
        }
        serializer.Serialize(writer, value);
    }
}
