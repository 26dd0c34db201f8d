/*
 * Holds the declarations for the rehab catalog editor control: integer column positions for the
 * rehabilitation, reserved, method group and single method tables, plus the editor's state fields,
 * callbacks and a few properties. Templates lazily gathers four column lists into one dictionary,
 * keyed by the same table names that head the constant groups, so callers can look up a column
 * list by table kind. The other properties hand out their fields directly, with no copy.
 */
#region NameSpaces

using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.XML;
using TORLATIX.ValvaRia.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CONTENT_EDITORS;

#endregion

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
	public partial class RehabCatalogEditor : UserControl
	{

		#region Constants

		const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.RehabCatalogEditor";

		//REHABILITATION
		private const int CAT_COUNTRY = 4;
		/// <summary>
		/// The numbering has gaps (nothing between style at 8 and updated at 11), so only the
		/// listed positions have named constants.
		/// </summary>
		private const int CAT_LANGUAGE = 5;
		private const int CAT_BASE_TYPE = 6;
		private const int CAT_CUST_TYPE = 7;
		private const int CAT_STYLE = 8;
		private const int CAT_UPDATED = 11;
		private const int CAT_VERSION = 12;
		private const int CAT_MEMO = 13;
		private const int CAT_CURRENCY = 14;
		private const int CAT_LENGTHUNIT = 15;

		//RESERVED
		private const int RA_TYPE_FLAGS = 2;
		private const int RA_TABLE_DIR = 8;
		private const int RA_FIELD = 9;
		private const int RA_LENGTH = 13;

		//METHODGROUP
		private const int MG_KEY = 3;
		/// <summary>
		/// Method group and single method share only the key and type positions (3 and 4). Every
		/// other position differs, for example eval group is 6 here but 5 for single methods, so
		/// constants from one group must not be used for the other table.
		/// </summary>
		private const int MG_TYPE = 4;
		private const int MG_EVAL_GROUP = 6;
		private const int MG_DEFECT_GROUP = 7;
		private const int MG_TEXT1 = 9;
		private const int MG_TEXT2 = 10;
		private const int MG_TEXT3 = 11;
		private const int MG_LEVEL = 12;
		private const int MG_STANDARD = 13;
		private const int MG_SYMBOL = 15;
		private const int MG_MEMO = 16;

		//SINGLEMETHOD
		private const int SM_KEY = 3;
		private const int SM_TYPE = 4;
		private const int SM_EVAL_GROUP = 5;
		private const int SM_DEFECT_GROUP = 6;
		private const int SM_STANDARD = 8;
		private const int SM_WORKPROC = 9;
		private const int SM_TEXT1 = 12;
		private const int SM_TEXT2 = 13;
		private const int SM_TEXT3 = 14;
		private const int SM_UNIT = 20;
		private const int SM_PRICE1 = 21;
		private const int SM_PRICE2 = 22;
		private const int SM_PRICE3 = 23;
		private const int SM_LENGTH_TYPE = 27;
		private const int SM_LENGTH_UNIT = 29;
		private const int SM_SYMBOL = 35;
		private const int SM_MEMO = 44;

		private const int IS_TPL = 4096;

		#endregion

		#region Variables

		private bool m_disposed;

		/// <summary>
		/// Cache that Templates fills on its first read. It stays null until then.
		/// </summary>
		private Dictionary<string, List<CatalogColumn>> m_templates;

		private List<AdvancedItem> m_listEvalGroup; //METHOD GROUP
		private List<AdvancedItem> m_listDefectGroup;   //METHOD GROUP
		private List<AdvancedItem> m_listStandard;  //METHOD GROUP



		bool TREE_HIDE_BUTTON;

		bool m_deleteDisabled;
		bool m_deleteNewItems;
		bool m_deleteImmediately;
		bool m_loggingDisabled;

		bool m_viewLogShowAll;
		bool m_viewTrashShowAll;
		bool m_viewDeletedShow;
		bool m_viewSwitchMainTab;


		bool m_opCodeComboInitialized;
		bool m_methodGroupInitialized;
		bool m_singleMethodInitialized;

		int m_loadedFrom;

		DataRow m_currentCopyBuffer;


		bool m_loadEnforceConstraints;

		DataRow m_currentCatalog;
		long m_currentStyle;
		DataRow m_currentMethodGroup;
		DataRow m_currentSingleMethod;

		bool m_onAttributeView;
		bool m_updateMethodAttributes;

		Dictionary<string, Guid> m_ozList;
		Guid? m_loadedOpCodeCatalog;

		bool m_onManualFilter;
		int m_waitForAction;

		ConnectionInfo m_defaultCatatalogInfo;
		MetaBase m_catalogBase;
		ConnectionInfo m_loadedCatalogInfo;
		bool m_catalogLoaded;
		ConnectionInfo m_altMetaDirInfo;

		RehabCatalogEditor_OnUpdateProgress m_onUpdateProgress;
		RehabCatalogEditor_OnLoadedStatus m_onLoadedStatus;
		BaseCatalogEditor_OnError m_onError;

		#endregion

		#region Controls


		#endregion

		#region Events

		public event BaseCatalogEditor_OnDirty OnDirty;

		#endregion

		#region Properties

		SystemDatabase m_systemDatabase;

		ProgramConfig m_programConfig;

		string m_userName;

		string m_workstationName;

		public Dictionary<string, List<CatalogColumn>> Templates
		{
			get
			{
				// Built only on the first access. The dictionary keeps the list references current
				// at that moment, so a later reassignment of m_catalogCols or the other list
				// fields does not show up here. The four keys are distinct literals, so Add never
				// meets a duplicate.
				if (m_templates == null)
				{
					m_templates = new Dictionary<string, List<CatalogColumn>>();
					m_templates.Add("REHABILITATION", m_catalogCols);
					m_templates.Add("METHODGROUP", m_methodGroupCols);
					m_templates.Add("SINGLEMETHOD", m_singleMethodCols);
					m_templates.Add("ATTRIBUTE", m_attributeMatCols);
				}
				return m_templates;
			}
		}

		public List<CatalogColumn> CatalogCols
		{
			// Gives out the same list instance that Templates stores under REHABILITATION, as long
			// as m_catalogCols has not been reassigned since then, so changes made through either
			// are seen by both.
			get { return m_catalogCols; }
		}

		public List<AdvancedItem> ListLengthUnit
		{
			get { return m_listLengthUnit; }
		}

		public int LoadedFrom
		{
			get { return m_loadedFrom; }
			// Stored as given, with no range check.
			set { m_loadedFrom = value; }
		}

		#endregion
	}
}
