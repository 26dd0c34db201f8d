/*
 * Shows grid columns as HiddenColumnRowModel rows, each with a caption and an editable Visible
 * tick, bound to an UltraGrid. On OK, each ticked row's USRCOL record is looked up by the current
 * template, the view id and the row's bound column, then marked COL_Visible. Every record changed
 * is counted in UpdatedCount. The template comes from the project's active section, lateral or
 * node mode.
 */
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.LightTemplateEditor
{
    /// <summary>
    /// Visible starts false, so only rows the user ticks lead to an update.
    /// </summary>
    public class HiddenColumnRowModel
    {
        private GridColumnInfo _field;

        public HiddenColumnRowModel(GridColumnInfo column)
        {
            _field = column;
        }

        public string Caption => _field.Caption;
        public bool Visible { get; set; }

        internal GridColumnInfo GetColumnInfo()
        {
            return _field;
        }
    }
    public partial class HiddenColumnsForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LightTemplateEditor";
        private List<HiddenColumnRowModel> _model;
        private Guid _viewId;
        public int UpdatedCount { get; private set; }
        private HiddenColumnsForm()
        {
            InitializeComponent();
        }

        public HiddenColumnsForm(List<HiddenColumnRowModel> model, Guid viewId)
        {
            InitializeComponent();
            _model = model;
            _viewId = viewId;
            // The grid builds its columns from the rows' public properties, and
            // InitializeTranslations then adjusts them.
            hiddenColumnsGrid.DataSource = model;
            hiddenColumnsGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            InitializeTranslations();
        }

        private void InitializeTranslations()
        {
            Text = Core.Translation.Txt(CLASS_NAME, "HiddenColumnsCaptions", "Hidden Columns");
            // Only band 0 is processed. Caption and Visible get translated chooser captions,
            // Visible gets a width of 90, and any other column is hidden.
            using (var enumerator = hiddenColumnsGrid.DisplayLayout.Bands[0].Columns.GetEnumerator())
                while (enumerator.MoveNext())
                {
                    var column = enumerator.Current;
                    switch (column.Key)
                    {
                        case "Caption":
                            column.ColumnChooserCaption = Core.Translation.Txt(CLASS_NAME, "ColumnCaption", "Caption");
                            break;
                        case "Visible":
                            column.ColumnChooserCaption = Core.Translation.Txt(CLASS_NAME, "ColumnVisible", "Visible");
                            column.Width = 90;
                            break;
                        default:
                            column.Hidden = true;
                            break;
                    }
                }
        }

        private void buttonOK1_Click(object sender, EventArgs e)
        {
            var templateId = GetCurrentTemplate();
            WCProject.CurrentProject.UserDatabase.ExecuteAction((dbContext) =>
            {
                foreach (var col in _model.Where(x => x.Visible).Select(x => x.GetColumnInfo()))
                {
                    // A row with no matching record for this template, view and bound column is
                    // skipped and not counted.
                    var templateCol = dbContext.USRCOL.FirstOrDefault(t => t.COL_Template_FK == templateId
                                                                           && t.COL_ProgView_FK == _viewId
                                                                           && t.COL_Bound_Column == col.BoundColumn);
                    if (templateCol == null)
                        continue;
                    templateCol.COL_Visible = true;
                    UpdatedCount++;

                }
                // All changes are written in one save after the loop.
                dbContext.SaveChanges(false);
            });
        }

        private Guid GetCurrentTemplate()
        {
            // "SEC" and "LAT" both use the section template, and "NOD" uses the node template. Any
            // other mode uses the project's default template, or Guid.Empty when none is set.
            if (WCProject.CurrentProject.ActiveSecLatNod == "SEC" || WCProject.CurrentProject.ActiveSecLatNod == "LAT")
            {
                return WCProject.CurrentProject.CurrentTemplateSection.Id();
            }
            else if (WCProject.CurrentProject.ActiveSecLatNod == "NOD")
            {
                return WCProject.CurrentProject.CurrentTemplateNode.Id();
            }
            else
            {
                return !WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF.HasValue ? Guid.Empty : WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF.Value;
            }
        }
    }
}
