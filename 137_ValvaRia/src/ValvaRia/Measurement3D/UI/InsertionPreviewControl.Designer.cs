using System.Collections.Concurrent;

namespace ValvaRia.Measurement3D.UI
{
    partial class InsertionPreviewControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            InsertionNodeGroupBox = new System.Windows.Forms.GroupBox();
            downstreamRadioButton = new System.Windows.Forms.RadioButton();
            upstreamRadioButton = new System.Windows.Forms.RadioButton();
            measurementDirectionGroupBox = new System.Windows.Forms.GroupBox();
            backwardRadioButton = new System.Windows.Forms.RadioButton();
            forwardRadioButton = new System.Windows.Forms.RadioButton();
            sectionNameLabel = new System.Windows.Forms.Label();
            downstreamNodeKeyLabel = new System.Windows.Forms.Label();
            upstreamNodeKeyLabel = new System.Windows.Forms.Label();
            startPositionPictureBox = new System.Windows.Forms.PictureBox();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            parentSectionInsertionNodeGroupBox = new System.Windows.Forms.GroupBox();
            parentSectionDownstreamRadioButton = new System.Windows.Forms.RadioButton();
            parentSectionUpstreamRadioButton = new System.Windows.Forms.RadioButton();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            UpperNodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ItemsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            LowerNodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            InsertionNodeGroupBox.SuspendLayout();
            measurementDirectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)startPositionPictureBox).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            parentSectionInsertionNodeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // InsertionNodeGroupBox
            // 
            InsertionNodeGroupBox.Controls.Add(downstreamRadioButton);
            InsertionNodeGroupBox.Controls.Add(upstreamRadioButton);
            InsertionNodeGroupBox.Location = new System.Drawing.Point(3, 0);
            InsertionNodeGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            InsertionNodeGroupBox.Name = "InsertionNodeGroupBox";
            InsertionNodeGroupBox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            InsertionNodeGroupBox.Size = new System.Drawing.Size(300, 46);
            InsertionNodeGroupBox.TabIndex = 6;
            InsertionNodeGroupBox.TabStop = false;
            InsertionNodeGroupBox.Text = "Insertion Node";
            // 
            // downstreamRadioButton
            // 
            downstreamRadioButton.AutoSize = true;
            downstreamRadioButton.Location = new System.Drawing.Point(189, 16);
            downstreamRadioButton.Name = "downstreamRadioButton";
            downstreamRadioButton.Size = new System.Drawing.Size(84, 17);
            downstreamRadioButton.TabIndex = 1;
            downstreamRadioButton.TabStop = true;
            downstreamRadioButton.Text = "Downstream";
            downstreamRadioButton.UseVisualStyleBackColor = true;
            // 
            // upstreamRadioButton
            // 
            upstreamRadioButton.AutoSize = true;
            upstreamRadioButton.Location = new System.Drawing.Point(6, 16);
            upstreamRadioButton.Name = "upstreamRadioButton";
            upstreamRadioButton.Size = new System.Drawing.Size(70, 17);
            upstreamRadioButton.TabIndex = 0;
            upstreamRadioButton.TabStop = true;
            upstreamRadioButton.Text = "Upstream";
            upstreamRadioButton.UseVisualStyleBackColor = true;
            upstreamRadioButton.CheckedChanged += upstreamRadioButton_CheckedChanged;
            // 
            // measurementDirectionGroupBox
            // 
            measurementDirectionGroupBox.Controls.Add(backwardRadioButton);
            measurementDirectionGroupBox.Controls.Add(forwardRadioButton);
            measurementDirectionGroupBox.Location = new System.Drawing.Point(3, 46);
            measurementDirectionGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            measurementDirectionGroupBox.Name = "measurementDirectionGroupBox";
            measurementDirectionGroupBox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            measurementDirectionGroupBox.Size = new System.Drawing.Size(300, 43);
            measurementDirectionGroupBox.TabIndex = 7;
            measurementDirectionGroupBox.TabStop = false;
            measurementDirectionGroupBox.Text = "Measurement Direction";
            // 
            // backwardRadioButton
            // 
            backwardRadioButton.AutoSize = true;
            backwardRadioButton.Location = new System.Drawing.Point(189, 16);
            backwardRadioButton.Name = "backwardRadioButton";
            backwardRadioButton.Size = new System.Drawing.Size(73, 17);
            backwardRadioButton.TabIndex = 1;
            backwardRadioButton.TabStop = true;
            backwardRadioButton.Text = "Backward";
            backwardRadioButton.UseVisualStyleBackColor = true;
            // 
            // forwardRadioButton
            // 
            forwardRadioButton.AutoSize = true;
            forwardRadioButton.Location = new System.Drawing.Point(6, 16);
            forwardRadioButton.Name = "forwardRadioButton";
            forwardRadioButton.Size = new System.Drawing.Size(63, 17);
            forwardRadioButton.TabIndex = 0;
            forwardRadioButton.TabStop = true;
            forwardRadioButton.Text = "Forward";
            forwardRadioButton.UseVisualStyleBackColor = true;
            forwardRadioButton.CheckedChanged += forwardRadioButton_CheckedChanged;
            // 
            // sectionNameLabel
            // 
            sectionNameLabel.AutoSize = true;
            sectionNameLabel.BackColor = System.Drawing.Color.White;
            sectionNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sectionNameLabel.Location = new System.Drawing.Point(71, 182);
            sectionNameLabel.Name = "sectionNameLabel";
            sectionNameLabel.Size = new System.Drawing.Size(37, 15);
            sectionNameLabel.TabIndex = 10;
            sectionNameLabel.Text = "";
            // 
            // downstreamNodeKeyLabel
            // 
            downstreamNodeKeyLabel.AutoSize = true;
            downstreamNodeKeyLabel.BackColor = System.Drawing.Color.White;
            downstreamNodeKeyLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            downstreamNodeKeyLabel.Location = new System.Drawing.Point(249, 114);
            downstreamNodeKeyLabel.Name = "downstreamNodeKeyLabel";
            downstreamNodeKeyLabel.Size = new System.Drawing.Size(37, 15);
            downstreamNodeKeyLabel.TabIndex = 9;
            downstreamNodeKeyLabel.Text = "";
            // 
            // upstreamNodeKeyLabel
            // 
            upstreamNodeKeyLabel.AutoSize = true;
            upstreamNodeKeyLabel.BackColor = System.Drawing.Color.White;
            upstreamNodeKeyLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            upstreamNodeKeyLabel.Location = new System.Drawing.Point(9, 114);
            upstreamNodeKeyLabel.Name = "upstreamNodeKeyLabel";
            upstreamNodeKeyLabel.Size = new System.Drawing.Size(37, 15);
            upstreamNodeKeyLabel.TabIndex = 8;
            upstreamNodeKeyLabel.Text = "";
            // 
            // startPositionPictureBox
            // 
            startPositionPictureBox.Image = Properties.Resources.Ground_Only;
            startPositionPictureBox.Location = new System.Drawing.Point(3, 0);
            startPositionPictureBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            startPositionPictureBox.Name = "startPositionPictureBox";
            startPositionPictureBox.Size = new System.Drawing.Size(300, 198);
            startPositionPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            startPositionPictureBox.TabIndex = 2;
            startPositionPictureBox.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(InsertionNodeGroupBox);
            flowLayoutPanel1.Controls.Add(measurementDirectionGroupBox);
            flowLayoutPanel1.Controls.Add(parentSectionInsertionNodeGroupBox);
            flowLayoutPanel1.Controls.Add(dataGridView1);
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 200);
            flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(300, 253);
            flowLayoutPanel1.TabIndex = 11;
            // 
            // parentSectionInsertionNodeGroupBox
            // 
            parentSectionInsertionNodeGroupBox.Controls.Add(parentSectionDownstreamRadioButton);
            parentSectionInsertionNodeGroupBox.Controls.Add(parentSectionUpstreamRadioButton);
            parentSectionInsertionNodeGroupBox.Location = new System.Drawing.Point(3, 89);
            parentSectionInsertionNodeGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            parentSectionInsertionNodeGroupBox.Name = "parentSectionInsertionNodeGroupBox";
            parentSectionInsertionNodeGroupBox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            parentSectionInsertionNodeGroupBox.Size = new System.Drawing.Size(300, 46);
            parentSectionInsertionNodeGroupBox.TabIndex = 7;
            parentSectionInsertionNodeGroupBox.TabStop = false;
            parentSectionInsertionNodeGroupBox.Text = "Section Insertion Node";
            parentSectionInsertionNodeGroupBox.Visible = false;
            // 
            // parentSectionDownstreamRadioButton
            // 
            parentSectionDownstreamRadioButton.AutoSize = true;
            parentSectionDownstreamRadioButton.Location = new System.Drawing.Point(189, 16);
            parentSectionDownstreamRadioButton.Name = "parentSectionDownstreamRadioButton";
            parentSectionDownstreamRadioButton.Size = new System.Drawing.Size(84, 17);
            parentSectionDownstreamRadioButton.TabIndex = 1;
            parentSectionDownstreamRadioButton.TabStop = true;
            parentSectionDownstreamRadioButton.Text = "Downstream";
            parentSectionDownstreamRadioButton.UseVisualStyleBackColor = true;
            // 
            // parentSectionUpstreamRadioButton
            // 
            parentSectionUpstreamRadioButton.AutoSize = true;
            parentSectionUpstreamRadioButton.Location = new System.Drawing.Point(6, 16);
            parentSectionUpstreamRadioButton.Name = "parentSectionUpstreamRadioButton";
            parentSectionUpstreamRadioButton.Size = new System.Drawing.Size(70, 17);
            parentSectionUpstreamRadioButton.TabIndex = 0;
            parentSectionUpstreamRadioButton.TabStop = true;
            parentSectionUpstreamRadioButton.Text = "Upstream";
            parentSectionUpstreamRadioButton.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { UpperNodeColumn, ItemsColumn, LowerNodeColumn });
            dataGridView1.Location = new System.Drawing.Point(3, 140);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            dataGridView1.Size = new System.Drawing.Size(297, 110);
            dataGridView1.TabIndex = 8;
            // 
            // UpperNodeColumn
            // 
            UpperNodeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            UpperNodeColumn.HeaderText = "Upper Node";
            UpperNodeColumn.Name = "UpperNodeColumn";
            UpperNodeColumn.ReadOnly = true;
            // 
            // ItemsColumn
            // 
            ItemsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ItemsColumn.HeaderText = "Item";
            ItemsColumn.Name = "ItemsColumn";
            ItemsColumn.ReadOnly = true;
            // 
            // LowerNodeColumn
            // 
            LowerNodeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            LowerNodeColumn.HeaderText = "Lower Node";
            LowerNodeColumn.Name = "LowerNodeColumn";
            LowerNodeColumn.ReadOnly = true;
            // 
            // InsertionPreviewControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            Controls.Add(sectionNameLabel);
            Controls.Add(downstreamNodeKeyLabel);
            Controls.Add(upstreamNodeKeyLabel);
            Controls.Add(startPositionPictureBox);
            Name = "InsertionPreviewControl";
            Size = new System.Drawing.Size(306, 458);
            InsertionNodeGroupBox.ResumeLayout(false);
            InsertionNodeGroupBox.PerformLayout();
            measurementDirectionGroupBox.ResumeLayout(false);
            measurementDirectionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)startPositionPictureBox).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            parentSectionInsertionNodeGroupBox.ResumeLayout(false);
            parentSectionInsertionNodeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private System.Windows.Forms.GroupBox InsertionNodeGroupBox;

        private System.Windows.Forms.RadioButton downstreamRadioButton;
        private System.Windows.Forms.RadioButton upstreamRadioButton;
        private System.Windows.Forms.GroupBox measurementDirectionGroupBox;
        private System.Windows.Forms.RadioButton backwardRadioButton;
        private System.Windows.Forms.RadioButton forwardRadioButton;
        private System.Windows.Forms.PictureBox startPositionPictureBox;
        private System.Windows.Forms.Label sectionNameLabel;
        private System.Windows.Forms.Label downstreamNodeKeyLabel;
        private System.Windows.Forms.Label upstreamNodeKeyLabel;

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        private System.Windows.Forms.GroupBox parentSectionInsertionNodeGroupBox;
        private System.Windows.Forms.RadioButton parentSectionDownstreamRadioButton;
        private System.Windows.Forms.RadioButton parentSectionUpstreamRadioButton;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn UpperNodeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LowerNodeColumn;
    }
}
