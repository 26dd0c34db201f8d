/*
 * Runs a single shared instance that lazily reads a table-of-contents XML file in
 * TemplateDirectory into a flat list with one entry per template-to-catalog assignment, and
 * answers queries by catalog or template id. Template contents are parsed on demand from a
 * project-local override, a user custom file or the standard file, in that order of precedence.
 * The parsed result is cached on the list entry, and a dictionary maps template ids to entries
 * already resolved. Language templates are read from "<language>.xml" and cached by language
 * string. The static TemplateDirectory and CatalogDirectory fields must be set before first use,
 * and the obsolete static methods forward to Instance, ignoring their trailing object argument.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;

namespace TORLATIX.ValvaRia.Template
{
  /// <summary>
  ///   Provides the list of available templates.
  /// </summary>
  public class TemplateCatalogProvider
  {
    public static TemplateCatalogProvider Instance { get; } = new TemplateCatalogProvider();

    /// <summary>
    /// Must name an existing directory before TemplateFiles is first read, otherwise
    /// InitializeReadToc throws; GetWCTemplate(string) also reads language files from it.
    /// </summary>
    public static string TemplateDirectory;
    /// <summary>
    /// LoadCatalogHeadersAsync checks this directory; if it does not exist, the headers become an
    /// empty list.
    /// </summary>
    public static string CatalogDirectory;

    /// <summary>
    /// Null until first read; a template assigned to three catalogs appears here as three entries
    /// sharing the same TemplateId.
    /// </summary>
    private List<AssignedTemplateCatalog> _templateFiles;

    private List<CatalogHeader> _catalogHeaders;

    /// <summary>
    /// Kept so callers can poll or await the read that LoadCatalogHeadersAsync started.
    /// </summary>
    private Task<List<CatalogHeader>> _readingCatalogHeadersTask;

    private string _projectLocalTemplatePath;

    /// <summary>
    /// Holds list entries, not templates: the parsed WCTemplate lives in the entry's
    /// CachedInstance, so it can be reparsed when the chosen source changes.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, AssignedTemplateCatalog> _cachedTemplates = new ConcurrentDictionary<Guid, AssignedTemplateCatalog>();
    /// <summary>
    /// Keyed by the language string exactly as passed, so "de" and "DE" are cached separately.
    /// </summary>
    private readonly ConcurrentDictionary<string, WCTemplate> _cachedCountryTemplates = new ConcurrentDictionary<string, WCTemplate>();

    private readonly object _syncObject = new object();

    public List<AssignedTemplateCatalog> TemplateFiles
    {
      get
      {
        // Double-checked locking: the outer test avoids taking the lock once the list is loaded,
        // and the inner one stops two threads from both parsing the file; if InitializeReadToc
        // throws, the field stays null and the next access retries.
        if (_templateFiles == null)
        {
          lock (_syncObject)
          {
            if (_templateFiles == null)
            {
              InitializeReadToc();
            }
          }
        }

        return _templateFiles;
      }
    }

    /// <summary>
    /// True only while the task status is exactly Running; false before any load, when the
    /// directory is missing, and after completion or failure.
    /// </summary>
    public bool CatalogHeadersAreLoading => _readingCatalogHeadersTask?.Status == TaskStatus.Running;

    public Task<List<CatalogHeader>> CatalogHeadersLoadingTask => _readingCatalogHeadersTask;

    /// <summary>
    /// Null until LoadCatalogHeadersAsync has run.
    /// </summary>
    public List<CatalogHeader> CatalogHeaders => _catalogHeaders;

    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static List<AssignedTemplateCatalog> GetEntriesForACatalog(Guid catPk, bool excludeRestrictedUseItems = false, object c = null)
      => Instance.GetEntriesForACatalog(catPk, excludeRestrictedUseItems);

    public List<AssignedTemplateCatalog> GetEntriesForACatalog(Guid catPk, bool excludeRestrictedUseItems = false)
    {
      // Get the templates for the passed catalog identifier
      var retVal = catPk == Guid.Empty
        ? TemplateFiles.ToList()
        : TemplateFiles.Where(t => t.CatalogId == catPk).ToList();

      // The filter runs on the catalog subset, so the two filters combine.
      if (excludeRestrictedUseItems)
      {
        retVal = retVal.Where(o => !o.RestrictedUse).ToList();
      }

      // Entries without an OrdinalIndex attribute were given 999, so they sort after explicitly
      // indexed ones; ties keep their file order.
      retVal = retVal.OrderBy(t => t.CatalogOrdinalIndex).ToList();

      return retVal;
    }

    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static List<AssignedTemplateCatalog> GetEntriesForATemplate(Guid tplPk, object c = null)
      => Instance.GetEntriesForATemplate(tplPk);

    /// <summary>
    /// Guid.Empty returns every entry; otherwise the result holds one entry per catalog the
    /// template is assigned to.
    /// </summary>
    public List<AssignedTemplateCatalog> GetEntriesForATemplate(Guid tplPk)
    {
      if (tplPk == Guid.Empty)
      {
        return TemplateFiles.OrderBy(t => t.CatalogOrdinalIndex).ToList();
      }

      var retVal = TemplateFiles.Where(t => t.TemplateId == tplPk);

      return retVal.OrderBy(t => t.CatalogOrdinalIndex).ToList();
    }

    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static async Task<bool> LoadCatalogHeadersAsync(object c = null) => await Instance.LoadCatalogHeadersAsync();

    public async Task<bool> LoadCatalogHeadersAsync()
    {
      if (!Directory.Exists(CatalogDirectory))
      {
        _catalogHeaders = new List<CatalogHeader>(0);
        return false;
      }

      // The task is stored before awaiting so CatalogHeadersAreLoading and
      // CatalogHeadersLoadingTask reflect the read while it runs.
      _readingCatalogHeadersTask = CatalogHeader.RunReadCatalogHeadersTask();

      _catalogHeaders = await _readingCatalogHeadersTask;
      return true;
    }

    // Obsolete
    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static WCTemplate GetWCTemplate(Guid templatePk) => Instance.GetWCTemplate(templatePk, null);

    // Obsolete
    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static WCTemplate GetWCTemplate(Guid templatePk, Stream templateStream = null, object c = null) => Instance.GetWCTemplate(templatePk, templateStream);

    public WCTemplate GetWCTemplate(Guid templatePk, Stream templateStream = null)
    {
      // On a cache hit, templateStream is ignored and the entry's cached instance is reused unless
      // the selected source type has changed.
      if (_cachedTemplates.TryGetValue(templatePk, out var catalog))
      {
        return LoadWCTemplate(catalog);
      }

      // With several assignments of the same template, the first entry in file order is the one
      // used and cached.
      var file = TemplateFiles.FirstOrDefault(t => t.TemplateId == templatePk);

      if (file == null)
      {
        return null;
      }

      // Parsing runs before caching, so a template that fails to parse is never added to the
      // dictionary.
      var retVal = LoadWCTemplate(file, templateStream);

      // TryAdd keeps whichever entry another thread added first.
      _cachedTemplates.TryAdd(templatePk, file);

      return retVal;
    }

    private WCTemplate LoadWCTemplate(AssignedTemplateCatalog templateFile, Stream templateStream = null)
    {
      string templateFilename;

      TemplateType templateType;

      // Precedence is project-local, then user custom, then the standard XmlFile from the table of
      // contents.
      if (templateFile.HasUserCustomTemplateFile(_projectLocalTemplatePath))
      {
        templateFilename = templateFile.GetCustomTemplateFilename(_projectLocalTemplatePath);
        templateType = TemplateType.ProjectLocal;
      }
      else if (templateFile.HasUserCustomTemplateFile())
      {
        templateFilename = templateFile.GetCustomTemplateFileName();
        templateType = TemplateType.Custom;

      }
      else
      {
        templateFilename = templateFile.XmlFile;
        templateType = TemplateType.Standard;
      }

      // Reparses when nothing is cached or the selected source differs from the one recorded, e.g.
      // a Standard instance is replaced after a project path is registered that holds an override;
      // a supplied stream replaces the file read, but the type is still taken from the file
      // checks.
      if ((templateFile.CachedInstance == null) || (templateFile.TemplateType != templateType))
      {
        templateFile.CachedInstance = templateStream != null ? WCTemplate.Create(templateStream) : WCTemplate.ReadFromXml(templateFilename);
        templateFile.TemplateType = templateType;
      }

      return templateFile.CachedInstance;
    }

    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static WCTemplate GetWCTemplate(string language, object c = null) => Instance.GetWCTemplate(language);

    public WCTemplate GetWCTemplate(string language)
    {
      if (_cachedCountryTemplates.TryGetValue(language, out var countryTemplate))
      {
        return countryTemplate;
      }

      var templateFilePath = Path.Combine(TemplateDirectory, language + ".xml");

      // A missing file is not cached, so later calls check the disk again.
      if (!File.Exists(templateFilePath))
      {
        return null;
      }

      var templateFile = WCTemplate.ReadFromXml(templateFilePath);

      // GetOrAdd returns the instance of any thread that stored one first, so concurrent callers
      // end up with the same object.
      return _cachedCountryTemplates.GetOrAdd(language, templateFile); //adding to cache
    }

    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static string GetTemplateFilePath(Guid templatePk, object c = null) => Instance.GetTemplateFilePath(templatePk);

    /// <summary>
    /// Returns the standard file path even when GetWCTemplate would load a custom or project-local
    /// file instead.
    /// </summary>
    public string GetTemplateFilePath(Guid templatePk)
    {
      var file = TemplateFiles.FirstOrDefault(t => t.TemplateId == templatePk);
      return file?.XmlFile;
    }

    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static TemplateType GetTemplateType(Guid templatePk, object c = null) => Instance.GetTemplateType(templatePk);

    public TemplateType GetTemplateType(Guid templatePk)
    {
      if (_cachedTemplates.TryGetValue(templatePk, out var t))
      {
        // Uses the type stored on the entry, which LoadWCTemplate updates each time it selects a
        // source.
        return t?.TemplateType ?? TemplateType.Unknown;
      }

      return TemplateFiles.FirstOrDefault(x => x.TemplateId == templatePk)?.TemplateType ?? TemplateType.Unknown;
    }

    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static void RegisterLocalProjectPath(string path, object c = null) => Instance.RegisterLocalProjectPath(path);

    public void RegisterLocalProjectPath(string path)
    {
      // A relative path is ignored and any earlier registered path is kept.
      if (Path.IsPathRooted(path))
      {
        _projectLocalTemplatePath = path;
      }
    }

    [Obsolete("Use instance instead"), EditorBrowsable(EditorBrowsableState.Never)]
    public static void ClearLocalProjectPath(object c = null) => Instance.ClearLocalProjectPath();

    public void ClearLocalProjectPath()
    {
      _projectLocalTemplatePath = null;
    }

    private void InitializeReadToc()
    {
      if (!Directory.Exists(TemplateDirectory))
      {
        // Raised from inside the TemplateFiles getter, so any query method can throw it.
        throw new Exception("Invalid template path");
      }

      var indexFile = Path.Combine(TemplateDirectory, "WCTemplate.toc");
      if (!File.Exists(indexFile))
      {
        // A missing table of contents is treated as having no templates rather than as an error.
        _templateFiles = new List<AssignedTemplateCatalog>(0);
        return;
      }

      var tocDoc = new XmlDocument();
      tocDoc.Load(indexFile);

      var templFiles = new List<AssignedTemplateCatalog>();

      foreach (XmlElement itemTpl in tocDoc.DocumentElement.GetElementsByTagName("IdNameRelation"))
      {
        // Searches all descendants, so each AssignedCatalog under a relation yields one entry
        // carrying that relation's template attributes.
        var catalogs = itemTpl.GetElementsByTagName("AssignedCatalog").Cast<XmlElement>();

        // A missing or unparsable value leaves restrictedUse false.
        bool.TryParse(itemTpl.GetAttribute("RestrictedUse"), out bool restrictedUse);

        // Key "A", Version "2" and SystemOfUnits "SI" give the title "A (v2, SI)"; Guid.Parse and
        // int.Parse throw on malformed ids or indexes, which aborts the whole load.
        templFiles.AddRange(catalogs.Select(t => new AssignedTemplateCatalog()
        {
          XmlFile = Path.Combine(TemplateDirectory, itemTpl.GetAttribute("FileXml")),
          TemplateId = Guid.Parse(itemTpl.GetAttribute("TemplateId")),
          TemplateKey = itemTpl.GetAttribute("Key"),
          TemplateDescription = itemTpl.GetAttribute("Description"),
          TemplateTitle = $"{itemTpl.GetAttribute("Key")} (v{itemTpl.GetAttribute("Version")}, {itemTpl.GetAttribute("SystemOfUnits")})",
          TemplateSystemOfUnits = itemTpl.GetAttribute("SystemOfUnits"),
          RestrictedUse = restrictedUse,
          CatalogId = Guid.Parse(t.GetAttribute("CatalogId")),
          CatalogOrdinalIndex = string.IsNullOrEmpty(t.GetAttribute("OrdinalIndex")) ? 999 : int.Parse(t.GetAttribute("OrdinalIndex")),
          Country = t.GetAttribute("Country"),
          Language = t.GetAttribute("Language"),
          BaseType = t.GetAttribute("BaseType"),
          CustomType = t.GetAttribute("CustomType")
        }));
      }
      // Assigned only after every element has parsed, so readers never see a partly built list.
      _templateFiles = templFiles;
    }
  }
}
