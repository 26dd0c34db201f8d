/*
 * Builds, for one catalog, an in-memory index of leaf codes and export column mappings, and
 * records each filled helper in process-wide dictionaries keyed by catalog key and by XML file
 * path. GetCatalogHelper checks the key registry first, then finds the catalog name in the
 * template headers and builds a helper synchronously. Construction either reuses the catalog of a
 * helper already registered for the same file, or calls Initialize, directly or on a started Task.
 * Initialize loads the file, walks it through FillCatalogHelper and registers the helper. IsReady
 * turns true only after both dictionaries are filled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Standards {
  public class CatalogHelper {
    /// <summary>
    /// Registry of filled helpers keyed by catalog key. Initialize writes to it only after filling,
    /// and GetCatalogHelper reads it first.
    /// </summary>
    public static ConcurrentDictionary<Guid, CatalogHelper> LoadedCatalogs = new ConcurrentDictionary<Guid, CatalogHelper>();
    /// <summary>
    /// Maps the combined catalog file path to its catalog key, so a later construction for the same
    /// file can find the helper in LoadedCatalogs.
    /// </summary>
    public static ConcurrentDictionary<string, Guid> LoadedCatalogsFileName = new ConcurrentDictionary<string, Guid>();
    private bool m_IsReady = false;
    private Catalog m_Catalog;
    private CatalogBase m_CatalogBase;
    /// <summary>
    /// Export mappings keyed by Column_ID. When a column id repeats, the first mapping is kept.
    /// </summary>
    private Dictionary<string, CatalogHelper.MiraculIXMapping> m_MiraculIXMapping = new Dictionary<string, MiraculIXMapping>();
    /// <summary>
    /// Op codes keyed by their upper-cased code. A colliding code is stored under a fresh GUID
    /// string, so it still shows up in OpCodes but GetOpCode cannot reach it.
    /// </summary>
    private Dictionary<string, CatalogHelper.OpCode> m_OpCodes = new Dictionary<string, OpCode>();
    /// <summary>
    /// Guid.Empty until a catalog has been loaded or reused.
    /// </summary>
    public Guid Id => m_Catalog?.Key ?? Guid.Empty;

    /// <summary>
    /// Adds an op code only for leaves: a base code with no extensions becomes one op code. A base
    /// code with two extensions, each with nothing below, yields two op codes and none for the base
    /// code itself. Virtual nodes without children are skipped, except at the third level, where
    /// every extension is added. Nothing below the third level is queried.
    /// </summary>
    private static void FillCatalogHelper(CatalogHelper helper, Catalog cat) {
      foreach (CodeClass cc in cat.CodeClasses(nonVirtual: true, CatalogSortOrder.Default)) {
        foreach (BaseCode bc in cc.BaseCodes(nonVirtual: true, CatalogSortOrder.Default)) {
          CharExt[] charExts = bc.CharExts(CatalogSortOrder.Default, true, cat);
          if (!bc.IsVirtual && charExts.Length == 0)
            helper.AddOpCode(new CatalogHelper.OpCode(cat, cc, bc, bc.MetaCode));
          foreach (CharExt ce1 in charExts) {
            CharExt[] charExt2 = ce1.CharExts(CatalogSortOrder.Default, cat);
            if (!ce1.IsVirtual && charExt2.Length == 0)
              helper.AddOpCode(new CatalogHelper.OpCode(cat, cc, bc, ce1, ce1.MetaCode));
            foreach (CharExt ce2 in charExt2) {
              CharExt[] charExt3 = ce2.CharExts(CatalogSortOrder.Default, cat);
              if (!ce2.IsVirtual && charExt3.Length == 0)
                helper.AddOpCode(new CatalogHelper.OpCode(cat, cc, bc, ce1, ce2, ce2.MetaCode));
              foreach (CharExt ce3 in charExt3)
                helper.AddOpCode(new CatalogHelper.OpCode(cat, cc, bc, ce1, ce2, ce3, ce3.MetaCode));
            }
          }
        }
      }
      // Only columns with a non-empty Export_ID become mappings.
      foreach (CatalogProfile profile in cat.Profiles(CatalogSortOrder.Default)) {
        foreach (Column col in profile.Columns(CatalogSortOrder.Default)) {
          if (col.Export_ID != null && col.Export_ID != "")
            helper.AddMiraculIXMapping(new CatalogHelper.MiraculIXMapping(col));
        }
      }
      // Set last, so IsReady turning true means both the op codes and the mappings are complete.
      helper.IsReady = true;
    }

    public static CatalogHelper GetCatalogHelper(Guid catalogId) {
      CatalogHelper result;
      if (CatalogHelper.LoadedCatalogs.TryGetValue(catalogId, out result))
        return result;

      // Headers may still be loading on another task. Blocking on that task lets the lookup below
      // see the loaded list.
      if (TemplateCatalogProvider.Instance.CatalogHeaders == null) {
        TemplateCatalogProvider.Instance.CatalogHeadersLoadingTask?.Wait();
      }

      // Takes the catalog name of the first header whose CAT_PK matches. When no header matches
      // the name is null and the method returns null.
      var headerFilename = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(catHeader => catHeader.CAT_PK == catalogId)?.CatalogName;
      if (string.IsNullOrEmpty(headerFilename))
        return (CatalogHelper)null;
      
      // Loads synchronously, so Initialize has already run on return. The helper is registered and
      // ready only if the file loaded and its key was not yet registered.
      return new CatalogHelper(headerFilename, TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
    }

    public CatalogHelper(Catalog cat, bool backgroundLoad = true) 
    { }

    public CatalogHelper(string catalogName, string catalogPath, string schemaPath, string memoPath, bool backgroundLoad = true) {
      // Built the same way Initialize builds the registered path, so this cache check matches
      // those entries.
      string fileName = CoreLib.Combine(catalogPath, catalogName, ".xml");
      if (CatalogHelper.LoadedCatalogsFileName.ContainsKey(fileName)) {
        Guid id = CatalogHelper.LoadedCatalogsFileName[fileName];
        // Takes only the Catalog object of the helper registered for this file. This instance is
        // not added to either registry.
        m_Catalog = CatalogHelper.LoadedCatalogs[id].Catalog;
      } else if (backgroundLoad) {
        // The constructor returns before loading finishes, so callers must check IsReady before
        // reading op codes or mappings.
        Task task = new Task((Action)(() => {
          this.Initialize(catalogName, catalogPath, schemaPath, memoPath);
        }));
        task.Start();
      } else
        this.Initialize(catalogName, catalogPath, schemaPath, memoPath);
    }

    /// <summary>
    /// If the file fails to load, this instance stays empty and not ready. If another helper has
    /// already registered the same catalog key, this one stays unfilled and the registered helper
    /// is left unchanged.
    /// </summary>
    private void Initialize(string catalogName, string catalogPath, string schemaPath, string memoPath) {
      m_CatalogBase = new CatalogBase();
      m_CatalogBase.CatalogPath = catalogPath;
      m_CatalogBase.SchemaPath = schemaPath;
      m_CatalogBase.MemoPath = memoPath;
      if (!m_CatalogBase.LoadFromFile(catalogName, true))
        return;
      // Only the first catalog in the loaded file is used.
      m_Catalog = m_CatalogBase.Catalogs().First<Catalog>();
      if (CatalogHelper.LoadedCatalogs.ContainsKey(m_Catalog.Key))
        return;
      string fileName = CoreLib.Combine(catalogPath, catalogName, ".xml");
      CatalogHelper.FillCatalogHelper(this, m_Catalog);
      // Both registries are written only after FillCatalogHelper returns, so any helper found
      // there has been filled.
      CatalogHelper.LoadedCatalogs[m_Catalog.Key] = this;
      CatalogHelper.LoadedCatalogsFileName[fileName] = m_Catalog.Key;
    }

    /// <summary>
    /// Keys are stored upper-cased, so code is upper-cased the same way; a null code is looked up
    /// under the empty string. Returns null when not found.
    /// </summary>
    public CatalogHelper.OpCode GetOpCode(string code) {
      OpCode opCode = (OpCode)null;
      m_OpCodes.TryGetValue((code ?? string.Empty).ToUpperInvariant(), out opCode);
      return opCode;
    }

    public bool IsReady {
      get {
        return this.m_IsReady;
      }
      set {
        this.m_IsReady = value;
      }
    }

    public Catalog Catalog => this.m_Catalog;

    public List<CatalogHelper.MiraculIXMapping> GetMiraculIXMappingAll() => m_MiraculIXMapping.Values.ToList();

    private void AddOpCode(CatalogHelper.OpCode opCode) {
      // A null code is keyed as the empty string, matching how GetOpCode treats a null argument.
      string key = "";
      if (opCode.Code != null)
        key = opCode.Code;
      if (opCode.Code == null)
        key = string.Empty;
      // Example: codes "ab" and "AB" both map to key "AB". The first one added takes that key; the
      // second is stored under a new GUID string.
      if (!this.m_OpCodes.ContainsKey(key.ToUpperInvariant()))
        this.m_OpCodes.Add(key.ToUpperInvariant(), opCode);
      else
        this.m_OpCodes.Add(Guid.NewGuid().ToString(), opCode);
    }

    private void AddMiraculIXMapping(CatalogHelper.MiraculIXMapping mapping) {
      if (this.m_MiraculIXMapping.ContainsKey(mapping.ColumnId))
        return;
      this.m_MiraculIXMapping.Add(mapping.ColumnId, mapping);
    }

    /// <summary>
    /// Yields every stored op code, including those kept under GUID keys.
    /// </summary>
    public IEnumerable<CatalogHelper.OpCode> OpCodes => m_OpCodes.AsEnumerable().Select(kvp => kvp.Value);

    public IEnumerable<CatalogHelper.OpCode> OpCodes_FindAll(
      Predicate<CatalogHelper.OpCode> match) {
      // Filters lazily, so match runs again on each enumeration of the result.
      return m_OpCodes.AsEnumerable().Where(kvp => match(kvp.Value)).Select(kvp => kvp.Value);
    }

    private static readonly Guid _serviceClassId = new Guid("12cd3c9e-e49a-44a8-a562-8f45b56fda8e");
    private static readonly Guid _structuralClassId = new Guid("287e740c-590f-4f40-a332-f1e33803c5a4");
    private Dictionary<CodeTypeFlag, List<CatalogHelper.OpCode>> m_OpCodesPerCodeTypeFlag;
    /// <summary>
    /// Built on first access and then cached. Op codes added after that first access do not appear
    /// in it.
    /// </summary>
    public Dictionary<CodeTypeFlag, List<CatalogHelper.OpCode>> OpCodesPerCodeTypeFlag => getOpCodesPerCodeTypeFlag();

    private Dictionary<CodeTypeFlag, List<CatalogHelper.OpCode>> getOpCodesPerCodeTypeFlag() {
      if (this.m_OpCodesPerCodeTypeFlag != null)
        return this.m_OpCodesPerCodeTypeFlag;
      this.m_OpCodesPerCodeTypeFlag = new Dictionary<CodeTypeFlag, List<CatalogHelper.OpCode>>();
      // Each enum value gets the list of op codes whose flags include it according to HasFlag. An
      // op code carrying flags A and B therefore appears in both the A list and the B list.
      foreach (CodeTypeFlag codeType in Enum.GetValues(typeof (CodeTypeFlag))) {
        List<CatalogHelper.OpCode> opCodes = m_OpCodes.AsEnumerable().Where(kvp => kvp.Value.CodeTypeFlag.HasFlag((Enum)codeType)).Select(kvp => kvp.Value).ToList();
        this.m_OpCodesPerCodeTypeFlag.Add(codeType, opCodes);
      }
      return this.m_OpCodesPerCodeTypeFlag;
    }

    /// <summary>
    /// One leaf code together with the path of catalog nodes that led to it. Its identity fields
    /// come from the deepest non-null level.
    /// </summary>
    public class OpCode {
      private string m_Code = "";
      private Guid m_CodePK = Guid.Empty;
      private string m_Text = "";
      private string m_Description = "";
      private CodeClass m_CC;
      private BaseCode m_BC;
      private CharExt m_CE1;
      private CharExt m_CE2;
      private CharExt m_CE3;
      private string m_metaCode;
      private Param[] m_AllParams;
      private CodeTypeFlag m_CodeTypeFlag;

      public OpCode(
        Catalog catalog,
        CodeClass cc,
        BaseCode bc,
        string metaCode) {
        this.Init(catalog, cc, bc, (CharExt)null, (CharExt)null, (CharExt)null, metaCode);
      }

      public OpCode(
        Catalog catalog,
        CodeClass cc,
        BaseCode bc,
        CharExt ce1,
        string metaCode) {
        this.Init(catalog, cc, bc, ce1, (CharExt)null, (CharExt)null, metaCode);
      }

      public OpCode(
        Catalog catalog,
        CodeClass cc,
        BaseCode bc,
        CharExt ce1,
        CharExt ce2,
        string metaCode) {
        this.Init(catalog, cc, bc, ce1, ce2, (CharExt)null, metaCode);
      }

      public OpCode(
        Catalog catalog,
        CodeClass cc,
        BaseCode bc,
        CharExt ce1,
        CharExt ce2,
        CharExt ce3,
        string metaCode) {
        this.Init(catalog, cc, bc, ce1, ce2, ce3, metaCode);
      }

      /// <summary>
      /// The deepest non-null level supplies Code, CodePK, flags, parameters and description. Text
      /// joins the Item of each level with ", " and drops the base code when it is virtual.
      /// Example: base code "Pipe" with CE1 "Steel" gives "Pipe, Steel"; with a virtual base code
      /// it gives "Steel".
      /// </summary>
      private void Init(
        Catalog catalog,
        CodeClass cc,
        BaseCode bc,
        CharExt ce1,
        CharExt ce2,
        CharExt ce3,
        string metaCode) {
        this.m_CC = cc;
        this.m_BC = bc;
        this.m_CE1 = ce1;
        this.m_CE2 = ce2;
        this.m_CE3 = ce3;
        this.m_metaCode = metaCode;
        if (this.m_CE3 != null) {
          this.m_Code = this.m_CE3.Code;
          this.m_CodePK = this.m_CE3.Key;
          this.m_CodeTypeFlag = (CodeTypeFlag) this.m_CE3.TypeFlags;
          this.m_AllParams = this.m_CE3.Params(catalog);
          this.m_Text = bc.IsVirtual ? string.Format("{0}, {1}, {2}", (object) this.m_CE1.Item, (object) this.m_CE2.Item, (object) this.m_CE3.Item) : string.Format("{0}, {1}, {2}, {3}", (object) this.m_BC.Item, (object) this.m_CE1.Item, (object) this.m_CE2.Item, (object) this.m_CE3.Item);
          this.m_Description = this.m_CE3.Remarks;
        } else if (this.m_CE2 != null) {
          this.m_Code = this.m_CE2.Code;
          this.m_CodePK = this.m_CE2.Key;
          this.m_CodeTypeFlag = (CodeTypeFlag) this.m_CE2.TypeFlags;
          this.m_AllParams = this.m_CE2.Params(catalog);
          this.m_Text = this.m_BC.IsVirtual ? string.Format("{0}, {1}", (object) this.m_CE1.Item, (object) this.m_CE2.Item) : string.Format("{0}, {1}, {2}", (object) this.m_BC.Item, (object) this.m_CE1.Item, (object) this.m_CE2.Item);
          this.m_Description = this.m_CE2.Remarks;
        } else if (this.m_CE1 != null) {
          this.m_Code = this.m_CE1.Code;
          this.m_CodePK = this.m_CE1.Key;
          this.m_CodeTypeFlag = (CodeTypeFlag) this.m_CE1.TypeFlags;
          this.m_AllParams = this.m_CE1.Params(catalog);
          this.m_Text = this.m_BC.IsVirtual ? string.Format("{0}", (object) this.m_CE1.Item) : string.Format("{0}, {1}", (object) this.m_BC.Item, (object) this.m_CE1.Item);
          this.m_Description = this.m_CE1.Remarks;
        } else {
          // With no extensions and a null or virtual base code, the op code keeps an empty code,
          // Guid.Empty and null parameters.
          if (this.m_BC == null || this.m_BC.IsVirtual)
            return;
          this.m_Code = this.m_BC.Code;
          this.m_CodePK = this.m_BC.Key;
          this.m_CodeTypeFlag = (CodeTypeFlag) this.m_BC.TypeFlags;
          this.m_AllParams = this.m_BC.Params(catalog);
          this.m_Text = string.Format("{0}", (object) this.m_BC.Item);
          this.m_Description = this.m_BC.Remarks;
        }
      }

      public string Code => this.m_Code;

      public Guid CodePK => this.m_CodePK;

      public string Text => this.m_Text;

      public string Description => this.m_Description;

      public CodeClass CC => this.m_CC;

      public BaseCode BC => this.m_BC;

      public CharExt CE1 => this.m_CE1;

      public CharExt CE2 => this.m_CE2;

      public CharExt CE3 => this.m_CE3;

      public string MetaCode => this.m_metaCode;

      public Param[] Parameters => this.m_AllParams;

      public CodeTypeFlag CodeTypeFlag => this.m_CodeTypeFlag;
    }

    public class MiraculIXMapping {
      private Column m_Col;
      private Guid m_ColPK;
      private string m_Name = "";
      private string m_Scope = "";
      private string m_ColumnId = "";

      public MiraculIXMapping(Column col) {
        this.m_Col = col;
        this.m_Name = col.Export_ID;
        // An Export_ID of "S;N" gives Scope "S" and Name "N". Any other part count, such as "A" or
        // "A;B;C", keeps the whole string as Name and leaves Scope empty.
        string[] strArray = this.m_Name.Split(';');
        if (strArray.Length == 2) {
          this.m_Scope = strArray[0];
          this.m_Name = strArray[1];
        }
        this.m_ColumnId = col.Column_ID;
        this.m_ColPK = col.Key;
      }

      public Column MappingColumn => this.m_Col;

      public string Name => this.m_Name;

      public string Scope => this.m_Scope;

      public string ColumnId => this.m_ColumnId;

      public Guid ColPK => this.m_ColPK;
    }
  }
}
