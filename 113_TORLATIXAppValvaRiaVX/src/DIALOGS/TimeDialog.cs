/*
 * Modal time-entry dialog. The constructor seeds the editor and the stored value from an optional
 * default. The OK handler copies the edited time into m_time, and the clear handler resets it to
 * null. GetTime shows the dialog over the main form and maps the button result, set in
 * InitializeComponent, to a string.
 */
using TORLATIX.App.ValvaRia.VX;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
  public class TimeDialog : TORLATIX.Core.UI.DialogBase
  {
    private DateTime? m_time;
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.TimeDialog";
    private IContainer components;
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor udteTime;

    public TimeDialog(DateTime? def)
    {
      this.Initialize();
      if (!def.HasValue)
        return;
      this.udteTime.DateTime = def.Value;
      this.m_time = new DateTime?(def.Value);
    }

    public DateTime? Time => this.m_time;

    /// <summary>
    /// Returns "HH:mm:ss" text on OK (14:05:09 gives "14:05:09"), an empty string after the clear
    /// button (Abort), and null on cancel.
    /// </summary>
    public static string GetTime(DateTime time)
    {
      string str = (string) null;
      using (TimeDialog timeDialog = new TimeDialog(new DateTime?(time)))
      {
        DialogResult dialogResult = timeDialog.ShowDialog((IWin32Window) Super.TheMainForm);
        if (dialogResult == DialogResult.OK && timeDialog.Time.HasValue)
          str = timeDialog.Time.Value.ToString("HH:mm:ss");
        if (dialogResult == DialogResult.Abort)
          return string.Empty;
      }
      return str;
    }

    private void Initialize()
    {
      this.InitializeComponent();
      this.Text = (string) null;
      this.Title = TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.TimeDialog", "Form_Caption", "Time");
      this.udteTime.GotFocus += new EventHandler(this.udteTimeOn_GotFocus);
      this.udteTime.Focus();
    }

    private void udteTimeOn_GotFocus(object sender, EventArgs eventArgs)
    {
      // Puts the caret at the first mask position so typing starts at the hour.
      this.udteTime.SelectionStart = 0;
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      this.m_time = new DateTime?(this.udteTime.DateTime);
      this.Close();
    }

    private void buttonClear_Click(object sender, EventArgs e)
    {
      // Null here is not read by GetTime, because the Abort result returns empty text before Time
      // is checked.
      this.m_time = new DateTime?();
      this.Close();
    }

    private void cmdCancel_Click(object sender, EventArgs e) => this.Close();

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.udteTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
      ((ISupportInitialize) this.errorProvider).BeginInit();
      this.panelBottom.SuspendLayout();
      this.panelContent.SuspendLayout();
      ((ISupportInitialize) this.udteTime).BeginInit();
      this.SuspendLayout();
      this.cmdCancel.DialogResult = DialogResult.Cancel;
      this.cmdCancel.Location = new System.Drawing.Point(247, 4);
      this.cmdCancel.TabIndex = 6;
      this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
      this.cmdDelete.DialogResult = DialogResult.Abort;
      this.cmdDelete.Location = new System.Drawing.Point(206, 4);
      this.cmdDelete.Click += new EventHandler(this.buttonClear_Click);
      this.cmdSave.Visible = false;
      this.cmdHelp.Location = new System.Drawing.Point(43, 4);
      this.cmdHelp.Visible = false;
      this.cmdOk.DialogResult = DialogResult.OK;
      this.cmdOk.Location = new System.Drawing.Point(145, 4);
      this.cmdOk.Click += new EventHandler(this.buttonOK_Click);
      this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
      this.cmdOpenFile.Visible = false;
      this.panelBottom.Location = new System.Drawing.Point(0, 128);
      this.panelBottom.Size = new System.Drawing.Size(351, 50);
      this.panelBottom.TabIndex = 2;
      this.panelContent.Controls.Add((System.Windows.Forms.Control) this.udteTime);
      this.panelContent.Size = new System.Drawing.Size(351, 92);
      this.udteTime.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
      this.udteTime.Location = new System.Drawing.Point(40, 33);
      this.udteTime.MaskInput = "hh:mm:ss";
      this.udteTime.Name = "udteTime";
      this.udteTime.Size = new System.Drawing.Size(260, 21);
      this.udteTime.TabIndex = 0;
      this.AcceptButton = this.cmdOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(351, 178);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = nameof (TimeDialog);
      this.Text = nameof (TimeDialog);
      ((ISupportInitialize) this.errorProvider).EndInit();
      this.panelBottom.ResumeLayout(false);
      this.panelContent.ResumeLayout(false);
      this.panelContent.PerformLayout();
      ((ISupportInitialize) this.udteTime).EndInit();
      this.ResumeLayout(false);
    }
  }
}
