/*
 * Part of a work-order job overview dialog that fills and lays out Infragistics grids from the
 * positions held in m_overview and keeps them in step with the rest of the application.
 * ShowData_AddOn5 builds a per-object table that counts done against total positions for each
 * process name. LayoutGrid shapes the main grid from the overview's template column definitions.
 * Dropping a SINGLEMETHOD data row on a main-grid row creates a job position through the active
 * planning panel, then NewJobPos and RefreshJobPosition insert it and reload the grid. Form_Load
 * restores a saved window placement only when it fits on a connected screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Core;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using global::TORLATIX.ValvaRia.Database;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class WorkOrderJobOverviewDialog : Form
    {
        /// <summary>
        /// Fill and Show Data_AddOn5
        /// </summary>
        private void ShowData_AddOn5()
        {
            // Distinct non-null process names; index i of this array later becomes column "Group"
            // + i and supplies that column's caption, so the two loops below must use the same
            // order.
            var gpNames = m_overview.MethodPositions.Where(t => t.ProcessName != null).GroupBy(t => t.ProcessName).Select(t => t.Key).ToArray();


            #region Table bilden
            // The table is rebuilt on every call: Nr, Haltung, one GroupN column per process name,
            // and ObjectPrimaryKey, which is hidden after binding. Group columns are keyed by
            // index, so process names appear only as captions.
            m_tblAddOn5 = new DataTable();
            m_tblAddOn5.Columns.Add("Nr", typeof(int));
            m_tblAddOn5.Columns.Add("Haltung", typeof(string));

            for (int i = 0; i < gpNames.Length; i++)
                m_tblAddOn5.Columns.Add(("Group" + i), typeof(string));

            m_tblAddOn5.Columns.Add("ObjectPrimaryKey", typeof(Guid));

            #endregion

            // One representative position per object key, taken only from positions that have a
            // process name, then sorted by object name; each becomes one row.
            var pks = (from t in m_overview.MethodPositions where t.ProcessName != null group t by t.ObjectPrimaryKey into j select j.FirstOrDefault()).OrderBy(t => t.ObjectName).ToArray();

            for (int x = 0; x < pks.Length; x++)
            {
                var objectPk = pks[x];
                var nRow = m_tblAddOn5.NewRow();
                nRow["ObjectPrimaryKey"] = objectPk.ObjectPrimaryKey;


                // With no object number, Nr stays DBNull and the cell shows empty.
                if (objectPk.ObjectNumber != null)
                    nRow["Nr"] = objectPk.ObjectNumber;

                nRow["Haltung"] = objectPk.ObjectName;

                for (int i = 0; i < gpNames.Length; i++)
                {
                    // Example: an object with 4 positions in process "X", 3 of them Done, shows
                    // "3/4". A process the object has no positions in shows "0/0". Each cell scans
                    // the whole position list twice.
                    var total = (from t in m_overview.MethodPositions where t.ObjectPrimaryKey == objectPk.ObjectPrimaryKey && t.ProcessName == gpNames[i] select t).Count();
                    var count = (from t in m_overview.MethodPositions where t.ObjectPrimaryKey == objectPk.ObjectPrimaryKey && t.Done && t.ProcessName == gpNames[i] select t).Count();
                    nRow["Group" + i] = string.Format("{0}/{1}", count, total);
                }

                m_tblAddOn5.Rows.Add(nRow);
            }


            // Column settings below look up band columns by key, so they run after the table is
            // bound.
            grdAddOn5.DataSource = m_tblAddOn5;
            grdAddOn5.Refresh();

            foreach (UltraGridColumn gridColumn in grdAddOn5.DisplayLayout.Bands[0].Columns)
            {
                gridColumn.Header.Appearance.TextHAlign = HAlign.Left;
                gridColumn.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
            }

            grdAddOn5.DisplayLayout.Bands[0].Columns["Nr"].CellAppearance.TextHAlign = HAlign.Right;
            grdAddOn5.DisplayLayout.Bands[0].Columns["Nr"].Header.Appearance.TextHAlign = HAlign.Right;

            grdAddOn5.DisplayLayout.Bands[0].Columns["ObjectPrimaryKey"].Hidden = true;

            grdAddOn5.DisplayLayout.Bands[0].Columns["Nr"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn5Header1", "Object no");
            grdAddOn5.DisplayLayout.Bands[0].Columns["Haltung"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn5Header2", "Object");

            for (int i = 0; i < gpNames.Length; i++)
            {
                var gColumn = grdAddOn5.DisplayLayout.Bands[0].Columns["Group" + i];

                gColumn.Header.Caption = gpNames[i];
                gColumn.Header.Appearance.TextHAlign = HAlign.Center;
                gColumn.CellAppearance.TextHAlign = HAlign.Center;
            }


            grdAddOn5.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            // Set after auto-resize so the resize does not overwrite this width.
            grdAddOn5.DisplayLayout.Bands[0].Columns["Nr"].Width = 10;
        }

        /// <summary>
        /// Refresh data for a job pos
        /// </summary>
        /// <param name="jobPosPk">PK of job pos</param>
        public void RefreshJobPosition(Guid jobPosPk)
        {
            // Only the first selected row is remembered and reselected after the reload; any other
            // selected rows stay unselected.
            UltraGridRow selRow = null;
            if (grdMain.Selected.Rows != null && grdMain.Selected.Rows.Count > 0)
                selRow = grdMain.Selected.Rows[0];

            // The overview data is updated first so that ReloadData re-reads the bound objects
            // with the new values.
            m_overview.RefreshPosition(jobPosPk);
            grdMain.Selected.Rows.Clear();
            grdMain.Rows.Refresh(RefreshRow.ReloadData);

            if (selRow != null)
                selRow.Selected = true;
        }

        /// <summary>
        /// Refresh for JOBPOS
        /// </summary>
        /// <param name="jobPos">JOBPOS</param>
        public void RefreshJobPosition(JOBPOS jobPos)
        {
            // Delegates to the key-based overload using the position's POS_PK.
            RefreshJobPosition(jobPos.POS_PK);
        }

        /// <summary>
        /// Syc Select Object
        /// </summary>
        /// <param name="pk">Primary Key</param>
        public void SyncSelectObject(Guid pk)
        {

            // m_dontSync suppresses selection syncing entirely while it is set.
            if (m_dontSync)
                return;

            if (m_lastSyncSelectObjectPk == pk)
                return;



            m_lastSyncSelectObjectPk = Guid.Empty;

            #region Get UltraGrid Row via Search
            // Several grid rows can belong to one object, one per position, so all matches are
            // collected.
            var rows = grdMain.Rows.Where(t => ((WOMJobOverview.JobVariantPosition)t.ListObject).ObjectPrimaryKey == pk).ToList();

            #endregion

            #region Select Row when Row found

            if (rows.Count > 0)
            {
                var row = rows[0];
                grdMain.Selected.Rows.Clear();
                row.Selected = true;
                // Scrolling to the last row and back brings the matched row in from below the
                // viewport, so it lands near the top of the visible area rather than at the
                // bottom.
                grdMain.ActiveRowScrollRegion.ScrollRowIntoView(row);
                grdMain.ActiveRowScrollRegion.Scroll(RowScrollAction.LastRow);
                grdMain.ActiveRowScrollRegion.ScrollRowIntoView(row);

                // Every row of the object is selected, not only the one scrolled to.
                foreach (var r in rows)
                    r.Selected = true;

            }
            #endregion
        }

        /// <summary>
        /// Sync select object by SECTION
        /// </summary>
        /// <param name="obj">SECTION</param>
        public void SyncSelectObject(SECTION obj)
        {
            SyncSelectObject(obj.OBJ_PK);
        }

        /// <summary>
        /// Syncselect Object by NODE
        /// </summary>
        /// <param name="obj">NODE</param>
        public void SyncSelectObject(NODE obj)
        {
            SyncSelectObject(obj.OBJ_PK);
        }

        /// <summary>
        /// Layout the Grid
        /// </summary>
        private void LayoutGrid()
        {
            #region ObjVal and TotalSum
            // Hides every bound column except ObjValSum; the template loop below unhides the
            // columns it configures.
            foreach (var col in grdMain.DisplayLayout.Bands[0].Columns)
            {
                if (col.Key == "ObjValSum")
                {
                    col.Header.Caption = "Total";
                    col.Header.Appearance.TextHAlign = HAlign.Right;
                    col.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
                    col.Format = "#,##0.00";
                    col.CellAppearance.TextHAlign = HAlign.Right;
                    col.Width = 15;
                }
                else
                    col.Hidden = true;
            }
            #endregion

            #region Cols Format
            // Template columns map to keys by position. Before the first POS_ column they are
            // ObjVal1, ObjVal2, and so on; from there the counter restarts. Example: [A, B, POS_X,
            // POS_Y] maps to ObjVal1, ObjVal2, JobPosVal1, JobPosVal2. Any non-POS_ column after
            // the first POS_ one also gets a JobPosVal key.
            bool posCap = false;
            var cnt = 0;

            foreach (var tempdef in m_overview.TemplateColumns)
            {
                string s = "";
                cnt++;

                if (tempdef.COL_Bound_Column.StartsWith("POS_"))
                {
                    if (!posCap)
                    {
                        cnt = 1;
                        posCap = true;
                    }
                }
                if (!posCap)
                    s = "ObjVal" + cnt;
                else
                    s = "JobPosVal" + cnt;

                // The key built above must exist in the band.
                var col = grdMain.DisplayLayout.Bands[0].Columns[s];

                col.Header.Appearance.TextHAlign = HAlign.Left;
                col.Header.Appearance.FontData.Bold = DefaultableBoolean.True;



                string formatStr = null;

                if (tempdef.COL_DisplayFmt != null && tempdef.COL_DisplayFmt != string.Empty)
                {
                    // Reduces a composite format to the grid's plain format, e.g. "{0:N2}" becomes
                    // "N2".
                    formatStr = tempdef.COL_DisplayFmt.Replace("{0:", "").Replace("}", "");
                }
                else
                {
                    // Used only without a display format; unlisted data types leave the column's
                    // format unchanged.
                    switch (tempdef.COL_DataType)
                    {
                        case "INT":
                            formatStr = "0";
                            break;
                        case "DAT":
                            formatStr = "d";
                            break;
                        case "TIM":
                            formatStr = "t";
                            break;

                        case "DEC":
                            formatStr = "#,##0.00";
                            break;
                    }
                }


                if (formatStr != null)
                    col.Format = formatStr;

                // A missing COL_TextAlign counts as 1; only the value 3 right-aligns the column.
                if (tempdef.COL_TextAlign.GetValueOrDefault(1) == 3)
                {
                    col.CellAppearance.TextHAlign = HAlign.Right;
                    col.Header.Appearance.TextHAlign = HAlign.Right;
                }


                col.Header.Caption = tempdef.COL_Caption;



                if (tempdef.COL_Width != null)
                    col.Width = tempdef.COL_Width.Value;

                col.Hidden = false;


                // These bound columns are right-aligned whatever COL_TextAlign says.
                if (tempdef.COL_Bound_Column == "POS_Distance" || 
                    tempdef.COL_Bound_Column == "POS_Length" ||
                    tempdef.COL_Bound_Column == "POS_Total1" ||
                    tempdef.COL_Bound_Column == "POS_Total2")
                {
                    col.Header.Appearance.TextHAlign = HAlign.Right;
                    col.CellAppearance.TextHAlign = HAlign.Right;
                }

                // The two total columns get a bold sum in a fixed footer. The shared footer
                // settings are reapplied for each such column.
                if (tempdef.COL_Bound_Column == "POS_Total1" || tempdef.COL_Bound_Column == "POS_Total2")
                {
                    var summarySettings = grdMain.DisplayLayout.Bands[0].Summaries.Add(SummaryType.Sum, col);
                    summarySettings.DisplayFormat = "{0:#,##0.00}";
                    summarySettings.Appearance.FontData.Bold = DefaultableBoolean.True;
                    summarySettings.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
                    summarySettings.Appearance.TextHAlign = HAlign.Right;
                    grdMain.DisplayLayout.Override.SummaryFooterCaptionVisible = DefaultableBoolean.False;
                    grdMain.DisplayLayout.Override.SummaryFooterAppearance.BackColor = System.Drawing.Color.LightGray;
                    summarySettings.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;
                }
                
                
            }
            #endregion

            #region misc
            grdMain.DisplayLayout.Override.MergedCellStyle = MergedCellStyle.Never;

            grdMain.DisplayLayout.Override.MergedCellContentArea = MergedCellContentArea.VirtualRect;

            // Sorts ascending (the false argument) by every visible column whose key starts with
            // ObjVal, in band order. That includes ObjValSum, which is left visible above.
            foreach (var col in grdMain.DisplayLayout.Bands[0].Columns)
            {
                if (col.Hidden == false && col.Key.StartsWith("ObjVal"))
                    grdMain.DisplayLayout.Bands[0].SortedColumns.Add(col, false);
            }

            grdMain.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortSingle;
            grdMain.DisplayLayout.Override.SelectedRowAppearance.BackColor = System.Drawing.Color.LightSteelBlue;
            grdMain.DisplayLayout.Override.SelectedRowAppearance.ForeColor = System.Drawing.Color.Black;
            #endregion
        }

        /// <summary>
        /// Select all rows
        /// </summary>
        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+A without Alt or Shift. It selects the rows that pass the filter and skips
            // group-by rows.
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == System.Windows.Forms.Keys.A)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                grdMain.SuspendLayout();
                // The grid is disabled and its layout suspended while the selection is replaced;
                // both are restored afterwards, along with the cursor.
                grdMain.Enabled = false;
                if (grdMain.Selected.Rows.Count > 0)
                {
                    grdMain.Selected.Rows.Clear();
                }

                grdMain.Selected.Rows.AddRange(grdMain.Rows.GetFilteredInNonGroupByRows());

                grdMain.Enabled = true;
                grdMain.ResumeLayout();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// OK 1
        /// </summary>
        private void buttonOK1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// When an Object is Droped
        /// </summary>
        private void grdMain_DragDrop(object sender, DragEventArgs e)
        {
            // Only DataRow payloads from a table named SINGLEMETHOD are handled; any other drop
            // does nothing.
            DataRow row = (DataRow)e.Data.GetData(typeof(DataRow));

            if (row != null && row.Table.TableName == "SINGLEMETHOD")
            {
                // e.X and e.Y are screen coordinates, so they are converted to a grid-relative
                // point before hit-testing for the row under the cursor.
                var tempDest = this.grdMain.DisplayLayout.UIElement.ElementFromPoint(GetGridRelatedPointFromDragEvents(e.X, e.Y)).GetContext(typeof(UltraGridRow));

                UltraGridRow gridRow = tempDest as UltraGridRow;

                

                // Group-by and other non-data rows are ignored as drop targets.
                if (gridRow != null && gridRow.IsDataRow)
                {


                    
                    JOBPOS jp = null;

                    var jobVarPos = gridRow.ListObject as WOMJobOverview.JobVariantPosition;

                    // The object key is read from the hidden ObjectPrimaryKey cell of the target
                    // row.
                    var pk = (Guid)gridRow.Cells["ObjectPrimaryKey"].Value;


                    // Continues only when selecting the object in the project succeeds, and then
                    // only if a planning panel is open.
                    if(WCProject.CurrentProject.CallSelectObjectForAny(pk))
                    {
                        
                        if (FormBase.ActiveForm.CurrentWorkOrderPlanningPanel != null)
                        {


                            // The panel's current inspection is set before New is called. It is
                            // the one the position references, or else the newest non-deleted
                            // inspection of the node or section; it may be null.
                            if (jobVarPos.IsNode)
                            {
                                NODINSP inspection = null;

                                if (jobVarPos.JobPos.POS_Inspection_REF != null)
                                {
                                    inspection =
                                        WCProject.CurrentProject.UserDatabase.Entity.NODINSP.Where(
                                            t => t.INS_PK == jobVarPos.JobPos.POS_Inspection_REF).
                                            FirstOrDefault();
                                }
                                else
                                {
                                    inspection =
                                        jobVarPos.Node.NODINSP.Where(t => t.INS_Deleted == null).OrderByDescending(
                                            t => t.INS_TimeStamp).FirstOrDefault();


                                }


                                FormBase.ActiveForm.CurrentWorkOrderPlanningPanel.SetCurrentInspection(inspection);
                            }
                            else
                            {
                                SECINSP inspection = null;

                                if (jobVarPos.JobPos.POS_Inspection_REF != null)
                                {
                                    inspection =
                                        WCProject.CurrentProject.UserDatabase.Entity.SECINSP.Where(
                                            t => t.INS_PK == jobVarPos.JobPos.POS_Inspection_REF).
                                            FirstOrDefault();
                                }
                                else
                                {
                                    inspection =
                                        jobVarPos.Section.SECINSP.Where(t => t.INS_Deleted == null).OrderByDescending(
                                            t => t.INS_TimeStamp).FirstOrDefault();


                                }

                                FormBase.ActiveForm.CurrentWorkOrderPlanningPanel.SetCurrentInspection(inspection);
                            }

                            // Creates the position from the dropped row's SM_PK. NewJobPos then
                            // adds it to the overview and reloads the grid.
                            jp = FormBase.ActiveForm.CurrentWorkOrderPlanningPanel.New(row.Field<Guid>("SM_PK"), -1, -1, WOMMethods.WOMMethodType.SectionPosition, false);


                            NewJobPos(jp);

                        }
                    }

                }


            }
        }

        /// <summary>
        /// NewJobPos
        /// </summary>
        /// <param name="newJobPos"></param>
        public void NewJobPos(JOBPOS newJobPos)
        {
           // Insert must come before the refresh so that the reloaded rows include the new
           // position.
           m_overview.InsertFromJOBPOS(newJobPos);
           RefreshJobPosition(newJobPos);
        }

        /// <summary>
        /// Drag Enter
        /// </summary>
        private void grdMain_DragEnter(object sender, DragEventArgs e)
        {
            DataRow row = (DataRow)e.Data.GetData(typeof(DataRow));

            if (row != null && row.Table.TableName == "SINGLEMETHOD")
            {
                // Only SINGLEMETHOD rows get the Link effect; for any other payload the effect is
                // left unchanged.
                e.Effect = System.Windows.Forms.DragDropEffects.Link;
            }
        }

        /// <summary>
        /// Drag Over
        /// </summary>
        private void grdMain_DragOver(object sender, DragEventArgs e)
        {
            // While dragging, the data row under the cursor becomes the only selected row, as a
            // visual hint of the drop target.
            DataRow row = (DataRow)e.Data.GetData(typeof(DataRow));

            if (row != null && row.Table.TableName == "SINGLEMETHOD")
            {
                var tempDest = this.grdMain.DisplayLayout.UIElement.ElementFromPoint(GetGridRelatedPointFromDragEvents(e.X, e.Y)).GetContext(typeof(UltraGridRow));
                UltraGridRow gridRow = tempDest as UltraGridRow;
                if (gridRow != null && gridRow.IsDataRow)
                {
                    Selected sel = grdMain.Selected;

                    if (sel.Rows != null && sel.Rows.Count > 0)
                        sel.Rows.Clear();

                    gridRow.Selected = true;
                }
            }
        }

        /// <summary>
        /// Get Grid related Point from Drag Events
        /// </summary>
        /// <param name="x">x-Point</param>
        /// <param name="y">y-Point</param>
        /// <returns>Point</returns>
        private Point GetGridRelatedPointFromDragEvents(int x, int y)
        {
            // Subtracts the form position, the grid offset within its parent and twice the band
            // header height. Example: screen (500, 300), form at (100, 100), grid at (10, 40),
            // header height 20 gives (390, 120).
            int xP = x - this.Left;

            xP -= ClientRectangle.Left;
            xP -= grdMain.Left;


            int yP = y - this.Top;
            yP -= ClientRectangle.Top;
            yP -= grdMain.Top;
            yP -= grdMain.DisplayLayout.Bands[0].Header.Height * 2;

            return new Point(xP, yP);
        }

        /// <summary>
        /// Form Load
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // -99 means no saved state, and the designer's placement is kept.
            var state = (int)TORLATIXCommon.Application.Configuration.GetFirstInt("WorkOrderJobOverviewDialog", "WindowState", -99);

            if (state == -99)
                return;

            var top = TORLATIXCommon.Application.Configuration.GetFirstInt("WorkOrderJobOverviewDialog", "Top", 0);
            var left = TORLATIXCommon.Application.Configuration.GetFirstInt("WorkOrderJobOverviewDialog", "Left", 0);
            var width = TORLATIXCommon.Application.Configuration.GetFirstInt("WorkOrderJobOverviewDialog", "Width", 0);
            var height = TORLATIXCommon.Application.Configuration.GetFirstInt("WorkOrderJobOverviewDialog", "Height", 0);

            var r = new Rectangle(left, top, width, height);
            

            // For a saved state of 2 the rectangle shrinks to 10x10, so only the saved top-left
            // corner has to lie on a screen.
            if (state == 2)
            {
                r.Width = 10;
                r.Height = 10;
            }


            bool foundOnExistingDisplay = false;

            // Bounds saved on a monitor that is no longer attached match no working area and are
            // ignored.
            foreach (Screen ss in Screen.AllScreens)
            {
                if (ss.WorkingArea.Contains(r))
                {
                    foundOnExistingDisplay = true;
                    break;
                }
            }

            if (foundOnExistingDisplay)
            {
                // Normal is set first so the bounds apply to the restored window; a state of 2 is
                // then maximized over them.
                WindowState = FormWindowState.Normal;
                Left = left;
                Top = top;
                Height = height;
                Width = width;
                if (state == 2)
                    WindowState = FormWindowState.Maximized;
            }
        }

    }
}
