/*
 * Lets the user pick existing parameters from a grid and turns each picked row into a new list of
 * catalog column values for the caller. The caller sets ParameterTable, ParameterColumns and
 * CurrentCatalog, then calls ShowDialog, which builds the grid from the fixed list m_paramCols and
 * binds it to ParameterTable. On OK, each selected row fills a working list taken from
 * ParameterColumns. Columns with the PARAM_ prefix take the row's cell values, the others are
 * computed from their Default expressions, and the type flags then set extra PX_ columns. The
 * caller reads the result from NewParameters, which Cancel sets to null.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.UI
{
    public partial class CatalogEditorAddParameter : BaseDialog
    {
        #region UI-methods

        public CatalogEditorAddParameter()
            : base()
        {
            InitializeComponent();
            InitializeResources();
            Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Add Parameter");
        }

        /// <summary>
        /// Passes the caller's title to the base class and, unlike the parameterless constructor,
        /// does not overwrite Title with the translated text.
        /// </summary>
        public CatalogEditorAddParameter(string title)
            : base(title)
        {
            InitializeComponent();
            InitializeResources();
        }


        /// <summary>
        /// Stores the modes and config, then builds and binds the grid before showing the dialog
        /// modally. ParameterTable must be set first, since its Rows are read here. Layout stays
        /// suspended while columns are created and the table is bound, and is resumed before
        /// sorting and selection are applied.
        /// </summary>
        public override System.Windows.Forms.DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            this.m_showMode = showMode;
            this.m_presetMode = presetMode;
            this.m_config = config;
            this.ultraGrid.ColumnPrefixes = new string[] { "PARAM_" };
            this.ultraGrid.SuspendLayout();
            this.ultraGrid.MakeSimpleGrid();

            // use columns
            this.ultraGrid.CreateColumns(m_paramCols);
            this.ultraGrid.DataSource = ParameterTable;
            this.ultraGrid.ResumeLayout();
            this.ultraGrid.Sort = "PARAM_Placeholder";
            this.ultraGrid.SelectType = SelectType.Extended;
            // Preselects the first row after Sort is assigned, so OK works without a click; the
            // count check keeps an empty table from indexing Rows[0].
            if (ParameterTable.Rows.Count > 0)
            {
                ultraGrid.Rows[0].Selected = true;
            }

            return base.ShowDialog();
        }




        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }

        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds NewParameters on every OK, so with no row selected the caller gets an empty
        /// list rather than null, which only Cancel produces. Each selected row adds one list of
        /// its own.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            m_newParameters = new List<List<CatalogColumn>>();

            if (this.ultraGrid.Selected.Rows.Count > 0)
            {
                foreach (var selRow in this.ultraGrid.Selected.Rows)
                {
                    // A fresh Clone() of ParameterColumns is taken for each row as the working
                    // list that is filled below and added to the result.
                    List<CatalogColumn> newCols = ParameterColumns.Clone();
                    foreach (var newCol in newCols)
                    {
                        // PARAM_ columns take the value of the grid cell with the same name in the
                        // selected row.
                        if (newCol.Name.StartsWith("PARAM_"))
                        {
                            newCol.Value = selRow.Cells[newCol.Name].Value;
                        }
                        else
                        {
                            // Other columns start from null and are then filled from their
                            // Default. The default is compared upper-cased, so "=Today" and
                            // "=TODAY" both match, and an empty or null default leaves the value
                            // null. Each matched case uses continue to move to the next column of
                            // the foreach, skipping the literal copy after the switch.
                            newCol.Value = null;
                            switch ((newCol.Default?.ToString() ?? "").ToUpperInvariant())
                            {
                                case "":
                                    continue;
                                case "=PRIMARYKEY":
                                case "=NEWGUID":
                                    newCol.Value = Guid.NewGuid();
                                    continue;
                                case "=LINKKEY":
                                    newCol.Value = CurrentCatalog["CAT_PK"];
                                    continue;
                                case "=PARAMKEY":
                                    // Reads PARAM_PK from the same working list as it stands at
                                    // this point, so it holds the selected row's key only if
                                    // PARAM_PK comes earlier in ParameterColumns than this column.
                                    newCol.Value = newCols.Where((r) => (r.Name == "PARAM_PK")).FirstOrDefault().Value;
                                    continue;
                                case "=NOW":
                                    newCol.Value = DateTime.Now;
                                    continue;
                                case "=TODAY":
                                    newCol.Value = DateTime.Today;
                                    continue;
                                case "=MAXORDER":
                                    // One more than the count the system database returns for
                                    // Business.Param; for example, a count of 41 gives 42.
                                    newCol.Value = 1 + ((Database.Database)TORLATIXCommon.Application.Environment.SystemDatabase).Count(typeof(Business.Param), "");
                                    continue;
                                case "=SYSDATA":
                                    newCol.Value = 0.0;
                                    continue;
                                case "=TIMESTAMP":
                                    newCol.Value = DateTime.Now;
                                    continue;
                            }

                            // A default that matches none of the expressions above is stored as
                            // is; for example, a default of "TXT" gives the value "TXT", and an
                            // int default of 0 gives 0.
                            newCol.Value = newCol.Default;
                        }
                    }
                    // A lookup of a column name that is not in the list throws, because
                    // FirstOrDefault returns null. The empty catch then skips the remaining flag
                    // settings but keeps the ones already written, and the list is still added
                    // below.
                    try
                    {
                        // The flag checks form a priority chain where only the first matching
                        // branch applies. FromClock or ToClock wins over AtJoint,
                        // which wins over ContinuousDefect, then Remarks, then the "@NP" placeholder. A value
                        // with several flags set gets only the settings of the earliest branch.
                        ParamTypeFlag flags = (ParamTypeFlag)(newCols.Where((r) => (r.Name == "PARAM_TypeFlags")).FirstOrDefault().Value.ToLong());
                        if (flags.HasFlag(ParamTypeFlag.FromClock) || flags.HasFlag(ParamTypeFlag.ToClock))
                        {
                            // Both clock positions share the range 1 to 12 and clock type 1. Only
                            // the column id differs between the two.
                            newCols.Where((r) => (r.Name == "PX_RangeFrom")).FirstOrDefault().Value = 1;
                            newCols.Where((r) => (r.Name == "PX_RangeTo")).FirstOrDefault().Value = 12;
                            newCols.Where((r) => (r.Name == "PX_ClockType")).FirstOrDefault().Value = 1;
                            // ToClock is tested first, so a value with both clock flags set gets
                            // COL_ID_CLK2.
                            if (flags.HasFlag(ParamTypeFlag.ToClock))
                            {
                                newCols.Where((r) => (r.Name == "PX_Column_ID")).FirstOrDefault().Value = "COL_ID_CLK2";
                            }
                            else
                            {
                                newCols.Where((r) => (r.Name == "PX_Column_ID")).FirstOrDefault().Value = "COL_ID_CLK1";
                            }
                            newCols.Where((r) => (r.Name == "PX_ListClass_ID")).FirstOrDefault().Value = "LC_ID_CLK";
                        }
                        else if (flags.HasFlag(ParamTypeFlag.AtJoint))
                        {
                            newCols.Where((r) => (r.Name == "PX_RangeFrom")).FirstOrDefault().Value = 0;
                            newCols.Where((r) => (r.Name == "PX_RangeTo")).FirstOrDefault().Value = 1;
                            newCols.Where((r) => (r.Name == "PX_Steps")).FirstOrDefault().Value = 1;
                            newCols.Where((r) => (r.Name == "PX_Column_ID")).FirstOrDefault().Value = "COL_ID_AJ";
                            newCols.Where((r) => (r.Name == "PX_ListClass_ID")).FirstOrDefault().Value = "LC_ID_AJ";
                        }
                        else if (flags.HasFlag(ParamTypeFlag.ContinuousDefect))
                        {
                            // ContinuousDefect and Remarks both set PX_Length, to 50 and 2000.
                            // Only Remarks leaves PX_ListClass_ID at the value it got from its
                            // default.
                            newCols.Where((r) => (r.Name == "PX_Length")).FirstOrDefault().Value = 50;
                            newCols.Where((r) => (r.Name == "PX_Column_ID")).FirstOrDefault().Value = "COL_ID_CD";
                            newCols.Where((r) => (r.Name == "PX_ListClass_ID")).FirstOrDefault().Value = "LC_ID_CD";
                        }
                        else if (flags.HasFlag(ParamTypeFlag.Remarks))
                        {
                            newCols.Where((r) => (r.Name == "PX_Length")).FirstOrDefault().Value = 2000;
                            newCols.Where((r) => (r.Name == "PX_Column_ID")).FirstOrDefault().Value = "COL_ID_REMARKS";
                        }
                        else if ((newCols.Where((r) => (r.Name == "PARAM_Placeholder")).FirstOrDefault().Value?.ToString() ?? "") == "@NP")
                        {
                            // Reached only when no flag branch applied. The placeholder must equal
                            // "@NP" exactly, with case counted and null treated as empty.
                            newCols.Where((r) => (r.Name == "PX_Mandatory")).FirstOrDefault().Value = true;
                            newCols.Where((r) => (r.Name == "PX_Column_ID")).FirstOrDefault().Value = "COL_ID_NODE_PART";
                            newCols.Where((r) => (r.Name == "PX_ListClass_ID")).FirstOrDefault().Value = "LC_ID_NODE_PART";
                        }
                    }
                    catch { }
                    this.m_newParameters.Add(newCols);
                }
            }
        }

        /// <summary>
        /// Clears any result left by an earlier OK, so NewParameters is null after Cancel.
        /// </summary>
        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
            NewParameters = null;
        }

        /// <summary>
        /// Fills the top panel from translations, each with an English fallback, and assigns
        /// DialogResult.OK to the OK button. Layout is suspended so these changes are applied
        /// together.
        /// </summary>
        private void InitializeResources()
        {
#pragma warning disable CS0618 // Resources BaseDialog

            this.SuspendLayout();
            this.TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Add Parameter");
            this.TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Add existing parameter to the current observation.");
            this.TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("CatalogAddParam");
            this.bottomPanel.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bottomPanel.OKButton.Enabled = true;
            this.ResumeLayout(false);

#pragma warning restore CS0618
        }

        /// <summary>
        /// Row of the current catalog. Its CAT_PK value feeds the =LinkKey default, so it must be
        /// set before OK whenever a column uses that default.
        /// </summary>
        public DataRow CurrentCatalog
        {
            get
            {
                return m_currentCatalog;
            }
            set
            {
                m_currentCatalog = value;
            }
        }

        /// <summary>
        /// Rows offered for selection; must be set before ShowDialog.
        /// </summary>
        public DataTable ParameterTable
        {
            get
            {
                return m_parameterTable;
            }
            set
            {
                m_parameterTable = value;
            }
        }

        /// <summary>
        /// Template cloned once per selected row in the OK handler; must be set before OK.
        /// </summary>
        public List<CatalogColumn> ParameterColumns
        {
            get
            {
                return m_parameterColumns;
            }
            set
            {
                m_parameterColumns = value;
            }
        }

        /// <summary>
        /// One column list per selected row after OK, null after Cancel.
        /// </summary>
        public List<List<CatalogColumn>> NewParameters
        {
            get
            {
                return m_newParameters;
            }
            set
            {
                m_newParameters = value;
            }
        }

        #endregion

        #region private
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.CatalogEditorAddParameter";
        /// <summary>
        /// Checked and set by Dispose in the designer part, so a second call returns at once.
        /// </summary>
        private bool m_isDisposed = false;
        private System.Data.DataRow m_currentCatalog = null;
        private System.Data.DataTable m_parameterTable = null;
        private List<CONTENT_EDITORS.CatalogColumn> m_parameterColumns = null;
        private List<List<CatalogColumn>> m_newParameters = null;

        /// <summary>
        /// Columns that ShowDialog creates in the grid. Their defaults use the same expression
        /// forms the OK handler evaluates, but the handler reads defaults only from
        /// ParameterColumns, never from this list.
        /// </summary>
        private List<CONTENT_EDITORS.CatalogColumn> m_paramCols = new List<CONTENT_EDITORS.CatalogColumn>()
        {
         new CatalogColumn("PARAM_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", 999),
         new CatalogColumn("PARAM_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, "=LinkKey", 999),

         new CatalogColumn("PARAM_Placeholder", "Placeholder", 3, 3, 1, 150, 50, "@<New Placeholder...>", 999),
         new CatalogColumn("PARAM_Caption", "Caption", 3, 3, 1, -1, 100, "<New Parameter...>", 999),

         new CatalogColumn("PARAM_ID", "Parameter-ID", 2, 1, 1, 200, 50, null, 999),
         new CatalogColumn("PARAM_Prefix", "Prefix", 2, 1, 1, 150, 50, null, 999),
         new CatalogColumn("PARAM_Suffix", "Suffix", 2, 1, 1, 150, 50, null, 999),
         new CatalogColumn("PARAM_DataType", "Data Type", 2, 3, 3, 100, 10, "TXT", 999),
         new CatalogColumn("PARAM_Unit", "Unit", 2, 1, 9, 100, 50, null, 999),
         new CatalogColumn("PARAM_Internal", "Internal Value", 18, 1, 1, 100, 0, null, 999),
         new CatalogColumn("PARAM_TypeFlags", "Type Flags", 2, 3, 10, 100, 0, 0, 999),
         new CatalogColumn("PARAM_ToolTip", "Tool Tip", 2, 1, 1, 400, 2000, null, 999),
         new CatalogColumn("PARAM_SortOrder", "Sort Order", 18, 0, 1, 100, 0, "=MaxOrder", 999),
         new CatalogColumn("PARAM_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", 999),
         new CatalogColumn("PARAM_Deleted", "Deleted", 18, 0, 1, 100, 0, null, 999),
         new CatalogColumn("PARAM_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", 999),
         new CatalogColumn("PARAM_Control", "Control", 18, 0, 1, 100, 0, 0, 999)
        };
        #endregion
    }
}
