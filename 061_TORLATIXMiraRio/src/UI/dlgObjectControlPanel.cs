/*
 * Lets the user edit the on-screen graphical objects (four arrows, a crosshair, a view-direction
 * marker and a logo) through ValvaRiaCOMM and IclsVCR. Selecting a tab, or changing the arrow
 * number, works out the object ID, shows its on/off state on that tab's button, fetches the
 * GDIObject, sends a SelectObject event and loads the object's properties into the controls while
 * m_Initialising is set. Each edit handler calls PrepareActiveObject, which takes a visible object
 * off the display, then sets one property, then calls FinishActiveObject, which draws it again.
 * m_ActiveObject and m_ActiveObjectID are set only by the selection method and are read by every
 * edit handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;



namespace TORLATIX.MiraRio.UI
{
    internal partial class dlgObjectControlPanel : Form
    {
        /// <summary>
        /// Class name and class type passed to clsLogging when this form writes a message.
        /// </summary>
        private const string CLASS_NAME = "dlgObjectControlPanel";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsDlgOSDOPanel;

        /// <summary>
        /// Tab page indices; they follow the order in which InitializeComponent adds the pages to
        /// tabGraObjects (Arrows, Crosshair, View direction, Logo).
        /// </summary>
        private const int cIdxArrows = 0;
        private const int cIdxCrosshair = 1;
        private const int cIdxViewDirection = 2;
        private const int cIdxLogo = 3;


        /// <summary>
        /// The object that the edit handlers cast and change. It is null until a tab is selected,
        /// and null after GraGetObject returns null.
        /// </summary>
        private GDIObject m_ActiveObject = null;
        /// <summary>
        /// ID of m_ActiveObject, used for status queries. It is 0 when the selected tab index
        /// matches no case.
        /// </summary>
        OSDObjects m_ActiveObjectID = 0;
        /// <summary>
        /// Used for feature queries, functions, events and object lookup. It is dereferenced
        /// without a null check, so it must be set.
        /// </summary>
        ValvaRiaCOMM m_ValvaRiaCOMM;
        /// <summary>
        /// May be null. Then PrepareActiveObject rejects every edit, while on/off switching still
        /// goes through m_ValvaRiaCOMM.
        /// </summary>
        IclsVCR m_vcr;
        /// <summary>
        /// True while tabGraObjects_SelectedIndexChanged copies object values into controls. The
        /// guarded handlers return early so that loading a value is not written back to the object.
        /// </summary>
        bool m_Initialising = false;


        /// <summary>
        /// WCCOMM is used by Load and by every handler without a check. VCR is used only by
        /// PrepareActiveObject and FinishActiveObject.
        /// </summary>
        public dlgObjectControlPanel(ValvaRiaCOMM WCCOMM, IclsVCR VCR)
        {
            InitializeComponent();
            m_ValvaRiaCOMM = WCCOMM; 
            m_vcr = VCR;
        }


        private void dlgObjectControlPanel_Load(object sender, EventArgs e)
        {
            InitLanguage();
            // Any result other than clsCore.FALSE counts as supported. In that case the selection
            // method runs once, so the tab that is selected at start has its object and controls
            // loaded.
            if (m_ValvaRiaCOMM.QueryFeature(Functions.fctTopFacadeShowGraObj, 0) != clsCore.FALSE) {
                tabGraObjects_SelectedIndexChanged(null, null);
            } else {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, CLASS_TYPE, CLASS_NAME, "dlgObjectControlPanel_Load", "Graphical OSD objects are not supported");
                // Disabling the tab control blocks every edit control. The refresh button and the
                // stay-on-top box stay usable.
                tabGraObjects.Enabled = false;
            }
        }


        private void btnRefreshScreen_Click(object sender, EventArgs e)
        {
            // The first argument is 1 and the rest are 0 or null; their meaning is defined by
            // ValvaRiaCOMM.
            m_ValvaRiaCOMM.ExecuteFunction(Functions.fctScreenRefreshScreen, 1, 0, 0, null);
        }


        /// <summary>
        /// Runs when the tab changes, at load and when the arrow number changes. It ignores sender
        /// and e and reads only tabGraObjects.SelectedIndex and, for arrows, numArrowNo.
        /// </summary>
        private void tabGraObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            int onoff = 0;
            Button ctlActiveOnOff = null;

            switch (tabGraObjects.SelectedIndex)
            {
                case cIdxArrows:
                    m_ActiveObjectID = ArrowObjectFromIndex(cIdxArrows);
                    ctlActiveOnOff = btnArrowOnOff;
                    break;
                case cIdxCrosshair:
                    m_ActiveObjectID = OSDObjects.GDI_CROSSHAIR;
                    ctlActiveOnOff = btnCrosshairOnOff;
                    break;
                case cIdxViewDirection:
                    m_ActiveObjectID = OSDObjects.GDI_VIEW_DIRECTION;
                    ctlActiveOnOff = btnViewDirectionOnOff;
                    break;
                case cIdxLogo:
                    m_ActiveObjectID = OSDObjects.GDI_LOGO;
                    ctlActiveOnOff = btnLogoOnOff;
                    break;
            }
            // ctlActiveOnOff stays null only when SelectedIndex matches no case, for example -1
            // when no page is selected.
            if (ctlActiveOnOff != null) {
                onoff = m_ValvaRiaCOMM.QueryFeature(Functions.fctTopFacadeGetObjStatus, (int)m_ActiveObjectID);
                // Green only when the status equals clsCore.TRUE. Any other value shows red.
                ctlActiveOnOff.BackColor = ((onoff == clsCore.TRUE) ? Color.Green : Color.Red);

                m_ActiveObject = m_ValvaRiaCOMM.GraGetObject(m_ActiveObjectID, 0);
                // Returning here skips the SelectObject event and the control loading. The
                // controls keep the values of the previous object, and PrepareActiveObject rejects
                // edits because m_ActiveObject is null.
                if (m_ActiveObject == null) {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, CLASS_TYPE, CLASS_NAME, "tabGraObjects_SelectedIndexChanged", "ValvaRiaCOMM.GraGetObject() returned null.");
                    return;
                }
            } else {
                ctlActiveOnOff = null;
                m_ActiveObjectID = 0;
            }
            m_ValvaRiaCOMM.ExecuteEvent(ValvaRiaCOMM.EventTypes.SelectObject, (int)m_ActiveObjectID);

            m_Initialising = true;
            switch (m_ActiveObjectID) {
                case OSDObjects.GDI_ARROW:
                case OSDObjects.GDI_ARROW_2:
                case OSDObjects.GDI_ARROW_3:
                case OSDObjects.GDI_ARROW_4:
                    // Assigning a TrackBar Value outside Minimum..Maximum throws, so the value is
                    // clamped to 20..150. A stored size of 200 shows as 150 and 10 shows as 20;
                    // the object itself is not changed.
                    this.trkArrowSize.Value = clsMath.Clamp(((GDIArrow)m_ActiveObject).Size, this.trkArrowSize.Minimum, this.trkArrowSize.Maximum);
                    this.chkArrowSolidHead.Checked = ((GDIArrow)m_ActiveObject).SolidArrowHead;
                    this.chkArrowOutline.Checked = ((GDIArrow)m_ActiveObject).Outline;
                    break;
                case OSDObjects.GDI_CROSSHAIR:
                    this.trkCrosshairSizeX.Value = clsMath.Clamp(((GDICrosshair)m_ActiveObject).Width, this.trkCrosshairSizeX.Minimum, this.trkCrosshairSizeX.Maximum);
                    this.trkCrosshairSizeY.Value = clsMath.Clamp(((GDICrosshair)m_ActiveObject).Height, this.trkCrosshairSizeY.Minimum, this.trkCrosshairSizeY.Maximum);
                    this.chkCrosshairOutline.Checked = ((GDICrosshair)m_ActiveObject).Outline;

                    // This combo is editable and not a DropDownList, so a diameter missing from
                    // the preset list, such as 350, still shows as text.
                    this.cboCrosshairPipeDiameter.Text = (((GDICrosshair)m_ActiveObject).PipeDiameter).ToString();
                    
                    // The camera list is rebuilt from the object on each selection. Text is set
                    // only when the object's current camera is one of those entries.
                    this.cboCrosshairCamera.Items.Clear();
                    this.cboCrosshairCamera.Items.AddRange(((GDICrosshair)m_ActiveObject).Cameras);
                    string camera = ((GDICrosshair)m_ActiveObject).Camera;
                    if (this.cboCrosshairCamera.Items.Contains(camera)) {
                        this.cboCrosshairCamera.Text = camera;
                    }
                    break;
                case OSDObjects.GDI_VIEW_DIRECTION:
                    // The box is checked only for SYMBOL2. The edit handler writes SYMBOL1 when it
                    // is unchecked.
                    this.chkViewDirectionSymbol.Checked = (((GDIViewDirection)m_ActiveObject).SymbolType == (int)GDIViewDirection.SymbolTypes.SYMBOL2);
                    this.chkViewDirectionShowValues.Checked = ((GDIViewDirection)m_ActiveObject).ShowPanTiltValues;
                    this.chkViewDirectionBackColor.Checked = ((GDIViewDirection)m_ActiveObject).UseBackColor;
                    this.trkViewDirectionSize.Value = clsMath.Clamp(((GDIViewDirection)m_ActiveObject).Size, this.trkViewDirectionSize.Minimum, this.trkViewDirectionSize.Maximum);
                    this.chkViewDirectionOutline.Checked = ((GDIViewDirection)m_ActiveObject).Outline;
                    this.chkBottomOfPipeMarker.Checked = ((GDIViewDirection)m_ActiveObject).ShowVideoBottom;

                    // The float is matched as a string against the list, so 12 gives "12" and
                    // selects that entry. 11.5 gives "11.5", which is not in the list, so the
                    // previous selection stays.
                    string font_size = ((GDIViewDirection)m_ActiveObject).FontSize.ToString();
                    if (this.cboViewDirectionFontSize.Items.Contains(font_size)) {
                        this.cboViewDirectionFontSize.Text = font_size;
                    }
                    int text_pos = ((GDIViewDirection)m_ActiveObject).TextPosition;
                    // Indices 0..3 map to left, top, right, bottom. A value outside that range
                    // leaves the previous selection.
                    if ((text_pos >= 0) && (text_pos < this.cboViewDirectionTextPosition.Items.Count)) {
                        this.cboViewDirectionTextPosition.SelectedIndex = text_pos;
                    }
                    break;
                case OSDObjects.GDI_LOGO:
                    this.lblLogoFileName.Text = ((GDIImage)m_ActiveObject).Filename;
                    break;
            }
            m_Initialising = false;
        }

        private void numArrowNo_ValueChanged(object sender, EventArgs e)
        {
            // Re-runs selection so that m_ActiveObject becomes the arrow picked by numArrowNo
            // (1..4).
            tabGraObjects_SelectedIndexChanged(btnArrowOnOff, e);
        }
    

        /// <summary>
        /// Shared by all four On/Off buttons; the sender decides which object is toggled. The
        /// button colour comes from a fresh status query and not from a guess about the toggle
        /// result.
        /// </summary>
        private void btnObjectOnOff_Click(object sender, EventArgs e)
        {
            int onoff = 0;
            OSDObjects objectID = 0;
            // The cast needs sender to be a Button. If it is none of the four, objectID stays 0.
            Button btnOnOff = (Button)sender;

            if (sender == btnArrowOnOff) {
                objectID = ArrowObjectFromIndex(cIdxArrows);
            } else if (sender == btnCrosshairOnOff) {
                objectID = OSDObjects.GDI_CROSSHAIR;
            } else if (sender == btnViewDirectionOnOff) {
                objectID = OSDObjects.GDI_VIEW_DIRECTION;
            } else if (sender == btnLogoOnOff) {
                objectID = OSDObjects.GDI_LOGO;
            }
            m_ValvaRiaCOMM.ExecuteFunction(Functions.fctTopFacadeSetObjOnOff, (int)objectID, 0, 0, null);
            onoff = m_ValvaRiaCOMM.QueryFeature(Functions.fctTopFacadeGetObjStatus, (int)objectID);
            btnOnOff.BackColor = ((onoff == clsCore.TRUE) ? Color.Green : Color.Red);
        }


        /// <summary>
        /// TrackBar.Scroll is raised by the user moving the slider and not by setting Value in
        /// code, so the loading step does not reach this handler.
        /// </summary>
        private void trkArrowSize_Scroll(object sender, EventArgs e)
        {
            int onoff = 0;
            if (PrepareActiveObject(ref onoff)) {
                ((GDIArrow)m_ActiveObject).Size = this.trkArrowSize.Value;
                FinishActiveObject(onoff);
            }
        }

        private void chkArrowSolidHead_CheckedChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            // Skips write-back while the checkbox is being loaded from the object.
            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIArrow)m_ActiveObject).SolidArrowHead = this.chkArrowSolidHead.Checked;
                FinishActiveObject(onoff);
            }
        }

        private void chkArrowOutline_CheckedChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIArrow)m_ActiveObject).Outline = this.chkArrowOutline.Checked;
                FinishActiveObject(onoff);
            }
        }


        private void trkCrosshairSizeX_Scroll(object sender, EventArgs e)
        {
            int onoff = 0;
            if (PrepareActiveObject(ref onoff)) {
                ((GDICrosshair)m_ActiveObject).Width = this.trkCrosshairSizeX.Value;
                FinishActiveObject(onoff);
            }
        }

        private void trkCrosshairSizeY_Scroll(object sender, EventArgs e)
        {
            int onoff = 0;
            if (PrepareActiveObject(ref onoff)) {
                ((GDICrosshair)m_ActiveObject).Height = this.trkCrosshairSizeY.Value;
                FinishActiveObject(onoff);
            }
        }

        private void chkCrosshairOutline_CheckedChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDICrosshair)m_ActiveObject).Outline = this.chkCrosshairOutline.Checked;
                FinishActiveObject(onoff);
            }
        }

        private void btnCrosshairSetPipeDiameter_Click(object sender, EventArgs e)
        {
            int diameter = 0, onoff = 0;

            // Non-numeric text such as "abc" is ignored. "250" sets a diameter of 250.
            if (Int32.TryParse(this.cboCrosshairPipeDiameter.Text, out diameter))
            {
                if (PrepareActiveObject(ref onoff)) {
                    ((GDICrosshair)m_ActiveObject).PipeDiameter = diameter;
                    FinishActiveObject(onoff);
                }    
            }
        }

        private void cboCrosshairCamera_SelectedIndexChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDICrosshair)m_ActiveObject).Camera = this.cboCrosshairCamera.Text;
                FinishActiveObject(onoff);
            }
        }


        private void chkViewDirectionSymbol_CheckedChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIViewDirection)m_ActiveObject).SymbolType = (this.chkViewDirectionSymbol.Checked ? (int)GDIViewDirection.SymbolTypes.SYMBOL2 : (int)GDIViewDirection.SymbolTypes.SYMBOL1);
                FinishActiveObject(onoff);
            }
        }

        private void chkViewDirectionShowValues_CheckedChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIViewDirection)m_ActiveObject).ShowPanTiltValues = this.chkViewDirectionShowValues.Checked;
                FinishActiveObject(onoff);
            }
        }

        private void chkViewDirectionBackColor_CheckedChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIViewDirection)m_ActiveObject).UseBackColor = this.chkViewDirectionBackColor.Checked;
                FinishActiveObject(onoff);
            }
        }
        
        private void cboViewDirectionFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            int onoff = 0;
            
            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIViewDirection)m_ActiveObject).FontSize = Single.Parse(cboViewDirectionFontSize.Text);
                FinishActiveObject(onoff);
            }
        }

        private void chkViewDirectionOutline_CheckedChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIViewDirection)m_ActiveObject).Outline = this.chkViewDirectionOutline.Checked;
                FinishActiveObject(onoff);
            }
        }
                          
        private void chkBottomOfPipeMarker_CheckedChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIViewDirection)m_ActiveObject).ShowVideoBottom = this.chkBottomOfPipeMarker.Checked;
                FinishActiveObject(onoff);
            }
        }
                          
        private void trkViewDirectionSize_Scroll(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIViewDirection)m_ActiveObject).Size = this.trkViewDirectionSize.Value;
                FinishActiveObject(onoff);
            }
        }

        private void cboViewDirectionTextPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            int onoff = 0;

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIViewDirection)m_ActiveObject).TextPosition = this.cboViewDirectionTextPosition.SelectedIndex;
                FinishActiveObject(onoff);
            }
        }


        private void btnSetLogoFileName_Click(object sender, EventArgs e)
        {
            int onoff = 0;

            // Cancelling the dialog returns before anything changes. CheckFileExists makes the
            // dialog accept only files that exist.
            using (OpenFileDialog FDlg = new OpenFileDialog()) {
                FDlg.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
                FDlg.RestoreDirectory = true ;
                FDlg.CheckFileExists = true;
                FDlg.Title = "Please select the logo file";
                if (FDlg.ShowDialog() != DialogResult.OK) {
                    return;
                }
                // The label is updated before the guard and the Prepare check, so it shows the
                // chosen path even when the object is not updated.
                this.lblLogoFileName.Text = FDlg.FileName;
            }

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIImage)m_ActiveObject).Filename = this.lblLogoFileName.Text;
                FinishActiveObject(onoff);
            }
        }

        private void btnClearLogoFileName_Click(object sender, EventArgs e)
        {
            int onoff = 0;

            // An empty string is what gets written to Filename.
            this.lblLogoFileName.Text = "";

            if (m_Initialising) {
                return;
            }
            if (PrepareActiveObject(ref onoff)) {
                ((GDIImage)m_ActiveObject).Filename = this.lblLogoFileName.Text;
                FinishActiveObject(onoff);
            }
        }




        /// <summary>
        /// Index cIdxArrows (0) is replaced by numArrowNo, so arrow number 3 gives GDI_ARROW_3. Any
        /// value outside 1..4 falls back to GDI_ARROW.
        /// </summary>
        private OSDObjects ArrowObjectFromIndex(int index)
        {
            if (index == cIdxArrows) {
                index = (int)numArrowNo.Value;
            }

            switch (index)
            {
                case 1:
                    return OSDObjects.GDI_ARROW;
                case 2:
                    return OSDObjects.GDI_ARROW_2;
                case 3:
                    return OSDObjects.GDI_ARROW_3;
                case 4:
                    return OSDObjects.GDI_ARROW_4;
            }
            return OSDObjects.GDI_ARROW;
        }


        /// <summary>
        /// Returns false when there is no VCR or no active object, and the caller then skips the
        /// edit. Otherwise it stores the object's status in onoff and, if the object is on, removes
        /// it from the display before it is changed. It still returns true for an object that is
        /// off, so that object is changed without being drawn.
        /// </summary>
        private bool PrepareActiveObject(ref int onoff)
        {
            if ((m_vcr == null) || (m_ActiveObject == null)) {
                return false;
            }
            onoff = m_ValvaRiaCOMM.QueryFeature(Functions.fctTopFacadeGetObjStatus, (int)m_ActiveObjectID);
            if (onoff == clsCore.TRUE) {
                m_vcr.GDIObjectRemove(m_ActiveObject);
            }
            return true;
        }

        /// <summary>
        /// Must get the onoff value from the matching PrepareActiveObject call. It redraws only an
        /// object that was removed there.
        /// </summary>
        private void FinishActiveObject(int onoff)
        {
            if (onoff == clsCore.TRUE) {
                m_vcr.GDIObjectDraw(m_ActiveObject);
            }
        }


        private void InitLanguage()
        {
            // Sets only the window title; the control captions come from the designer.
            this.Text = "Object Control Panel";
        }

        private void chkStayOnTop_CheckedChanged(object sender, EventArgs e)
        {
            // TopMost keeps this form above windows that are not topmost while the box is checked.
            this.TopMost = chkStayOnTop.Checked;
        }
    }
}
