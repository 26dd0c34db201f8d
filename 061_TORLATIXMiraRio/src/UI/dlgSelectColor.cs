/*
 * A dialog that lets the user pick one of up to eighteen clickable swatches and reports the pick
 * through SelectedColorIndex. Sixteen swatches are palette colors and two are text-labelled extra
 * choices. On load it normalizes the feature code given to the constructor and paints each palette
 * swatch from a fixed table. It then hides every swatch for which the device's QueryFeature does
 * not return 1. For two feature codes it may also show an intensity slider: the slider's start
 * value is read from the device, and each scroll writes the value straight back. A click either
 * closes the dialog with OK or, when the debugger-only Keep Open box is ticked, sends the color at
 * once through SelectColor and stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.ResourcesPool;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.UI;

public class dlgSelectColor : Form
{
	private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgSelectColor";

	/// <summary>
	/// Device link used for every query and command; Load throws if it is still null.
	/// </summary>
	private ValvaRiaCOMM m_ValvaRiaCOMM;

	/// <summary>
	/// Load may rewrite the ADV_ variants to their plain codes, and every later switch sees the
	/// rewritten value.
	/// </summary>
	private Functions m_featureToCheck;

	/// <summary>
	/// Set only for ADV_AdjustAUXoverlayColor, which hides the slider even though plain
	/// AdjustAUXoverlayColor could show it.
	/// </summary>
	private bool m_noBackgroundIntensity;

	/// <summary>
	/// Entry i paints swatch txtColor i for i from 0 to 15, so reordering it changes which color
	/// sits on which index.
	/// </summary>
	private Color[] m_ColorTable = new Color[16]
	{
		Color.Black,
		Color.DarkBlue,
		Color.DarkGreen,
		Color.DarkCyan,
		Color.DarkRed,
		Color.DarkMagenta,
		Color.Brown,
		Color.DarkGray,
		Color.Gray,
		Color.Blue,
		Color.LightGreen,
		Color.Cyan,
		Color.Red,
		Color.Magenta,
		Color.Yellow,
		Color.White
	};

	/// <summary>
	/// Tag of the last clicked swatch, from 0 to 17; it stays 0 if nothing was clicked.
	/// </summary>
	public int SelectedColorIndex;

	private IContainer components;

	private Button btnCancel;

	private TextBox txtColor0;

	private TextBox txtColor1;

	private TextBox txtColor2;

	private TextBox txtColor3;

	private TextBox txtColor4;

	private TextBox txtColor5;

	private TextBox txtColor6;

	private TextBox txtColor7;

	private TextBox txtColor15;

	private TextBox txtColor14;

	private TextBox txtColor13;

	private TextBox txtColor12;

	private TextBox txtColor11;

	private TextBox txtColor10;

	private TextBox txtColor9;

	private TextBox txtColor8;

	private TextBox txtColor16;

	private CheckBox chkKeepOpen;

	private TextBox txtColor17;

	private TrackBar trkBackIntensity;

	private Label lblIntensity;

	/// <summary>
	/// InitLanguage must run after InitializeComponent creates the controls and after
	/// m_featureToCheck is set, because it builds the title from that code before Load normalizes
	/// it.
	/// </summary>
	public dlgSelectColor(ValvaRiaCOMM WCCOMM, Functions featureToCheck)
	{
		InitializeComponent();
		m_ValvaRiaCOMM = WCCOMM;
		m_featureToCheck = featureToCheck;
		InitLanguage();
	}

	private void dlgSelectColor_Load(object sender, EventArgs e)
	{
		try
		{
			if (m_ValvaRiaCOMM == null)
			{
				throw new ArgumentNullException("ValvaRiaCOMM", "The field must be set before the form is loaded.");
			}
			btnCancel.Image = ImageResources.ButtonIcon32x32("Cancel");
			btnCancel.Text = "";
			// Mapping ADV_ codes to plain ones lets the slider and SelectColor switches, which
			// list only plain codes, handle them.
			if (m_featureToCheck == Functions.ADV_AdjustETSoverlayColor)
			{
				m_featureToCheck = Functions.AdjustETSoverlayColor;
			}
			if (m_featureToCheck == Functions.ADV_AdjustAUXoverlayColor)
			{
				m_featureToCheck = Functions.AdjustAUXoverlayColor;
				m_noBackgroundIntensity = true;
			}
			// Each swatch gets its color and a boxed int Tag that the click handler reads back. It
			// stays visible only when the device answers exactly 1 for that index.
			txtColor0.BackColor = TranslateColor(0);
			txtColor0.Tag = 0;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 0) != 1)
			{
				txtColor0.Visible = false;
			}
			txtColor1.BackColor = TranslateColor(1);
			txtColor1.Tag = 1;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 1) != 1)
			{
				txtColor1.Visible = false;
			}
			txtColor2.BackColor = TranslateColor(2);
			txtColor2.Tag = 2;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 2) != 1)
			{
				txtColor2.Visible = false;
			}
			txtColor3.BackColor = TranslateColor(3);
			txtColor3.Tag = 3;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 3) != 1)
			{
				txtColor3.Visible = false;
			}
			txtColor4.BackColor = TranslateColor(4);
			txtColor4.Tag = 4;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 4) != 1)
			{
				txtColor4.Visible = false;
			}
			txtColor5.BackColor = TranslateColor(5);
			txtColor5.Tag = 5;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 5) != 1)
			{
				txtColor5.Visible = false;
			}
			txtColor6.BackColor = TranslateColor(6);
			txtColor6.Tag = 6;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 6) != 1)
			{
				txtColor6.Visible = false;
			}
			txtColor7.BackColor = TranslateColor(7);
			txtColor7.Tag = 7;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 7) != 1)
			{
				txtColor7.Visible = false;
			}
			txtColor8.BackColor = TranslateColor(8);
			txtColor8.Tag = 8;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 8) != 1)
			{
				txtColor8.Visible = false;
			}
			txtColor9.BackColor = TranslateColor(9);
			txtColor9.Tag = 9;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 9) != 1)
			{
				txtColor9.Visible = false;
			}
			txtColor10.BackColor = TranslateColor(10);
			txtColor10.Tag = 10;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 10) != 1)
			{
				txtColor10.Visible = false;
			}
			txtColor11.BackColor = TranslateColor(11);
			txtColor11.Tag = 11;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 11) != 1)
			{
				txtColor11.Visible = false;
			}
			txtColor12.BackColor = TranslateColor(12);
			txtColor12.Tag = 12;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 12) != 1)
			{
				txtColor12.Visible = false;
			}
			txtColor13.BackColor = TranslateColor(13);
			txtColor13.Tag = 13;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 13) != 1)
			{
				txtColor13.Visible = false;
			}
			txtColor14.BackColor = TranslateColor(14);
			txtColor14.Tag = 14;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 14) != 1)
			{
				txtColor14.Visible = false;
			}
			txtColor15.BackColor = TranslateColor(15);
			txtColor15.Tag = 15;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 15) != 1)
			{
				txtColor15.Visible = false;
			}
			// Swatches 16 and 17 get no table color; they keep their default background and show
			// their text labels.
			txtColor16.Tag = 16;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 16) != 1)
			{
				txtColor16.Visible = false;
			}
			txtColor17.Tag = 17;
			if (m_ValvaRiaCOMM.QueryFeature(m_featureToCheck, 17) != 1)
			{
				txtColor17.Visible = false;
			}
			// -1 lies outside the slider range, so a slider shown without a reading would be
			// clamped below.
			int num = -1;
			if (m_noBackgroundIntensity)
			{
				trkBackIntensity.Visible = false;
			}
			else
			{
				switch (m_featureToCheck)
				{
				case Functions.AdjustAUXoverlayColor:
					// The slider appears only if the device accepts the matching set function, and
					// its start value is read from the device.
					trkBackIntensity.Visible = m_ValvaRiaCOMM.CheckFunction(Functions.SetZwishOffsetX) == ReturnCodes.OK;
					num = m_ValvaRiaCOMM.QueryFeature(Functions.GetCalibrationScale, 0);
					break;
				case Functions.AdjustShiftOverlayColor:
					trkBackIntensity.Visible = m_ValvaRiaCOMM.CheckFunction(Functions.SetZwishOffsetY) == ReturnCodes.OK;
					num = m_ValvaRiaCOMM.QueryFeature(Functions.GetCalibrationOffset, 0);
					break;
				default:
					trkBackIntensity.Visible = false;
					break;
				}
			}
			if (trkBackIntensity.Visible)
			{
				// Minimum is left at the TrackBar default of 0, so a reading of -1 or 300 becomes
				// 255.
				if (num < trkBackIntensity.Minimum || num > trkBackIntensity.Maximum)
				{
					num = trkBackIntensity.Maximum;
				}
				trkBackIntensity.Value = num;
			}
			lblIntensity.Visible = trkBackIntensity.Visible;
			if (System.Diagnostics.Debugger.IsAttached)
			{
				chkKeepOpen.Visible = true;
			}
		}
		catch (Exception ex)
		{
			// Under a debugger the error is shown and Load returns, leaving a partly set-up form
			// open; otherwise it is rethrown.
			if (System.Diagnostics.Debugger.IsAttached)
			{
				MessageBox.Show(ex.ToString(), "Exception in dlgSetDistance_Load()", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			throw;
		}
	}

	private void txtColor16_MouseClick(object sender, MouseEventArgs e)
	{
		// All eighteen swatches share this handler, so the Tag set in Load is the only way to tell
		// them apart.
		SelectedColorIndex = (int)((TextBox)sender).Tag;
		if (!chkKeepOpen.Checked)
		{
			// Setting DialogResult closes the form; SelectColor is not called on this path.
			DialogResult = DialogResult.OK;
		}
		else
		{
			SelectColor();
		}
	}

	private void trkBackIntensity_Scroll(object sender, EventArgs e)
	{
		// Each scroll step is sent to the device at once; feature codes other than these two
		// ignore the slider.
		switch (m_featureToCheck)
		{
		case Functions.AdjustAUXoverlayColor:
			m_ValvaRiaCOMM.ExecuteFunction(Functions.SetZwishOffsetX, trkBackIntensity.Value, 0, 0, null);
			break;
		case Functions.AdjustShiftOverlayColor:
			m_ValvaRiaCOMM.ExecuteFunction(Functions.SetZwishOffsetY, trkBackIntensity.Value, 0, 0, null);
			break;
		}
	}

	/// <summary>
	/// Any index outside 0 to 15 is caught and shown as DarkOrchid; Load only passes 0 to 15.
	/// </summary>
	private Color TranslateColor(int ColorIndex)
	{
		try
		{
			return m_ColorTable[ColorIndex];
		}
		catch
		{
			return Color.DarkOrchid;
		}
	}

	private void SelectColor()
	{
		// Maps the normalized feature code to a device command carrying the selected index; codes
		// not listed send nothing.
		switch (m_featureToCheck)
		{
		case Functions.AdjustETSoverlayColor:
			m_ValvaRiaCOMM.ExecuteFunction(Functions.ADV_SelectTextColor, SelectedColorIndex, 0, 0, null);
			break;
		case Functions.AdjustAUXoverlayColor:
			m_ValvaRiaCOMM.ExecuteFunction(Functions.ADV_SelectBackgroundColor, SelectedColorIndex, 0, 0, null);
			break;
		case Functions.AdjustAlphaOverlayColor:
			m_ValvaRiaCOMM.ExecuteFunction(Functions.ADV_SelectWindowTextColor, SelectedColorIndex, 0, 0, null);
			break;
		case Functions.AdjustBetaOverlayColor:
			m_ValvaRiaCOMM.ExecuteFunction(Functions.ADV_SelectWindowTitleColor, SelectedColorIndex, 0, 0, null);
			break;
		case Functions.AdjustTopOverlayColor:
			m_ValvaRiaCOMM.ExecuteFunction(Functions.ADV_SelectOSDmenuTextColor, SelectedColorIndex, 0, 0, null);
			break;
		case Functions.AdjustShiftOverlayColor:
			m_ValvaRiaCOMM.ExecuteFunction(Functions.ADV_SelectOSDmenuBackgroundColor, SelectedColorIndex, 0, 0, null);
			break;
		}
	}

	private void InitLanguage()
	{
		base.Text = OSDTranslations.FunctionName(m_featureToCheck);
		chkKeepOpen.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgSelectColor", "chkKeepOpen", "Keep Open");
		lblIntensity.Text = IFaceVXTranslation.Txt("TORLATIX.MiraRio.dlgSelectColor", "lblIntensity", "Intensity");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Swatches are 38 pixels wide on a 40-pixel grid in two rows, with 17 top right and 16 bottom
	/// right. btnCancel is the CancelButton, so Escape closes the form with Cancel.
	/// </summary>
	private void InitializeComponent()
	{
		btnCancel = new System.Windows.Forms.Button();
		txtColor0 = new System.Windows.Forms.TextBox();
		txtColor1 = new System.Windows.Forms.TextBox();
		txtColor2 = new System.Windows.Forms.TextBox();
		txtColor3 = new System.Windows.Forms.TextBox();
		txtColor4 = new System.Windows.Forms.TextBox();
		txtColor5 = new System.Windows.Forms.TextBox();
		txtColor6 = new System.Windows.Forms.TextBox();
		txtColor7 = new System.Windows.Forms.TextBox();
		txtColor15 = new System.Windows.Forms.TextBox();
		txtColor14 = new System.Windows.Forms.TextBox();
		txtColor13 = new System.Windows.Forms.TextBox();
		txtColor12 = new System.Windows.Forms.TextBox();
		txtColor11 = new System.Windows.Forms.TextBox();
		txtColor10 = new System.Windows.Forms.TextBox();
		txtColor9 = new System.Windows.Forms.TextBox();
		txtColor8 = new System.Windows.Forms.TextBox();
		txtColor16 = new System.Windows.Forms.TextBox();
		chkKeepOpen = new System.Windows.Forms.CheckBox();
		txtColor17 = new System.Windows.Forms.TextBox();
		trkBackIntensity = new System.Windows.Forms.TrackBar();
		lblIntensity = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)trkBackIntensity).BeginInit();
		SuspendLayout();
		btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		btnCancel.Location = new System.Drawing.Point(160, 128);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new System.Drawing.Size(60, 60);
		btnCancel.TabIndex = 4;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		txtColor0.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor0.Location = new System.Drawing.Point(8, 8);
		txtColor0.Multiline = true;
		txtColor0.Name = "txtColor0";
		txtColor0.Size = new System.Drawing.Size(38, 38);
		txtColor0.TabIndex = 5;
		txtColor0.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor1.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor1.Location = new System.Drawing.Point(48, 8);
		txtColor1.Multiline = true;
		txtColor1.Name = "txtColor1";
		txtColor1.Size = new System.Drawing.Size(38, 38);
		txtColor1.TabIndex = 6;
		txtColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor2.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor2.Location = new System.Drawing.Point(88, 8);
		txtColor2.Multiline = true;
		txtColor2.Name = "txtColor2";
		txtColor2.Size = new System.Drawing.Size(38, 38);
		txtColor2.TabIndex = 7;
		txtColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor3.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor3.Location = new System.Drawing.Point(128, 8);
		txtColor3.Multiline = true;
		txtColor3.Name = "txtColor3";
		txtColor3.Size = new System.Drawing.Size(38, 38);
		txtColor3.TabIndex = 8;
		txtColor3.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor4.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor4.Location = new System.Drawing.Point(168, 8);
		txtColor4.Multiline = true;
		txtColor4.Name = "txtColor4";
		txtColor4.Size = new System.Drawing.Size(38, 38);
		txtColor4.TabIndex = 9;
		txtColor4.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor5.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor5.Location = new System.Drawing.Point(208, 8);
		txtColor5.Multiline = true;
		txtColor5.Name = "txtColor5";
		txtColor5.Size = new System.Drawing.Size(38, 38);
		txtColor5.TabIndex = 10;
		txtColor5.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor6.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor6.Location = new System.Drawing.Point(248, 8);
		txtColor6.Multiline = true;
		txtColor6.Name = "txtColor6";
		txtColor6.Size = new System.Drawing.Size(38, 38);
		txtColor6.TabIndex = 11;
		txtColor6.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor7.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor7.Location = new System.Drawing.Point(288, 8);
		txtColor7.Multiline = true;
		txtColor7.Name = "txtColor7";
		txtColor7.Size = new System.Drawing.Size(38, 38);
		txtColor7.TabIndex = 12;
		txtColor7.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor15.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor15.Location = new System.Drawing.Point(288, 48);
		txtColor15.Multiline = true;
		txtColor15.Name = "txtColor15";
		txtColor15.Size = new System.Drawing.Size(38, 38);
		txtColor15.TabIndex = 20;
		txtColor15.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor14.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor14.Location = new System.Drawing.Point(248, 48);
		txtColor14.Multiline = true;
		txtColor14.Name = "txtColor14";
		txtColor14.Size = new System.Drawing.Size(38, 38);
		txtColor14.TabIndex = 19;
		txtColor14.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor13.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor13.Location = new System.Drawing.Point(208, 48);
		txtColor13.Multiline = true;
		txtColor13.Name = "txtColor13";
		txtColor13.Size = new System.Drawing.Size(38, 38);
		txtColor13.TabIndex = 18;
		txtColor13.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor12.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor12.Location = new System.Drawing.Point(168, 48);
		txtColor12.Multiline = true;
		txtColor12.Name = "txtColor12";
		txtColor12.Size = new System.Drawing.Size(38, 38);
		txtColor12.TabIndex = 17;
		txtColor12.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor11.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor11.Location = new System.Drawing.Point(128, 48);
		txtColor11.Multiline = true;
		txtColor11.Name = "txtColor11";
		txtColor11.Size = new System.Drawing.Size(38, 38);
		txtColor11.TabIndex = 16;
		txtColor11.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor10.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor10.Location = new System.Drawing.Point(88, 48);
		txtColor10.Multiline = true;
		txtColor10.Name = "txtColor10";
		txtColor10.Size = new System.Drawing.Size(38, 38);
		txtColor10.TabIndex = 15;
		txtColor10.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor9.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor9.Location = new System.Drawing.Point(48, 48);
		txtColor9.Multiline = true;
		txtColor9.Name = "txtColor9";
		txtColor9.Size = new System.Drawing.Size(38, 38);
		txtColor9.TabIndex = 14;
		txtColor9.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor8.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor8.Location = new System.Drawing.Point(8, 48);
		txtColor8.Multiline = true;
		txtColor8.Name = "txtColor8";
		txtColor8.Size = new System.Drawing.Size(38, 38);
		txtColor8.TabIndex = 13;
		txtColor8.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		txtColor16.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor16.Location = new System.Drawing.Point(328, 48);
		txtColor16.Multiline = true;
		txtColor16.Name = "txtColor16";
		txtColor16.Size = new System.Drawing.Size(38, 38);
		txtColor16.TabIndex = 21;
		txtColor16.Text = "T";
		txtColor16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		txtColor16.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		chkKeepOpen.AutoSize = true;
		chkKeepOpen.Location = new System.Drawing.Point(240, 144);
		chkKeepOpen.Name = "chkKeepOpen";
		chkKeepOpen.Size = new System.Drawing.Size(78, 17);
		chkKeepOpen.TabIndex = 22;
		chkKeepOpen.Text = "Keep open";
		chkKeepOpen.UseVisualStyleBackColor = true;
		chkKeepOpen.Visible = false;
		txtColor17.Cursor = System.Windows.Forms.Cursors.Hand;
		txtColor17.Location = new System.Drawing.Point(328, 8);
		txtColor17.Multiline = true;
		txtColor17.Name = "txtColor17";
		txtColor17.Size = new System.Drawing.Size(38, 38);
		txtColor17.TabIndex = 23;
		txtColor17.Text = "HT";
		txtColor17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		txtColor17.MouseClick += new System.Windows.Forms.MouseEventHandler(txtColor16_MouseClick);
		trkBackIntensity.AutoSize = false;
		trkBackIntensity.Location = new System.Drawing.Point(80, 96);
		trkBackIntensity.Maximum = 255;
		trkBackIntensity.Name = "trkBackIntensity";
		trkBackIntensity.Size = new System.Drawing.Size(288, 24);
		trkBackIntensity.TabIndex = 24;
		trkBackIntensity.TickFrequency = 10;
		trkBackIntensity.Visible = false;
		trkBackIntensity.Scroll += new System.EventHandler(trkBackIntensity_Scroll);
		lblIntensity.AutoSize = true;
		lblIntensity.Location = new System.Drawing.Point(8, 96);
		lblIntensity.Name = "lblIntensity";
		lblIntensity.Size = new System.Drawing.Size(46, 13);
		lblIntensity.TabIndex = 25;
		lblIntensity.Text = "Intensity";
		lblIntensity.Visible = false;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.CancelButton = btnCancel;
		base.ClientSize = new System.Drawing.Size(374, 194);
		base.Controls.Add(lblIntensity);
		base.Controls.Add(trkBackIntensity);
		base.Controls.Add(txtColor17);
		base.Controls.Add(chkKeepOpen);
		base.Controls.Add(txtColor16);
		base.Controls.Add(txtColor15);
		base.Controls.Add(txtColor14);
		base.Controls.Add(txtColor13);
		base.Controls.Add(txtColor12);
		base.Controls.Add(txtColor11);
		base.Controls.Add(txtColor10);
		base.Controls.Add(txtColor9);
		base.Controls.Add(txtColor8);
		base.Controls.Add(txtColor7);
		base.Controls.Add(txtColor6);
		base.Controls.Add(txtColor5);
		base.Controls.Add(txtColor4);
		base.Controls.Add(txtColor3);
		base.Controls.Add(txtColor2);
		base.Controls.Add(txtColor1);
		base.Controls.Add(txtColor0);
		base.Controls.Add(btnCancel);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		base.Name = "dlgSelectColor";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "dlgSelectColor";
		base.Load += new System.EventHandler(dlgSelectColor_Load);
		((System.ComponentModel.ISupportInitialize)trkBackIntensity).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
