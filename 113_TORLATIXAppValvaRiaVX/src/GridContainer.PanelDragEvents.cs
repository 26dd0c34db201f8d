/*
 * Exposes a stored query and a compiled per-Guid entity query, lets callers hide the "new" action
 * and the edit save/cancel buttons, and converts drag coordinates into grid-relative points. Drag
 * enter, over and drop events raised on the container itself, the list panel and the first split
 * panel are all forwarded to the matching grid handlers. A drag over any of these surrounding
 * areas is therefore handled the same way as a drag over the grid.
 */
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using UserControl = System.Windows.Forms.UserControl;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class GridContainer : UserControl, IGridContainer
    {
        public ObjectQuery StoredQuery { get; set; }
        public Func<WCUSEREntities, Guid, IEnumerable<EntityObject>> CompiledQuery { get; set; }

        public void HideExecuteNewActionButton()
        {
            // The field is passed by ref, so the callee can reassign m_FunctionNew itself.
            RemoveControlsFromFunction(ref m_FunctionNew);
        }
        public void HideEditSaveEditCancelButtons()
        {
            cmdEditSave.Visible = false;
            cmdEditCancel.Visible = false;
        }

        /// <summary>
        /// Removes the container, client-area and grid offsets, then twice the first band's header
        /// height on the y axis. For example, with y=300, Top=50, ClientRectangle.Top=0, grid
        /// Top=20 and a header height of 18, the result is 300-50-0-20-36=194. Band 0 must exist.
        /// </summary>
        System.Drawing.Point GetGridRelatedPointFromDragEvents(int x, int y)
        {
            int xCoord = x - Left - ClientRectangle.Left - grdList.UltraGrid.Left;
            int yCoord = y - Top;
            yCoord -= ClientRectangle.Top;
            yCoord -= grdList.UltraGrid.Top;
            yCoord -= grdList.UltraGrid.DisplayLayout.Bands[0].Header.Height * 2;

            return new System.Drawing.Point(xCoord, yCoord);
        }

        /// <summary>
        /// Each forwarder passes the original sender unchanged, so the grid handlers see the
        /// control the drag actually occurred over.
        /// </summary>
        private void GridContainer_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.grdList_DragEnter(sender, e);
        }

        private void GridContainer_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.grdList_DragOver(sender, e);
        }

        private void GridContainer_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.grdList_DragDrop(sender, e);
        }


        private void pnlList_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.grdList_DragEnter(sender, e);
        }

        private void pnlList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.grdList_DragOver(sender, e);
        }

        private void pnlList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.grdList_DragDrop(sender, e);
        }

        private void SplitPanel1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.grdList_DragEnter(sender, e);
        }

        private void SplitPanel1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.grdList_DragOver(sender, e);
        }

        private void SplitPanel1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.grdList_DragDrop(sender, e);
        }
    }
}
