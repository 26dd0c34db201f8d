/*
 * Lets the user pick an operator and a date range for the operator summary report. The constructor
 * fills the operator list from the meta database and presets the dates to the current month. The
 * OK handler copies the choices into FromDateTime, ToDateTime and OperatorName. It closes the
 * dialog with OK only when the range is in order, so callers read those properties after an OK
 * result.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    public class OperatorSummaryFilterDialog : TORLATIX.Core.UI.DialogBase
    {
        //private
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.Report.OperatorSummaryFilterDialog";

        // Public properties

        public DateTime FromDateTime { get; private set; }

        public DateTime ToDateTime { get; set; }

        public string OperatorName { get; set; }

        // Constructor

        public OperatorSummaryFilterDialog(MetaDatabase metaDatabase) : base()
        {
            InitializeComponent();

            base.HideFunctionButtons(true);
            // Needs the combo box created by InitializeComponent above.
            InitializeOperators(metaDatabase);
            this.InitializeTranslations();

            this.dtPickerDateStart.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Starting from day 1, adding a month and going back a day gives the current month's
            // last day, for example day 30 in a 30-day month.
            this.dtPickerDateEnd.DateTime = this.dtPickerDateStart.DateTime.AddMonths(1).AddDays(-1);
        }

        private void InitializeOperators(MetaDatabase metaDatabase)
        {
            // A null operator name becomes NoOperatorItemKey. The hash set keeps one entry per
            // distinct name before the combo box items are built.
            var comboBoxItems = metaDatabase
                .METAIDXS(String.Empty, String.Empty, 0, 0)
                .Select(i => i.GetValue<string>(
                    metaDatabase.METACOLS(String.Empty, String.Empty, 0, 0),
                    "operator.OP_Name1") ?? OperatorSummaryConsts.NoOperatorItemKey)
                .ToHashSet()
                .Select(i =>
                {
                    // The no-operator entry gets Order Int32.MaxValue while the others keep 0, so
                    // it sorts after every named operator. The named operators are ordered by
                    // label.
                    return i != OperatorSummaryConsts.NoOperatorItemKey
                        ? new ComboBoxItem { Label = i, Value = i }
                        : new ComboBoxItem
                        {
                            Order = Int32.MaxValue,
                            Label = Translation.Txt(CLASS_NAME, "noOperatorComboBoxLabel", "No operator"), 
                            Value = i
                        };
                })
                .OrderBy(i => i.Order)
                .ThenBy(i => i.Label)
                .ToList();

            this.comboBoxOperator.DataSource = comboBoxItems;
        }

        private void InitializeTranslations()
        {
            this.Title = Translation.Txt(CLASS_NAME, "workLogFilterDialogName", "Operator Summary Report Filter");
            this.labelStartDate.Text = Translation.Txt(CLASS_NAME, "labelStartDate", "Start date");
            this.labelEndDate.Text = Translation.Txt(CLASS_NAME, "labelEndDate", "End date");
            this.labelOperator.Text = Translation.Txt(CLASS_NAME, "labelOperator", "Operator");
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Value holds the raw name or NoOperatorItemKey, never the translated label. The
            // result is null when nothing is selected.
            OperatorName = (comboBoxOperator.SelectedItem as ComboBoxItem)?.Value as string;
            FromDateTime = dtPickerDateStart.DateTime;
            // Adds 23 hours 59 minutes so the chosen end day is covered up to 23:59. An end day
            // picked at midnight becomes that day at 23:59.
            ToDateTime = this.dtPickerDateEnd.DateTime.Add(TimeSpan.FromHours(23L) + TimeSpan.FromMinutes(59.0));

            // On an inverted range the message is shown and DialogResult stays unset, so the
            // dialog remains open for correction.
            if (FromDateTime > ToDateTime)
            {
                MessageBox.Show(Translation.Msg(CLASS_NAME, "wrongDateErrorMsg", "End date must be after Start date!"), Translation.Msg(CLASS_NAME, "wrongDateErrorTitle", "Operator Work Log Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
                DialogResult = DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStartDate = new System.Windows.Forms.Label();
            this.labelEndDate = new System.Windows.Forms.Label();
            this.dtPickerDateStart = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dtPickerDateEnd = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.comboBoxOperator = new System.Windows.Forms.ComboBox();
            this.labelOperator = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerDateStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerDateEnd)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(187, 4);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(-17, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(85, 4);
            this.cmdOk.TabIndex = 5;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 106);
            this.panelBottom.Size = new System.Drawing.Size(291, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.comboBoxOperator);
            this.panelContent.Controls.Add(this.dtPickerDateEnd);
            this.panelContent.Controls.Add(this.dtPickerDateStart);
            this.panelContent.Controls.Add(this.labelOperator);
            this.panelContent.Controls.Add(this.labelEndDate);
            this.panelContent.Controls.Add(this.labelStartDate);
            this.panelContent.Size = new System.Drawing.Size(291, 106);
            // 
            // labelStartDate
            // 
            this.labelStartDate.AutoSize = true;
            this.labelStartDate.Location = new System.Drawing.Point(12, 17);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new System.Drawing.Size(53, 13);
            this.labelStartDate.TabIndex = 0;
            this.labelStartDate.Text = "Start date";
            // 
            // labelEndDate
            // 
            this.labelEndDate.AutoSize = true;
            this.labelEndDate.Location = new System.Drawing.Point(12, 44);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(50, 13);
            this.labelEndDate.TabIndex = 1;
            this.labelEndDate.Text = "End date";
            // 
            // dtPickerDateStart
            // 
            this.dtPickerDateStart.FormatProvider = new System.Globalization.CultureInfo("de-DE");
            this.dtPickerDateStart.Location = new System.Drawing.Point(130, 13);
            this.dtPickerDateStart.Name = "dtPickerDateStart";
            this.dtPickerDateStart.Size = new System.Drawing.Size(144, 21);
            this.dtPickerDateStart.TabIndex = 0;
            // 
            // dtPickerDateEnd
            // 
            this.dtPickerDateEnd.FormatProvider = new System.Globalization.CultureInfo("de-DE");
            this.dtPickerDateEnd.Location = new System.Drawing.Point(130, 40);
            this.dtPickerDateEnd.Name = "dtPickerDateEnd";
            this.dtPickerDateEnd.Size = new System.Drawing.Size(144, 21);
            this.dtPickerDateEnd.TabIndex = 1;
            // 
            // comboBoxOperator
            // 
            this.comboBoxOperator.DisplayMember = "DisplayText";
            this.comboBoxOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperator.FormattingEnabled = true;
            this.comboBoxOperator.Location = new System.Drawing.Point(130, 67);
            this.comboBoxOperator.Name = "comboBoxOperator";
            this.comboBoxOperator.Size = new System.Drawing.Size(144, 21);
            this.comboBoxOperator.TabIndex = 2;
            this.comboBoxOperator.ValueMember = "Type";
            // 
            // labelOperator
            // 
            this.labelOperator.AutoSize = true;
            this.labelOperator.Location = new System.Drawing.Point(12, 70);
            this.labelOperator.Name = "labelOperator";
            this.labelOperator.Size = new System.Drawing.Size(48, 13);
            this.labelOperator.TabIndex = 1;
            this.labelOperator.Text = "Operator";
            // 
            // OperatorSummaryFilterDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 156);
            this.Name = "OperatorWorkLogFilterDialog";
            this.Text = "WorkLogFilterDialog";
            this.Title = "WorkLogFilterDialog";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerDateStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPickerDateEnd)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtPickerDateEnd;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtPickerDateStart;
        private System.Windows.Forms.Label labelEndDate;
        private System.Windows.Forms.Label labelStartDate;
        private System.Windows.Forms.ComboBox comboBoxOperator;
        private System.Windows.Forms.Label labelOperator;

        /// <summary>
        /// Item type for the operator combo box. Order is used only for sorting.
        /// </summary>
        private class ComboBoxItem
        {
            public int Order { get; set; }

            public string Label { get; set; }

            public object Value { get; set; }

            /// <summary>
            /// Falls back from Label to Value as a string, then to Value's ToString, then to an
            /// empty string.
            /// </summary>
            public override string ToString()
            {
                return Label ?? (Value as string ?? Value?.ToString() ?? String.Empty);
            }
        }
    }
    #endregion
}
