namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    partial class CategoryColorSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORLATIX.Core.UI.BaseGridEditor valueListEditor;
        private System.Windows.Forms.BindingNavigator bindingNavigator;
        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.BindingNavigator bindingNavigator2;
        private System.Windows.Forms.BindingNavigator bindingNavigator3;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.valueListEditor = new TORLATIX.Core.UI.BaseGridEditor();
            this.bindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigator2 = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigator3 = new System.Windows.Forms.BindingNavigator(this.components);
            this.valueListEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator3)).BeginInit();
            this.SuspendLayout();
            // 
            // valueListEditor
            // 
            this.valueListEditor.AdvancedList_SelectedIndexChanged = null;
            this.valueListEditor.ButtonCells = null;
            this.valueListEditor.CellReadOnly = false;
            this.valueListEditor.ContextMenuVisible = false;
            this.valueListEditor.Controls.Add(this.bindingNavigator);
            this.valueListEditor.Controls.Add(this.bindingNavigator1);
            this.valueListEditor.Controls.Add(this.bindingNavigator2);
            this.valueListEditor.Controls.Add(this.bindingNavigator3);
            this.valueListEditor.ControlsAddAllowed = false;
            this.valueListEditor.ControlsDeleteAllowed = false;
            this.valueListEditor.ControlsInsertAllowed = false;
            this.valueListEditor.ControlsSpecial1 = "Special 1";
            this.valueListEditor.ControlsSpecial2 = "Special 2";
            this.valueListEditor.ControlsSpecial3 = "Special 3";
            this.valueListEditor.ControlsSpecial4 = "Special 4";
            this.valueListEditor.DataSource = null;
            this.valueListEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueListEditor.EnableReorder = false;
            this.valueListEditor.GridAddAllowed = false;
            this.valueListEditor.GridDeletellowed = false;
            this.valueListEditor.Location = new System.Drawing.Point(0, 0);
            this.valueListEditor.Margin = new System.Windows.Forms.Padding(0);
            this.valueListEditor.Name = "valueListEditor";
            this.valueListEditor.NavigatorVisible = false;
            this.valueListEditor.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.valueListEditor.PerformEvents = true;
            this.valueListEditor.RowSortingAllowed = true;
            this.valueListEditor.Size = new System.Drawing.Size(379, 244);
            this.valueListEditor.TabIndex = 9;
            this.valueListEditor.CellButtonClick += new System.EventHandler(this.valueListEditor_CellButtonClick);
            this.valueListEditor.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.valueListEditor_CellFormatting);
            this.valueListEditor.LostFocus += new System.EventHandler(this.valueListEditor_LostFocus);
            // 
            // bindingNavigator
            // 
            this.bindingNavigator.AddNewItem = null;
            this.bindingNavigator.CountItem = null;
            this.bindingNavigator.DeleteItem = null;
            this.bindingNavigator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bindingNavigator.Location = new System.Drawing.Point(0, 375);
            this.bindingNavigator.MoveFirstItem = null;
            this.bindingNavigator.MoveLastItem = null;
            this.bindingNavigator.MoveNextItem = null;
            this.bindingNavigator.MovePreviousItem = null;
            this.bindingNavigator.Name = "bindingNavigator";
            this.bindingNavigator.PositionItem = null;
            this.bindingNavigator.Size = new System.Drawing.Size(640, 25);
            this.bindingNavigator.TabIndex = 1;
            this.bindingNavigator.Text = "bindingNavigator";
            this.bindingNavigator.Visible = false;
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.CountItem = null;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bindingNavigator1.Location = new System.Drawing.Point(0, 375);
            this.bindingNavigator1.MoveFirstItem = null;
            this.bindingNavigator1.MoveLastItem = null;
            this.bindingNavigator1.MoveNextItem = null;
            this.bindingNavigator1.MovePreviousItem = null;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = null;
            this.bindingNavigator1.Size = new System.Drawing.Size(640, 25);
            this.bindingNavigator1.TabIndex = 1;
            this.bindingNavigator1.Text = "bindingNavigator1";
            this.bindingNavigator1.Visible = false;
            // 
            // bindingNavigator2
            // 
            this.bindingNavigator2.AddNewItem = null;
            this.bindingNavigator2.CountItem = null;
            this.bindingNavigator2.DeleteItem = null;
            this.bindingNavigator2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bindingNavigator2.Location = new System.Drawing.Point(0, 375);
            this.bindingNavigator2.MoveFirstItem = null;
            this.bindingNavigator2.MoveLastItem = null;
            this.bindingNavigator2.MoveNextItem = null;
            this.bindingNavigator2.MovePreviousItem = null;
            this.bindingNavigator2.Name = "bindingNavigator2";
            this.bindingNavigator2.PositionItem = null;
            this.bindingNavigator2.Size = new System.Drawing.Size(640, 25);
            this.bindingNavigator2.TabIndex = 1;
            this.bindingNavigator2.Text = "bindingNavigator2";
            this.bindingNavigator2.Visible = false;
            // 
            // bindingNavigator3
            // 
            this.bindingNavigator3.AddNewItem = null;
            this.bindingNavigator3.CountItem = null;
            this.bindingNavigator3.DeleteItem = null;
            this.bindingNavigator3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bindingNavigator3.Location = new System.Drawing.Point(0, 375);
            this.bindingNavigator3.MoveFirstItem = null;
            this.bindingNavigator3.MoveLastItem = null;
            this.bindingNavigator3.MoveNextItem = null;
            this.bindingNavigator3.MovePreviousItem = null;
            this.bindingNavigator3.Name = "bindingNavigator3";
            this.bindingNavigator3.PositionItem = null;
            this.bindingNavigator3.Size = new System.Drawing.Size(640, 25);
            this.bindingNavigator3.TabIndex = 1;
            this.bindingNavigator3.Text = "bindingNavigator3";
            this.bindingNavigator3.Visible = false;
            // 
            // CategoryColorSettingsControl
            // 
            this.Controls.Add(this.valueListEditor);
            this.Name = "CategoryColorSettingsControl";
            this.Size = new System.Drawing.Size(379, 244);
            this.valueListEditor.ResumeLayout(false);
            this.valueListEditor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
