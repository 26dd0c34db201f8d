/*
 * Draws text and five live readouts onto a 720 by 576 overlay bitmap held in a clsGDI_Overlay, and
 * handles the device calls routed to it by function ID. Init_Instance must run first: it builds
 * the overlay, loads colour indexes from the device settings, and creates the five OSDObject items
 * that AllObjects and the OSD handlers use. ExecuteFunction_Instance maps its generic i1, i2, i3
 * and s arguments onto the private text, colour and object methods. Each OSDObject draws and
 * erases itself through the owning device's WriteTextXYWithColorinternal. Plain writes, deletes
 * and clears repaint the visible objects so they stay on top. BackgroundTask_Instance polls
 * distances, clock and VCR counter on each call, rewrites only the values that changed, then calls
 * ovlApplyChanges.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Drawing;
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia;
using ValvaRia.VideoOverlay;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
    using ValvaRia = global::ValvaRia;

    class Device_GDI : DeviceBase
    {
        #region "  Private properties, methods and internal classes"

        /// <summary>
        /// Class name passed to clsLogging when BackgroundTask_Instance catches an exception.
        /// </summary>
        private const string CLASS_NAME = "Device_GDI";

        /// <summary>
        /// Last distance values written to their objects; BackgroundTask_Instance reformats a
        /// reading only when it differs from the stored value, and these start values make the
        /// first differing reading get written.
        /// </summary>
        private double m_LastDistMain = -9999999.0;
        private double m_LastDistSat = -9999999.0;
        
        /// <summary>
        /// Size in character cells of the area OSDObject positions are clamped to: 40 columns by 15
        /// rows, so valid X is 0 to 39 and valid Y is 0 to 14.
        /// </summary>
        private const int cScreenWidth = 40;
        /// <summary>
        /// Wall-clock second of the last time string written, so the time object is rewritten at
        /// most once per clock second.
        /// </summary>
        private int iLastTimeSecond = -99999;
        private const int cScreenHeight = 15;
        private const int cScreenXOffset = 0;
        private const int cScreenYOffset = 0;

        /// <summary>
        /// Last VCR counter written to ooVCRTime, compared the same way as the distance values.
        /// </summary>
        private double m_LastVCRCounter = -9999999.0;
		
		
		/// <summary>
		/// Requested on or off state per OSD object; ObjectToggle inverts these, and ObjectOnOff
		/// stores the new value. Screen starts on and the five readouts start off.
		/// </summary>
		private bool m_bStateScreen = true;
		private bool m_bStateDistMain =  false;
		private bool m_bStateDistSat =  false;
		private bool m_bStateDate =  false;
		private bool m_bStateTime =  false;
		private bool m_bStateVCRCounter =  false;

        /// <summary>
        /// Readout objects created in Init_Instance at column 10, rows 5 to 9.
        /// </summary>
        private OSDObject ooDistMain;
        private OSDObject ooDistSat;
        private OSDObject ooDate;
        private OSDObject ooTime;
        private OSDObject ooVCRTime;

        /// <summary>
        /// Same five objects as an array, so row refreshes, colour changes and full redraws can
        /// loop over them.
        /// </summary>
        private OSDObject[] AllObjects;

        /// <summary>
        /// Chooses HH:mm:ss when true and HH:mm when false for the time readout.
        /// </summary>
        private bool m_TimeHasSeconds = true;
        /// <summary>
        /// TickCount divided by 1000 at the last clock check; the wall clock is read only when this
        /// whole-second value changes.
        /// </summary>
        private int iLastTimeTick = 0;


        /// <summary>
        /// Default text colour indexes into m_ColorTable for plain writes; they are loaded from and
        /// saved to the device settings.
        /// </summary>
        private int m_txColor;
        private int m_bkColor;

        /// <summary>
        /// Overlay that receives all drawing; several methods do nothing while it is null.
        /// </summary>
        private clsGDI_Overlay m_ovl;

        /// <summary>
        /// Colour lookup by index: 0 to 15 are solid colours and 16 is Transparent.
        /// TestForeTextColor accepts 0 to 15 and TestBackColor accepts 0 to 16 to match this table.
        /// </summary>
        private Color[] m_ColorTable = new Color[] {
            Color.Black,
            Color.DarkBlue,
            Color.DarkGreen,
            Color.DarkCyan,
            Color.DarkRed,
            Color.DarkMagenta,
            Color.Brown,
            Color.Gray,
            Color.DarkGray,
            Color.Blue,
            Color.Green,
            Color.Cyan,
            Color.Red,
            Color.Magenta,
            Color.Yellow,
            Color.White,
            Color.Transparent
        };

        /// <summary>
        /// One text item at a cell position whose shown text is sPreText + sValue + sPostText.
        /// m_bVisible records whether it is drawn now. m_bHidden suspends it, and m_bVisibleSaved
        /// holds the visibility to restore, or the visibility requested while it is hidden.
        /// </summary>
        class OSDObject
        {
            private string m_sUniqueName;

            private string m_sPreText = "";
            private string m_sPostText = "";
            private string m_sValue = "";
            /// <summary>
            /// Cached concatenation of the three parts; its length sets how many cells RemoveMe and
            /// the padded DrawMe overwrite.
            /// </summary>
            private string m_sAllText = "";

            private Color m_ForeColor;
            private Color m_BackColor;

            private int m_XPos;
            private int m_YPos;

            private Device_GDI m_oServer;
            /// <summary>
            /// Starts false, so a new object draws nothing until IsVisible is set to true.
            /// </summary>
            private bool m_bVisible;
            private bool m_bHidden;
            private bool m_bVisibleSaved;

            /// <summary>
            /// Colours are translated to Color once here; an index outside m_ColorTable becomes
            /// SteelBlue.
            /// </summary>
            public OSDObject(Device_GDI oServer, string ObjectName, int XPos, int YPos, int ForeColor, int BackColor)
            {
                m_sUniqueName = ObjectName;

                m_oServer = oServer;
                m_XPos = XPos;
                m_YPos = YPos;
                m_ForeColor = m_oServer.TranslateColor(ForeColor);
                m_BackColor = m_oServer.TranslateColor(BackColor);
            }

            /// <summary>
            /// Redraws in place when visible. Device methods call this after other text lands on
            /// the object's row or after a clear, so the object stays on top.
            /// </summary>
            public void Update()
            {
                // Only do this if this OSD object's visibility is on..
                if (m_bVisible) DrawMe();
            }

            /// <summary>
            /// Moves a drawn object by erasing it at the old cell first, then clamping and
            /// redrawing at the new one. Without the erase, the old text would stay on screen.
            /// </summary>
            public void SetNewPos(int XPos, int YPos)
            {
                // A request for the current position returns at once, so VerifyPosition is not run
                // again.
                if (m_XPos == XPos && m_YPos == YPos) return;

                // Visibility is captured before RemoveMe, because RemoveMe sets m_bVisible to
                // false.
                bool NeedRedraw = m_bVisible;

                if (NeedRedraw) RemoveMe();

                m_XPos = XPos;
                m_YPos = YPos;
                VerifyPosition();

                if (NeedRedraw) DrawMe();
            }

            public int XPos
            {
                get { return m_XPos; }
            }

            public int YPos
            {
                get { return m_YPos; }
            }

            /// <summary>
            /// Writes the whole text at the object's cell with its own colours and marks it drawn.
            /// </summary>
            private void DrawMe()
            {
                m_oServer.WriteTextXYWithColorinternal(m_XPos, m_YPos, m_ForeColor, m_BackColor, m_sAllText.ToString(), false);

                m_bVisible = true;
            }

            /// <summary>
            /// Used when the text got shorter: writes the new text, then AddSpaces transparent
            /// spaces after it to clear the leftover cells. For example, "123.45" becoming "9.5"
            /// writes "9.5" and then 3 spaces at X + 3.
            /// </summary>
            private void DrawMe(int AddSpaces)
            {
                m_oServer.WriteTextXYWithColorinternal(m_XPos, m_YPos, m_ForeColor, m_BackColor, m_sAllText.ToString(), false);

                // Padding starts right after the new text, at X plus the new length.
                m_oServer.WriteTextXYWithColorinternal(m_XPos + m_sAllText.Length, m_YPos, Color.White, Color.Transparent, (new string(' ', AddSpaces)).ToString(), false);

                m_bVisible = true;
            }

            /// <summary>
            /// Erases by writing transparent spaces over exactly m_sAllText.Length cells. It must
            /// run before the text length changes, or it clears the wrong width.
            /// </summary>
            private void RemoveMe()
            {
                m_oServer.WriteTextXYWithColorinternal(m_XPos, m_YPos, Color.White, Color.Transparent, (new string(' ', m_sAllText.Length)).ToString(), false);   
                
                m_bVisible = false;
            }

            /// <summary>
            /// Rightmost X at which the whole text still fits in cScreenWidth; an 8-character text
            /// gives 32.
            /// </summary>
            public int MaxXPos
            {
                get { return Device_GDI.cScreenWidth - m_sAllText.Length; }
            }

            /// <summary>
            /// Write-only; the new colour is applied at once through Update, but only if the object
            /// is drawn.
            /// </summary>
            public int ForeColor
            {
                set 
                {
                    m_ForeColor = m_oServer.TranslateColor(value);
                    Update();
                }
            }

            public int BackColor
            {
                set 
                {
                    m_BackColor = m_oServer.TranslateColor(value);
                    Update();
                }
            }

            /// <summary>
            /// While hidden, reading and writing act only on m_bVisibleSaved and draw nothing.
            /// Otherwise the object is drawn or erased only when the requested state differs from
            /// the current one.
            /// </summary>
            public bool IsVisible
            {
                get 
                {
                    // Reports the state the object will have once unhidden, not what is on screen
                    // now.
                    if (m_bHidden) return m_bVisibleSaved; else return m_bVisible;

                }
                set
                {
                    // A hidden object records the request, and Hide(false) applies it later.
                    if (m_bHidden)
                    {
                        m_bVisibleSaved = value;
                    }
                    else
                    {
                        if (value && !m_bVisible)
                        {
                            DrawMe();
                        }
                        else if (!value && m_bVisible)
                        {
                            RemoveMe();
                        }
                    }
                }
            }

            /// <summary>
            /// Hide(true) stores the current visibility and erases the object. Hide(false) restores
            /// that visibility and redraws if needed. Repeating the same argument does nothing.
            /// </summary>
            public void Hide(bool h)
            {
                if (h)
                {
                    if (!m_bHidden)
                    {
                        m_bHidden = true;
                        // Saved before RemoveMe, which would otherwise clear m_bVisible.
                        m_bVisibleSaved = m_bVisible;
                        if (m_bVisible) RemoveMe();
                    }
                }
                else
                {
                    if (m_bHidden)
                    {
                        m_bHidden = false;
                        // Restores whatever was saved, including any IsVisible change made while
                        // hidden.
                        m_bVisible = m_bVisibleSaved;
                        if (m_bVisible) DrawMe();
                    }
                }
            }

            /// <summary>
            /// Rebuilds the text and redraws if visible, padding with spaces when it shrank.
            /// Position is not re-clamped here; VerifyPosition runs from sPreText, sPostText and
            /// SetNewPos.
            /// </summary>
            public string sValue
            {
                set
                {
                    m_sValue = value;

                    // Old length, kept to work out how many trailing cells to blank.
                    int l = m_sAllText.Length;
                    m_sAllText = m_sPreText + m_sValue + m_sPostText;

                    // Only upate if visible..
                    if (m_bVisible)
                        if (m_sAllText.Length < l)
                            DrawMe(l - m_sAllText.Length);
                        else
                            DrawMe();
                }
            }

            /// <summary>
            /// Changing the prefix changes the text length, so the position is re-clamped before
            /// any redraw.
            /// </summary>
            public string sPreText
            {
                get { return m_sPreText; }
                set
                {
                    m_sPreText = value;

                    // Null is stored as an empty string so the concatenation and its length stay
                    // defined.
                    if (m_sPreText == null) m_sPreText = "";

                    int l = m_sAllText.Length;
                    m_sAllText = m_sPreText + m_sValue + m_sPostText;
                    // Clamping happens before the redraw. If X moves left, the cells at the old
                    // position are not erased by this setter.
                    VerifyPosition();

                    // Only upate if visible..
                    if (m_bVisible)
                        if (m_sAllText.Length < l)
                            DrawMe(l - m_sAllText.Length);
                        else
                            DrawMe();
                }
            }

            public string sPostText
            {
                get { return m_sPostText; }
                set
                {
                    m_sPostText = value;

                    if (m_sPostText == null) m_sPostText = "";

                    int l = m_sAllText.Length;
                    m_sAllText = m_sPreText + m_sValue + m_sPostText;
                    VerifyPosition();
                    
                    // Only upate if visible..
                    if (m_bVisible)
                        if (m_sAllText.Length < l)
                            DrawMe(l - m_sAllText.Length);
                        else
                            DrawMe();
                }
            }

            public void SaveObject()
            {
            }

            /// <summary>
            /// Rebuilds the cached text and clears the hidden flag without drawing anything or
            /// changing m_bVisible.
            /// </summary>
            public void LoadObject()
            {
                m_sAllText = m_sPreText + m_sValue + m_sPostText;
                m_bHidden = false;
            }

            /// <summary>
            /// Keeps the object inside the cScreenWidth by cScreenHeight cell area: negative values
            /// become 0, Y above 14 becomes 14, and X is pulled left so the text ends by column 40;
            /// a 10-character text at X 35 moves to X 30.
            /// </summary>
            private void VerifyPosition()
            {
                if (m_XPos < 0) m_XPos = 0;
                if (m_YPos < 0) m_YPos = 0;
                if (m_YPos >= Device_GDI.cScreenHeight) m_YPos = Device_GDI.cScreenHeight - 1;
                int l = m_sAllText.Length;
                // With text longer than cScreenWidth characters this limit becomes negative and X
                // ends up below 0.
                if (m_XPos > Device_GDI.cScreenWidth - l) m_XPos = Device_GDI.cScreenWidth - l;
            }
        }

        #endregion

        #region " DeviceBase implementation "

        internal override ValvaRia.VideoInterfaces.ReturnCodes PreInit_Instance()
        {
            //nothing to do here..

            return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
        }

        /// <summary>
        /// Creates and prepares the overlay, builds the objects, applies the default colours, and
        /// clears the screen. The objects need TranslateColor and the overlay only when they draw,
        /// and all five start invisible.
        /// </summary>
        internal override ValvaRia.VideoInterfaces.ReturnCodes Init_Instance()
        {
            m_ovl = new clsGDI_Overlay();
            // Overlay bitmap size in pixels, set before ovlPrepare.
            m_ovl.ovlBitmapWidth = 720;
            m_ovl.ovlBitmapHeight = 576;
            m_ovl.ovlPrepare();


            // Create the normal RTI Objects..

            int OFC = (int)Settings.GetDeviceSetting(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName);
            // Object colours come from the per-device settings under this device's internal name,
            // as colour table indexes.
            int OBC = (int)Settings.GetDeviceSetting(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName); 

            // The five readouts are stacked in one column, rows 5 to 9, each with the same object
            // colours.
            ooDistMain = new OSDObject(this, "ooDistMain",
                10, 5, OFC, OBC);
            ooDistSat = new OSDObject(this, "ooDistSat",
                10, 6, OFC, OBC);
            ooDate = new OSDObject(this, "ooDate",
                10, 7, OFC, OBC);
            ooTime = new OSDObject(this, "ooTime",
                10, 8, OFC, OBC);
            ooVCRTime = new OSDObject(this, "ooVCRTime",
                10, 9, OFC, OBC);

            AllObjects = new OSDObject[] { ooDistMain, ooDistSat, ooDate, ooTime, ooVCRTime };

            m_txColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName);
            m_bkColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);

            // Default colours used by plain text writes when colormix is 0.
            m_ovl.ovlSetDefaultColor(TranslateColor(m_txColor), TranslateColor(m_bkColor));

            // The date text is set once here; BackgroundTask_Instance does not refresh it. The
            // object is still invisible, so nothing is drawn yet.
            ooDate.sValue = DateTime.Now.ToShortDateString();

            // Clears the overlay; the following UpdateAllObjects draws nothing because no object
            // is visible yet.
            ClearScreen();

            // Set only after the overlay and objects exist, at the end of a successful init.
            m_ConnectionFlag = true;

            return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
        }

        internal override void Shutdown_Instance()
        {
        }

        /// <summary>
        /// Reports NoError for exactly the twelve functions that ExecuteFunction_Instance handles,
        /// and FunctionDisabled for any other.
        /// </summary>
        internal override ValvaRia.VideoInterfaces.ReturnCodes CheckFunction_Instance(ValvaRia.VideoInterfaces.Functions functionID)
        {
            switch (functionID)
            {
                case ValvaRia.VideoInterfaces.Functions.ClearScreen:
                case ValvaRia.VideoInterfaces.Functions.WriteTextXY:
                case ValvaRia.VideoInterfaces.Functions.DeleteTextXY:
                case ValvaRia.VideoInterfaces.Functions.WriteTextYTime:
                case ValvaRia.VideoInterfaces.Functions.SetTextColor:
                case ValvaRia.VideoInterfaces.Functions.SetTextBackColor:
                case ValvaRia.VideoInterfaces.Functions.SetObjectsColor:
                case ValvaRia.VideoInterfaces.Functions.SetObjectsBackColor:
                case ValvaRia.VideoInterfaces.Functions.OnScreenDisplay_ToggleObject:
                case ValvaRia.VideoInterfaces.Functions.OnScreenDisplay_SetOnOff:
                case ValvaRia.VideoInterfaces.Functions.OnScreenDisplay_SetPosition:
                case ValvaRia.VideoInterfaces.Functions.DisplayMask:
                     return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            return ValvaRia.VideoInterfaces.ReturnCodes.FunctionDisabled;
            
        }

        /// <summary>
        /// Routes one call to its handler by function ID, reading i1, i2, i3 and s according to
        /// that function. Any ID without a case returns FunctionDisabled.
        /// </summary>
        internal override ValvaRia.VideoInterfaces.ReturnCodes ExecuteFunction_Instance(ValvaRia.VideoInterfaces.Functions functionID, int i1, int i2, int i3, string s)
        {
            ValvaRia.VideoInterfaces.ReturnCodes rc;

            switch (functionID)
            {
                case ValvaRia.VideoInterfaces.Functions.ClearScreen:
                    // i3 greater than 0 selects the parameterless ClearScreen, which also repaints
                    // visible objects; 0 or less calls the overload with false.
                    if (i3 > 0)
                        rc = ClearScreen();
                    else
                        rc = ClearScreen(false);
                    break;

                case ValvaRia.VideoInterfaces.Functions.WriteTextXY:
                    rc = WriteTextXY(i1, i2, i3, s, true);
                    break;
               
                case ValvaRia.VideoInterfaces.Functions.DeleteTextXY:
                    rc = DeleteTextXY(i1, i2, i3);
                    break;

                case ValvaRia.VideoInterfaces.Functions.WriteTextYTime:
                    rc = WriteTextYTime(i1, i2, s);
                    break;

                case ValvaRia.VideoInterfaces.Functions.DisplayMask:
                    // i1 is cast to the mask type; s, i2 and i3 are passed on as they are.
                    rc = WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    break;

                case ValvaRia.VideoInterfaces.Functions.SetTextColor:
                    rc = SetColor(i1, 0); // Foreground = 0
                    break;
                case ValvaRia.VideoInterfaces.Functions.SetTextBackColor:
                    rc = SetColor(i1, 1); // Backgtound = 1
                    break;
                case ValvaRia.VideoInterfaces.Functions.SetObjectsColor:
                    rc = SetObjectsColor(i1, 0);
                    break;
                case ValvaRia.VideoInterfaces.Functions.SetObjectsBackColor:
                    rc = SetObjectsColor(i1, 1);
                    break;
                case ValvaRia.VideoInterfaces.Functions.OnScreenDisplay_ToggleObject:
                    rc = ObjectToggle((ValvaRia.VideoInterfaces.OSDObjects)i1);
                    break;
                case ValvaRia.VideoInterfaces.Functions.OnScreenDisplay_SetOnOff:
                    // i2 of 0 turns the object off, and any other value turns it on.
                    rc = ObjectOnOff((ValvaRia.VideoInterfaces.OSDObjects)i1,i2!=0);
                    break;
                case ValvaRia.VideoInterfaces.Functions.OnScreenDisplay_SetPosition:
                    rc = ObjectSetPos((ValvaRia.VideoInterfaces.OSDObjects)i1, i2, i3);
                    break;
                default:

                    rc = ValvaRia.VideoInterfaces.ReturnCodes.FunctionDisabled;
                    break;
            }

            return rc;
        }

        internal override ValvaRia.VideoInterfaces.ReturnCodes CheckValue_Instance(ValvaRia.VideoInterfaces.Values valueID)
        {
            return ValvaRia.VideoInterfaces.ReturnCodes.FunctionDisabled;
        }

        internal override ValvaRia.VideoInterfaces.ReturnCodes CheckValueSet_Instance(ValvaRia.VideoInterfaces.Values valueID)
        {
            return ValvaRia.VideoInterfaces.ReturnCodes.FunctionDisabled;
        }

        /// <summary>
        /// No measured values exist on this device; IsValid is false and the returned number
        /// carries no meaning.
        /// </summary>
        internal override double GetValue_Instance(ValvaRia.VideoInterfaces.Values valueID, out bool IsValid)
        {
            IsValid = false;

            return -999999.0;
        }

        internal override ValvaRia.VideoInterfaces.MeasuringUnits GetValueUnit_Instance(ValvaRia.VideoInterfaces.Values valueID)
        {
            return ValvaRia.VideoInterfaces.MeasuringUnits.NoMeasuringUnitAvailable;
        }

        internal override ValvaRia.VideoInterfaces.ReturnCodes SetValue_Instance(ValvaRia.VideoInterfaces.Values valueID, double value)
        {
            return ValvaRia.VideoInterfaces.ReturnCodes.FunctionDisabled;
        }


        /// <summary>
        /// Marks Screen and the five readouts as supported, togglable and switchable; any other
        /// object is returned with no flags set here.
        /// </summary>
        internal override ValvaRia.VideoInterfaces.ObjectTableEntry CheckObject_Instance(ValvaRia.VideoInterfaces.OSDObjects objectID)
        {
            ValvaRia.VideoInterfaces.ObjectTableEntry ote;

            ote = new ValvaRia.VideoInterfaces.ObjectTableEntry(objectID);

            switch (objectID)
            {
                case ValvaRia.VideoInterfaces.OSDObjects.Screen:
                case ValvaRia.VideoInterfaces.OSDObjects.Obj2:
                case ValvaRia.VideoInterfaces.OSDObjects.Obj3:
                case ValvaRia.VideoInterfaces.OSDObjects.Obj22:
                case ValvaRia.VideoInterfaces.OSDObjects.Obj23:
                case ValvaRia.VideoInterfaces.OSDObjects.Obj24:

                    ote.Supported = true;
                    ote.CanToggle = true;
                    ote.CanOnOff = true;
                    // Only the readouts can be moved, which matches ObjectSetPos rejecting Screen.
                    if (objectID != ValvaRia.VideoInterfaces.OSDObjects.Screen) ote.CanPosition = true;
                    ote.CanToggleContent = false;
                    ote.CanFormat = false;

                    break;

                default:
                    break;
            }


            return ote;

        }

        /// <summary>
        /// For colour functions, returns 1 if i1 is an accepted colour index and 0 if not; an
        /// unknown function returns 0.
        /// </summary>
        internal override int QueryFeature_Instance(ValvaRia.VideoInterfaces.Functions functionID, int i1)
        {

            switch (functionID)
            {
                case ValvaRia.VideoInterfaces.Functions.SetTextColorLookupTable:
                    return m_ovl.ovlCols;

                case ValvaRia.VideoInterfaces.Functions.SetTextBackColorLookupTable:
                    return m_ovl.ovlRows;

                case ValvaRia.VideoInterfaces.Functions.SetTextColor:
                    // Foreground accepts 0 to 15 and background accepts 0 to 16, so Transparent is
                    // allowed only as a background.
                    return TestForeTextColor(i1);

                case ValvaRia.VideoInterfaces.Functions.SetTextBackColor:
                    return TestBackColor(i1);

                case ValvaRia.VideoInterfaces.Functions.SetObjectsColor:
                    return TestForeTextColor(i1);

                case ValvaRia.VideoInterfaces.Functions.SetObjectsBackColor:
                    return TestBackColor(i1);

                case ValvaRia.VideoInterfaces.Functions.OnScreenDisplay_GetParkingPositionsX:
                case ValvaRia.VideoInterfaces.Functions.OnScreenDisplay_GetParkingPositionsY:
                    //no parking positions..
                    return 1;

                case ValvaRia.VideoInterfaces.Functions.CanDisplayMasks:
                        return 1;
                
                default:
                    return 0;
            }
            
        }




        #region "GDI Overlay Functions.."

            /// <summary>
            /// Does nothing and still returns NoError while the overlay is null.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes ClearScreen()
            {
                if (m_ovl != null)
                {
                    m_ovl.ovlCls();

                    // Visible objects are drawn again after the clear so they stay on screen.
                    UpdateAllObjects();
                }

                return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            /// <summary>
            /// Writes text at cell X, Y, then redraws every object on row Y so the new text cannot
            /// cover it. ConvertCharset is not read.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
            {
                if (m_ovl != null)
                {
                    // colormix 0 means use the default colours, so black on black (0, 0) cannot be
                    // requested this way.
                    if (colormix == 0)
                    {
                    m_ovl.ovlWriteText(X, Y, Text);
                }
                else
                    {
                    // The high byte is the foreground index and the low byte is the background
                    // index. For example, 0x0F10 gives 15 (White) on 16 (Transparent). Any index
                    // outside the table becomes SteelBlue.
                    m_ovl.ovlWriteTextWithColor(TranslateColor(colormix >> 8), TranslateColor(colormix & 0xff), X, Y, Text);
                }

                // Check if any objects left/right/.. fields have to be updated/moved..
                for (int i = 0; i < AllObjects.Length; i++)
                    if (AllObjects[i].YPos == Y)
                        AllObjects[i].Update();
                }

                return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            /// <summary>
            /// Blanks Length cells with transparent spaces, then redraws the objects on that row. A
            /// negative Length makes the string constructor throw.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes DeleteTextXY(int X, int Y, int Length)
            {
                if (m_ovl != null)
                {
                    // A Transparent background is what actually clears the cells; the black
                    // foreground only colours the spaces.
                    m_ovl.ovlWriteTextWithColor(Color.Black, Color.Transparent, X, Y, (new string(' ', Length)).ToString());

                // Check if any objects left/right/.. fields have to be updated/moved..
                for (int i = 0; i < AllObjects.Length; i++)
                    if (AllObjects[i].YPos == Y)
                        AllObjects[i].Update();
            }

                return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            /// <summary>
            /// Writes in the default colours without repainting objects, unlike WriteTextXY.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes WriteTextXYinternal(int X, int Y, string Text, bool ConvertCharset)
            {
                if (m_ovl != null)
                {
                    m_ovl.ovlWriteText(X, Y, Text);
                }

                return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            /// <summary>
            /// Drawing path used by OSDObject. It does not loop back into the object updates, so an
            /// object redraw cannot trigger further redraws.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes WriteTextXYWithColorinternal(int X, int Y, 
                Color fc, Color bc, string Text, bool ConvertCharset)
            {
                if (m_ovl != null)
                {
                    m_ovl.ovlWriteTextWithColor(fc, bc, X, Y, Text);
                }

                return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            /// <summary>
            /// Inverts the stored state of the named object and applies it through ObjectOnOff; an
            /// unknown object returns InvalidParameters before anything changes.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes ObjectToggle(ValvaRia.VideoInterfaces.OSDObjects obj)
            {
                bool NewState;

                switch (obj)
                {
                    case ValvaRia.VideoInterfaces.OSDObjects.Screen:
                        NewState = !m_bStateScreen;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj2:
                        NewState = !m_bStateDistMain;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj3:
                        NewState = !m_bStateDistSat;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj22:
                        NewState = !m_bStateDate;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj23:
                        NewState = !m_bStateTime;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj24:
                        NewState = !m_bStateVCRCounter;
                        break;

                    // Unknown objects are rejected here, so ObjectOnOff only sees known ones.
                    default:
                        return ValvaRia.VideoInterfaces.ReturnCodes.InvalidParameters;
                }

                return ObjectOnOff(obj, NewState);
            }


            /// <summary>
            /// Stores the requested state and applies it. Screen switches the whole overlay through
            /// ovlEnable, and each readout is shown or erased through IsVisible.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes ObjectOnOff(ValvaRia.VideoInterfaces.OSDObjects obj, bool bState)
            {
                OSDObject theObject = null;

                switch (obj)
                {
                    case ValvaRia.VideoInterfaces.OSDObjects.Screen:
                        m_bStateScreen = bState;
                        // Turning the screen off does not change the readouts' own states, so they
                        // return as they were when the screen comes back on.
                        if (m_ovl != null) m_ovl.ovlEnable = bState;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj2:
                        m_bStateDistMain = bState;
                        theObject = ooDistMain;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj3:
                        m_bStateDistSat = bState;
                        theObject = ooDistSat;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj22:
                        m_bStateDate = bState;
                        theObject = ooDate;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj23:
                        m_bStateTime = bState;
                        theObject = ooTime;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj24:
                        m_bStateVCRCounter = bState;
                        theObject = ooVCRTime;
                        break;

                    default:
                        return ValvaRia.VideoInterfaces.ReturnCodes.InvalidParameters;
                }

                // Screen leaves theObject null, so this step is skipped for it.
                if (theObject != null) theObject.IsVisible = bState;

                return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            /// <summary>
            /// Moves one readout to cell X, Y, clamped inside the screen by SetNewPos. Screen and
            /// unknown objects return InvalidParameters.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes ObjectSetPos(ValvaRia.VideoInterfaces.OSDObjects obj, int X, int Y)
            {
                OSDObject theObject = null;

                switch (obj)
                {
                    case ValvaRia.VideoInterfaces.OSDObjects.Obj2:
                        theObject = ooDistMain;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj3:
                        theObject = ooDistSat;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj22:
                        theObject = ooDate;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj23:
                        theObject = ooTime;
                        break;

                    case ValvaRia.VideoInterfaces.OSDObjects.Obj24:
                        theObject = ooVCRTime;
                        break;

                    default:
                        return ValvaRia.VideoInterfaces.ReturnCodes.InvalidParameters;
                }

                if (theObject != null) theObject.SetNewPos(X, Y);

                return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            /// <summary>
            /// id 0 sets the default foreground and id 1 sets the default background. Each updates
            /// the overlay default and saves the raw index to the settings, even one outside the
            /// table, which draws as SteelBlue. Any other id changes nothing.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes SetColor(int NewColorIndex, int id)
            {
                switch (id)
                {
                    case 0:
                        m_txColor = NewColorIndex;
                        m_ovl.ovlSetDefaultColor(TranslateColor(m_txColor), TranslateColor(m_bkColor));
                        Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, m_txColor, m_DeviceInfo.InternalName);
                        break;
                    case 1:
                        m_bkColor = NewColorIndex;
                        m_ovl.ovlSetDefaultColor(TranslateColor(m_txColor), TranslateColor(m_bkColor));
                        Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, m_bkColor, m_DeviceInfo.InternalName);
                        break;
                }

                // Writes "123" at cell 20, 10 in the default colours, whatever id was given.
                WriteTextXY(20, 10, 0, "123", true);
                    


                return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            /// <summary>
            /// id 0 sets every readout's foreground and id 1 sets every background, then saves the
            /// index to the device settings. Each property setter already redraws visible objects.
            /// </summary>
            private ValvaRia.VideoInterfaces.ReturnCodes SetObjectsColor(int NewColorIndex, int id)
            {
                switch (id)
                {
                    case 0:
                        for (int i = 0; i < AllObjects.Length; i++)
                            AllObjects[i].ForeColor = NewColorIndex;

                        Settings.SetDeviceSetting(Settings.DevSettings.ObjectForeColor, NewColorIndex, m_DeviceInfo.InternalName);
                        break;

                    case 1:
                        for (int i = 0; i < AllObjects.Length; i++)
                            AllObjects[i].BackColor = NewColorIndex;

                        Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, NewColorIndex, m_DeviceInfo.InternalName);

                        break;
                }

                // Redraws every visible object again, and is also reached for an id other than 0
                // or 1.
                UpdateAllObjects();

                return ValvaRia.VideoInterfaces.ReturnCodes.NoError;
            }

            /// <summary>
            /// Returns 1 for indexes 0 to 15 and 0 otherwise, leaving out Transparent at 16.
            /// </summary>
            private int TestForeTextColor(int i1)
            {
                if (i1 < 0 || i1 > 15)
                    return 0;
                else
                    return 1;

            }

            /// <summary>
            /// Accepts 0 to 16, so a background may be Transparent.
            /// </summary>
            private int TestBackColor(int i1)
            {
                if (i1 < 0 || i1 > 16) // 16 == Transparent..
                    return 0;
                else
                    return 1;
            }

            /// <summary>
            /// Looks the index up in m_ColorTable; -1, 17 or any other index outside it throws
            /// inside the try and yields SteelBlue instead.
            /// </summary>
            private Color TranslateColor(int ColorIndex)
            {
                try
                {
                    return m_ColorTable[ColorIndex];
                }
                catch { return Color.SteelBlue; }
            }

            /// <summary>
            /// Calls Update on each object, which redraws only the visible ones.
            /// </summary>
            private void UpdateAllObjects()
            {
                for (int i = 0; i < AllObjects.Length; i++)
                    AllObjects[i].Update();


            }
            #endregion


            /// <summary>
            /// Runs one refresh pass per call while the overlay exists. Each value is reformatted
            /// and written only when it changed, and ovlApplyChanges follows all the updates. An
            /// exception is logged and ends the pass early, skipping the remaining readouts and
            /// ovlApplyChanges.
            /// </summary>
            internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                if (m_ovl != null)
                {
                    bool dummy;

                    // The validity flag returned by GetValue is not checked; the value is compared
                    // and shown as it is.
                    double d = m_ValvaRiaCOMM.GetValue(ValvaRia.VideoInterfaces.Values.DistanceMainLineA, out dummy);
                    if (m_LastDistMain != d)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        // Right-aligned in 6 characters with two decimals: 3.14159 shows as "
                        // 3.14", and 1234.5 shows as "1234.50".
                        ooDistMain.sValue = (_m_BackgroundTask_sb.AppendFormat("{0,6:0.00}", d)).ToString();
                        m_LastDistMain = d;
                    }

                    d = m_ValvaRiaCOMM.GetValue(ValvaRia.VideoInterfaces.Values.DistanceSatelliteLineA, out dummy); ;
                    if (m_LastDistSat != d)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        ooDistSat.sValue = (_m_BackgroundTask_sb.AppendFormat("{0,6:0.00}", d)).ToString();
                        m_LastDistSat = d;
                    }

                    // Whole seconds of TickCount, so 12345 and 12999 both give 12 and the clock is
                    // read at most once per tick second.
                    if (iLastTimeTick != TickCount / 1000)
                    {
                        iLastTimeTick = TickCount / 1000;

                        System.DateTime dt = System.DateTime.Now;
                        // Second check against the wall clock, so the text changes only when the
                        // displayed second changes, for example "14:05:09".
                        if (iLastTimeSecond != dt.Second)
                        {
                            _m_BackgroundTask_sb.Length = 0;
                            if (m_TimeHasSeconds)
                                ooTime.sValue = _m_BackgroundTask_sb.AppendFormat("{0:HH:mm:ss}", dt).ToString();
                            else
                                ooTime.sValue = _m_BackgroundTask_sb.AppendFormat("{0:HH:mm}", dt).ToString();

                            iLastTimeSecond = dt.Second;
                        }
                    }

                    // The counter is taken as seconds and formatted as hours, minutes and seconds
                    // of a TimeSpan: 3725 shows "01:02:05". The day part is not shown, so 90000
                    // seconds shows "01:00:00".
                    d = m_ValvaRiaCOMM.GetValue(ValvaRia.VideoInterfaces.Values.VCRCounter, out dummy);
                    if (m_LastVCRCounter != d)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        // TimeSpan.FromSeconds throws for NaN or out-of-range values; that lands
                        // in the catch below.
                        ooVCRTime.sValue = _m_BackgroundTask_sb.AppendFormat(@"{0:hh\:mm\:ss}", TimeSpan.FromSeconds(d)).ToString();
                        m_LastVCRCounter = d;
                    }

                    // Called once per pass, after all object writes.
                    m_ovl.ovlApplyChanges();

                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the next call to BackgroundTask_Instance tries
                // again.
                clsLogging.WriteException(clsCore.enmClassTypes.ValvaRiaCOMM, CLASS_NAME, "BackgrundTask", "Updating OSD objects", ex);
                }
            }
        

        #endregion


        /// <summary>
        /// Shared formatter for BackgroundTask_Instance. Each use sets Length to 0 first so text
        /// from the previous format is not carried into the next one.
        /// </summary>
        private System.Text.StringBuilder _m_BackgroundTask_sb = new System.Text.StringBuilder(30);
    }

}
