/*
 * Shows a dialog for switching on-screen-display objects and colors, and routes every action
 * through the ValvaRiaCOMM instance passed to the constructor. The constructor builds the controls
 * and runs InitLanguage, which also fills m_btnToggleManualObject. The Load handler then reads
 * device state and capabilities to fill the grid with switchable objects and to hide or disable
 * buttons. After that, each click handler maps its button or grid row to one ExecuteFunction call
 * or device dialog. No state is kept between clicks other than the two fields and the row Tags set
 * during Load.
 */
#region NAMESPACE DEFINITION
using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.ResourcesPool;
using TORLATIX.Core;
using global::ValvaRia.VideoInterfaces;


namespace TORLATIX.MiraRio.UI
{
#endregion
  public partial class dlgSwitchObjects : Form
  {
    #region CLASS CONSTANS AND MEMBER FIELDS
    /// <summary>
    /// Key prefix passed to IFaceVXTranslation.Txt for every translated caption of this dialog.
    /// </summary>
    const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgSwitchObjects";
    /// <summary>
    /// Set once in the constructor; Load throws if it is null, and every click handler dereferences
    /// it without a check.
    /// </summary>
    ValvaRiaCOMM m_ValvaRiaCOMM;
    /// <summary>
    /// Caption for the toggle cells of manual-object rows; InitLanguage fills it before Load reads
    /// it, and it is empty until then.
    /// </summary>
    string m_btnToggleManualObject = ""; 
    #endregion

    #region CLASS CONSTRUCTORS
    /// <summary>
    /// InitializeComponent must run before InitLanguage, because InitLanguage writes to the
    /// controls that it creates.
    /// </summary>
    public dlgSwitchObjects(ValvaRiaCOMM WCCOMM)
    {
      InitializeComponent();
      //Initialize Language
      InitLanguage();

      // Stored after InitLanguage, which does not use it; the first use is in the Load handler.
      m_ValvaRiaCOMM = WCCOMM;  
    }
    #endregion

