namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    partial class RehabCatalogEditor
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (m_disposed)
            {
                return;
            }

            m_disposed = true;
            if (disposing)
            {
                tabMain.SelectedIndexChanged -= new System.EventHandler(tabMain_SelectedIndexChanged);
                tabCatalog.SelectedIndexChanged -= new System.EventHandler(tabCatalog_SelectedIndexChanged);
                editorCatalog.OnCurrentChanged -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(editorCatalog_OnCurrentChanged);
                editorCatalog.OnDirty -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(editorCatalog_OnDirty);
                tabLogAndTrash.SelectedIndexChanged -= new System.EventHandler(tabLogAndTrash_SelectedIndexChanged);


                editorAttributeMaterial.OnCurrentChanged -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(editorAttribute_OnCurrentChanged);
                editorAttributeMaterial.OnToolStripButtonClick -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(editorAttribute_OnToolStripButtonClick);
                editorAttributeMaterial.OnInputValueChanged -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(editorAttribute_OnInputValueChanged);
                editorAttributeMaterial.OnInputButtonClick -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(editorAttribute_OnInputButtonClick);
                editorAttributeMaterial.OnUpdate -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(editorAttribute_OnUpdate);
                editorAttributeMaterial.OnDelete -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(editorAttribute_OnDelete);
                editorAttributeMaterial.OnLogging -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(editorAttribute_OnLogging);
                editorAttributeMaterial.OnDirty -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(editorAttribute_OnDirty);
                editorAttributeMaterial.OnPX_ColumnID -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnPX_ColumnID(editorAttribute_OnPX_ColumnID);

                editorAttributeShape.OnCurrentChanged -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(editorAttribute_OnCurrentChanged);
                editorAttributeShape.OnToolStripButtonClick -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(editorAttribute_OnToolStripButtonClick);
                editorAttributeShape.OnInputValueChanged -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(editorAttribute_OnInputValueChanged);
                editorAttributeShape.OnInputButtonClick -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(editorAttribute_OnInputButtonClick);
                editorAttributeShape.OnUpdate -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(editorAttribute_OnUpdate);
                editorAttributeShape.OnDelete -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(editorAttribute_OnDelete);
                editorAttributeShape.OnLogging -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(editorAttribute_OnLogging);
                editorAttributeShape.OnDirty -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(editorAttribute_OnDirty);
                editorAttributeShape.OnPX_ColumnID -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnPX_ColumnID(editorAttribute_OnPX_ColumnID);

                editorAttributeDiameter.OnCurrentChanged -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(editorAttribute_OnCurrentChanged);
                editorAttributeDiameter.OnToolStripButtonClick -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(editorAttribute_OnToolStripButtonClick);
                editorAttributeDiameter.OnInputValueChanged -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(editorAttribute_OnInputValueChanged);
                editorAttributeDiameter.OnInputButtonClick -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(editorAttribute_OnInputButtonClick);
                editorAttributeDiameter.OnUpdate -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(editorAttribute_OnUpdate);
                editorAttributeDiameter.OnDelete -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(editorAttribute_OnDelete);
                editorAttributeDiameter.OnLogging -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(editorAttribute_OnLogging);
                editorAttributeDiameter.OnDirty -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(editorAttribute_OnDirty);
                editorAttributeDiameter.OnPX_ColumnID -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnPX_ColumnID(editorAttribute_OnPX_ColumnID);

                editorAttributeOther.OnCurrentChanged -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnCurrentChanged(editorAttribute_OnCurrentChanged);
                editorAttributeOther.OnToolStripButtonClick -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnToolStripButtonClick(editorAttribute_OnToolStripButtonClick);
                editorAttributeOther.OnInputValueChanged -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputValueChanged(editorAttribute_OnInputValueChanged);
                editorAttributeOther.OnInputButtonClick -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnInputButtonClick(editorAttribute_OnInputButtonClick);
                editorAttributeOther.OnUpdate -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnUpdate(editorAttribute_OnUpdate);
                editorAttributeOther.OnDelete -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDelete(editorAttribute_OnDelete);
                editorAttributeOther.OnLogging -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnLogging(editorAttribute_OnLogging);
                editorAttributeOther.OnDirty -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnDirty(editorAttribute_OnDirty);
                editorAttributeOther.OnPX_ColumnID -= new TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor_OnPX_ColumnID(editorAttribute_OnPX_ColumnID);


                methodTree.DataNodeSelected -= new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(methodTree_DataNodeSelected);
                methodTree.MoreNodeSelected -= new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(methodTree_MoreNodeSelected);
                methodTree.ParagraphNodeSelected -= new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(methodTree_ParagraphNodeSelected);
                methodTree.NodeError -= new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(methodTree_NodeError);
                methodTree.NodeDrag -= new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(methodTree_NodeDrag);
                methodTree.NodeDragEnter -= new System.Windows.Forms.DragEventHandler(methodTree_NodeEnter);
                methodTree.NodeDragOver -= new System.Windows.Forms.DragEventHandler(methodTree_NodeDragOver);
                methodTree.NodeDragDrop -= new System.Windows.Forms.DragEventHandler(methodTree_NodeDragDrop);

                menuItemTreeNew1.Click -= new System.EventHandler(menuItemTree_Click);
                menuItemTreeNew2.Click -= new System.EventHandler(menuItemTree_Click);
                menuItemTreeNew3.Click -= new System.EventHandler(menuItemTree_Click);
                menuItemTreeNew4.Click -= new System.EventHandler(menuItemTree_Click);
                menuItemTreeNew5.Click -= new System.EventHandler(menuItemTree_Click);
                menuItemTreeAdd2.Click -= new System.EventHandler(menuItemTree_Click);
                menuItemTreeAdd3.Click -= new System.EventHandler(menuItemTree_Click);
                menuItemTreeRemove.Click -= new System.EventHandler(menuItemTree_Click);
                menuItemTreeDelete.Click -= new System.EventHandler(menuItemTree_Click);
                toolButtonTreeSize.Click -= new System.EventHandler(toolButtonTree_Click);
                toolButtonTreeDelete.Click -= new System.EventHandler(toolButtonTree_Click);
                toolButtonTreeAdd3.Click -= new System.EventHandler(toolButtonTree_Click);
                toolButtonTreeAdd2.Click -= new System.EventHandler(toolButtonTree_Click);
                toolButtonTreeNew3.Click -= new System.EventHandler(toolButtonTree_Click);
                toolButtonTreeNew2.Click -= new System.EventHandler(toolButtonTree_Click);
                toolButtonTreeNew1.Click -= new System.EventHandler(toolButtonTree_Click);

                checkListObject.AfterItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(checkList_AfterItemCheck);
                checkListMaterial.AfterItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(checkList_AfterItemCheck);
                checkListDiameter.AfterItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(checkList_AfterItemCheck);
                checkListShape.AfterItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(checkList_AfterItemCheck);
                checkListOther.AfterItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(checkList_AfterItemCheck);


                ultraGridOpCodes.BeforeRowFilterChanged -= new Infragistics.Win.UltraWinGrid.BeforeRowFilterChangedEventHandler(ultraGridOpCodes_BeforeRowFilterChanged);
                ultraGridOpCodes.DragDrop -= new System.Windows.Forms.DragEventHandler(ultraGridOpCodes_DragDrop);
                ultraGridOpCodes.DragEnter -= new System.Windows.Forms.DragEventHandler(ultraGridOpCodes_DragEnter);
                ultraGridOpCodes.MouseDown -= new System.Windows.Forms.MouseEventHandler(ultraGridOpCodes_MouseDown);

                textSearchOpCode.TextChanged -= new System.EventHandler(textSearchOpCode_TextChanged);

                panelTrash.DragDrop -= new System.Windows.Forms.DragEventHandler(panelTrash_DragDrop);
                panelTrash.DragEnter -= new System.Windows.Forms.DragEventHandler(panelTrash_DragEnter);

                buttonAlt1.CheckedChanged -= new System.EventHandler(buttonAlt_CheckedChanged);
                buttonAlt2.CheckedChanged -= new System.EventHandler(buttonAlt_CheckedChanged);
                buttonAlt3.CheckedChanged -= new System.EventHandler(buttonAlt_CheckedChanged);

                comboOpCodeCatalog.SelectedIndexChanged -= new System.EventHandler(comboOpCodeCatalog_SelectedIndexChanged);

                contextMenuDragDrop.Closing -= new System.Windows.Forms.ToolStripDropDownClosingEventHandler(contextMenuDragDrop_Closing);
                menuItemDragDopMove.Click -= new System.EventHandler(menuItemDragDrop_Click);
                menuItemDragDropCopy.Click -= new System.EventHandler(menuItemDragDrop_Click);



                methodTree.Dispose();

                splittAttribute1.Dispose();
                splittSingleMethod.Dispose();
                splittMethod.Dispose();

                editorAttributeOther.Dispose();
                editorAttributeDiameter.Dispose();
                editorAttributeShape.Dispose();
                editorAttributeMaterial.Dispose();

                ultraGridOpCodes.Dispose();

                comboOpCodeCatalog.Dispose();



                components?.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
