namespace TORLATIX.ValvaRia.UI
{
    partial class TemplateExtendedCond
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private global::Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource;
        private TORLATIX.Core.UI.AdvancedSplitter advancedSplitter;
        private TORLATIX.Core.UI.AdvancedComboColumn EXT_Property = new TORLATIX.Core.UI.AdvancedComboColumn();
        private TORLATIX.Core.UI.AdvancedComboColumn EXT_Operator = new TORLATIX.Core.UI.AdvancedComboColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn EXT_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private TORLATIX.Core.UI.BaseGridEditor editorExtension;
        private System.Windows.Forms.Label labelTarget;
        private TORLATIX.Core.UI.AdvancedTextBoxColumn COND_Field = new TORLATIX.Core.UI.AdvancedTextBoxColumn();
        private TORLATIX.Core.UI.AdvancedComboColumn COND_Operator = new TORLATIX.Core.UI.AdvancedComboColumn();
        private System.Windows.Forms.DataGridViewTextBoxColumn COND_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
        private TORLATIX.Core.UI.AdvancedComboColumn COND_Linkage = new TORLATIX.Core.UI.AdvancedComboColumn();
        private TORLATIX.Core.UI.BaseGridEditor editorCondition;
        private System.Windows.Forms.Label label1;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraDataSource = new global::Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.advancedSplitter = new TORLATIX.Core.UI.AdvancedSplitter();
            this.editorExtension = new TORLATIX.Core.UI.BaseGridEditor();
            this.labelTarget = new System.Windows.Forms.Label();
            this.editorCondition = new TORLATIX.Core.UI.BaseGridEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedSplitter)).BeginInit();
            this.advancedSplitter.Panel1.SuspendLayout();
            this.advancedSplitter.Panel2.SuspendLayout();
            this.advancedSplitter.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(994, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.advancedSplitter);
            this.midPanel.Size = new System.Drawing.Size(994, 412);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 492);
            this.bottomPanel.Size = new System.Drawing.Size(994, 80);
            // 
            // advancedSplitter
            // 
            this.advancedSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedSplitter.Location = new System.Drawing.Point(0, 0);
            this.advancedSplitter.Name = "advancedSplitter";
            this.advancedSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // advancedSplitter.Panel1
            // 
            this.advancedSplitter.Panel1.Controls.Add(this.editorExtension);
            this.advancedSplitter.Panel1.Controls.Add(this.labelTarget);
            // 
            // advancedSplitter.Panel2
            // 
            this.advancedSplitter.Panel2.Controls.Add(this.editorCondition);
            this.advancedSplitter.Panel2.Controls.Add(this.label1);
            this.advancedSplitter.Size = new System.Drawing.Size(994, 412);
            this.advancedSplitter.SplitterColor = System.Drawing.Color.DeepSkyBlue;
            this.advancedSplitter.SplitterDistance = 220;
            this.advancedSplitter.SplitterWidth = 8;
            this.advancedSplitter.TabIndex = 0;
            // 
            // editorExtension
            // 
            this.editorExtension.AdvancedList_SelectedIndexChanged = null;
            this.editorExtension.ButtonCells = null;
            this.editorExtension.CellReadOnly = false;
            this.editorExtension.ContextMenuVisible = true;
            this.editorExtension.ControlsAddAllowed = false;
            this.editorExtension.ControlsDeleteAllowed = false;
            this.editorExtension.ControlsInsertAllowed = false;
            this.editorExtension.ControlsSpecial1 = "Special 1";
            this.editorExtension.ControlsSpecial2 = "Special 2";
            this.editorExtension.ControlsSpecial3 = "Special 3";
            this.editorExtension.ControlsSpecial4 = "Special 4";
            this.editorExtension.DataSource = null;
            this.editorExtension.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorExtension.EnableReorder = false;
            this.editorExtension.GridAddAllowed = false;
            this.editorExtension.GridDeletellowed = false;
            this.editorExtension.Location = new System.Drawing.Point(0, 32);
            this.editorExtension.Margin = new System.Windows.Forms.Padding(0);
            this.editorExtension.Name = "editorExtension";
            this.editorExtension.NavigatorVisible = true;
            this.editorExtension.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.editorExtension.PerformEvents = true;
            this.editorExtension.RowSortingAllowed = true;
            this.editorExtension.Size = new System.Drawing.Size(994, 188);
            this.editorExtension.TabIndex = 0;
            this.editorExtension.CurrentChanged += new System.EventHandler(this.editorExtension_CurrentChanged);
            this.editorExtension.ContextMenuClick += new System.EventHandler<TORLATIX.Core.UI.ContextMenuArgs>(this.editorExtension_ContextMenuClick);
            // 
            // labelTarget
            // 
            this.labelTarget.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTarget.Location = new System.Drawing.Point(0, 0);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(994, 32);
            this.labelTarget.TabIndex = 1;
            this.labelTarget.Text = "Target - [Table.Column]";
            this.labelTarget.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // editorCondition
            // 
            this.editorCondition.AdvancedList_SelectedIndexChanged = null;
            this.editorCondition.ButtonCells = null;
            this.editorCondition.CellReadOnly = false;
            this.editorCondition.ContextMenuVisible = true;
            this.editorCondition.ControlsAddAllowed = false;
            this.editorCondition.ControlsDeleteAllowed = false;
            this.editorCondition.ControlsInsertAllowed = false;
            this.editorCondition.ControlsSpecial1 = "Special 1";
            this.editorCondition.ControlsSpecial2 = "Special 2";
            this.editorCondition.ControlsSpecial3 = "Special 3";
            this.editorCondition.ControlsSpecial4 = "Special 4";
            this.editorCondition.DataSource = null;
            this.editorCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorCondition.EnableReorder = false;
            this.editorCondition.GridAddAllowed = false;
            this.editorCondition.GridDeletellowed = false;
            this.editorCondition.Location = new System.Drawing.Point(0, 32);
            this.editorCondition.Margin = new System.Windows.Forms.Padding(0);
            this.editorCondition.Name = "editorCondition";
            this.editorCondition.NavigatorVisible = true;
            this.editorCondition.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.editorCondition.PerformEvents = true;
            this.editorCondition.RowSortingAllowed = true;
            this.editorCondition.Size = new System.Drawing.Size(994, 152);
            this.editorCondition.TabIndex = 0;
            this.editorCondition.CurrentChanged += new System.EventHandler(this.editorCondition_CurrentChanged);
            this.editorCondition.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.editorCondition_CellValueChanged);
            this.editorCondition.ContextMenuClick += new System.EventHandler<TORLATIX.Core.UI.ContextMenuArgs>(this.editorCondition_ContextMenuClick);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(994, 32);
            this.label1.TabIndex = 2;
            this.label1.Text = "Where";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TemplateExtendedCond
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(994, 572);
            this.MidPanelVisible = true;
            this.Name = "TemplateExtendedCond";
            this.Text = "TemplateExtendedCond";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource)).EndInit();
            this.advancedSplitter.Panel1.ResumeLayout(false);
            this.advancedSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedSplitter)).EndInit();
            this.advancedSplitter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
