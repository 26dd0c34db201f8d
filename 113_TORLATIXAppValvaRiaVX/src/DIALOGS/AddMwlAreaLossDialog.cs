/*
 * Lets the user pick an area loss between 0 % and 100 % in 5 % steps and returns the chosen number
 * as a string. GetAreaLoss builds the dialog, optionally preselects a default and shows it modally
 * over the main form. The combo box lists "25%"-style labels, and each label maps to a bare
 * number. Clicking OK copies the selected number into m_AreaLoss, and GetAreaLoss reads it back
 * through AreaLoss once the dialog has closed with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class AddMwlAreaLossDialog : TORLATIX.Core.UI.DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.AddMwlAreaLossDialog";


        #region variables

        /// <summary>
        /// Keeps "0" when OK is clicked but reading the selection fails.
        /// </summary>
        private string m_AreaLoss = "0";


        #endregion variables

        #region Windows Form-Designer erzeugter Code

        /// <summary>
        /// Returns an empty string when the dialog is cancelled, so callers can tell a cancel apart
        /// from a chosen "0".
        /// </summary>
        public static string GetAreaLoss(string def = null)
        {
            string AreaLoss = string.Empty;

            using (AddMwlAreaLossDialog dlg = new AddMwlAreaLossDialog(def))
            {
                if (dlg.ShowDialog(Super.TheMainForm) == DialogResult.OK)
                {
                    AreaLoss = dlg.AreaLoss;
                }
            }

            return AreaLoss;
        }



        /// <summary>
        /// Konstruktor
        /// </summary>
        public AddMwlAreaLossDialog()
            : base()
        {
            Initialize();

            this.txtAreaLoss.Text = "0";
        }

        public AddMwlAreaLossDialog(string def) : this()
        {
            if (def != null)
            {
                // Appends "%" so the text matches a display label in the list, e.g. def "25"
                // becomes "25%".
                this.txtAreaLoss.Text = def + "%";
            }
        }

        private void Initialize()
        {
            InitializeComponent();
            this.Text = null;

            Title = Translation.Txt(CLASS_NAME, "Form_Caption", "Area Loss (0 - 100 %");

            this.txtAreaLoss.GotFocus += new EventHandler(txtAreaLoss_GotFocus);

            this.cmdOk.Enabled = true;

            // Enter triggers OK and Escape triggers Cancel.
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;

            // Each KeyValuePair shows its Key ("25%") through DisplayMember and yields its Value
            // ("25") through ValueMember.
            txtAreaLoss.DataSource = new Dictionary<string, string>
            {
                {"0%", "0"},
                {"5%", "5"},
                {"10%", "10" },
                {"15%", "15" },
                {"20%", "20" },
                {"25%", "25" },
                {"30%", "30" },
                {"35%", "35" },
                {"40%", "40" },
                {"45%", "45" },
                {"50%", "50" },
                {"55%", "55" },
                {"60%", "60" },
                {"65%", "65" },
                {"70%", "70" },
                {"75%", "75" },
                {"80%", "80" },
                {"85%", "85" },
                {"90%", "90" },
                {"95%", "95" },
                {"100%", "100" }
            }.ToList();
        }

        private void txtAreaLoss_KeyPress(object sender, KeyPressEventArgs e)
        {
            double value = 0;

            if (e.KeyChar == '-') { return; }

            if (!double.TryParse(this.txtAreaLoss.Text + e.KeyChar, out value))
            {
                e.Handled = true;
                e.KeyChar = (char)0;                              
            }
        }

        private void txtAreaLoss_GotFocus(object sender, EventArgs e)
        {
            this.txtAreaLoss.SelectionStart = 0;
            // Selects the whole text whenever the box gains focus.
            this.txtAreaLoss.SelectionLength = this.txtAreaLoss.Text.Length;
        }

        private void buttonOK1_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedValue is null when nothing is selected, and ToString then throws; the
                // empty catch leaves the previous value in place.
                m_AreaLoss = this.txtAreaLoss.SelectedValue.ToString();
            }
            catch (Exception){}
        }

        public string AreaLoss
        {
            get
            {
                return m_AreaLoss;
            }
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        private IContainer components;
        private ComboBox txtAreaLoss;

        private void InitializeComponent()
        {
            this.txtAreaLoss = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(103, 4);
            this.cmdCancel.TabIndex = 1;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(-101, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(1, 4);
            this.cmdOk.Click += new System.EventHandler(this.buttonOK1_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 79);
            this.panelBottom.Size = new System.Drawing.Size(207, 50);
            this.panelBottom.TabIndex = 5;
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.txtAreaLoss);
            this.panelContent.Size = new System.Drawing.Size(207, 43);
            // 
            // txtAreaLoss
            // 
            this.txtAreaLoss.DisplayMember = "Key";
            this.txtAreaLoss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtAreaLoss.FormattingEnabled = true;
            this.txtAreaLoss.Location = new System.Drawing.Point(44, 10);
            this.txtAreaLoss.Name = "txtAreaLoss";
            this.txtAreaLoss.Size = new System.Drawing.Size(121, 21);
            this.txtAreaLoss.TabIndex = 0;
            this.txtAreaLoss.ValueMember = "Value";
            // 
            // AddMwlAreaLossDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(207, 129);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMwlAreaLossDialog";
            this.Text = "AreaLoss";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
