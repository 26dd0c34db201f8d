/*
 * A dialog for editing shape mappings. It hosts a ShapeMappingControl above a bottom panel of OK
 * and Cancel buttons, and its Model property reads and writes the control's model directly. When
 * the dialog closes with an OK result, the control is told to save its data; any other way of
 * closing skips that call.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using BottomPanel = TORLATIX.Core.UI.BaseDialogBottomPanel;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes;
using TORLATIX.ValvaRia.Template;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport {
    public class ShapeMappingForm : Form {

        /// <summary>
        /// Used as the translation scope for the window title; the third argument of the lookup is
        /// the fallback text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesMapping.ShapeMappingForm";
        private bool m_isDisposed = false;

        private System.ComponentModel.IContainer components = null;
        private ShapeMappingControl shapeMappingControl;
        private BottomPanel bottomPanel;

        public ShapeMappingForm() {
            InitializeComponent();
            this.Icon = VxIconProvider.GetIcon();
            this.Text = Translation.Txt(CLASS_NAME, "frmTitle", "Edit ValvaRia Mapping");
        }

        protected override void Dispose(bool disposing) {
            // The flag makes repeated Dispose calls return at once, so handlers are detached and
            // child controls disposed only once.
            if (m_isDisposed) {
                return;
            }

            m_isDisposed = true;
            if (disposing) {
                this.bottomPanel.Load -= new System.EventHandler(this.bottomPanel_Load);
                this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.ShapeMappingForm_FormClosing);
                this.shapeMappingControl.Dispose();
                this.bottomPanel.Dispose();
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public ShapeImportTemplateHelper Model {
            get { return shapeMappingControl.Model; }
            set { shapeMappingControl.Model = value; }
        }

        private void bottomPanel_Load(object sender, EventArgs e) {
            // Anchoring both buttons to the bottom left keeps them in place when the dialog is
            // resized.
            bottomPanel.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            bottomPanel.CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        }

        private void ShapeMappingForm_FormClosing(object sender, FormClosingEventArgs e) {

            if (DialogResult == DialogResult.OK)
            {
                this.shapeMappingControl.SaveDataOnClose();
            }
        }

        /// <summary>
        /// The bottom panel is added last, so docking gives it its strip first and the fill-docked
        /// mapping control takes the remaining space.
        /// </summary>
        private void InitializeComponent() {
            this.shapeMappingControl = new ShapeMappingControl();
            this.bottomPanel = new BottomPanel();
            this.SuspendLayout();
            // 
            // shapeMappingControl
            // 
            this.shapeMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeMappingControl.Location = new System.Drawing.Point(0, 0);
            this.shapeMappingControl.Margin = new System.Windows.Forms.Padding(4);
            this.shapeMappingControl.MinimumSize = new System.Drawing.Size(800, 500);
            this.shapeMappingControl.Model = null;
            this.shapeMappingControl.Name = "shapeMappingControl";
            this.shapeMappingControl.Size = new System.Drawing.Size(1008, 548);
            this.shapeMappingControl.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 548);
            this.bottomPanel.Margin = new System.Windows.Forms.Padding(4);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(1008, 79);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Load += new System.EventHandler(this.bottomPanel_Load);
            // 
            // ShapeMappingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 627);
            this.Controls.Add(this.shapeMappingControl);
            this.Controls.Add(this.bottomPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(914, 617);
            this.Name = "ShapeMappingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ShapeMappingForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShapeMappingForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
