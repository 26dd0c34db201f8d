/*
 * A WinForms dialog where the user picks a coordinate system from a searchable combo box or turns
 * the system off, can mark the choice as default, and can pick where it applies. Callers first
 * fill the working list with LoadCoordinateSystems, then call ExecuteDialog, which preselects the
 * given system by EPSG and shows the form modally. Afterwards they read SelectedCoordinateSystem,
 * SelectedDestination and SetChosenCoordinateSystemAsDefault. Typing builds an uppercase search
 * string and selects the first system whose friendly name contains it. Checking the full-list box
 * swaps in every projected system from the TatukGIS library, and unchecking it restores a saved
 * copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TatukGIS.NDK;

namespace TORLATIX.Core.UI.CoordinateSystemHandling
{
   public class ChangeCoordinateSystemDialog : DialogBase
   {
      public const String CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling.ChangeCoordinateSystemDialog";

      /// <summary>
      /// The system currently shown in comboBox1. ExecuteDialog, ByEPSG, the index-change handler
      /// and typing write it; SelectedCoordinateSystem and the "..." button read it.
      /// </summary>
      private TGIS_CSAbstract _selectedCoordinateSystem;
      /// <summary>
      /// Uppercase search string built from key presses; an empty or null value means no filter.
      /// </summary>
      private String _typedText;
      private Action onOthersClick;

      private IContainer components;
      private RadioButton projectedSystemRadioButton;
      private Button button1;
      private ComboBox comboBox1;
      private RadioButton turnOffRadioButton;
      private CheckBox checkBoxSetAsDefault;
      private ComboBox cbDestination;
      private Label labelDestinations;
      private CheckBox checkBoxShowFullList;
      private Panel panelDestination;
      private Panel panel1;

      /// <summary>
      /// Working list that the search, the drop-down and ByEPSG all scan. LoadCoordinateSystems
      /// stores the caller's list object itself here.
      /// </summary>
      List<TGIS_CSAbstract> _coordinateSystems = new List<TGIS_CSAbstract>();
      /// <summary>
      /// Snapshot of the working list, taken before the full library list replaces it, so
      /// unchecking the box can bring it back.
      /// </summary>
      List<TGIS_CSAbstract> _countrySpecificCoordinateSystemsCopy = new List<TGIS_CSAbstract>();

      public Boolean SetChosenCoordinateSystemAsDefault { get; set; }

      /// <summary>
      /// Setting checkBoxShowFullList.Checked to true here fires its CheckedChanged handler, which
      /// InitializeComponent already wired. That loads the full library list during construction
      /// and saves the still-empty initial list as the copy. A later LoadCoordinateSystems call
      /// replaces the working list again.
      /// </summary>
      public ChangeCoordinateSystemDialog(Boolean showDestinations = false, Boolean checkOtherCheckBox = false)
      {
         InitializeComponent();
         InitializeTranslation();
         HideFunctionButtons(true);
         cmdOk.Click += CmdOk_Click;
         cmdCancel.Click += CmdCancel_Click;

         panelDestination.Visible = showDestinations;
         // DisplayMember and ValueMember bind to the pair's Value and Key, so SelectedValue yields
         // the destination enum that SelectedDestination casts.
         cbDestination.DisplayMember = "Value";
         cbDestination.ValueMember = "Key";
         cbDestination.DataSource = BuildDestinationList();
         cbDestination.Visible = showDestinations;

         checkBoxShowFullList.Checked = checkOtherCheckBox;
         checkBoxShowFullList.Enabled = !checkOtherCheckBox;
      }

      private void InitializeTranslation()
      {
         Text = Translation.Txt(CLASS_NAME, "ChangeCoordinateSystemDialogText", "Coordinate Systems");
         projectedSystemRadioButton.Text = Translation.Txt(CLASS_NAME, "ChangeCoordinateSystemDialogProjectedSystemRadioButton", "Projected system");
         turnOffRadioButton.Text = Translation.Txt(CLASS_NAME, "ChangeCoordinateSystemDialogTurnOffRadioButton", "Turn off (unknown system)");
         checkBoxSetAsDefault.Text = Translation.Txt(CLASS_NAME, "ChangeCoordinateSystemDialogSetAsDefaultCheckbox", "Set as Default");
         cbDestination.Text = Translation.Txt(CLASS_NAME, "cbSetAsDefaultCS", "Save as default coordinate system");
      }

      /// <summary>
      /// Builds a fresh system from the factory using the EPSG code. Choosing "turn off" gives EPSG
      /// 0. Otherwise _selectedCoordinateSystem must be non-null.
      /// </summary>
      public TGIS_CSCoordinateSystem SelectedCoordinateSystem
      {
         get
         {
            if (turnOffRadioButton.Checked == true)
            {
               return TGIS_CSFactory.ByEPSG(0);
            }

            return TGIS_CSFactory.ByEPSG(_selectedCoordinateSystem.EPSG);
         }
      }

      private List<KeyValuePair<CoordinateSystemDialogDestination, string>> BuildDestinationList()
      {
         return new List<KeyValuePair<CoordinateSystemDialogDestination, string>>
            {
               new KeyValuePair<CoordinateSystemDialogDestination, string>(CoordinateSystemDialogDestination.MainView, Translation.Txt(CLASS_NAME, "cdApplyToMainView", "Apply to main view (not directly to layers)")),
               new KeyValuePair<CoordinateSystemDialogDestination, string>(CoordinateSystemDialogDestination.VxLayers, Translation.Txt(CLASS_NAME, "cdApplyToVxLayers", "Apply to ValvaRia VX layers")),
               new KeyValuePair<CoordinateSystemDialogDestination, string>(CoordinateSystemDialogDestination.NotVxLayers, Translation.Txt(CLASS_NAME, "cdApplyToNonVxLayers", "Apply to non ValvaRia VX layers")),
               new KeyValuePair<CoordinateSystemDialogDestination, string>(CoordinateSystemDialogDestination.All, Translation.Txt(CLASS_NAME, "cdApplyToAll", "Apply to All"))
            };
      }

      public CoordinateSystemDialogDestination SelectedDestination
      {
         get
         {
            return (CoordinateSystemDialogDestination)cbDestination.SelectedValue;
         }
      }

      private void CmdCancel_Click(System.Object sender, System.EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
      }

      private void CmdOk_Click(System.Object sender, System.EventArgs e)
      {
         DialogResult = DialogResult.OK;
      }

      private void button1_Click(object sender, EventArgs e)
      {
         // Shows the setup dialog for the current selection under this dialog's owner, and
         // disposes it when it closes.
         using (var dlg = new CoordinateSystemSetupDialog())
         {
            dlg.ShowCoordinateSystem(this.Owner, _selectedCoordinateSystem);
         }
      }

      /// <summary>
      /// Only the projected-system choice enables the combo box and the "..." button; the turn-off
      /// handler disables both.
      /// </summary>
      private void radioButton1_CheckedChanged(object sender, EventArgs e)
      {
         comboBox1.Enabled = true;
         button1.Enabled = true;
      }

      private void radioButton2_CheckedChanged(object sender, EventArgs e)
      {
         comboBox1.Enabled = false;
         button1.Enabled = false;
      }

      private void radioButton3_CheckedChanged(object sender, EventArgs e)
      {
         comboBox1.Enabled = false;
         button1.Enabled = false;
      }

      /// <summary>
      /// Only true relabels the radio button; false leaves whatever label it already has.
      /// </summary>
      public void LoadCoordinateSystems(List<TGIS_CSAbstract> tGIS_CSCoordinateSystems, Boolean countrySpecificList = false)
      {
         if (countrySpecificList)
            projectedSystemRadioButton.Text = Translation.Txt(CLASS_NAME, "ChangeCoordinateSystemDialogClosestMatchingSystemRadioButton", "Closest matching system");
         _coordinateSystems = tGIS_CSCoordinateSystems;
      }

      /// <summary>
      /// cs must be non-null. If its EPSG is not in the working list, ByEPSG finds nothing and cs
      /// itself stays selected.
      /// </summary>
      public DialogResult ExecuteDialog(IWin32Window owner, TGIS_CSAbstract cs)
      {
         _selectedCoordinateSystem = cs;
         projectedSystemRadioButton.Checked = true;
         ByEPSG(cs.EPSG);
         return ShowDialog(owner);
      }

      public void ByEPSG(Int32 epsg)
      {
         // Detached so setting the text cannot re-enter the index handler, and reattached in
         // finally. This is the only place the handler is attached, so it is live only after the
         // first ByEPSG call.
         comboBox1.SelectedIndexChanged -= ComboBox1_SelectedIndexChanged;
         try
         {
            for (int i = 0; i < _coordinateSystems.Count; i++)
            {
               if (epsg == _coordinateSystems[i].EPSG)
               {
                  _selectedCoordinateSystem = _coordinateSystems[i];
                  comboBox1.Text = GetFriendlyName(_selectedCoordinateSystem);
                  // Clearing the search and selection means the next key press starts a new
                  // search.
                  _typedText = "";
                  comboBox1.SelectionStart = 0;
                  comboBox1.SelectionLength = 0;
                  return;
               }
            }
         }
         finally
         {
            comboBox1.SelectedIndexChanged += ComboBox1_SelectedIndexChanged;
         }
      }

      private void ComboBox1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
      {
         // A negative index falls back to the first system, so the working list must not be empty.
         if (comboBox1.SelectedIndex < 0)
         {
            _selectedCoordinateSystem = _coordinateSystems[0];
            comboBox1.Text = GetFriendlyName(_selectedCoordinateSystem);
            return;
         }

         // Items hold the system objects added by the drop-down handler. The as-cast gives null
         // for any item that is not a TGIS_CSCoordinateSystem.
         _selectedCoordinateSystem = comboBox1.Items[comboBox1.SelectedIndex] as TGIS_CSCoordinateSystem;
         comboBox1.Text = "";
         comboBox1.Text = GetFriendlyName(_selectedCoordinateSystem);
      }

      /// <summary>
      /// e.Handled is set at the end so the combo never inserts the character itself;
      /// SetTextAtComboBox sets the text. For example, typing u, t, m builds "UTM" and highlights
      /// the match.
      /// </summary>
      private void ComboBox1_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         comboBox1.DroppedDown = false;

         // When the whole text or nothing is selected, the previous search is dropped. This holds
         // after ByEPSG and after a failed match, while a partial highlight keeps the search
         // going.
         if (comboBox1.SelectedText == comboBox1.Text || comboBox1.SelectionLength == 0)
         {
            _typedText = "";
         }

         // Control characters other than backspace leave the search unchanged.
         if (e.KeyChar >= ' ') // if user enters printable character add this to text (find text)
         {
            _typedText += new String(Char.ToUpper(e.KeyChar), 1);
         }

         if (e.KeyChar == '\b') // back space - decrease find text
         {
            if (_typedText?.Length > 0)
            {
               SetLengthStr(ref _typedText, _typedText.Length - 1);
            }
         }

         SetTextAtComboBox(comboBox1);

         e.Handled = true;
      }

      private void ComboBox1_DropDown(System.Object sender, System.EventArgs e)
      {
         // BeginUpdate and EndUpdate bracket the rebuild, and finally ensures EndUpdate runs even
         // if filling fails.
         comboBox1.BeginUpdate();
         comboBox1.Items.Clear();
         try
         {
            for (int i = 0; i < _coordinateSystems.Count; i++)
            {
               string friendlyName = GetFriendlyName(_coordinateSystems[i]);
               // An empty search lists every system. Otherwise a system is listed only if its
               // uppercased friendly name contains the search, and its DescriptionEx is set to
               // that name before it is added.
               if (string.IsNullOrEmpty(_typedText) || IndexOfSubstring(_typedText, this.ToUpper(friendlyName)) >= 0)
               {
                  _coordinateSystems[i].DescriptionEx = friendlyName;
                  comboBox1.Items.Add(_coordinateSystems[i]);
               }
            }
         }
         finally
         {
            comboBox1.EndUpdate();
         }
      }

      /// <summary>
      /// Returns -1 when either string is empty; otherwise it uses culture-sensitive
      /// string.IndexOf.
      /// </summary>
      private int IndexOfSubstring(string subStr, string str)
      {
         if (string.IsNullOrEmpty(subStr) || string.IsNullOrEmpty(str)) return -1;
         return str.IndexOf(subStr);
      }

      private string GetFriendlyName(TGIS_CSAbstract cs)
      {
         var friendlyName = cs.FriendlyName;
         return friendlyName;
      }

      /// <summary>
      /// Scans the working list in order and selects the first system whose uppercased friendly
      /// name contains the search. If none match, it drops the last character and recurses, so
      /// "UTMX" is retried as "UTM". Each retry is shorter, so the recursion ends at the
      /// empty-search case, which selects the first system and needs a non-empty list.
      /// </summary>
      private void SetTextAtComboBox(System.Windows.Forms.ComboBox comboBox)
      {
         if (string.IsNullOrEmpty(_typedText))
         {
            _selectedCoordinateSystem = _coordinateSystems[0];
            comboBox.Text = GetFriendlyName(_selectedCoordinateSystem);
         }
         else
         {
            int tryCount = 0;
            while (true)
            {
               var fullText = GetFriendlyName(_coordinateSystems[tryCount]);
               int i = GetIndex(_typedText, this.ToUpper(fullText));
               if (i >= 0)
               {
                  _selectedCoordinateSystem = _coordinateSystems[tryCount];
                  comboBox.Text = fullText;
                  // Highlighting exactly the matched run lets the next key press extend the same
                  // search.
                  comboBox.SelectionStart = i;
                  comboBox.SelectionLength = _typedText?.Length ?? 0;
                  break;
               }
               else
               {
                  ++tryCount;
                  if (tryCount == _coordinateSystems.Count)
                  {
                     // _typedText is non-empty here because the first branch handles the empty
                     // case, so this shortens it by one.
                     SetLengthStr(ref _typedText, _typedText?.Length - 1 ?? 0);
                     SetTextAtComboBox(comboBox);
                     break;
                  }
               }
            }
         }
      }

      private string ToUpper(string str)
      {
         if (str == null) return "";
         return str.ToUpper();
      }

      /// <summary>
      /// Truncates, or pads with '\0', to the requested length; the callers here only ever shorten.
      /// </summary>
      private void SetLengthStr(ref string str, int length)
      {
         if (str == null) str = "";
         if (str.Length > length)
         {
            str = str.Substring(0, length);
         }
         else if (str.Length < length)
         {
            str = str.PadRight(length, '\0');
         }
      }

      private int GetIndex(string subStr, string str)
      {
         if (string.IsNullOrEmpty(subStr) || string.IsNullOrEmpty(str)) return -1;
         return str.IndexOf(subStr);
      }

      private void cbSetAsDefault_CheckedChanged(object sender, EventArgs e)
      {
         this.SetChosenCoordinateSystemAsDefault = checkBoxSetAsDefault.Checked;
      }

      private void buttonOthers_Click(object sender, EventArgs e)
      {
         onOthersClick?.Invoke();
      }

      /// <summary>
      /// Checking saves the current list and loads every projected system; unchecking restores the
      /// saved copy. Both branches pass false, so the radio label is not changed, and neither
      /// branch refreshes the combo text.
      /// </summary>
      private void checkBoxShowFullList_CheckedChanged(object sender, EventArgs e)
      {
         var checkBoxChecked = checkBoxShowFullList.Checked;
         if (checkBoxChecked)
         {
            _countrySpecificCoordinateSystemsCopy = new List<TGIS_CSAbstract>(_coordinateSystems);
            var coordinateSystemList = BuildCoordinateSystemList();
            LoadCoordinateSystems(coordinateSystemList, !checkBoxChecked);
         }
         else
         {
            _coordinateSystems = new List<TGIS_CSAbstract>(_countrySpecificCoordinateSystemsCopy);
            LoadCoordinateSystems(_coordinateSystems, checkBoxChecked);
         }
      }

      /// <summary>
      /// The library's count is cast to int to size the list, and each entry is read by index.
      /// </summary>
      private static List<TGIS_CSAbstract> BuildCoordinateSystemList()
      {
         var baseList = new TGIS_CSProjectedCoordinateSystemList();
         long count = baseList.Count();

         var list = new List<TGIS_CSAbstract>((int)count);
         for (int i = 0; i < count; i++)
         {
            list.Add(baseList.get_WKTObject(i));
         }
         return list;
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
      /// Lays out the controls inside the base dialog's panels and wires every handler except
      /// SelectedIndexChanged, which ByEPSG attaches.
      /// </summary>
      private void InitializeComponent()
      {
         comboBox1 = new ComboBox();
         button1 = new Button();
         projectedSystemRadioButton = new RadioButton();
         turnOffRadioButton = new RadioButton();
         checkBoxSetAsDefault = new CheckBox();
         cbDestination = new ComboBox();
         checkBoxShowFullList = new CheckBox();
         labelDestinations = new Label();
         panel1 = new Panel();
         panelDestination = new Panel();
         panelBottom.SuspendLayout();
         panelContent.SuspendLayout();
         panel1.SuspendLayout();
         panelDestination.SuspendLayout();
         this.SuspendLayout();
         //
         // cmdCancel
         //
         cmdCancel.Location = new Point(325, 4);
         //
         // cmdDelete
         //
         cmdDelete.Location = new Point(206, 4);
         //
         // cmdHelp
         //
         cmdHelp.Location = new Point(121, 4);
         //
         // cmdOk
         //
         cmdOk.Location = new Point(223, 4);
         //
         // cmdOpenFile
         //
         cmdOpenFile.Location = new Point(2, 4);
         //
         // panelBottom
         //
         panelBottom.Location = new Point(0, 321);
         panelBottom.Size = new Size(429, 50);
         //
         // panelContent
         //
         panelContent.Controls.Add(panelDestination);
         panelContent.Controls.Add(panel1);
         panelContent.Size = new Size(429, 321);
         //
         // comboBox1
         //
         comboBox1.FormattingEnabled = true;
         comboBox1.Location = new Point(15, 34);
         comboBox1.Name = "comboBox1";
         comboBox1.Size = new Size(344, 24);
         comboBox1.TabIndex = 3;
         comboBox1.DropDown += ComboBox1_DropDown;
         comboBox1.KeyPress += ComboBox1_KeyPress;
         //
         // button1
         //
         button1.Location = new Point(369, 33);
         button1.Name = "button1";
         button1.Size = new Size(21, 24);
         button1.TabIndex = 5;
         button1.Text = "...";
         button1.UseVisualStyleBackColor = true;
         button1.Click += button1_Click;
         //
         // projectedSystemRadioButton
         //
         projectedSystemRadioButton.AutoSize = true;
         projectedSystemRadioButton.Location = new Point(15, 8);
         projectedSystemRadioButton.Name = "projectedSystemRadioButton";
         projectedSystemRadioButton.Size = new Size(135, 20);
         projectedSystemRadioButton.TabIndex = 7;
         projectedSystemRadioButton.TabStop = true;
         projectedSystemRadioButton.Text = "Projected system:";
         projectedSystemRadioButton.UseVisualStyleBackColor = true;
         projectedSystemRadioButton.CheckedChanged += radioButton1_CheckedChanged;
         //
         // turnOffRadioButton
         //
         turnOffRadioButton.AutoSize = true;
         turnOffRadioButton.Location = new Point(15, 108);
         turnOffRadioButton.Name = "turnOffRadioButton";
         turnOffRadioButton.Size = new Size(181, 20);
         turnOffRadioButton.TabIndex = 9;
         turnOffRadioButton.TabStop = true;
         turnOffRadioButton.Text = "Turn off (unknown system)";
         turnOffRadioButton.UseVisualStyleBackColor = true;
         turnOffRadioButton.CheckedChanged += radioButton3_CheckedChanged;
         //
         // checkBoxSetAsDefault
         //
         checkBoxSetAsDefault.AutoSize = true;
         checkBoxSetAsDefault.Location = new Point(15, 145);
         checkBoxSetAsDefault.Name = "checkBoxSetAsDefault";
         checkBoxSetAsDefault.Size = new Size(112, 20);
         checkBoxSetAsDefault.TabIndex = 10;
         checkBoxSetAsDefault.Text = "Set as Default";
         checkBoxSetAsDefault.UseVisualStyleBackColor = true;
         checkBoxSetAsDefault.CheckedChanged += cbSetAsDefault_CheckedChanged;
         //
         // cbDestination
         //
         cbDestination.FormattingEnabled = true;
         cbDestination.Location = new Point(12, 40);
         cbDestination.Name = "cbDestination";
         cbDestination.Size = new Size(378, 24);
         cbDestination.TabIndex = 3;
         //
         // checkBoxShowFullList
         //
         checkBoxShowFullList.AutoSize = true;
         checkBoxShowFullList.Location = new Point(15, 72);
         checkBoxShowFullList.Name = "checkBoxShowFullList";
         checkBoxShowFullList.Size = new Size(217, 20);
         checkBoxShowFullList.TabIndex = 11;
         checkBoxShowFullList.Text = "Show Other Coordinate Systems";
         checkBoxShowFullList.UseVisualStyleBackColor = true;
         checkBoxShowFullList.CheckedChanged += checkBoxShowFullList_CheckedChanged;
         //
         // labelDestinations
         //
         labelDestinations.AutoSize = true;
         labelDestinations.Location = new Point(12, 13);
         labelDestinations.Name = "labelDestinations";
         labelDestinations.Size = new Size(77, 16);
         labelDestinations.TabIndex = 12;
         labelDestinations.Text = "Destination:";
         //
         // panel1
         //
         panel1.Controls.Add(projectedSystemRadioButton);
         panel1.Controls.Add(comboBox1);
         panel1.Controls.Add(checkBoxSetAsDefault);
         panel1.Controls.Add(checkBoxShowFullList);
         panel1.Controls.Add(button1);
         panel1.Controls.Add(turnOffRadioButton);
         panel1.Location = new Point(15, 12);
         panel1.Name = "panel1";
         panel1.Size = new Size(401, 183);
         panel1.TabIndex = 13;
         //
         // panelDestination
         //
         panelDestination.Controls.Add(labelDestinations);
         panelDestination.Controls.Add(cbDestination);
         panelDestination.Location = new Point(15, 215);
         panelDestination.Name = "panel2";
         panelDestination.Size = new Size(401, 87);
         panelDestination.TabIndex = 14;
         //
         // ChangeCoordinateSystemDialog
         //
         this.AutoScaleDimensions = new SizeF(8F, 16F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(429, 371);
         this.Name = "ChangeCoordianteSystemDialog";
         panelBottom.ResumeLayout(false);
         panelBottom.PerformLayout();
         panelContent.ResumeLayout(false);
         panel1.ResumeLayout(false);
         panel1.PerformLayout();
         panelDestination.ResumeLayout(false);
         panelDestination.PerformLayout();
         this.ResumeLayout(false);
      }
   }
}
