namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport
{
    partial class GisImportToExistingProjectSettings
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

        private void InitializeComponent()
        {
            this.cbRecalulateShape = new System.Windows.Forms.CheckBox();
            this.cbSnapSectionsToNodes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbRecalulateShape
            // 
            this.cbRecalulateShape.AutoSize = true;
            this.cbRecalulateShape.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbRecalulateShape.Location = new System.Drawing.Point(23, 4);
            this.cbRecalulateShape.Name = "cbRecalulateShape";
            this.cbRecalulateShape.Size = new System.Drawing.Size(137, 17);
            this.cbRecalulateShape.TabIndex = 0;
            this.cbRecalulateShape.Text = "cbRecalulateShape";
            this.cbRecalulateShape.UseVisualStyleBackColor = true;
            this.cbRecalulateShape.CheckedChanged += new System.EventHandler(this.cbRecalulateShape_CheckedChanged);
            // 
            // cbSnapSectionsToNodes
            // 
            this.cbSnapSectionsToNodes.AutoSize = true;
            this.cbSnapSectionsToNodes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbSnapSectionsToNodes.Location = new System.Drawing.Point(23, 27);
            this.cbSnapSectionsToNodes.Name = "cbSnapSectionsToNodes";
            this.cbSnapSectionsToNodes.Size = new System.Drawing.Size(169, 17);
            this.cbSnapSectionsToNodes.TabIndex = 1;
            this.cbSnapSectionsToNodes.Text = "cbSnapSectionsToNodes";
            this.cbSnapSectionsToNodes.UseVisualStyleBackColor = true;
            this.cbSnapSectionsToNodes.CheckedChanged += new System.EventHandler(this.cbSnapSectionsToNodes_CheckedChanged);
            // 
            // GisImportToExistingProjectSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbSnapSectionsToNodes);
            this.Controls.Add(this.cbRecalulateShape);
            this.Name = "GisImportToExistingProjectSettings";
            this.Size = new System.Drawing.Size(453, 55);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox cbRecalulateShape;
        private System.Windows.Forms.CheckBox cbSnapSectionsToNodes;
    }
}
