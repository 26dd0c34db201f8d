/*
 * Builds the classification legend (value ranges, descriptions, colors) for sections, laterals or
 * nodes. The constructor fixes the type code and template key from the print settings.
 * GetClassifications tries range rows in the project database's USRCLASS table for that template,
 * then an XML options file, then default settings from LegendOfUserClassHelper. Further methods
 * fill the grade-field selection of legend options from the template helper or from template rows
 * in the project or system database, and reset the stored catalog legend to the defaults. Every
 * method reads the print settings held by the instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
  public class LegendOfUserClassification : BaseReport
  {
    #region fields

    /// <summary>
    /// Type code "SEC", "LAT" or "NOD", matched against CLASS_Type and used to pick the list in the
    /// XML file; it stays null for any legend type the constructor's switch does not handle.
    /// </summary>
    private readonly string m_typeSecLatNod;
    private readonly MainObjectType m_legendType;

    /// <summary>
    /// Template key for the chosen legend type; where it is null, the returned CatalogKey values
    /// use Guid.Empty instead.
    /// </summary>
    private readonly Guid? m_currentTemplatePk;
    public Guid? CurrentTemplatePk => m_currentTemplatePk;

    #endregion

    #region constructor

    /// <summary>
    /// constructor
    /// </summary>
    public LegendOfUserClassification(PrintSettings printSettings, MainObjectType legendType) : base(null)
    {
      m_printSettings = printSettings;
      m_legendType = legendType;

      // There is no default case, so any other legend type leaves both the type code and template
      // key unset.
      switch (legendType)
      {
        case MainObjectType.Section:
          m_typeSecLatNod = "SEC";
          m_currentTemplatePk = m_printSettings.TemplateSecPk;
          break;

        case MainObjectType.Lateral:
          m_typeSecLatNod = "LAT";
          m_currentTemplatePk = m_printSettings.TemplateLatPk;
          break;

        case MainObjectType.Node:
          m_typeSecLatNod = "NOD";
          m_currentTemplatePk = m_printSettings.TemplateNodPk;
          break;
      }
    }

    /// <summary>
    /// zwaraca klasyfikację z template jaki jest używany 
    /// </summary>
    /// <param name="classKey"> klucz kolumny klasyfikacji z template</param>
    public CatalogLegendOfUserClassModel GetClassifications(bool isFromCatalogEntry, bool noColor, string classKey = null, bool onlySystemTemplate = false)
    {
      // A null key is replaced by the template's classification key, which itself falls back to
      // "ClassColorDefault".
      classKey = classKey ?? GetClassificationKey();

      // Only rows for this key, template and object type are kept, and rows without a lower bound
      // are skipped.
      var userClass =
        m_printSettings.ProjectDatabase.Entity.USRCLASS.Where(x =>
          x.CLASS_Key == classKey && x.CLASS_Template_FK == m_currentTemplatePk && x.CLASS_NumberFrom != null &&
          x.CLASS_Type == m_typeSecLatNod)
          .ToList();

      // Setting onlySystemTemplate bypasses the project rows, so the result comes from the XML
      // file or the defaults.
      if (userClass.Any() && !onlySystemTemplate)
      {
        // Null numbers convert to 0, so a missing upper bound or sort order becomes 0. The stored
        // color is read as ARGB: 0 gives transparent black, while -16777216 gives opaque black.
        var legOfUserClassList = userClass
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
            TextColor = noColor ? Color.Black :  Color.FromArgb(Convert.ToInt32(x.CLASS_Color))
          }).ToList();

        // Catalog entry names are attached only on request, matched by each range's lower bound.
        if (isFromCatalogEntry) FillCatalogEntryName(legOfUserClassList);
        return new CatalogLegendOfUserClassModel
        {
          LegendOfUserClassList = legOfUserClassList,
          CatalogKey = m_currentTemplatePk ?? Guid.Empty
        };
      }

      // Any exception from the repeated query or from reading the XML file is swallowed, and
      // control falls through to the default settings.
      try
      {
        // This repeats the query above with the same filter; it is reached when that query found
        // nothing or when onlySystemTemplate is set, and its rows are not used in the latter case.
        var userClassFromTemplate = m_printSettings.ProjectDatabase.Entity.USRCLASS.Where(x =>
            x.CLASS_Key == classKey && x.CLASS_Template_FK == m_currentTemplatePk && x.CLASS_NumberFrom != null &&
            x.CLASS_Type == m_typeSecLatNod).ToList()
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
            TextColor = noColor ? Color.Black : Color.FromArgb(Convert.ToInt32(x.CLASS_Color))
          }).ToList();

        // When onlySystemTemplate is set this branch is never taken, whatever the query returned.
        if (userClassFromTemplate.Count > 0 && !onlySystemTemplate)
        {
          if (isFromCatalogEntry) FillCatalogEntryName(userClassFromTemplate);
          return new CatalogLegendOfUserClassModel
          {
            LegendOfUserClassList = userClassFromTemplate,
            CatalogKey = m_currentTemplatePk ?? Guid.Empty
          };
        }

        // The XML result is used only if the file holds entries for the current template;
        // otherwise it is null.
        var classificationsFromXml = GetClassificationsFromXml();
        if (classificationsFromXml != null)
          return classificationsFromXml;
      }
      catch
      {
        // ignored
      }

      // This is the last resort, reached when neither source gave entries or when an exception was
      // swallowed.
      var defaultClassList = LegendOfUserClassHelper.GetDefaultTemplateSettings(m_printSettings, m_legendType, m_currentTemplatePk, noColor).ToList();
      if (isFromCatalogEntry) FillCatalogEntryName(defaultClassList);
      return new CatalogLegendOfUserClassModel { LegendOfUserClassList = defaultClassList,CatalogKey = m_currentTemplatePk ?? Guid.Empty };
    }

    private CatalogLegendOfUserClassModel GetClassificationsFromXml()
    {
      // A missing file yields null, which sends the caller on to the defaults.
      if (!File.Exists(m_printSettings.XmlLegendOptionsPath)) return null;

      var serializer = new XmlSerializer(typeof(LegendOfClassificationSettings));
      using (var reader = XmlReader.Create(m_printSettings.XmlLegendOptionsPath))
      {
        // Malformed XML makes Deserialize throw. Because this method is called only inside the try
        // in GetClassifications, that leads to the defaults.
        var legendOfClassificationSettings = (LegendOfClassificationSettings)serializer.Deserialize(reader);
        List<CatalogLegendOfUserClassModel> catalogList = null;

        // With no type code set, no list is chosen and the method returns null.
        if (m_typeSecLatNod == "SEC") catalogList = legendOfClassificationSettings?.SectionLegendOfClassification;
        else if (m_typeSecLatNod == "LAT") catalogList = legendOfClassificationSettings?.LateralLegendOfClassification;
        else if (m_typeSecLatNod == "NOD") catalogList = legendOfClassificationSettings?.NodeLegendOfClassification;

        if (catalogList != null)
        {
          // Entries from every catalog whose key equals the template key, with null compared as
          // Guid.Empty, are merged into one list.
          var userClassFromCatalog =
            catalogList.Where(t => t.CatalogKey == (m_currentTemplatePk ?? Guid.Empty))
              .SelectMany(t => t.LegendOfUserClassList).ToList();

          if (userClassFromCatalog.Count > 0)
            return new CatalogLegendOfUserClassModel()
            {
              LegendOfUserClassList = userClassFromCatalog,
              CatalogKey = m_currentTemplatePk ?? Guid.Empty
            };
        }
      }

      return null;
    }

    /// <summary>
    /// zwaraca domyślną klasyfikacje
    /// </summary>
    public List<LegendOfUserClassModel> GetDefaultTemplateClassifications(bool noColor)
    {
      return LegendOfUserClassHelper.GetDefaultTemplateSettings(m_printSettings, m_legendType, m_currentTemplatePk, noColor).ToList();
    }

    public List<LegendOfUserClassModel> RestoreDefaultTemplateClassifications(bool noColor)
    {
      var legOfUserClassList =
       LegendOfUserClassHelper.GetDefaultTemplateSettings(m_printSettings, m_legendType, m_currentTemplatePk, noColor).ToList();

      // The defaults are written into the catalog legend stored in the print settings for this
      // object type, and the same list instance is returned.
      GetCatalogLegend().LegendOfUserClassList = legOfUserClassList;
      return legOfUserClassList;
    }

    /// <summary>
    /// Selects the per-type legend options held in the print settings; other legend types throw
    /// ArgumentException.
    /// </summary>
    private CatalogLegendOfUserClassModel GetCatalogLegend()
    {
      switch (m_legendType)
      {
        case MainObjectType.Section:
          return m_printSettings.OptLegendOfClassificationSection.CatalogLegends;

        case MainObjectType.Lateral:
          return m_printSettings.OptLegendOfClassificationLateral.CatalogLegends;

        case MainObjectType.Node:
          return m_printSettings.OptLegendOfClassificationNode.CatalogLegends;

        default:
          throw new ArgumentException("Legend type is not defined");
      }
    }
    
    /// <summary>
    /// Sets each entry's catalog name from the first code class whose SortOrder equals its
    /// RangeFrom. For example, RangeFrom 3 takes the Item of the code class with SortOrder 3.
    /// Entries without a match keep their current name.
    /// </summary>
    private void FillCatalogEntryName(List<LegendOfUserClassModel> legendOfUserClasses)
    {
      var codeClasses = GetCodeClassesFromCatalog();
      foreach (var legendOfUserClassModel in legendOfUserClasses)
      {
        var codeClass = codeClasses.FirstOrDefault(x => x.SortOrder == legendOfUserClassModel.RangeFrom);
        if (codeClass != null) legendOfUserClassModel.CatalogEntryName = codeClass.Item;
      }
    }

    public string GetClassificationKey()
    {
      return LegendOfUserClassHelper.GetTemplateClassificationKey(m_legendType, m_currentTemplatePk) ?? "ClassColorDefault";
    }

    /// <summary>
    /// wypełnia pola przypisane do kolumn klasyfikacji
    /// z pliku template
    /// </summary>
    /// <param name="reportOptions"></param>
    public void FillSelectedGradeFieldsFromTemplateFile(PrintSettings.OptionLegendOfClassification reportOptions)
    {
      // A null result leaves the existing selection unchanged; otherwise each template color key
      // becomes a selected field whose Name and Field are both its property name.
      var templateColorKeys = LegendOfUserClassHelper.GetTemplateColorKeys(m_legendType, m_currentTemplatePk);
      if (templateColorKeys != null)
        reportOptions.SelectedGradeFields = new List<SelectedGradeField>(templateColorKeys.Select(t => new SelectedGradeField
        {
          Name = t.PropertyName,
          Field = t.PropertyName,
          IsSelected = true
        }));
    }

    public PrintSettings.OptionLegendOfClassification LoadDefaultParams()
    {
      // The three handled types make the same call; any other type throws.
      switch (m_legendType)
      {
        case MainObjectType.Section:
         return GetSelectedGradeFieldCollection(m_legendType);

        case MainObjectType.Lateral:
          return GetSelectedGradeFieldCollection(m_legendType);

        case MainObjectType.Node:
          return GetSelectedGradeFieldCollection(m_legendType);

        default:
          throw new Exception("Legend type is not defined");
      }
    }

    public List<CodeClass> GetCodeClassesFromCatalog()
    {
      // Code classes are always read from the section catalog helper, whichever legend type this
      // instance serves.
      return m_printSettings.CatalogHelperSec.Catalog.CodeClasses().ToList();
    }
    
    #endregion
    
    /// <summary>
    /// Uzupełnia wszystkie dostępne szczegóły raportu klasyfikacji, aby na podstawie wygenerowanej legendy móc dokonać stonowania szablonu
    /// </summary>
    /// <param name="reportOptions"></param>
    public void FillSelectedGradeFieldsFromDB(PrintSettings.OptionLegendOfClassification reportOptions)
    {      
      // Reads the three default color-field columns of the current template row in the project
      // database; the result is null when no row matches.
      var auOptions = m_printSettings.ProjectDatabase.ExecuteFunc(ctx => {
        var template = ctx.USRTPL.Where(x => x.TPL_PK == m_currentTemplatePk);
        return template.Select(x=> new { x.TPL_DefaultSecColorField, x.TPL_DefaultLatColorField, x.TPL_DefaultNodColorField }).FirstOrDefault();
      });
      string colorField = string.Empty;
      if (auOptions != null)
      {
        switch (m_legendType)
        {
          case MainObjectType.Section:
            colorField = auOptions.TPL_DefaultSecColorField;
            break;
          case MainObjectType.Lateral:
            colorField = auOptions.TPL_DefaultLatColorField;
            break;
          case MainObjectType.Node:
            colorField = auOptions.TPL_DefaultNodColorField;
            break;
        }
      }
      // Falls back to the same template key in the system database when the project row is missing
      // or its field is empty.
      if (string.IsNullOrEmpty(colorField))
      {
        colorField = m_printSettings.SystemDatabase.Entity.SYSTPL.Where(x => x.TPL_PK == m_currentTemplatePk)
          .Select(x => x.TPL_DefaultSecColorField).FirstOrDefault();
      }

      if (!string.IsNullOrEmpty(colorField))
      {
        // The value is a semicolon list mixing field names with "true"/"false" flags. For example,
        // "A;B;true" selects fields A and B and sets the lowest-value flag to true, while the
        // catalog-entry flag defaults to false. The check is case-sensitive, so "True" would be
        // taken as a field name.
        var selectedGradeFields = colorField.Split(';');
        reportOptions.SelectedGradeFields = new List<SelectedGradeField>(selectedGradeFields.Where(x => x != "false" && x != "true").Select(x => new SelectedGradeField
        {
          Field = x, IsSelected = true
        }));
        var leftSelectedGradeFields = selectedGradeFields.Where(x => x == "false" || x == "true").ToArray();

        // Flags are read by their order among the flag tokens only; a missing or unparsable one
        // becomes false.
        if (!bool.TryParse(leftSelectedGradeFields.ElementAtOrDefault(0), out var isTakenTheLowestValue))
          isTakenTheLowestValue = false;
        if (!bool.TryParse(leftSelectedGradeFields.ElementAtOrDefault(1), out var isTakenCatalogEntry))
          isTakenCatalogEntry = false;
        reportOptions.IsTakenTheLowestValue = isTakenTheLowestValue;
        reportOptions.IsTakenCatalogEntry = isTakenCatalogEntry;
        // The default-template flag is cleared whenever a field list was found; when none was
        // found, the options are left untouched.
        reportOptions.IsTakenDefaultTemplateEntry = false;
      }
    }
  }
}