    #region EVENT HANDLING
    /// <summary>
    /// Runs in a fixed order: check the COMM object, set the close icon, read the row-height
    /// setting, set button visibility, fill the grid, size the rows, then disable unsupported
    /// buttons.
    /// </summary>
    private void dlgSwitchObjects_Load(object sender, EventArgs e)
    {
      // With a debugger attached, any exception is shown in a message box and the dialog stays
      // open in whatever partial state it reached; without one, the exception is rethrown.
      try {
        if (m_ValvaRiaCOMM == null) {
          throw new ArgumentNullException("ValvaRiaCOMM", "The field must be set before the form is loaded.");
        }

        // The OK button shows only the icon, so its designer text is cleared.
        btnClose.Image = ImageResources.ButtonIcon32x32("Ok");
        btnClose.Text = "";

        // get setting (row hieght)
        bool bSmallrows = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SmallRowsInSwitchObjects,
                                                              null, 0);

        // video settings button visible
        btnLiveVideoColorAdjust.Visible=false;
        // software OSD button visible.
        btnSoftwareOSDSettings.Visible = false;
        // State is tested as a bit mask, so Connected must be set whatever other flags are
        // present. The software OSD button appears only when a grabber exists, is connected, and
        // the OSD device is the software one. The live video button stays hidden here in every
        // case.
        if (m_ValvaRiaCOMM.vcr != null &&
            ((int)(m_ValvaRiaCOMM.vcr.State & global::ValvaRia.VideoInterfaces.enmGrabberStates.Connected) == (int)global::ValvaRia.VideoInterfaces.enmGrabberStates.Connected) &&
            (m_ValvaRiaCOMM.GetDeviceID(Functions.Osd) == ValvaRiaCOMM.Devices.OSDSoftware)) {
          btnSoftwareOSDSettings.Visible = true;          
        }
        
        // fill the grid with the switchable objects
        foreach (OSDObjects ObjVal in Enum.GetValues(typeof(OSDObjects))) { 
          // Only enum values for which CheckObject reports CanToggle get a row. The Tag keeps the
          // enum value so that CellClick can tell these rows apart from manual-object rows.
          if (m_ValvaRiaCOMM.CheckObject(ObjVal).CanToggle){
            // Add with one value fills only the name column; the button cell of an OSD-object row
            // is left without a caption.
            int nIndex= grdObjects.Rows.Add(OSDTranslations.ObjectName(ObjVal));
            grdObjects.Rows[nIndex].Tag = ObjVal;
          }
        }
        // manual objects
        if(m_ValvaRiaCOMM.QueryFeature(Functions.FreezeManualOSDObjects, 0 ) !=0){
          // Manual objects are listed only when the FreezeManualOSDObjects feature query returns
          // non-zero. Each row gets the translated caption in its button cell and keeps the table
          // entry as its Tag.
          foreach (ManualObjectTableEntry manObject in m_ValvaRiaCOMM.GetManualObjects()) {
            int nIndex = grdObjects.Rows.Add(OSDTranslations.ValueName(manObject.ValueID));
            ((DataGridViewButtonCell)grdObjects.Rows[nIndex].Cells[1]).Value = m_btnToggleManualObject;
            grdObjects.Rows[nIndex].Tag = manObject;
          }
        }

          // All rows, OSD and manual, get the same height: 22 when the small-rows setting is true,
          // otherwise 37.
          foreach ( DataGridViewRow row in grdObjects.Rows) {
          if (bSmallrows) {
            row.Height = 22;
          } else {
            row.Height = 37;
          }
        }
        #region EVENTUALLY DISABLE SOME FUNCTIONS
        // Buttons start enabled; each failed capability check disables only its own button.
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdTextColor) != ReturnCodes.OK) {
          btnSelectOSDTextColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdBackgroundColor) != ReturnCodes.OK) {
          btnSelectOSDBackColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdObjectTextColor) != ReturnCodes.OK) {
          btnSelectOSDObjectTextColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdObjectBackgroundColor) != ReturnCodes.OK) {
          btnSelectOSDObjectBackColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdStatusTextColor) != ReturnCodes.OK) {
          btnSelectOSDStatusTextColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdStatusBackgroundColor) != ReturnCodes.OK) {
          btnSelectOSDStatusBackColor.Enabled = false;
        }
        // The two manual-object color buttons use a feature query, where zero means unavailable,
        // instead of CheckFunction.
        if (m_ValvaRiaCOMM.QueryFeature(Functions.ManualOsdObjectTextColorAvailable, 0) == 0) {
          btnSelectManOSDObjectTextColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.QueryFeature(Functions.ManualOsdObjectBackgroundColorAvailable, 0) == 0) {
          btnSelectManOSDObjectBackColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdTextAssign) != ReturnCodes.OK) {
          btnToggleOSDTextColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdStatusAssign) != ReturnCodes.OK) {
          btnToggleOSDStatusColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdObjectAssign) != ReturnCodes.OK) {
          btnToggleOSDObjectColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdTextBgAssign) != ReturnCodes.OK) {
          btnToggleOSDTextBackColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdStatusBgAssign) != ReturnCodes.OK) {
          btnToggleOSDStatusBackColor.Enabled = false;
        }
        if (m_ValvaRiaCOMM.CheckFunction(Functions.OsdObjectBgAssign) != ReturnCodes.OK) {
          btnToggleOSDObjectBackColor.Enabled = false;
        }
        #endregion
      } catch (Exception ex) {
        if (System.Diagnostics.Debugger.IsAttached) {
          MessageBox.Show(ex.ToString(), "Exception in dlgSwitchObjects_Load()",
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
        } else {
          throw;
        }
      }
    }
    #endregion

    /// <summary>
    /// Closes without returning a result; every change has already been sent to the device by the
    /// click handlers.
    /// </summary>
    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Cell clicked. Eventual switch an object 
    /// </summary>
    private void grdObjects_CellClick(object sender, DataGridViewCellEventArgs e) {
      // it's the header row? get out     
      if (e.RowIndex < 0) return;


      // it's the toggle button?
      if (e.ColumnIndex == grdObjectsColToggle.Index) {

        // Rows are added only in Load, and each one gets a Tag there, so the Tag's runtime type
        // alone selects the action.
        Type objectType = grdObjects.Rows[e.RowIndex].Tag.GetType();

        if (objectType == typeof(OSDObjects)) {
          // OSD object
          OSDObjects oobj = (OSDObjects)grdObjects.Rows[e.RowIndex].Tag;
          // The enum value is sent as an integer; the dialog keeps no on/off state for these
          // objects and only asks for a switch.
          m_ValvaRiaCOMM.ExecuteFunction(Functions.SwitchOSDObject, (int)oobj);
           return;


        } else if (objectType == typeof(ManualObjectTableEntry)) {
          // Manual Object
          m_ValvaRiaCOMM.SwitchManualObject((ManualObjectTableEntry)grdObjects.Rows[e.RowIndex].Tag,
                                          !((ManualObjectTableEntry)grdObjects.Rows[e.RowIndex].Tag).IsActive);
          // The requested state is the opposite of the entry's IsActive at the time of the click,
          // using the entry object stored during Load.
          return;
        }
      }
    }

    #region COLOR SETTING
    /// <summary>
    /// Shared by all eight select-color buttons. The sender first picks the Select function passed
    /// to the color dialog, then the function that applies the chosen color. For example,
    /// btnSelectOSDStatusBackColor opens the dialog with SelectOsdStatusBackgroundColor and, on OK,
    /// runs OsdStatusBackgroundColor with nColor. An unmatched sender leaves fColor at 0.
    /// </summary>
    private void btnSelectOSDTextColor_Click(object sender, EventArgs e) {
      int nColor;
      Functions fColor =   0;
      if (sender == btnSelectOSDTextColor) { fColor = Functions.SelectOsdTextColor;                    }
      if (sender == btnSelectOSDBackColor) { fColor = Functions.SelectOsdBackgroundColor;              }
      if (sender == btnSelectOSDObjectTextColor) { fColor = Functions.SelectOsdObjectTextColor;        }
      if (sender == btnSelectOSDObjectBackColor) { fColor = Functions.SelectOsdObjectBackgroundColor;  }
      if (sender == btnSelectManOSDObjectTextColor) { fColor = Functions.SelectManualOsdObjectTextColor; }
      if (sender == btnSelectManOSDObjectBackColor) { fColor = Functions.SelectManualOsdObjectBackgroundColor; }
      if (sender == btnSelectOSDStatusTextColor) { fColor = Functions.SelectOsdStatusTextColor; }
      if (sender == btnSelectOSDStatusBackColor) { fColor = Functions.SelectOsdStatusBackgroundColor; } 
      //
      if (m_ValvaRiaCOMM.SelectColorDlg(this, fColor, out nColor) == DialogResult.OK) {
        // Reached only when the color dialog returns OK; cancelling sends nothing to the device.
        if (sender == btnSelectOSDTextColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdTextColor, nColor); }
        if (sender == btnSelectOSDBackColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdBackgroundColor, nColor); }
        if (sender == btnSelectOSDObjectTextColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdObjectTextColor, nColor); }
        if (sender == btnSelectOSDObjectBackColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdObjectBackgroundColor, nColor); }
        if (sender == btnSelectManOSDObjectTextColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.ManualOsdObjectTextColor, nColor); }
        if (sender == btnSelectManOSDObjectBackColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.ManualOsdObjectBackgroundColor, nColor); }
        if (sender == btnSelectOSDStatusTextColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdStatusTextColor, nColor); }
        if (sender == btnSelectOSDStatusBackColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdStatusBackgroundColor, nColor); }
      }
    }
    #endregion

    /// <summary>
    /// eventual Toggle color between standard and custom.
    /// </summary>
    private void btnToggleOSDTextColor_Click(object sender, EventArgs e) {
      // Shared by the six toggle buttons; each one maps to a single assign function that takes no
      // argument.
      if (sender == btnToggleOSDTextColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdTextAssign); };
      if (sender == btnToggleOSDStatusColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdStatusAssign); }
      if (sender == btnToggleOSDObjectColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdObjectAssign); }
      if (sender == btnToggleOSDTextBackColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdTextBgAssign); }
      if (sender == btnToggleOSDStatusBackColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdStatusBgAssign); }
      if (sender == btnToggleOSDObjectBackColor) { m_ValvaRiaCOMM.ExecuteFunction(Functions.OsdObjectBgAssign); }
    }

    /// <summary>
    /// OSD Clear screen
    /// </summary>
    private void btnClearScreen_Click(object sender, EventArgs e) {
      // Sends the clear command with no arguments.
      m_ValvaRiaCOMM.ExecuteFunction(Functions.ClearOSD);
    }

    /// <summary>
    /// Device OSD Character set
    /// </summary>
    private void btnCharacterset_Click(object sender, EventArgs e) {
      // Sends the character set command with no arguments.
      m_ValvaRiaCOMM.ExecuteFunction(Functions.DeviceOsdCharacterset);
    }

    /// <summary>
    /// OSD Write a text
    /// </summary>
    private void btnWriteText_Click(object sender, EventArgs e) {
      // Uses fixed arguments and the fixed text "12345"; none of them come from a control on the
      // form.
      m_ValvaRiaCOMM.ExecuteFunction(Functions.WriteOSDText,5, 5, 0, "12345");
    }
    #region LANGUAGE TRASLATION
    /// <summary>
    /// Each Txt call takes the class key, an item key, and the English default, and the result
    /// replaces the designer text. This runs before m_ValvaRiaCOMM is assigned.
    /// </summary>
    private void InitLanguage() {
      this.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "Title", "Switch Objects");

      btnSelectOSDTextColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSelectOSDTextColor", "Select Text Color");
      btnSelectOSDBackColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSelectOSDBackColor", "Select Text Back Color");


      btnSelectOSDObjectTextColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSelectOSDObjectTextColor", "Select Object Color");
      btnSelectOSDObjectBackColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSelectOSDObjectBackColor", "Select Object Back Color");

      btnSelectManOSDObjectTextColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSelectManOSDObjectTextColor", "Select man. Object Color");
      btnSelectManOSDObjectBackColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSelectManOSDObjectBackColor", "Select man. Back Color");

      btnSelectOSDStatusTextColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSelectOSDStatusTextColor", "Select Status Color");
      btnSelectOSDStatusBackColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSelectOSDStatusBackColor", "Select Status Back Color");

      btnToggleOSDTextColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnToggleOSDTextColor", "Toggle Text Color");
      btnToggleOSDStatusColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnToggleOSDStatusColor", "Toggle Status Color");
      btnToggleOSDObjectColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnToggleOSDObjectColor", "Toggle Object Color");

      btnToggleOSDTextBackColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnToggleOSDTextBackColor", "Toggle Text Back Color");
      btnToggleOSDStatusBackColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnToggleOSDStatusBackColor", "Toggle Status Back Color");
      btnToggleOSDObjectBackColor.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnToggleOSDObjectBackColor", "Toggle Object Back Color");

      btnSoftwareOSDSettings.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSoftwareOSDSettings", "Software OSD Settings");
      btnClearScreen.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnClearScreen", "Clear screen");
      btnCharacterset.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnCharacterset", "Character set");
      btnWriteText.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnWriteText", "Write text");

      // Grid Header
      grdObjectsColObject.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdObjectsColObject", "Object");
      // The manual-object caption is kept in a field because its cells are created later, in Load.
      grdObjectsColToggle.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdObjectsColToggle", "Toggle");
      // Grid button
      m_btnToggleManualObject = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnToggleManualObject", "man.");     
    }
    #endregion

    /// <summary>
    /// The modifier check is an exact equality, so only Ctrl+Shift with no other modifier opens the
    /// extended dialog. Load shows this button only when vcr is non-null, which is why vcr is used
    /// without a check here.
    /// </summary>
    private void btnSoftwareOSDSettings_Click(object sender, EventArgs e) {
      if (Control.ModifierKeys == (Keys.Control | Keys.Shift))
        m_ValvaRiaCOMM.vcr.DeviceOSDSettingsDlgEx(this, true);
      else       
        m_ValvaRiaCOMM.vcr.DeviceOSDSettingsDlg(this, true);      
        
    }

    /// <summary>
    /// Opens the grabber's color correction dialog at point (0, 0).
    /// </summary>
    private void btnLiveVideoColorAdjust_Click(object sender, EventArgs e)
    {
      m_ValvaRiaCOMM.vcr.DeviceColorCorrectionDlg(this, true, new System.Drawing.Point(0, 0));
    }


  }
}
