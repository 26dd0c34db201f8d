/*
 * Declares the state of a Windows Forms user control whose members are spread across partial class
 * files: integer and string constants, lists of AdvancedItem values, flags, the DataRow currently
 * picked at each level, database and configuration references, callbacks, and the child controls
 * laid out in tabs and splitters. No logic appears here beyond plain accessors. Every non-constant
 * field starts at its type's default, so reference fields are null and flags false until other
 * code assigns them. The two public list properties return the stored list reference itself, so
 * callers and this control share and mutate one list rather than copies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.XML;
using TORLATIX.ValvaRia.UI;
using TORLATIX.Data;
using TORLATIX.Core;

using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
	public partial class ObservationCatalogEditor : System.Windows.Forms.UserControl
	{
    /// <summary>
    /// Holds the type's full name as a literal string, so a rename of the class or namespace leaves
    /// this value unchanged unless it is edited by hand.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.ObservationCatalogEditor";
    /// <summary>
    /// Each const int is substituted at its use sites when compiled. Values repeat across prefixes:
    /// 8 appears as CAT_STYLE and RAT_PART, 9 as BC_TYPEFLAGS and RAT_GRADE, 10 under four names
    /// and 11 under two. A bare number therefore does not tell which group a use belongs to, and
    /// only the name does.
    /// </summary>
    private const int CAT_STYLE = 8;
    private const int CAT_UPDATED = 13;
    private const int CAT_VERSION = 14;		
    private const int PARAM_TYPEFLAGS = 10;
    private const int PX_COLUMN_ID = 21;
    private const int PX_LISTCLASS_ID = 22;    
    private const int PX_TYPEFLAGS = 24;
    private const int BC_TYPEFLAGS = 9;    
    private const int BC_CONSTRUCTION = 10;
    private const int CE_TYPEFLAGS = 10;
    private const int CE_CONSTRUCTION = 11;    
    /// <summary>
    /// LIST_PARAM_ID, COL_DAT, COL_REF_DAT and COL_LISTCLASS_REF each have a value no other
    /// constant here shares. This makes them the only ones in this block that can be told apart by
    /// value alone.
    /// </summary>
    private const int LIST_PARAM_ID = 17;    
    private const int COL_DAT = 3;    
    private const int COL_REF_DAT = 26;
    private const int COL_LISTCLASS_REF = 25;    
    private const int RAT_REF_ID = 4;
    private const int RAT_CODE_MASK = 6;
    private const int RAT_CODE_EXT = 7;
    private const int RAT_PART = 8;
    private const int RAT_GRADE = 9;
    private const int RAT_SCORE = 10;    
    private const int RAT_CONSTRUCTION = 11;    
    private const int RAT_OPERATOR = 12;        

    #region member vars

    #region public properties

    /// <summary>
    /// Catalog columns container get.
    /// </summary>
    public List<CatalogColumn> CatalogCols { get { return m_catalogCols; } }
		
    /// <summary>
    /// Profile extension container get.
    /// </summary>
		public List<CatalogColumn> ProfileXCols { get { return m_profileXCols; } }

    #endregion    

    #region event delegates

    /// <summary>
    /// Update event.
    /// </summary>
    public event BaseCatalogEditor_OnDirty OnDirty;    
    #endregion

    #region mask variables
    /// <summary>
    /// These lists have no initializer and are null until assigned. Code that enumerates or indexes
    /// them before that point gets a NullReferenceException.
    /// </summary>
    private List<AdvancedItem> m_maskParamTypeFlag;
    private List<AdvancedItem> m_listDAT;
    private List<AdvancedItem> m_listListClass;
    private List<AdvancedItem> m_listListClassID;
    private List<AdvancedItem> m_listColumnID;
    private List<AdvancedItem> m_maskCodeTypeFlag;
    private List<AdvancedItem> m_listParamID;
    
    #endregion

    #region rowchanged and synchronisation rest
    /// <summary>
    /// Maps one Guid to another and is null until created. Once created, Dictionary.Add throws on a
    /// key already present, while the indexer setter overwrites it, so the choice of call decides
    /// how a repeated key behaves.
    /// </summary>
    private Dictionary<Guid, Guid> m_keyReplacement;
    /// <summary>
    /// These three flags default to false, so any behaviour they switch on stays off until code
    /// sets them.
    /// </summary>
    private bool m_deleteDisabled;
    private bool m_deleteNewItems;
    private bool m_deleteImmediately;

    /// <summary>
    /// Four more flags, all false at construction. Until assigned, a reader sees the same value
    /// whether the option was turned off on purpose or never configured.
    /// </summary>
    private bool m_loggingDisabled;
    private bool m_viewLogShowAll;
    private bool m_viewTrashShowAll;
    private bool m_viewDeletedShow;

    #endregion

		#region registry workaround variables
		/// <summary>
		/// Integer sizes and a counter that start at 0. A zero here cannot be told apart from
		/// "never set", so code restoring a layout from these values must treat 0 with care.
		/// </summary>
		private int m_editorProfileSize;
		private int m_editorObsSize;
		private int m_editorRatSize;
    private int m_copyErrCounter;
    private int m_editorRehabSize;
    #endregion

    #region boundary data rows
    /// <summary>
    /// Each DataRow field holds one row reference or null, and null is the starting state. Code
    /// that reads a column through one of these must check for null first. The reference also
    /// outlives the row's removal from its table unless it is cleared.
    /// </summary>
    private DataRow m_currentCatalog;
		/// <summary>
		/// A long that starts at 0, unlike the DataRow fields around it, which start as null
		/// references.
		/// </summary>
		private long m_currentStyle;

    private DataRow m_currentCodeClass;
    private DataRow m_currentBaseCode;
    private DataRow m_currentCharExt1;
    private DataRow m_currentCharExt2;

		private DataRow m_currentProfile;	

		private DataRow m_currentListClass;
		private DataRow m_currentDAT;
		private DataRow m_currentColumn;
    private DataRow m_currentColumnLC;
    
    private DataRow m_currentScoreClass;
		
    private DataRow m_currentMethodGroup;
    private DataRow m_currentMethod;
    private DataRow m_currentSingleMethod;
    #endregion

    #region catalog mgr
    /// <summary>
    /// References to the system database and program configuration, null until assigned. The user
    /// and workstation names are plain strings that also start as null rather than empty.
    /// </summary>
    private SystemDatabase m_systemDatabase;

    private ProgramConfig m_programConfig;
    private string m_userName;
    private string m_workstationName;

    private CatalogBase m_catalogBase;
    private ConnectionInfo m_defaultCatatalogInfo;
    private ConnectionInfo m_loadedCatalogInfo;

    /// <summary>
    /// Starts false and is set apart from m_catalogBase, so both must be kept consistent by
    /// whatever code loads or unloads a catalog.
    /// </summary>
    private bool m_catalogLoaded;

    /// <summary>
    /// Delegate fields that are null until a handler is stored. Invoking a null delegate throws a
    /// NullReferenceException, so each call site needs a null check.
    /// </summary>
    private ObservationCatalogEditor_OnUpdateProgress m_onUpdateProgress;
    private ObservationCatalogEditor_OnLoadedStatus m_onLoadedStatus;
    private BaseCatalogEditor_OnError m_onError;
    #endregion

    #region meta mgr    
    /// <summary>
    /// The meta base and its two ConnectionInfo values follow the same pattern as the catalog group
    /// above, with m_metaLoaded as its separate flag.
    /// </summary>
    private MetaBase m_metaBase;

    private ConnectionInfo m_globalMetaInfo;
    private ConnectionInfo m_loadedMetaInfo;

    private bool m_metaLoaded;
    
    #endregion

    /// <summary>
    /// Null until assigned, so writing through it first requires a check or an assignment.
    /// </summary>
    private TextWriter m_textWriter;
    /// <summary>
    /// A Nullable&lt;Guid&gt; starts with HasValue false. This is a different state from holding
    /// Guid.Empty, and callers must test HasValue before reading Value, which throws
    /// InvalidOperationException when empty.
    /// </summary>
    private Nullable<Guid> m_catalogReplacement;
    #endregion    

    #region control declarations
    /// <summary>
    /// Child control fields are null until constructed and added to the control tree. Touching any
    /// of them earlier throws.
    /// </summary>
    private System.Windows.Forms.TabControl tabMain;
    private System.Windows.Forms.TabPage tabMainCatalog;
    private System.Windows.Forms.TabPage tabMainProfile;
    private System.Windows.Forms.TabPage tabMainObservation;
    private System.Windows.Forms.TabPage tabMainScoring;
    private System.Windows.Forms.TabPage tabMainRehabilitation;
    private System.Windows.Forms.TabControl tabProfile1;

    private TORLATIX.Core.UI.AdvancedSplitter splitObservation;
    private BaseCatalogEditor editorObsExt2;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorObsExt1;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorObsBC;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorObsClass;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorObsParam;
    private System.Windows.Forms.TabControl tabCatalog;
    private System.Windows.Forms.TabPage tabCatalogParam;
    private System.Windows.Forms.TabPage tabCatalogCodeType;
    private TORLATIX.Core.UI.AdvancedSplitter splitCatalog;
    private CatalogEditor editorCatalog;
    private System.Windows.Forms.TabPage tabCatalogGeneral;
    private TORLATIX.Core.UI.AdvancedSplitter splitParameter;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorParameter;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorParamType;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorCodeType;
    private TORLATIX.Core.UI.AdvancedSplitter splitProfile;
    private System.Windows.Forms.TabPage tabProfileGeneral;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorProfile;
    private System.Windows.Forms.TabControl tabProfile2;
    private System.Windows.Forms.TabPage tabProfileList;
    private System.Windows.Forms.TabPage tabProfileColumn;
    private TORLATIX.Core.UI.AdvancedSplitter splitProfileList;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorListClass;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorListItem;
    private System.Windows.Forms.Panel panelInfo3;
    private TORLATIX.Core.UI.AdvancedSplitter splitProfileColumn;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorColumn;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorDAT;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorColumnList;
    private TORLATIX.Core.UI.AdvancedSplitter splitScoring;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorScoringClass;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorRating;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorRatObj;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorRatOvr;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorRatParam;
    private System.Windows.Forms.Panel panelInfo2;
    private System.Windows.Forms.Panel panelInfo1;
    private System.Windows.Forms.TextBox textSchemaVersion;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox textSchemaFileName;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textFileName;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textSchemaMemo;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox textSchemaDate;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox textNoOfProfiles;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox textNoOfCatalogs;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox textNoOfParameters;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TextBox textNoOfColumns;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox textNoOfListClasses;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox textNoOfExtensions;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox textNoOfBaseCodes;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox textNoOfCodeClasses;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox textNoOfRatings;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private TORLATIX.ValvaRia.UI.AdvancedUltraGrid ultraGridLog;
    private System.Windows.Forms.TabPage tabPage2;
    private TORLATIX.ValvaRia.UI.AdvancedUltraGrid ultraGridTrash;
    private System.Windows.Forms.ContextMenuStrip contextMenu;
    private System.Windows.Forms.ToolStripMenuItem contextMenuDelete;
    private System.Windows.Forms.ToolStripMenuItem contextMenuUndo;
    private System.Windows.Forms.TextBox textNoOfDeletedItems;
    private System.Windows.Forms.Label label15;

    /// <summary>
    /// Container for components that need disposal alongside this control. It stays null until
    /// created.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private TORLATIX.Core.UI.AdvancedSplitter splittRehabilitation;
    private TORLATIX.Core.UI.AdvancedSplitter splittMethod;
    private BaseCatalogEditor editorMethodGroup;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorMethod;
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorDefect;    
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorSingleMethod;    
    private TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor editorCostPos;
    private ToolStripMenuItem m_removeScoreClassMenuItem;
    #endregion

    /// <summary>
    /// Reads and writes the backing bool directly, with no validation and no event raised on
    /// change.
    /// </summary>
    public bool LoadFromXML {
      get { return m_loadFromXML; }
      set { m_loadFromXML = value; }
    }
    private bool m_loadFromXML;
    /// <summary>
    /// Defaults to false, and no accessor for it is declared alongside LoadFromXML.
    /// </summary>
    private bool m_loadEnforceConstraints;

  }
}
