/*
 * Reads an EN13508 inspection file, either XML or '#'-tagged plain text, into an
 * En13508StandardModel and stores that model back in the exchange context. HandleRequestInternal
 * picks the path from the import file's extension. The XML path copies the ZA header into the
 * model's configuration and turns each non-empty ZB element into a HeaderData with its ZC
 * observation rows. The plain-text path walks the lines in order: tag lines change the parsing
 * state through SpecifyTypeOfData, and other lines are data rows mapped by FillInStandardModel
 * onto the most recent column header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Models;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Import
{
  /// <summary>
  ///   Handler for parsing proprietary EN13508 text-based files and fill standard model
  /// </summary>
  public class En13508ModelParsingHandler : DataExchangeHandler
  {
    /// <summary>
    /// Scope passed to Translation.Txt for every message text in this class.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Import.TxtBasedModelParsingHandler";
    /// <summary>
    /// Letters after '#' in plain-text tag lines; SpecifyTypeOfData upper-cases the letter first,
    /// so '#b' behaves like '#B'.
    /// </summary>
    private const string FileHeaderInformationCode = "A";
    private const string InspectionHeaderDataCode = "B";
    private const string ObservationHeaderDataCode = "C";
    private const string RecordSeparatorCode = "Z";
    /// <summary>
    /// These must match the named groups in the pattern built in HandleAsPlainText.
    /// </summary>
    private const string PrefixGroupName = "prefix";
    private const string IdentifierGroupName = "identifier";
    private const string CodeGroupName = "code";
    private readonly PlainTextFileReader m_file;
    /// <summary>
    /// Set on each HandleRequestInternal call, before either parsing path reads them.
    /// </summary>
    private DataExchangeImportConfig m_config;
    private DataExchangeContext m_context;

    /// <summary>
    ///   Create new instance of <see cref="En13508ModelParsingHandler" />
    /// </summary>
    /// <param name="successor">Next handler</param>
    /// <param name="file">File to be parsed into standard model</param>
    public En13508ModelParsingHandler(DataExchangeHandler successor, PlainTextFileReader file) : base(successor)
    {
      Ensure.Required<FileNotFoundException>(file, Translation.Txt(CLASS_NAME, "FileNotFoundException", "File not exist or is empty"));

      m_file = file;
    }

    protected override void HandleRequestInternal(DataExchangeContext context)
    {
      base.EnsureStandardIsValid(context, "EN13508_STANDARD");
      m_context = context;
      m_config = m_context.GetConfig<DataExchangeImportConfig>();
      // Reuses a model that an earlier handler already put in the context, so its data is kept;
      // otherwise a new model is started.
      var standardModel = m_context.GetStandardModel<En13508StandardModel>() ?? new En13508StandardModel();

      Ensure.StringIsNotNullOrEmpty(m_config.ImportFileName, Translation.Txt(CLASS_NAME, "ImportFileIsNotNullOrEmpty", "Import file is not specified"));

      // The string comparison is case-sensitive, so a ".XML" file takes the plain-text path.
      if (Path.GetExtension(m_config.ImportFileName) == ".xml")
        HandleAsXml(standardModel);
      else
        HandleAsPlainText(standardModel);

      context.SetStandardModel(standardModel);
    }

    private void HandleAsXml(En13508StandardModel standardModel)
    {
      // The lines are joined with no separator, so line breaks are gone before the XML is parsed.
      var fileData = string.Join("", m_file.ReadLines(m_config.ImportFileName, Encoding.Default));
      Ensure.StringIsNotNullOrEmpty(fileData, Translation.Txt(CLASS_NAME, "HandleAsXml_FileContentEmpty", "There is no data to proceed"));
      using (var textReader = new StringReader(fileData))
      {
        var document = XDocument.Load(textReader);
        if (document.Root == null)
        {
          return;
        }

        MapConfigurationValuesFromXml(standardModel, document);
        MapInspectionValuesFromXml(standardModel, document);
      }
    }

    private void MapInspectionValuesFromXml(En13508StandardModel standardModel, XDocument document)
    {
      // ZB elements with no child elements are skipped, so empty inspections are never added.
      foreach (var inspection in document.Root.Elements("ZB").Where(f => f.HasElements)) // for each inspection ('station')
      {
        var headerData = new HeaderData();
        foreach (var headerElement in inspection.Elements().Where(f => f.Name != "ZC")) // iterate over header elements
        {
          headerData.Add(headerElement.Name.LocalName, headerElement.Value);
        }

        // Each ZC becomes one dictionary keyed by its child element names; ToDictionary throws if
        // a ZC repeats a child name.
        headerData.ObservationData.AddRange(inspection.Elements("ZC").Select(observation =>  // iterate over observations (line of inspection)
        {
          // ReSharper disable once ConvertClosureToMethodGroup
          return observation.Elements().ToDictionary(field => field.Name.LocalName, field => field.Value);
        }));

        standardModel.Inspections.Add(headerData);
      }
    }

    private void MapConfigurationValuesFromXml(En13508StandardModel standardModel, XDocument document)
    {
      var headerValues = document.Root.Element("ZA").Elements().ToDictionary(f => f.Name.LocalName, f => f.Value);
      if (headerValues.ContainsKey("A1"))
        standardModel.CharacterSet = headerValues["A1"];
      if (headerValues.ContainsKey("A2"))
        standardModel.LanguageCode = headerValues["A2"];

      // Only the first character of A3, A4 and A5 is used; when a key is absent the defaults are
      // ';', '.' and '"'.
      standardModel.FieldSeparator = headerValues.ContainsKey("A3") ? headerValues["A3"][0] : ';';
      standardModel.DecimalPoint = headerValues.ContainsKey("A4") ? headerValues["A4"][0] : '.';
      standardModel.TextSeroundCharacter = headerValues.ContainsKey("A5") ? headerValues["A5"][0] : '"';
      if (headerValues.ContainsKey("A6"))
        standardModel.Version = Convert.ToInt32(headerValues["A6"]);
    }

    private void HandleAsPlainText(En13508StandardModel standardModel)
    {
      // Plain text is always decoded as code page 1252, whatever A1 declares.
      var content = m_file.ReadLines(m_config.ImportFileName, Encoding.GetEncoding(1252));
      Ensure.Required(content.Length != 0, Translation.Txt(CLASS_NAME, "ReadInput", "Provided file is empty"));

      // Ensure that the file has an end
      if (!content[content.Length - 1].ToUpperInvariant().StartsWith("#Z"))
      {
        content = content.Concat(new[] {"#Z"}).ToArray();
      }

      // Example: "#B01=AAA;AAB" gives prefix "B", identifier "01" and code "AAA;AAB"; "#Z" gives
      // prefix "Z" and unsuccessful identifier and code groups.
      var regex = new Regex(@"#(?<prefix>.)(?<identifier>\d+)?=?(?<code>.+)?");

      // State carried from line to line: the active column names, the current section letter and
      // the inspection being built.
      var headerCollumns = new string[] { };
      var examinedPart = string.Empty;
      var currentItem = new HeaderData();

      foreach (var line in content)
      {
        var match = regex.Match(line);
        if (match.Groups[PrefixGroupName].Success)
        {
          SpecifyTypeOfData(standardModel, ref currentItem, match, out headerCollumns, out examinedPart);
        }
        else
        {
          FillInStandardModel(standardModel, line, headerCollumns, examinedPart, currentItem);
        }
      }
    }

    private void FillInStandardModel(En13508StandardModel standardModel, string line, string[] headerCollumns, string examinedPart, HeaderData currentItem)
    {
      // Uses the separator as it is at this point, which an earlier #A3 line may have changed.
      var values = ReadValuesFromLine(line, standardModel.FieldSeparator, standardModel.TextSeroundCharacter).ToArray();
      // A row is used only if its value count is within one of the column count. Example: with 5
      // columns, 4 or 6 values are accepted, 6 values yield 5 pairs and the sixth is dropped, and
      // 7 values skip the row.
      var valid = ValidateLineData(values, headerCollumns);
      var length = Math.Min(headerCollumns.Length, values.Length);
      // Rows that follow #A, #Z or an unknown tag have examinedPart "" or "Z" and are ignored.
      // Without columns, Split still returns one value, so the row passes validation but adds
      // nothing.
      if (valid && examinedPart == InspectionHeaderDataCode)
      {
        for (var position = 0; position < length; position++)
        {
          currentItem.Add(headerCollumns[position].ToUpperInvariant(), values[position]);
        }
      }

      if (valid && examinedPart == ObservationHeaderDataCode)
      {
        var observation = new Dictionary<string, string>();
        for (var position = 0; position < length; position++)
        {
          // Keys are upper-cased, so two column names that differ only in case make Dictionary.Add
          // throw.
          observation.Add(headerCollumns[position].ToUpperInvariant(), values[position]);
        }

        // currentItem is the same object that SpecifyTypeOfData last created, so rows go to the
        // inspection still open.
        currentItem.ObservationData.Add(observation);
      }
    }

    private bool ValidateLineData(ICollection<string> values, ICollection<string> headerCollumns)
    {
      var difference = values.Count - headerCollumns.Count;
      // If difference is 1 it means that the "notes" column is empty
      return difference >= -1 && difference <= 1;
    }

    private IEnumerable<string> ReadValuesFromLine(string line, char separator, char quota)
    {
      // Trim strips every leading and trailing quote character, so "\"abc\"" becomes "abc".
      var items = line.Split(separator);
      for (var itemIndex = 0; itemIndex < items.Length; itemIndex++)
      {
        items[itemIndex] = items[itemIndex].Trim(quota);
      }

      return items;
    }

    private void SpecifyTypeOfData(En13508StandardModel standardModel, ref HeaderData currentItem, Match match, out string[] headerCollumns, out string examinedPart)
    {
      // Set first for the B and C cases; the A, Z and default branches overwrite it.
      examinedPart = match.Groups[PrefixGroupName].Value.ToUpperInvariant();
      switch (match.Groups[PrefixGroupName].Value.ToUpperInvariant())
      {
        case FileHeaderInformationCode:
          AddConfigurationHeaderToStandardModel(standardModel, match.Groups[IdentifierGroupName].Value.ToInteger(), match.Groups[CodeGroupName].Value);
          examinedPart = string.Empty;
          headerCollumns = new string[] { };
          break;
        case InspectionHeaderDataCode:
        case ObservationHeaderDataCode:
          // Columns are split with the current separator, so #A3 must come before the #B and #C
          // lines for a new separator to apply.
          headerCollumns = match.Groups[CodeGroupName].Value.Split(standardModel.FieldSeparator);
          break;
        case RecordSeparatorCode:
          headerCollumns = new string [] { };
          examinedPart = "Z";
          // Closes the open inspection even if it is empty, so two Z tags in a row add an empty
          // HeaderData.
          standardModel.Inspections.Add(currentItem);
          currentItem = new HeaderData();
          break;
        default:
          examinedPart = string.Empty;
          headerCollumns = new string [] { };
          break;
      }
    }

    private void AddConfigurationHeaderToStandardModel(En13508StandardModel standardModel, int? index, string value)
    {
      // A tag without an identifier or without a value is ignored. Indices other than 1 to 5,
      // including 6, change nothing here.
      if (!index.HasValue || string.IsNullOrEmpty(value))
      {
        return;
      }

      switch (index.Value)
      {
        case 1:
          standardModel.CharacterSet = value;
          break;
        case 2:
          standardModel.LanguageCode = value;
          break;
        case 3:
          standardModel.FieldSeparator = value[0];
          break;
        case 4:
          standardModel.DecimalPoint = value[0];
          break;
        case 5:
          standardModel.TextSeroundCharacter = value[0];
          break;
      }
    }
  }
}
