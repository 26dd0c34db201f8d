// The rehabilitation catalog editor's drag and drop (its handlers are wired in RehabCatalogEditor.Controls.Designer.cs
// and unwired in RehabCatalogEditor.Designer.cs, written in no file): op codes dragged from the op code list onto
// a method are assigned to it (AddOpCodes), onto the trash unassigned (DelOpCodes); a single method dragged
// onto a method group is copied or moved there (menu Copy / Move), onto the trash removed from its group.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.UI;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class RehabCatalogEditor
    {
        private const string DRAG_OPCODES = "RehabCatalogEditor.OpCodes";
        private NavigatorTreeNode m_dragSource;
        private NavigatorTreeNode m_dropTarget;

        /// <summary>The op code column a drop fills: the first alternative shown, else the secondary one.</summary>
        private string DropOpCodeType => buttonAlt1.Checked ? "AT1" : buttonAlt2.Checked ? "AT2" : buttonAlt3.Checked ? "AT3" : "ATX";

        private NavigatorTreeNode NodeAt(int screenX, int screenY)
        {
            TreeView tree = methodTree.Controls.OfType<TreeView>().FirstOrDefault();
            return tree?.GetNodeAt(tree.PointToClient(new Point(screenX, screenY))) as NavigatorTreeNode;
        }

        private void ultraGridOpCodes_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && m_currentCatalog != null && ultraGridOpCodes.Rows.Count > 0)
                ultraGridOpCodes.DoDragDrop(DRAG_OPCODES, DragDropEffects.Copy);
        }

        private void ultraGridOpCodes_DragEnter(object sender, DragEventArgs e)
        {
            // Nothing is dropped on the list itself.
            e.Effect = DragDropEffects.None;
        }

        private void ultraGridOpCodes_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void methodTree_NodeDrag(object sender, NavigatorTreeEventArgs e)
        {
            string nodeType;
            int nodeNo;
            Guid nodeKey;
            NodeItem(e.Node, out nodeType, out nodeNo, out nodeKey);
            if (nodeType == null || !nodeType.StartsWith("SM")) return;
            m_dragSource = e.Node;
            methodTree.DoDragDrop(e.Node, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void methodTree_NodeEnter(object sender, DragEventArgs e)
        {
            methodTree_NodeDragOver(sender, e);
        }

        private void methodTree_NodeDragOver(object sender, DragEventArgs e)
        {
            NavigatorTreeNode target = NodeAt(e.X, e.Y);
            string nodeType;
            int nodeNo;
            Guid nodeKey;
            NodeItem(target, out nodeType, out nodeNo, out nodeKey);
            if (e.Data.GetDataPresent(typeof(string)) && (string)e.Data.GetData(typeof(string)) == DRAG_OPCODES)
                e.Effect = nodeType != null ? DragDropEffects.Copy : DragDropEffects.None;
            else if (m_dragSource != null && target != null && target != m_dragSource && nodeType != null && nodeType.StartsWith("MG"))
                e.Effect = (e.AllowedEffect & DragDropEffects.Move) != 0 ? DragDropEffects.Move : DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void methodTree_NodeDragDrop(object sender, DragEventArgs e)
        {
            NavigatorTreeNode target = NodeAt(e.X, e.Y);
            if (target == null) return;
            if (e.Data.GetDataPresent(typeof(string)) && (string)e.Data.GetData(typeof(string)) == DRAG_OPCODES)
            {
                // The op codes go to the method the tree shows as current.
                methodTree.SelectNode(target);
                AddOpCodes(DropOpCodeType, m_currentTreeDataItem.DataKey);
                return;
            }
            if (m_dragSource == null) return;
            m_dropTarget = target;
            contextMenuDragDrop.Show(new Point(e.X, e.Y));
        }

        private void menuItemDragDrop_Click(object sender, EventArgs e)
        {
            NavigatorTreeNode source = m_dragSource, target = m_dropTarget;
            if (source == null || target == null) return;
            string sourceType, targetType;
            int no;
            Guid sourceKey, targetKey, parentKey;
            NodeItem(source, out sourceType, out no, out sourceKey);
            NodeItem(target, out targetType, out no, out targetKey);
            NodeItem(source.Parent as NavigatorTreeNode, out string parentType, out no, out parentKey);
            m_currentCopyBuffer = CatalogBase.Tables["SINGLEMETHOD"].Select("SM_PK = '" + sourceKey + "'").FirstOrDefault();
            if (m_currentCopyBuffer == null) return;
            PasteMethod(target, 1);
            // Moving also takes the method out of the group it was dragged from.
            if (sender == menuItemDragDopMove && parentType != null)
                RemSingleMethod(sourceKey, parentKey, false);
            methodTree.RefreshTree();
        }

        private void contextMenuDragDrop_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // The drag ends with the menu, whichever way it closes.
            BeginInvoke((Action)(() => { m_dragSource = null; m_dropTarget = null; }));
        }

        private void panelTrash_DragEnter(object sender, DragEventArgs e)
        {
            bool opCodes = e.Data.GetDataPresent(typeof(string)) && (string)e.Data.GetData(typeof(string)) == DRAG_OPCODES;
            e.Effect = opCodes || m_dragSource != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void panelTrash_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)) && (string)e.Data.GetData(typeof(string)) == DRAG_OPCODES)
            {
                DelOpCodes(DropOpCodeType);
            }
            else if (m_dragSource != null)
            {
                NodeItem(m_dragSource, out string sourceType, out int no, out Guid sourceKey);
                NodeItem(m_dragSource.Parent as NavigatorTreeNode, out string parentType, out no, out Guid parentKey);
                if (parentType != null) RemSingleMethod(sourceKey, parentKey, true);
                m_dragSource = null;
            }
        }
    }
}
