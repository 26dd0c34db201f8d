/*
 * Keeps the drawing color and font for a picture editor's tool window and forwards its tool,
 * history, save and close clicks to subscribers through public events. The constructor builds the
 * controls, sets translated captions, then restores color, font family, size, bold and italic from
 * local configuration; the FormClosed handler writes those values back and saves. CurrentFont is
 * replaced with a new Font whenever the font picker, size box or bold and italic buttons change,
 * while the bold and italic buttons keep a bool in Tag marking whether their style is on.
 * GetCurrentColor and CurrentFont expose the current choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace TORLATIX.App.ValvaRia.VX.UI
{
	public class PictureDrawingToolWindow : Form
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PictureDrawingToolWindow";


		#region Settings

		/// <summary>
		/// Keys read from the "[Setting]" section by LoadCurrentSettings and written by
		/// SaveCurrentSettings with ConfigControl.UpdateLocal.
		/// </summary>
		private const string PictureDrawingToolColorPickerSettings = "PictureDrawingTool_ColorPicker";
		private const string PictureDrawingToolFontPickerSettings = "PictureDrawingTool_FontPicker";
		private const string PictureDrawingToolFontSizeSettings = "PictureDrawingTool_FontSize";
		private const string PictureDrawingToolBoldSettings = "PictureDrawingTool_Bold";
		private const string PictureDrawingToolItalicSettings = "PictureDrawingTool_Italic";

		#endregion

		private IContainer components;
		private GroupBox groupBoxColor;
		private UltraColorPicker colorPicker;
		private GroupBox groupBoxFont;
		private UltraFontNameEditor fontPicker;
		public Font CurrentFont { get; set; }
		private Button btnItalic;
		private Button btnBold;
		private ComboBox cbxFontSize;
		private GroupBox groupBoxTools;
		private Button btnRedo;
		private Button btnUndo;
		private Button btnDrawText;
		private Button btnArrow;
		private Button btnExclamationMark;
		private GroupBox groupBoxHistory;
		private ButtonOK btnSave;
		private ButtonCancel btnCancel;

		/// <summary>
		/// Each click handler raises its event only when it has subscribers and passes the clicked
		/// control as sender; CloseClick is raised from both btnCancel_Click and the FormClosed
		/// handler.
		/// </summary>
		public event EventHandler DrawArrowClick;
		public event EventHandler DrawExclamationMarkClick;
		public event EventHandler DrawTextClick;
		public event EventHandler UndoClick;
		public event EventHandler RedoClick;
		public event EventHandler SaveClick;
		public event EventHandler CloseClick;

		public PictureDrawingToolWindow()
		{
			InitializeComponent();
			InitializeLanguage();
			// Must run after InitializeComponent, because it replaces the designer's empty-string
			// Tag on btnBold and btnItalic with the bool that TurnOnOffButton casts.
			LoadCurrentSettings();
		}

		private void InitializeLanguage()
		{
			Text = Translation.Txt(
				CLASS_NAME,
				"PictureDrawingToolWindow_Title", "toolbox"
			);

			groupBoxColor.Text = Translation.Txt(
				CLASS_NAME,
				"PictureDrawingToolWindow_groupBoxColor", "Color"
			);

			groupBoxFont.Text = Translation.Txt(
				CLASS_NAME,
				"PictureDrawingToolWindow_groupBoxFont", "Font"
			);

			groupBoxTools.Text = Translation.Txt(
				CLASS_NAME,
				"PictureDrawingToolWindow_groupBoxTools", "Tools"
			);

			groupBoxHistory.Text = Translation.Txt(
				CLASS_NAME,
				"PictureDrawingToolWindow_groupBoxHistory", "History"
			);

            // Save and Cancel show only their images, with no caption.
            btnSave.Text = string.Empty;
            btnCancel.Text = string.Empty;
        }

		public Color GetCurrentColor()
		{
			return colorPicker.Color;
		}

		/// <summary>
		/// Tag false means the style is off, so it is added to CurrentFont with XOR and the active
		/// icon shown; otherwise it is cleared with AND NOT and the plain icon shown. Either way
		/// Tag is flipped, so after the call Tag again matches whether the style is set.
		/// </summary>
		private void TurnOnOffButton(Button btn, FontStyle style)
		{
			if ( (bool) btn.Tag == false)
			{
				CurrentFont = new Font(CurrentFont, CurrentFont.Style ^ style);
				btn.Image = PickActiveImage(style);
			}
			else
			{
				CurrentFont = new Font(CurrentFont, CurrentFont.Style & ~style);
				btn.Image = PickInactiveImage(style);
			}
			btn.Tag = !(bool) btn.Tag;
		}

		private void btnBold_Click(object sender, EventArgs e)
		{
			TurnOnOffButton((Button) sender, FontStyle.Bold);
		}

		private void btnItalic_Click(object sender, EventArgs e)
		{
			TurnOnOffButton((Button) sender, FontStyle.Italic);
		}

		private void fontPicker_SelectionChanged(object sender, EventArgs e)
		{
			var el = sender as UltraComboEditor;
			if (el != null)
			{
                var selectedValue = el.SelectedItem;
                if (selectedValue == null) { return; }
                // Keeps the current size and style and only swaps the family to the selected
                // item's DataValue name; when SelectedItem is null the font is left as is.
                CurrentFont = new Font(
					new FontFamily((string) selectedValue.DataValue),
					CurrentFont.Size,
					CurrentFont.Style);
			}
		}

		private void btnDrawText_Click(object sender, EventArgs e)
		{
			if (DrawTextClick == null) { return; }

			DrawTextClick(sender, e);
		}

		private void btnArrow_Click(object sender, EventArgs e)
		{
			if (DrawArrowClick == null) { return; }

			DrawArrowClick(sender, e);
		}

		private void btnExclamationMark_Click(object sender, EventArgs e)
		{
			if (DrawExclamationMarkClick == null) { return; }

			DrawExclamationMarkClick(sender, e);
		}

		private void btnUndo_Click(object sender, EventArgs e)
		{
			if (UndoClick == null) { return; }

			UndoClick(sender, e);
		}

		private void btnRedo_Click(object sender, EventArgs e)
		{
			if (RedoClick == null) { return; }

			RedoClick(sender, e);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if (SaveClick == null) { return; }

			SaveClick(sender, e);
		} 

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();

			if (CloseClick == null) { return; }

			CloseClick(sender, e);
		}

		private void PictureDrawingToolWindow_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Settings are saved before CloseClick subscribers are notified.
			SaveCurrentSettings();

			if (CloseClick == null) { return; }

			CloseClick(sender, e);
		}

		private void SaveCurrentSettings()
		{
			// Each value is only staged with SetSetting; nothing is persisted until Save runs at
			// the end.
			TORLATIXCommon.Application.Configuration.SetSetting(
				PictureDrawingToolColorPickerSettings, TORLATIX.Core.ConfigControl.UpdateLocal, 
				this.EncodeColorSettingsValue());

			TORLATIXCommon.Application.Configuration.SetSetting(
				PictureDrawingToolFontPickerSettings, TORLATIX.Core.ConfigControl.UpdateLocal, 
				this.CurrentFont.FontFamily.Name);

			// The size is stored as the size box's text, not as CurrentFont.Size.
			TORLATIXCommon.Application.Configuration.SetSetting(
				PictureDrawingToolFontSizeSettings, TORLATIX.Core.ConfigControl.UpdateLocal, 
				this.cbxFontSize.Text);

			TORLATIXCommon.Application.Configuration.SetSetting(
				PictureDrawingToolBoldSettings, TORLATIX.Core.ConfigControl.UpdateLocal,
				(bool)this.btnBold.Tag);

			TORLATIXCommon.Application.Configuration.SetSetting(
				PictureDrawingToolItalicSettings, TORLATIX.Core.ConfigControl.UpdateLocal,
				(bool)this.btnItalic.Tag);

			TORLATIXCommon.Application.Configuration.Save();
		}

		private void LoadCurrentSettings()
		{
			// With nothing stored, the font falls back to Arial at 72, matching the designer's
			// initial text of the size box.
			string currentFontPicker = TORLATIXCommon.Application.Configuration.GetFirstString("[Setting]",
				PictureDrawingToolFontPickerSettings, "Arial");
			float currentFontSize = TORLATIXCommon.Application.Configuration.GetFirstFloat("[Setting]",
				PictureDrawingToolFontSizeSettings, 72);

			// Fonts built in this class pass no unit, so they all use the Font default unit.
			CurrentFont = new Font(new FontFamily(currentFontPicker), currentFontSize, FontStyle.Regular);
			// When the text differs, this raises cbxFontSize_TextChanged, which rebuilds CurrentFont
			// in the same default unit.
			this.cbxFontSize.Text = currentFontSize.ToString(CultureInfo.InvariantCulture);
			
			// Shows the picker's own text in the restored family at 12 pixels.
			this.fontPicker.Font = new Font(CurrentFont.FontFamily, 12, FontStyle.Regular, GraphicsUnit.Pixel);

			// Search font and setup a selected font

            ValueListItem font = this.fontPicker.Items.All
                .Where(f => (string)((ValueListItem)f).DataValue == currentFontPicker).FirstOrDefault() as ValueListItem;
			// FirstOrDefault yields null when no item's DataValue equals the stored name, leaving
			// the picker without a selection.
			this.fontPicker.SelectedItem = font;

			string currentColor = TORLATIXCommon.Application.Configuration.GetFirstString("[Setting]",
				PictureDrawingToolColorPickerSettings, "");

			// When no usable pair is stored, DecodeColorSettingsValue returns Black.
			colorPicker.Color = this.DecodeColorSettingsValue(currentColor);

			// btnBold and btnItalic use opposite way. Auto set
			this.btnBold.Tag = !TORLATIXCommon.Application.Configuration.GetFirstBool("[Setting]",
				PictureDrawingToolBoldSettings, false);

			this.btnItalic.Tag = !TORLATIXCommon.Application.Configuration.GetFirstBool("[Setting]",
				PictureDrawingToolItalicSettings, false);

			// Worked case: a stored bold of true gives Tag false, so TurnOnOffButton adds Bold,
			// shows the active icon and sets Tag to true, which is what SaveCurrentSettings will
			// store again.
			this.TurnOnOffButton(this.btnBold, FontStyle.Bold);
			this.TurnOnOffButton(this.btnItalic, FontStyle.Italic);
		}

		/// <summary>
		/// Only Bold and Italic have icons; any other style gives null.
		/// </summary>
		private Bitmap PickActiveImage(FontStyle style)
		{
			switch (style)
			{
				case FontStyle.Bold:
					return Properties.Resources.icon_bold_active;
				case FontStyle.Italic:
					return Properties.Resources.icon_italic_active;
				default:
					return null;
			}	
		}

		private Bitmap PickInactiveImage(FontStyle style)
		{
			switch (style)
			{
				case FontStyle.Bold:
					return Properties.Resources.icon_bold;
				case FontStyle.Italic:
					return Properties.Resources.icon_italic;
				default:
					return null;
			}
		}

		/// <summary>
		/// Named colors are stored by name, e.g. "True,Red", others by their ARGB integer after
		/// "False", so DecodeColorSettingsValue can tell which way to rebuild them.
		/// </summary>
		private string EncodeColorSettingsValue()
		{
			if (!this.colorPicker.Color.IsNamedColor)
				return string.Format("{0},{1}", false, this.colorPicker.Color.ToArgb());
			else
				return string.Format("{0},{1}", true, this.colorPicker.Color.Name);
		}

		/// <summary>
		/// Needs exactly two comma-separated parts with a parseable bool first; any other shape
		/// returns Black. "True,Red" goes through Color.FromName, while "False" followed by an
		/// integer goes through Color.FromArgb.
		/// </summary>
		private Color DecodeColorSettingsValue(string color)
		{
			var str = color.Split(',');

			if (str.Count() != 2)
				return Color.Black;

			bool named;
			if (!Boolean.TryParse(str[0], out named))
				return Color.Black;

			if (named == false)
				return System.Drawing.Color.FromArgb(Convert.ToInt32(str[1]));
			else
				return Color.FromName(str[1]);
		}

		/// <summary>
		/// Ignores text that does not parse as a float in the current culture or is zero or
		/// negative, so typing "0" or "abc" keeps the previous CurrentFont; "14" rebuilds it at 14
		/// with the same family and style.
		/// </summary>
		private void cbxFontSize_TextChanged(object sender, EventArgs e)
		{
			float size;
			if (!float.TryParse(((ComboBox) sender).Text, out size) || size <= 0)
				return;
			CurrentFont = new Font(CurrentFont.FontFamily, size, CurrentFont.Style);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer sets the size box's text to "72" before attaching its TextChanged handler,
		/// so no handler touches CurrentFont while it is still unset; the empty Tag values on
		/// btnBold and btnItalic are placeholders until LoadCurrentSettings replaces them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureDrawingToolWindow));
			this.groupBoxColor = new System.Windows.Forms.GroupBox();
			this.colorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.groupBoxFont = new System.Windows.Forms.GroupBox();
			this.btnItalic = new System.Windows.Forms.Button();
			this.btnBold = new System.Windows.Forms.Button();
			this.cbxFontSize = new System.Windows.Forms.ComboBox();
			this.fontPicker = new Infragistics.Win.UltraWinEditors.UltraFontNameEditor();
			this.groupBoxTools = new System.Windows.Forms.GroupBox();
			this.groupBoxHistory = new System.Windows.Forms.GroupBox();
			this.btnCancel = new TORLATIX.Core.UI.ButtonCancel();
			this.btnSave = new TORLATIX.Core.UI.ButtonOK();
			this.btnUndo = new System.Windows.Forms.Button();
			this.btnRedo = new System.Windows.Forms.Button();
			this.btnExclamationMark = new System.Windows.Forms.Button();
			this.btnArrow = new System.Windows.Forms.Button();
			this.btnDrawText = new System.Windows.Forms.Button();
			this.groupBoxColor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker)).BeginInit();
			this.groupBoxFont.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontPicker)).BeginInit();
			this.groupBoxTools.SuspendLayout();
			this.groupBoxHistory.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxColor
			// 
			this.groupBoxColor.Controls.Add(this.colorPicker);
			this.groupBoxColor.Location = new System.Drawing.Point(12, 12);
			this.groupBoxColor.Name = "groupBoxColor";
			this.groupBoxColor.Size = new System.Drawing.Size(156, 49);
			this.groupBoxColor.TabIndex = 1;
			this.groupBoxColor.TabStop = false;
			this.groupBoxColor.Text = "Color";
			// 
			// colorPicker
			// 
			this.colorPicker.DefaultColor = System.Drawing.Color.Black;
			this.colorPicker.Location = new System.Drawing.Point(6, 19);
			this.colorPicker.Name = "colorPicker";
			this.colorPicker.Nullable = false;
			this.colorPicker.Size = new System.Drawing.Size(144, 21);
			this.colorPicker.TabIndex = 0;
			this.colorPicker.Text = "Black";
			// 
			// groupBoxFont
			// 
			this.groupBoxFont.Controls.Add(this.btnItalic);
			this.groupBoxFont.Controls.Add(this.btnBold);
			this.groupBoxFont.Controls.Add(this.cbxFontSize);
			this.groupBoxFont.Controls.Add(this.fontPicker);
			this.groupBoxFont.Location = new System.Drawing.Point(12, 68);
			this.groupBoxFont.Name = "groupBoxFont";
			this.groupBoxFont.Size = new System.Drawing.Size(156, 83);
			this.groupBoxFont.TabIndex = 3;
			this.groupBoxFont.TabStop = false;
			this.groupBoxFont.Text = "Font";
			// 
			// btnItalic
			// 
			this.btnItalic.BackColor = System.Drawing.SystemColors.Control;
			this.btnItalic.FlatAppearance.BorderSize = 0;
			this.btnItalic.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnItalic.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_italic;
			this.btnItalic.Location = new System.Drawing.Point(83, 47);
			this.btnItalic.Margin = new System.Windows.Forms.Padding(0);
			this.btnItalic.Name = "btnItalic";
			this.btnItalic.Size = new System.Drawing.Size(24, 24);
			this.btnItalic.TabIndex = 5;
			this.btnItalic.Tag = "";
			this.btnItalic.UseVisualStyleBackColor = false;
			this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
			// 
			// btnBold
			// 
			this.btnBold.FlatAppearance.BorderSize = 0;
			this.btnBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnBold.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_bold;
			this.btnBold.Location = new System.Drawing.Point(58, 47);
			this.btnBold.Name = "btnBold";
			this.btnBold.Size = new System.Drawing.Size(24, 24);
			this.btnBold.TabIndex = 4;
			this.btnBold.Tag = "";
			this.btnBold.UseVisualStyleBackColor = true;
			this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
			// 
			// cbxFontSize
			// 
			this.cbxFontSize.FormattingEnabled = true;
			this.cbxFontSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
			this.cbxFontSize.Location = new System.Drawing.Point(5, 48);
			this.cbxFontSize.Name = "cbxFontSize";
            this.cbxFontSize.MaxLength = 3;
            this.cbxFontSize.Size = new System.Drawing.Size(48, 21);
            this.cbxFontSize.TabIndex = 3;
            this.cbxFontSize.Text = "72";
            this.cbxFontSize.TextChanged += new System.EventHandler(this.cbxFontSize_TextChanged);
            // 
            // fontPicker
            // 
            this.fontPicker.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.fontPicker.Location = new System.Drawing.Point(5, 20);
			this.fontPicker.Name = "fontPicker";
			this.fontPicker.Size = new System.Drawing.Size(145, 21);
			this.fontPicker.TabIndex = 0;
			this.fontPicker.Text = "Arial";
			this.fontPicker.SelectionChanged += new System.EventHandler(this.fontPicker_SelectionChanged);
			// 
			// groupBoxTools
			// 
			this.groupBoxTools.Controls.Add(this.btnExclamationMark);
			this.groupBoxTools.Controls.Add(this.btnArrow);
			this.groupBoxTools.Controls.Add(this.btnDrawText);
			this.groupBoxTools.Location = new System.Drawing.Point(12, 157);
			this.groupBoxTools.Name = "groupBoxTools";
			this.groupBoxTools.Size = new System.Drawing.Size(156, 75);
			this.groupBoxTools.TabIndex = 5;
			this.groupBoxTools.TabStop = false;
			this.groupBoxTools.Text = "Tools";
			// 
			// groupBoxHistory
			// 
			this.groupBoxHistory.Controls.Add(this.btnUndo);
			this.groupBoxHistory.Controls.Add(this.btnRedo);
			this.groupBoxHistory.Location = new System.Drawing.Point(12, 238);
			this.groupBoxHistory.Name = "groupBoxHistory";
			this.groupBoxHistory.Size = new System.Drawing.Size(156, 66);
			this.groupBoxHistory.TabIndex = 6;
			this.groupBoxHistory.TabStop = false;
			this.groupBoxHistory.Text = "History";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.Location = new System.Drawing.Point(123, 310);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(45, 45);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.Location = new System.Drawing.Point(72, 310);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(45, 45);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "OK";
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnUndo
			// 
			this.btnUndo.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_undo;
			this.btnUndo.Location = new System.Drawing.Point(6, 19);
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Size = new System.Drawing.Size(70, 39);
			this.btnUndo.TabIndex = 1;
			this.btnUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnUndo.UseVisualStyleBackColor = true;
			this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
			// 
			// btnRedo
			// 
			this.btnRedo.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_redo;
			this.btnRedo.Location = new System.Drawing.Point(80, 19);
			this.btnRedo.Name = "btnRedo";
			this.btnRedo.Size = new System.Drawing.Size(70, 39);
			this.btnRedo.TabIndex = 2;
			this.btnRedo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnRedo.UseVisualStyleBackColor = true;
			this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
			// 
			// btnExclamationMark
			// 
			this.btnExclamationMark.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_create_exclamation;
			this.btnExclamationMark.Location = new System.Drawing.Point(55, 19);
			this.btnExclamationMark.Name = "btnExclamationMark";
			this.btnExclamationMark.Size = new System.Drawing.Size(45, 45);
			this.btnExclamationMark.TabIndex = 4;
			this.btnExclamationMark.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnExclamationMark.UseVisualStyleBackColor = true;
			this.btnExclamationMark.Click += new System.EventHandler(this.btnExclamationMark_Click);
			// 
			// btnArrow
			// 
			this.btnArrow.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_create_arrow;
			this.btnArrow.Location = new System.Drawing.Point(105, 19);
			this.btnArrow.Name = "btnArrow";
			this.btnArrow.Size = new System.Drawing.Size(45, 45);
			this.btnArrow.TabIndex = 3;
			this.btnArrow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnArrow.UseVisualStyleBackColor = true;
			this.btnArrow.Click += new System.EventHandler(this.btnArrow_Click);
			// 
			// btnDrawText
			// 
			this.btnDrawText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnDrawText.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_create_label;
			this.btnDrawText.Location = new System.Drawing.Point(6, 19);
			this.btnDrawText.Name = "btnDrawText";
			this.btnDrawText.Size = new System.Drawing.Size(45, 45);
			this.btnDrawText.TabIndex = 0;
			this.btnDrawText.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnDrawText.UseVisualStyleBackColor = true;
			this.btnDrawText.Click += new System.EventHandler(this.btnDrawText_Click);
			// 
			// PictureDrawingToolWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(178, 366);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.groupBoxHistory);
			this.Controls.Add(this.groupBoxTools);
			this.Controls.Add(this.groupBoxFont);
			this.Controls.Add(this.groupBoxColor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PictureDrawingToolWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PhotoEditor toolbox";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PictureDrawingToolWindow_FormClosed);
			this.groupBoxColor.ResumeLayout(false);
			this.groupBoxColor.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker)).EndInit();
			this.groupBoxFont.ResumeLayout(false);
			this.groupBoxFont.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontPicker)).EndInit();
			this.groupBoxTools.ResumeLayout(false);
			this.groupBoxHistory.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
