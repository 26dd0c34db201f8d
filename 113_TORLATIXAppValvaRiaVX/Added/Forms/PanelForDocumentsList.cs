using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.ValvaRia.VX.UI.Documents;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The documents panel's list view (PanelForDocuments.SwitchListView): one row per document of the panel
    /// (name, type, file), the active row handed back to the panel, check boxes for the multi-selection and
    /// the project photos' order changed by the up/down tools or by dragging, as the thumbnails do it.
    /// </summary>
    public class PanelForDocumentsList : UserControl
    {
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        private Action<DocItem> _activate;

        public PanelForDocumentsList()
        {
            _list.Columns.Add("Name", 200);
            _list.Columns.Add("Type", 80);
            _list.Columns.Add("File", 300);
            _list.SelectedIndexChanged += (s, e) => { if (_list.SelectedItems.Count > 0) _activate?.Invoke((DocItem)_list.SelectedItems[0].Tag); };
            _list.ItemChecked += (s, e) => ((DocItem)e.Item.Tag).IsSelected = e.Item.Checked;
            _list.ItemDrag += (s, e) => _list.DoDragDrop(e.Item, DragDropEffects.Move);
            _list.DragOver += (s, e) => e.Effect = e.Data.GetDataPresent(typeof(ListViewItem)) ? DragDropEffects.Move : DragDropEffects.None;
            _list.DragDrop += List_DragDrop;
            Controls.Add(_list);
        }

        public void SetToolbarManager(UltraToolbarsManager manager, string contextMenuKey)
        {
            if (manager != null && contextMenuKey != null)
                manager.SetContextMenuUltra(_list, contextMenuKey);
        }

        public void SetDataSource(List<DocItem> items, Action<DocItem> activate, CheckBox sortButton, CheckBox multiSelectButton)
        {
            _activate = activate;
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (DocItem docItem in items)
            {
                string name = string.IsNullOrEmpty(docItem.Label) ? docItem.ToolTip : docItem.Label;
                _list.Items.Add(new ListViewItem(new[] { name, docItem.DocType, docItem.SourceFile }) { Tag = docItem, Checked = docItem.IsSelected, ToolTipText = docItem.ToolTip });
            }
            _list.EndUpdate();
            AllowDragAndDrop(sortButton != null && sortButton.Checked);
            MultiSelectSwitch(multiSelectButton != null && multiSelectButton.Checked);
        }

        /// <summary>Check boxes on the rows while the panel's multi-selection is on.</summary>
        public void MultiSelectSwitch(bool on)
        {
            _list.CheckBoxes = on;
        }

        /// <summary>Rows can be dragged onto one another while the panel's sort button is on.</summary>
        public void AllowDragAndDrop(bool on)
        {
            _list.AllowDrop = on;
        }

        /// <summary>Moves the active project photo one row up (or down), swapping the two photos' sort order.</summary>
        public void SwapPrjPicture(bool up)
        {
            if (_list.SelectedIndices.Count == 0)
                return;
            int index = _list.SelectedIndices[0];
            int other = up ? index - 1 : index + 1;
            if (other < 0 || other >= _list.Items.Count)
                return;
            Swap(index, other);
        }

        private void List_DragDrop(object sender, DragEventArgs e)
        {
            var dragged = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
            ListViewItem target = _list.GetItemAt(_list.PointToClient(new System.Drawing.Point(e.X, e.Y)).X, _list.PointToClient(new System.Drawing.Point(e.X, e.Y)).Y);
            if (dragged == null || target == null || dragged == target)
                return;
            Swap(dragged.Index, target.Index);
        }

        private void Swap(int source, int target)
        {
            ListViewItem sourceItem = _list.Items[source];
            ListViewItem targetItem = _list.Items[target];
            // Only project photos (DOCU) carry a sort order; the stored order follows the rows.
            if (!(((DocItem)sourceItem.Tag).EFObject is DOCU sourceDocu) || !(((DocItem)targetItem.Tag).EFObject is DOCU targetDocu))
                return;
            int? temp = targetDocu.DOC_SortOrder;
            targetDocu.DOC_SortOrder = sourceDocu.DOC_SortOrder;
            sourceDocu.DOC_SortOrder = temp;
            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Update(targetDocu);
            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Update(sourceDocu);
            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Commit(true, false);

            int low = Math.Min(source, target), high = Math.Max(source, target);
            ListViewItem lowItem = _list.Items[low], highItem = _list.Items[high];
            _list.Items.RemoveAt(high);
            _list.Items.RemoveAt(low);
            _list.Items.Insert(low, highItem);
            _list.Items.Insert(high, lowItem);
            sourceItem.Selected = true;
        }
    }
}
