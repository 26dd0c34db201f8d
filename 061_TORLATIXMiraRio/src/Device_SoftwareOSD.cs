/*
 * Drives a software on-screen display drawn into a video grabber's overlay. Text objects sit on a
 * column/row character grid: distances, date, time, counters, inclinations, pan/tilt/rotate
 * angles, temperature, speed and a header line. Graphic objects (view direction, arrows,
 * crosshair, logo and, in extended mode, gauges) are drawn either directly through the grabber's
 * GDI overlay or, when WPF objects are enabled, on a canvas whose rendered bitmap is handed back
 * to the grabber. Init_Instance must succeed after the grabber has opened its overlay; it builds
 * every object. Commands then arrive through ExecuteFunction_Instance, and the periodic
 * BackgroundTask_Instance polls values and rewrites only the text objects whose value changed. One
 * visibility flag per object is shared by the toggle, on/off, position, state-query and redraw
 * paths, and in WPF mode a 200 ms timer, mouse handlers and a context menu (which can open a pipe
 * measurement assistant) work on the same canvas.
 */
using TORLATIX.Core;
using TORLATIX.PhotoAssistant.Core;
using TORLATIX.Tech;
using TORLATIX.Tech.Multimedia;
using TORLATIX.Tech.WPF;
using TORLATIX.MiraRio.DevUI;
using TORLATIX.MiraRio.UI;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using global::ValvaRia.VideoInterfaces;
using global::ValvaRia.VideoOverlay;


namespace TORLATIX.MiraRio
{
    internal partial class Device_SoftwareOSD : DeviceBase
    {
        private const string CLASS_NAME = "Device_SoftwareOSD";
        /// <summary>
        /// Reads the device settings that do not need the grabber, so it can run before video is
        /// connected, and reports success unconditionally. The boolean settings are unboxed with a
        /// cast, so each setting must come back as a bool for this to run through.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = Encoding.Unicode; // Unicode OSD

            // Decides in BackgroundTask_Instance whether the time object is formatted as HH:mm:ss
            // or as HH:mm.
            m_TimeHasSeconds = (bool)Settings.GetDeviceSetting(Settings.DevSettings.TimeHasSeconds, m_DeviceInfo.InternalName, 0);
            // Changes which angle drives which axis of the view-direction graphic in both
            // UpdatePanTiltGraphics and UpdatePanTiltGraphicsWPF when the device runs in pan/tilt
            // mode.
            m_HorizontalTilt = (bool)Settings.GetDeviceSetting(Settings.DevSettings.HorizontalTilt, m_DeviceInfo.InternalName, 0);
            // When true, Init_Instance builds the WPF canvas, its objects, the context menu and
            // the refresh timer, and every show/hide/move call is routed to the canvas instead of
            // the GDI overlay.
            m_EnableWPFObjects = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableWPFObjects, m_DeviceInfo.InternalName, 0);
            // Only read together with m_EnableWPFObjects; it adds the text object, both speed
            // gauges, the measurement bitmap and the extra Speed/Speed 2/Measurement menu items.
            m_EnableExtendedWPFObjects = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableExtendedWPFObjects, m_DeviceInfo.InternalName, 0);            
            // First character index written by the continued charset command;
            // ExecuteFunction_Instance advances it by 8 after each such call, so it is a running
            // position and not a fixed value.
            m_Charset2Start = Settings.GetDeviceSettingInt(Settings.DevSettings.StartOfCharset2, m_DeviceInfo.InternalName, 0, null);
            // When set, BackgroundTask_Instance writes a forced log line on every pass in which
            // video is present.
            m_VTGLoggingBK1 = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 1);
            return ReturnCodes.OSRC_OSD_Success;
        }
        /// <summary>
        /// Connects the OSD to the grabber in two guarded stages. The first stage checks the
        /// preconditions and creates the text and GDI objects; an exception there is logged and the
        /// method still continues into the second stage. The second stage builds the optional WPF
        /// canvas, applies the text colors, clears the screen and sets the connection flag. Only a
        /// fully passed second stage returns OSD success.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            // OSD
            try
            {
                if (m_vcr == null)                  // if video not started then do not connect OSD
                {
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.mi_Error, clsCore.enmClassTypes.CanStream, CLASS_NAME, "Init_Instance", "m_vcr == null");
                    return ReturnCodes.OSRC_RESOURCE_NotConnected;
                }
                if (m_vcr.GrabberObject == null)    // if the grabber cannot be opened
                {
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.mi_Error, clsCore.enmClassTypes.CanStream, CLASS_NAME, "Init_Instance", "m_vcr.GrabberObject == null");
                    return ReturnCodes.OSRC_RESOURCE_NotConnected;
                }
                // The overlay-open bit must be set in the grabber state bitmask;
                // BackgroundTask_Instance checks the same bit on every pass and drops the
                // connection flag while it is cleared.
                if ((m_vcr.State & enmGrabberStates.mi_StateOverlayOpen) != enmGrabberStates.mi_StateOverlayOpen)
                {
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.mi_Error, clsCore.enmClassTypes.CanStream, CLASS_NAME, "Init_Instance", "m_vcr is not initilaized");
                    return ReturnCodes.OSRC_OSD_NotConnected;
                }

                // Snapshot of the grabber state; BackgroundTask_Instance refreshes it on each
                // pass.
                m_vcrState = m_vcr.State;
                // User events raised by the grabber run AfterVcrInit, which reapplies colors and
                // redraws everything. Shutdown_Instance removes this handler again.
                m_vcr.SomethingHappened += m_vcr_SomethingHappened;
                // The grabber cannot blend a text background when it offers no background
                // intensity, so semi-transparency is switched off for the canvas, both gauges, the
                // 3D measurement models and the interpolation in ResizeImage.
                m_NoSemiTransparency = !m_vcr.ovlTextBackIntensityAvailable;
                // The object colors are indexes into m_ColorTable: 0 to 15 are solid colors and 16
                // is Transparent. TranslateColor turns them into Color values.
                m_txObjColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName, 0);
                m_bkObjColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName, 0);
                m_bkObjIntensity = (int)Settings.GetDeviceSetting(Settings.DevSettings.ObjectBackIntensity, m_DeviceInfo.InternalName, 0);

                // Text objects are positioned in grid columns and rows, not pixels. The default
                // layout uses columns 2, 14, 25 and 32 on rows 6 to 11 and puts the header line at
                // column 1, row 13. For example, ooDistMain and ooDistSat share row 6, at columns
                // 2 and 14.
                ooDistMain = new OSDObject(this, "ooDistMain", 2, 6, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooDistSat = new OSDObject(this, "ooDistSat", 14, 6, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooDate = new OSDObject(this, "ooDate", 2, 7, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooTime = new OSDObject(this, "ooTime", 14, 7, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooVCRTime = new OSDObject(this, "ooVCRTime", 2, 8, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooJointCounter = new OSDObject(this, "ooJointCounter", 14, 8, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooInclinationL = new OSDObject(this, "ooInclinationL", 2, 9, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooInclinationLWithOffset = new OSDObject(this, "ooInclinationLWithOffset", 25, 9, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooInclinationLOffset = new OSDObject(this, "ooInclinationLOffset", 32, 9, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooInclinationT = new OSDObject(this, "ooInclinationT", 14, 9, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooPanPos = new OSDObject(this, "ooPanPos", 2, 10, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooTiltPos = new OSDObject(this, "ooTiltPos", 14, 10, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooRotatePos = new OSDObject(this, "ooRotatePos", 25, 10, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooPhotoCounter = new OSDObject(this, "ooPhotoCounter", 25, 8, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooTemperature = new OSDObject(this, "ooTemperature", 2, 11, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooHeaderLine = new OSDObject(this, "ooHeaderLine", 1, 13, m_txObjColor, m_bkObjColor, m_bkObjIntensity);
                ooSpeedCurrentDist = new OSDObject(this, "ooSpeedCurrentDist", 25, 6, m_txObjColor, m_bkObjColor, m_bkObjIntensity);

                // AllObjects is the list that UpdateAllObjects, WriteTextXY, DeleteTextXY, the
                // color and intensity setters and hide-all iterate. A text object left out of this
                // array would never be redrawn, recolored or hidden by those paths.
                AllObjects = new OSDObject[] { ooDistMain, ooDistSat, ooDate, ooTime, ooVCRTime, ooJointCounter, ooInclinationL, ooInclinationLOffset, ooInclinationLWithOffset, ooInclinationT, ooPanPos, ooTiltPos, ooRotatePos, ooPhotoCounter, ooHeaderLine, ooTemperature, ooSpeedCurrentDist };

                Color FcCol = TranslateColor(m_txObjColor);
                // The back color gets its alpha from the configured intensity. For example, an
                // intensity of 128 with index 0 gives a half-transparent black behind the
                // graphics.
                Color BcCol = Color.FromArgb(m_bkObjIntensity, TranslateColor(m_bkObjColor));

                // GDI graphics take pixel positions, so grid positions are multiplied by the
                // grabber's column and row pixel sizes. For example, with 18-pixel columns the
                // view direction at column 15 lands at x = 270.
                goViewDirection = new GDIViewDirection(15 * m_vcr.ovlColToPixel, 04 * m_vcr.ovlRowToPixel, FcCol, BcCol, m_vcr.TransparentColor);
                goArrow1 = new GDIArrow(20 * m_vcr.ovlColToPixel, 10 * m_vcr.ovlRowToPixel, FcCol, BcCol, m_vcr.TransparentColor);
                goArrow2 = new GDIArrow(22 * m_vcr.ovlColToPixel, 10 * m_vcr.ovlRowToPixel, FcCol, BcCol, m_vcr.TransparentColor);
                goArrow3 = new GDIArrow(24 * m_vcr.ovlColToPixel, 10 * m_vcr.ovlRowToPixel, FcCol, BcCol, m_vcr.TransparentColor);
                goArrow4 = new GDIArrow(26 * m_vcr.ovlColToPixel, 10 * m_vcr.ovlRowToPixel, FcCol, BcCol, m_vcr.TransparentColor);
                goCrosshair = new GDICrosshair(15 * m_vcr.ovlColToPixel, 12 * m_vcr.ovlRowToPixel, FcCol, BcCol, m_vcr.TransparentColor);
                // The logo sits at column 1 of row 0, above the text rows used by the objects
                // created above.
                goLogo = new GDIImage(1 * m_vcr.ovlColToPixel, 0 * m_vcr.ovlRowToPixel, FcCol, BcCol, m_vcr.TransparentColor);
            }
            catch (Exception ex)
            {
                // The exception is logged with stage marker "1", and execution falls through to
                // the second try block, which uses the same grabber and objects.
                clsLogging.WriteException(clsCore.enmClassTypes.CanStream, CLASS_NAME, "Init", "1", ex);
            }

            try
            {
                if (m_EnableWPFObjects)
                {
                    // All WPF objects read their layout from this one configuration section. The
                    // second LoadConfig argument is a suffix that tells the six arrows apart ("1"
                    // to "6"); the single objects pass an empty suffix.
                    m_cfgWPFConfig = new clsConfiguration("WPFObjects");
                                      
                    // The canvas is sized to the video image. Each time it renders,
                    // OnGDIImageCreated delivers the bitmap, and WPFCanvas_OnGDIImageCreated
                    // forwards it to the grabber.
                    m_WPFCanvas = new CanvasForOSD(true, m_NoSemiTransparency, m_vcr.ImageSize);
                    m_WPFCanvas.OnGDIImageCreated += WPFCanvas_OnGDIImageCreated;
                    
                    goWPFViewDirection = new OSDViewDirection("goWPFViewDirection");
                    goWPFArrow1 = new OSDArrow("goWPFArrow1");
                    goWPFArrow2 = new OSDArrow("goWPFArrow2");
                    goWPFArrow3 = new OSDArrow("goWPFArrow3");
                    goWPFArrow4 = new OSDArrow("goWPFArrow4");
                    goWPFArrow5 = new OSDArrow("goWPFArrow5");
                    goWPFArrow6 = new OSDArrow("goWPFArrow6");
                    goWPFCrosshair = new OSDCrosshair("goWPFCrosshair");
                    goWPFLogo = new OSDImage("goWPFLogo");
                    goWPFText = new OSDText("goWPFText");
                    
                    // Each object is first placed at a default pixel position on the canvas and
                    // then loads its stored settings, so the configured values are applied last.
                    m_WPFCanvas.AddObject(goWPFViewDirection, 200, 200);
                    goWPFViewDirection.LoadConfig(m_cfgWPFConfig, "");

                    m_WPFCanvas.AddObject(goWPFArrow1, 100, 100);
                    goWPFArrow1.LoadConfig(m_cfgWPFConfig, "1");
                    
                    m_WPFCanvas.AddObject(goWPFArrow2, 130, 100);
                    goWPFArrow2.LoadConfig(m_cfgWPFConfig, "2");
                    
                    m_WPFCanvas.AddObject(goWPFArrow3, 160, 100);
                    goWPFArrow3.LoadConfig(m_cfgWPFConfig, "3");
                    
                    m_WPFCanvas.AddObject(goWPFArrow4, 190, 100);
                    goWPFArrow4.LoadConfig(m_cfgWPFConfig, "4");
                   
                    m_WPFCanvas.AddObject(goWPFArrow5, 220, 100);
                    goWPFArrow5.LoadConfig(m_cfgWPFConfig, "5");

                    m_WPFCanvas.AddObject(goWPFArrow6, 250, 100);
                    goWPFArrow6.LoadConfig(m_cfgWPFConfig, "6");

                    m_WPFCanvas.AddObject(goWPFCrosshair, 100, 210);
                    goWPFCrosshair.LoadConfig(m_cfgWPFConfig, "");                    

                    m_WPFCanvas.AddObject(goWPFLogo, 100, 10);
                    goWPFLogo.LoadConfig(m_cfgWPFConfig, "");                    


                    if (m_EnableExtendedWPFObjects == true)
                    {
                        m_WPFCanvas.AddObject(goWPFText, 100, 400);
                        goWPFText.LoadConfig(m_cfgWPFConfig, "");
                        // The free text object is added in the hidden state; nothing in this class
                        // makes it visible again.
                        goWPFText.SetProperty(OSDProp.mi_Property_ObjectState, OSDObjectState.mi_ObjectState_Hidden, null);

                        goWPFGauge = new OSDGauge("goWPFGauge");
                        // The gauge shows its hot spots and is added hidden. It is shown later
                        // through the Speed menu item or ObjectOnOff with the speed-gauge ID.
                        goWPFGauge.HotSpotVisible = true;
                        m_WPFCanvas.AddObject(goWPFGauge, 500, 100);
                        goWPFGauge.SetProperty(OSDProp.mi_Property_ObjectState, OSDObjectState.mi_ObjectState_Hidden, null);                        
                        goWPFGauge.LoadConfig(m_cfgWPFConfig, "");

                        goWPFGDISpeed = new OSDGDIBitmap("goWPFGDISpeed");
                        // This second speed gauge is a GDI control drawn off-screen into a 150 ×
                        // 75 bitmap. Its center is set to (75, 65), near the bottom edge, so the
                        // half-circle arc of radius 50 fits inside the bitmap.
                        goWPFGDISpeed_gauge = new ctlAGauge();
                        goWPFGDISpeed_gauge.Width = 150;
                        goWPFGDISpeed_gauge.Height = 75;
                        goWPFGDISpeed_gauge.Center = new System.Drawing.Point(goWPFGDISpeed_gauge.Width / 2, goWPFGDISpeed_gauge.Height - 10);
                        goWPFGDISpeed_gauge.BackColor = Color.Transparent;
                        // A radius of 50 places the major ticks between 40 and 50, the minor and
                        // intermediate ticks between 45 and 50, and the scale numbers at 60.
                        SetAllValuesForSpeed2(goWPFGDISpeed_gauge, 50);
                        goWPFGDISpeed_bmp = new Bitmap(goWPFGDISpeed_gauge.Width, goWPFGDISpeed_gauge.Height);
                        Graphics g = Graphics.FromImage(goWPFGDISpeed_bmp);
                        // The gauge is drawn once here so the bitmap has content before it is
                        // handed to the canvas; BackgroundTimer_Tick redraws into this same bitmap
                        // whenever the speed changes.
                        goWPFGDISpeed_gauge.DrawGDIImage(g);
                        g.Dispose();
                        goWPFGDISpeed.SetProperty(OSDProp.mi_Property_GDIBitmap, OSDPropertyFlags.mi_PropertyFlag_NoFileName, goWPFGDISpeed_bmp);
                        goWPFGDISpeed.SetProperty(OSDProp.mi_Property_ObjectState, OSDObjectState.mi_ObjectState_Hidden, null);
                        m_WPFCanvas.AddObject(goWPFGDISpeed, 50, 050);

                        // The measurement assistant draws into this full-image-size bitmap, which
                        // the canvas holds as its GDI layer. Because it is created only in
                        // extended mode, CreatePhotoAssistant relies on the Measurement menu item
                        // existing only in that mode as well.
                        m_bmpPhotoAssistant = new Bitmap(m_vcr.ImageSize.Width, m_vcr.ImageSize.Height);
                        m_WPFCanvas.LoadGDIBitmap(m_bmpPhotoAssistant);
                    }
                    
                    // AllWPFObjects is the set that is hidden here and recolored by
                    // SetObjectsColor. The text object and both gauges are not in it, so object
                    // color changes do not reach them.
                    AllWPFObjects = new WPFOSDObject[] { goWPFViewDirection, goWPFArrow1, goWPFArrow2, goWPFArrow3, goWPFArrow4, goWPFArrow5, goWPFArrow6, goWPFCrosshair, goWPFLogo };
                    foreach (WPFOSDObject oo in AllWPFObjects)
                        oo.SetProperty(OSDProp.mi_Property_ObjectState, OSDObjectState.mi_ObjectState_Hidden, null);

                    m_WPFCanvas.CanvasSize = m_vcr.ImageSize;
                    // The first render fires OnGDIImageCreated, so the grabber receives an
                    // initial, fully hidden canvas image.
                    m_WPFCanvas.MakeBitmap();
                    // The extended flag decides whether the Speed, Speed 2 and Measurement items
                    // are added to the menu.
                    CreateVideoContextMenu(m_EnableExtendedWPFObjects);

                    // A Windows Forms timer raises Tick on the UI thread, where the canvas and the
                    // gauge control are also used. A 200 ms interval limits the WPF view-direction
                    // and speed refreshes to five per second.
                    m_BackgroundTimer = new System.Windows.Forms.Timer();
                    m_BackgroundTimer.Tick += BackgroundTimer_Tick;
                    m_BackgroundTimer.Interval = 200;
                    m_BackgroundTimer.Enabled = true;
                }

                // Text colors are read only after the WPF setup and are applied below as the
                // grabber's default text colors. SetAllDefaultColors reads the same settings
                // again.
                m_txColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName, 0);
                m_bkColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName, 0);
                m_bkIntensity = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackIntensity, m_DeviceInfo.InternalName, 0);

                m_vcr.ovlSetDefaultColor(TranslateColor(m_txColor), TranslateColor(m_bkColor));
                m_vcr.ovlTextBackIntensity = m_bkIntensity;
                // The date is written once, in the current culture's short date format.
                // BackgroundTask_Instance never updates it.
                ooDate.sValue = System.DateTime.Now.ToShortDateString();
                // Clears the overlay and redraws every visible object, so the first frame shows
                // the objects in the colors just applied.
                ClearScreen();

                // Only set after every step succeeded. BackgroundTask_Instance later toggles the
                // flag with the overlay state.
                m_ConnectionFlag = true;
                return ReturnCodes.OSRC_OSD_Success;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CanStream, CLASS_NAME, "Init", "2", ex);
                // Returns an internal error after logging with stage marker "2", so the caller is
                // told about a failed second stage.
                return ReturnCodes.OSRC_OSD_Internal;
            }
        }

        /// <summary>
        /// Configures a gauge control as a centre-zero scale from -20 to 20 drawn on a half circle,
        /// with five colour bands running red, yellow, green, yellow, red from one end to the
        /// other. Every radius is derived from the radius argument: ticks and bands lie between
        /// radius - 10 and radius, and the numbers at radius + 10.
        /// </summary>
        private void SetAllValuesForSpeed2(ctlAGauge gauge, int radius)
        {
            // Copies the device-wide semi-transparency switch so the gauge avoids blended pixels
            // on grabbers that cannot show them.
            gauge.NoSemiTransparency = m_NoSemiTransparency;
            gauge.BaseArcColor = Color.Gray;
            gauge.BaseArcStart = -180;
            gauge.BaseArcSweep = 180;
            gauge.BaseArcWidth = 2;
            gauge.MinValue = -20;
            gauge.MaxValue = 20;
            gauge.ScaleLinesInterWidth = 1;
            gauge.ScaleLinesMinorNumOf = 5;
            gauge.ScaleLinesMinorWidth = 1;
            gauge.ScaleLinesMajorStepValue = 4;
            gauge.ScaleLinesMajorWidth = 2;
            gauge.ScaleNumbersDrawMaxValue = true;
            gauge.ScaleNumbersRotation = 0;
            gauge.NeedleWidth = 2;
            gauge.NeedleColor1 = ctlAGauge.NeedleColorEnum.Red;
            gauge.NeedleColor2 = Color.DimGray;
            gauge.NeedleType = 0;
            gauge.NeedleWidth = 2;
            gauge.BaseArcRadius = radius;            
            gauge.NeedleRadius = radius;
            gauge.ScaleLinesInterOuterRadius = radius;
            gauge.ScaleLinesInterInnerRadius = radius - 5;
            gauge.ScaleLinesMajorOuterRadius = radius;
            gauge.ScaleLinesMajorInnerRadius = radius - 10;
            gauge.ScaleLinesMinorOuterRadius = radius;
            gauge.ScaleLinesMinorInnerRadius = radius - 5;
            gauge.ScaleNumbersRadius = radius + 10;
            gauge.RangesInnerRadius = new int[] { radius - 10, radius - 10, radius - 10, radius - 10, radius - 10 };
            gauge.RangesOuterRadius = new int[] { radius, radius, radius, radius, radius };
            gauge.RangesColor = new Color[] { Color.Red, Color.Yellow, Color.LightGreen, Color.Yellow, Color.Red };
            gauge.RangesEnabled = new bool[] { true, true, true, true, true };
            // Band width: (20 - (-20)) / 5 = 8.
            float step = (gauge.MaxValue - gauge.MinValue) / 5;
            // With a step of 8 the bands start at -20, -12, -4, 4 and 12 and end at -12, -4, 4, 12
            // and 20, so the green band covers -4 to 4.
            gauge.RangesStartValue = new float[] { gauge.MinValue, gauge.MinValue + step * 1, gauge.MinValue + step * 2, gauge.MinValue + step * 3, gauge.MinValue + step * 4 };
            gauge.RangesEndValue = new float[] { gauge.MinValue + step * 1, gauge.MinValue + step * 2, gauge.MinValue + step * 3, gauge.MinValue + step * 4, gauge.MaxValue };
            gauge.ScaleNumbersRadius += 1;
            gauge.ScaleNumbersRadius -= 1;
        }

        /// <summary>
        /// Closes the crawler control window, whose FormClosed handler disposes it and clears the
        /// reference. It then detaches from the grabber event and drops the grabber reference;
        /// methods that test m_vcr for null do nothing afterwards.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            if (m_UserInterface != null)
                m_UserInterface.Close();
            if (m_vcr != null)
            {
                m_vcr.SomethingHappened -= m_vcr_SomethingHappened;
            }
            m_vcr = null;
        }

        /// <summary>
        /// Tells the caller which functions ExecuteFunction_Instance accepts. Most are accepted
        /// without condition; the two intensity functions need a started grabber that supports text
        /// background intensity, and every other function ID is reported as not supported.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.mi_Function_Clear:
                case Functions.mi_Function_WriteTextXY:
                case Functions.mi_Function_DeleteTextXY:
                case Functions.mi_Function_WriteTextYTime:
                case Functions.mi_Function_WriteCharset:
                case Functions.mi_Function_WriteMask:
                case Functions.mi_Function_CrosshairOnOff:
                case Functions.mi_Function_Test:
                case Functions.mi_Function_StartCrawlerControl:
                    {
                        return ReturnCodes.OSRC_OSD_Success;
                    }
                case Functions.mi_Function_WriteCharsetCont:
                case Functions.mi_Function_SetAppDistanceUnit:
                    {
                        return ReturnCodes.OSRC_OSD_Success;
                    }
                case Functions.mi_Function_SetTextColor:
                case Functions.mi_Function_SetTextBackColor:
                case Functions.mi_Function_SetObjectsTextColor:
                case Functions.mi_Function_SetObjectsTextBackColor:
                case Functions.mi_Function_ToggleTextFgColor:
                case Functions.mi_Function_ToggleTextBgColor:
                case Functions.mi_Function_ToggleObjectFgColor:
                case Functions.mi_Function_ToggleObjectBgColor:
                case Functions.mi_Function_ToggleTextAllBW:
                case Functions.mi_Function_ToggleTextAllBgOnOff:
                case Functions.mi_Function_ToggleTextBW:
                case Functions.mi_Function_ToggleTextBgOnOff:
                case Functions.mi_Function_SetAllDefaultColors:
                case Functions.mi_Function_SetSetHeaderLine:
                case Functions.mi_Function_ObjectOnOff:
                case Functions.mi_Function_ObjectToggle:
                case Functions.mi_Function_ObjectSetPos:
                case Functions.mi_Function_ObjectToggleHideAll:
                    {
                        return ReturnCodes.OSRC_OSD_Success;
                    }
                case Functions.mi_Function_SetTextBackIntensity:
                case Functions.mi_Function_SetObjectsBackIntensity:
                    {
                        // Before video is started there is no grabber to ask, so the intensity
                        // functions are reported as unsupported rather than failing later.
                        if (m_vcr == null)  // video not started instance not initialized
                            return ReturnCodes.OSRC_OSD_NotSupported;
                        if ((m_vcr.ovlTextBackIntensityAvailable == false))
                            return ReturnCodes.OSRC_OSD_NotSupported;
                        else
                            return ReturnCodes.OSRC_OSD_Success;
                    }
                default:
                    return ReturnCodes.OSRC_OSD_NotSupported;
            }
        }
        /// <summary>
        /// Dispatches commands, with each function reading the generic arguments in its own way.
        /// For WriteTextXY, i1 and i2 are the column and row and i3 is the packed color; for
        /// DeleteTextXY, i3 is the number of characters. For the object functions, i1 is the object
        /// ID; ObjectOnOff treats a non-zero i2 as on, and ObjectSetPos takes i2 as the column and
        /// i3 as the row.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                #region Clear, Write, Delete
                case Functions.mi_Function_Clear:
                    if (i3 > 0)  // Text + Objektfarbe loeschen im Hintergrund
                        return ClearScreen();
                    else
                        return ClearScreen(false);
                case Functions.mi_Function_WriteTextXY:
                    return WriteTextXY(i1, i2, i3, s, true);
                case Functions.mi_Function_DeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);
                case Functions.mi_Function_WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);
                case Functions.mi_Function_WriteMask:
                    // The mask type is carried in i1 and cast to the mask enumeration; s, i2 and
                    // i3 are passed on unchanged.
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                #endregion
                #region Farben
                case Functions.mi_Function_SetTextColor:
                    return SetColor(i1, 0, true); // second parameter: 0==foreground, 1==background
                case Functions.mi_Function_SetTextBackColor:
                    return SetColor(i1, 1, true); // second parameter: 0==foreground, 1==background
                case Functions.mi_Function_SetObjectsTextColor:
                    return SetObjectsColor(i1, 0, true); // second parameter: 0==foreground, 1==background
                case Functions.mi_Function_SetObjectsTextBackColor:
                    return SetObjectsColor(i1, 1, true); // second parameter: 0==foreground, 1==background
                case Functions.mi_Function_SetTextBackIntensity:
                    return SetTextBackIntensity(i1, true);
                case Functions.mi_Function_SetObjectsBackIntensity:
                    return SetObjectBackIntensity(i1, true);
                case Functions.mi_Function_ToggleTextAllBW:
                    return ToggleTextAllBW();
                case Functions.mi_Function_ToggleTextAllBgOnOff:
                    return ToggleTextAllBgOnOff();
                case Functions.mi_Function_ToggleTextBW:
                    return ToggleTextBW();
                case Functions.mi_Function_ToggleTextBgOnOff:
                    return ToggleTextBgOnOff();
                case Functions.mi_Function_ToggleTextFgColor:
                    return ToggleTextFgColor();
                case Functions.mi_Function_ToggleTextBgColor:
                    return ToggleTextBgColor();
                case Functions.mi_Function_ToggleObjectFgColor:
                    return ToggleObjectFgColor();
                case Functions.mi_Function_ToggleObjectBgColor:
                    return ToggleObjectBgColor();
                case Functions.mi_Function_SetAllDefaultColors:
                    return SetAllDefaultColors();
                #endregion
                #region Objekte
                case Functions.mi_Function_SetSetHeaderLine:
                    // s is the header text and i1 the alignment: 1 right-aligned, 2 centered, any
                    // other value left at column 1.
                    return WriteOSDStatusLine(s, i1);
                case Functions.mi_Function_ObjectToggle:
                    return ObjectToggle((OSDObjects)i1);
                case Functions.mi_Function_ObjectOnOff:
                    return ObjectOnOff((OSDObjects)i1, i2 != 0);
                case Functions.mi_Function_ObjectSetPos:
                    // Grid column i2 and row i3. For the header line, a column of 999 means "use
                    // the stored alignment" instead of a fixed position.
                    return ObjectSetPos((OSDObjects)i1, i2, i3);
                case Functions.mi_Function_ObjectToggleHideAll:
                    return ObjectToggleHideAll();
                case Functions.mi_Function_UpdateOSDObjects:
                    UpdateAllObjects();
                    return ReturnCodes.OSRC_OSD_Success;
                #endregion
                #region Misc OSD Funktionen
                case Functions.mi_Function_WriteCharset:
                    WriteCharset();
                    return ReturnCodes.OSRC_OSD_Success;
                case Functions.mi_Function_WriteCharsetCont:
                    // Writes eight characters starting at the stored index and then advances it.
                    // Starting from 32, successive calls cover 32–39, 40–47, 48–55 and so on.
                    WriteCharset(m_Charset2Start, 8);
                    m_Charset2Start += 8;
                    return ReturnCodes.OSRC_OSD_Success;                    
                case Functions.mi_Function_CrosshairOnOff:
                    return CrosshairOnOff(i1 != 0);
                #endregion
                #region Distance Unit
                case Functions.mi_Function_SetAppDistanceUnit:
                    {
                        var r = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                        // force redraw of distance values
                        m_LastDistMain = -999888;
                        m_LastDistSat = -999888;
                        return r;
                    }
                #endregion
                #region Crawler control
                case Functions.mi_Function_StartCrawlerControl:
                    return StartCrawlerControl();
                #endregion

                case Functions.mi_Function_Test:
                    return Test();
                default:
                    return ReturnCodes.OSRC_OSD_NotSupported;
            }
        }

        /// <summary>
        /// Only the three head angles can be read back. Their values are the ones last polled and
        /// cached by BackgroundTask_Instance.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.mi_Value_Pan:
                case Values.mi_Value_Tilt:
                case Values.mi_Value_PipeRotation:
                    return ReturnCodes.OSRC_OSD_Success;
                default:
                    return ReturnCodes.OSRC_OSD_NotSupported;
            }
        }
        /// <summary>
        /// No value of this device can be written; SetValue_Instance agrees and returns not
        /// supported for every ID.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            return ReturnCodes.OSRC_OSD_NotSupported;
        }
        /// <summary>
        /// Returns the cached angles from the last background pass without polling again. IsValid
        /// is false only when the cached number equals -999999, which is also what unknown IDs
        /// return.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            switch (valueID)
            {
                case Values.mi_Value_Pan:
                    IsValid = (m_LastPanPos == -999999 ? false : true);
                    return m_LastPanPos;
                case Values.mi_Value_Tilt:
                    IsValid = (m_LastTiltPos == -999999 ? false : true);
                    return m_LastTiltPos;
                case Values.mi_Value_PipeRotation:
                    IsValid = (m_LastRotatePos == -999999 ? false : true);
                    return m_LastRotatePos;
                default:
                    IsValid = false;
                    return -999999;
            }
        }

        /// <summary>
        /// Reports degrees for every value ID, matching the three angles that are readable.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            return MeasuringUnits.mi_Unit_Degree;
        }        
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            return ReturnCodes.OSRC_OSD_NotSupported;
        }

        /// <summary>
        /// Builds a capability entry per object. The text objects can be toggled, switched and
        /// positioned, except the whole screen, which cannot be positioned. The graphic objects are
        /// flagged as supported only while a grabber with GDI overlay support is connected, whether
        /// or not WPF mode is active. Unlisted IDs return the entry as it was constructed.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ote = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                case OSDObjects.mi_Object_Screen:
                case OSDObjects.mi_Object_DistanceMain:
                case OSDObjects.mi_Object_DistanceSatellite:
                case OSDObjects.mi_Object_Date:
                case OSDObjects.mi_Object_Time:
                case OSDObjects.mi_Object_VCRCounter:
                case OSDObjects.mi_Object_JointCounter:
                case OSDObjects.mi_Object_InclinationLeft:
                case OSDObjects.mi_Object_InclinationTop:
                case OSDObjects.mi_Object_PanAngle:
                case OSDObjects.mi_Object_TiltAngle:
                case OSDObjects.mi_Object_HeaderLine:
                case OSDObjects.mi_Object_Temperature:
                case OSDObjects.mi_Object_PhotoCounter:
                case OSDObjects.mi_Object_RotateAngle:
                case OSDObjects.mi_Object_speedCurrentDist:
                case OSDObjects.mi_Object_InclinationLeftOffset:
                case OSDObjects.mi_Object_InclinationLeftWithOffset:
                    ote.Supported = true;
                    ote.CanToggle = true;
                    ote.CanOnOff = true;
                    if (objectID != OSDObjects.mi_Object_Screen)
                        ote.CanPosition = true;
                    ote.CanToggleContent = false;
                    ote.CanFormat = false;
                    break;
                case OSDObjects.mi_Object_ViewDirection:
                case OSDObjects.mi_Object_Arrow1:
                case OSDObjects.mi_Object_Arrow2:
                case OSDObjects.mi_Object_Arrow3:
                case OSDObjects.mi_Object_Arrow4:
                case OSDObjects.mi_Object_Arrow5:
                case OSDObjects.mi_Object_Arrow6:
                case OSDObjects.mi_Object_Crosshair:
                case OSDObjects.mi_Object_Logo:
                case OSDObjects.mi_Object_Speed_Gauge:
                    if (m_vcr != null && m_vcr.ovlGDIAvailable)
                    {
                        ote.Supported = true;
                        ote.CanToggle = true;
                        ote.CanOnOff = true;
                        ote.CanPosition = true;
                        ote.CanToggleContent = false;
                        ote.CanFormat = false;
                    }
                    break;
            }
            return ote;
        }


        /// <summary>
        /// Answers feature queries with an integer; unknown features return 0, and any exception is
        /// logged and also returns 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            try
            {
                switch (functionID)
                {
                    case Functions.mi_Function_QueryOSDWidth:
                        if (m_vcr != null)
                            return m_vcr.ovlCols;
                        else
                            return 0;
                    case Functions.mi_Function_QueryOSDHeight:
                        if (m_vcr != null)
                            return m_vcr.ovlRows;
                        else
                            return 0;
                    case Functions.mi_Function_SetColor:
                        // Foreground colors must be indexes 0 to 15. Background colors may also be
                        // 16, the Transparent entry of m_ColorTable.
                        return TestForeTextColor(i1);
                    case Functions.mi_Function_SetBackColor:
                        return TestBackColor(i1);
                    case Functions.mi_Function_SetObjectsColor:
                        return TestForeTextColor(i1);
                    case Functions.mi_Function_SetObjectsBackColor:
                        return TestBackColor(i1);
                    case Functions.mi_Function_SetColorNames:
                    case Functions.mi_Function_SetObjectsColorNames:
                        return 1;     // diese Funktionen nehmen Farbnamen als string an
                    case Functions.mi_Function_IsChangeColorAvailable:
                        return 1;
                    case Functions.mi_Function_QueryPanTiltAvailability:
                        // Answers -1 to the pan/tilt availability query.
                        return -1;
                    case Functions.mi_Function_QueryBackgroundColorIndex:
                        if (m_vcr != null)
                            return m_vcr.ovlTextBackIntensity;
                        else
                            return 255;
                    case Functions.mi_Function_QueryObjectBackgroundColorIndex:
                        // All text objects share one intensity because SetObjectBackIntensity
                        // writes it to every entry, so the first entry stands for all of them.
                        // Before Init_Instance has built AllObjects the access throws, and the
                        // catch below turns that into 0.
                        return AllObjects[0].BackIntensity;
                    case Functions.mi_Function_QueryOSDObjektState:
                        // Answers 1 for a visible object, -1 for a hidden one and 0 for IDs
                        // GetObjectState does not track.
                        return GetObjectState((OSDObjects)i1);
                    case Functions.mi_Function_QueryGraphicOverlaySupport:
                        // GDI graphics are reported only outside WPF mode, because in WPF mode the
                        // graphic objects live on the canvas.
                        if (m_EnableWPFObjects == false && m_vcr != null && m_vcr.ovlGDIAvailable == true)
                            return 1;
                        else
                            return 0;
                    case Functions.mi_Function_QueryWPFOverlaySupport:
                        return (m_EnableWPFObjects == true) ? 1 : 0;
                    default:
                        return 0;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CanStream, CLASS_NAME, "QueryFeature_Instance", "Can't get feature " + functionID.ToString(), ex);
                return 0;
            }

        }

        /// <summary>
        /// Runs a graphic command directly on one of the GDI objects. Only arrows 1 to 4, the view
        /// direction, the crosshair and the logo have GDI counterparts; arrows 5 and 6 and the
        /// speed gauge exist only on the WPF canvas and are answered with Unsupported. Unknown
        /// function IDs fall through and still report success.
        /// </summary>
        public override ReturnCodes GraObjExecuteFunction(Functions functionID, OSDObjects GraObj, Object o1, Object o2)
        {
            GDIObject goo;
            switch (GraObj)
            {
                case OSDObjects.mi_Object_Arrow1:
                    goo = goArrow1;
                    break;
                case OSDObjects.mi_Object_Arrow2:
                    goo = goArrow2;
                    break;
                case OSDObjects.mi_Object_Arrow3:
                    goo = goArrow3;
                    break;
                case OSDObjects.mi_Object_Arrow4:
                    goo = goArrow4;
                    break;
                case OSDObjects.mi_Object_ViewDirection:
                    goo = goViewDirection;
                    break;
                case OSDObjects.mi_Object_Crosshair:
                    goo = goCrosshair;
                    break;
                case OSDObjects.mi_Object_Logo:
                    goo = goLogo;
                    break;
                default:
                    return ReturnCodes.OSRC_OSD_Unsupported;
            }

            try
            {
                switch (functionID)
                {
                    case Functions.mi_Function_GraObjDraw:
                        if (m_vcr != null)
                            m_vcr.GDIObjectDraw(goo);
                        break;
                    case Functions.mi_Function_GraObjRemove:
                        if (m_vcr != null)
                            m_vcr.GDIObjectRemove(goo);
                        break;
                    case Functions.mi_Function_GraObjMove:
                        // o1 must box a Size and o2 a Point. Other types throw an invalid-cast
                        // exception, which the catch below logs and reports as an internal error.
                        if (m_vcr != null)
                            m_vcr.GDIObjectMove(goo, (Size)o1, (Point)o2);
                        break;
                    case Functions.mi_Function_GraObjPan:
                        if (m_vcr != null)
                            m_vcr.GDIObjectSetValue(goo, 1, goo.GetValue(1) + (float)o1);
                        break;
                    case Functions.mi_Function_GraObjTilt:
                        if (m_vcr != null)
                            m_vcr.GDIObjectSetValue(goo, 1, (float)o1);
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CanStream, CLASS_NAME, "GraObjExecuteFunction", functionID.ToString() + ", " + GraObj.ToString(), ex);
                return ReturnCodes.OSRC_OSD_Internal;
            }

            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Returns the GDI object behind an object ID so callers can work on it directly; only the
        /// seven GDI-backed IDs give an object and all others give null. objectNo is not consulted.
        /// </summary>
        public override global::ValvaRia.VideoOverlay.GDIObject GraGetObject(OSDObjects GraObj, int objectNo)
        {
            switch (GraObj)
            {
                case OSDObjects.mi_Object_Arrow1:
                    return goArrow1;
                case OSDObjects.mi_Object_Arrow2:
                    return goArrow2;
                case OSDObjects.mi_Object_Arrow3:
                    return goArrow3;
                case OSDObjects.mi_Object_Arrow4:
                    return goArrow4;
                case OSDObjects.mi_Object_Crosshair:
                    return goCrosshair;
                case OSDObjects.mi_Object_ViewDirection:
                    return goViewDirection;
                case OSDObjects.mi_Object_Logo:
                    return goLogo;
                default:
                    return null;
            }
        }


        /// <summary>
        /// Handles a mouse press in one of two modes and returns true when the press was consumed.
        /// While the measurement assistant is active, clicks drive measurement points and dragging.
        /// Otherwise, left clicks pick and move WPF objects and right clicks open the object menu.
        /// </summary>
        internal override bool MouseDown(MouseEventArgs e, IntPtr hwnd)
        {
            if (m_MeasureActive)
            {
                // select measure object or start drag
                if (Control.MouseButtons == MouseButtons.Left && Control.ModifierKeys == Keys.Control)
                {
                    // Ctrl+left only records the cursor in video coordinates. MouseMove uses it as
                    // the start of a drag and adds the difference to the bitmap offset.
                    this.GetMousePosForOSD(hwnd);
                    return true;
                }
                // set measure points
                else if (Control.MouseButtons == MouseButtons.Left && Control.ModifierKeys == Keys.None)
                {
                    this.GetMousePosForPhotoAssistant(hwnd);
                    // A plain click adds a point only in the surface, crack-length and
                    // cross-section modes; deformation points are moved in MouseMove, and other
                    // modes ignore the click.
                    if (m_MeasureMode == modMisc.enmMeasureMode.MeasurePipeSurface || m_MeasureMode == modMisc.enmMeasureMode.MeasureCrackLength || m_MeasureMode == modMisc.enmMeasureMode.MeasureCrossSection)
                    {
                        // The point is stored in assistant-bitmap coordinates, after
                        // GetMousePosForPhotoAssistant has removed the offset, scale and
                        // pillarbox.
                        m_3DPipe.AddMeasurePoint(m_PhotoAssistantMousePos, m_MeasureMode);                        
                        this.RedrawPhotoAssistantImage(dlgMeasurementTools.Values.none);
                        return true;
                    }
                }
                // delete all points
                else if (Control.MouseButtons == MouseButtons.Right && Control.ModifierKeys == Keys.None && m_MeasureMode != modMisc.enmMeasureMode.MeasureDeformation)
                {
                    // A right click clears every point and sets the nearest index to -1, meaning
                    // no point is selected. It is skipped in deformation mode, whose points are
                    // set up by DeformHitPointList when that mode is chosen.
                    m_3DPipe.HitPointList.Clear();
                    m_3DPipe.HitPointNearest = -1;
                    this.RedrawPhotoAssistantImage(dlgMeasurementTools.Values.none);
                }
            }
            else
            {
                if (m_WPFCanvas != null && e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None)
                {
                    this.GetMousePosForOSD(hwnd);
                    // The hit test accepts objects within 10 video pixels of the converted cursor.
                    // The object found stays active, so MouseMove keeps dragging it while the left
                    // button is held.
                    m_ActiveWPFObject = m_WPFCanvas.FindObject(m_VideoMousePosVideo, 10);
                    if (m_ActiveWPFObject != null)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mi_Status, clsCore.enmClassTypes.CanStream, CLASS_NAME, "MouseDown", "Object found: " + m_ActiveWPFObject.Name);
                        // The picked object is brought to the front, jumps to the cursor position
                        // and the canvas is re-rendered, so the grabber shows the change right
                        // away.
                        m_WPFCanvas.BringToFront(m_ActiveWPFObject);
                        m_WPFCanvas.SetPos(m_VideoMousePosVideo, m_ActiveWPFObject);
                        m_WPFCanvas.MakeBitmap();
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mi_Status, clsCore.enmClassTypes.CanStream, CLASS_NAME, "MouseDown", "No object found");
                    }
                    // The left click counts as handled even when nothing was hit, so it is not
                    // passed on.
                    return true;
                }
                else if (m_WPFCanvas != null && e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None)
                {
                    clsWinAPI.POINT pt = new clsWinAPI.POINT();
                    // Stores the right-click position in video coordinates; the menu handlers
                    // place arrows and the crosshair at that spot. The menu itself opens at the
                    // screen cursor position taken from GetCursorPos.
                    this.GetMousePosForOSD(hwnd);
                    clsWinAPI.GetCursorPos(ref pt);
                    m_menuOSDStrip.Show(pt.x, pt.y);
                    return true;
                }
                
            }
            return false;
        }

        internal override bool MouseUp(MouseEventArgs e, IntPtr hwnd)
        {
            return false;
        }

        /// <summary>
        /// Handles mouse movement: dragging the measurement bitmap, hovering over or dragging
        /// deformation points, tracking the nearest cross-section point, and dragging a picked WPF
        /// object. Returns true only for the two drag cases.
        /// </summary>
        internal override bool MouseMove(MouseEventArgs e, IntPtr hwnd)
        {
            if (m_MeasureActive)
            {
                // move objects or canvas
                if (Control.MouseButtons == MouseButtons.Left && Control.ModifierKeys == Keys.Control)
                {
                    // Each move adds only the distance since the last event. For example, from x =
                    // 100 to x = 112 the horizontal offset grows by 12. The shifted bitmap is
                    // placed at the drag offset plus the centering offset that comes from scaling.
                    Point lastMouse = m_VideoMousePosVideo;
                    this.GetMousePosForOSD(hwnd);
                    m_OffsetX += (m_VideoMousePosVideo.X - lastMouse.X);
                    m_OffsetY += (m_VideoMousePosVideo.Y - lastMouse.Y);
                    m_WPFCanvas.GDIBitmapOffsetHor(m_OffsetX + m_ScaleOffsetX);
                    m_WPFCanvas.GDIBitmapOffsetVert(m_OffsetY + m_ScaleOffsetY);
                    m_WPFCanvas.MakeBitmap();
                    return true;
                }
                // hover over deformation points
                else if (m_MeasureMode == modMisc.enmMeasureMode.MeasureDeformation && Control.MouseButtons == MouseButtons.None && Control.ModifierKeys == Keys.None)
                {
                    this.GetMousePosForPhotoAssistant(hwnd);
                    // While hovering, the nearest point is highlighted. The image is redrawn only
                    // when the nearest index changes, not on every mouse move.
                    m_3DPipe.FindNearestHitPoint(m_PhotoAssistantMousePos);
                    if (m_3DPipe.HitPointNearest >= 0)
                        m_3DPipe.HitPointList[m_3DPipe.HitPointNearest].Highlight = true;
                    if (m_3DPipeHitPointLast != m_3DPipe.HitPointNearest)
                    {
                        this.RedrawPhotoAssistantImage(dlgMeasurementTools.Values.none);
                        m_3DPipeHitPointLast = m_3DPipe.HitPointNearest;
                    }
                }
                // move deformation points
                else if (m_MeasureMode == modMisc.enmMeasureMode.MeasureDeformation && Control.MouseButtons == MouseButtons.Left && Control.ModifierKeys == Keys.None)
                {
                    this.GetMousePosForPhotoAssistant(hwnd);
                    // A drag moves the point that hovering last selected; with no selection (-1)
                    // nothing moves.
                    if (m_3DPipe.HitPointNearest >= 0)
                    {
                        m_3DPipe.MoveHitPoint(m_3DPipe.HitPointNearest, m_PhotoAssistantMousePos);
                        this.RedrawPhotoAssistantImage(dlgMeasurementTools.Values.none);
                    }
                }
                // measurement cross section bend
                else if (m_MeasureMode == modMisc.enmMeasureMode.MeasureCrossSection && Control.MouseButtons == MouseButtons.None && Control.ModifierKeys == Keys.None && m_3DPipe.HitPointList.Count > 2)
                {
                    this.GetMousePosForPhotoAssistant(hwnd);
                    m_3DPipe.FindNearestHitPoint(m_PhotoAssistantMousePos);
                    this.RedrawPhotoAssistantImage(dlgMeasurementTools.Values.none);
                }
            }
            else
            {
                // object move (free objects)
                if (m_ActiveWPFObject != null && e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None)
                {
                    this.GetMousePosForOSD(hwnd);
                    m_WPFCanvas.SetPos(m_VideoMousePosVideo, m_ActiveWPFObject);
                    m_WPFCanvas.MakeBitmap();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the mouse wheel. In measurement mode, Ctrl+wheel zooms the assistant image.
        /// Otherwise the wheel acts on the WPF object under the cursor: Ctrl+wheel changes its
        /// scale, and the plain wheel resizes it or, for a crosshair without a size property,
        /// rotates it.
        /// </summary>
        internal override bool MouseWheel(MouseEventArgs e, IntPtr hwnd)
        {
            if (m_MeasureActive)
            {
                // scale overlay image
                if (m_WPFCanvas != null && Control.MouseButtons == MouseButtons.None && Control.ModifierKeys == Keys.Control)
                {
                    // One wheel notch (delta 120) changes the zoom by 0.02. The result is kept
                    // between 0.3 and 2.5. The redraw passes Scale so the centering offsets are
                    // recomputed for the new size.
                    m_MeasurementScale += (float)e.Delta / 6000.0f;
                    m_MeasurementScale = clsMath.Clamp(m_MeasurementScale, 0.3f, 2.5f);
                    this.RedrawPhotoAssistantImage(dlgMeasurementTools.Values.Scale);
                    return true;
                }
            }
            else
            {
                // scale or rotate objects
                if (m_WPFCanvas != null)
                {
                    int value;
                    this.GetMousePosForOSD(hwnd);
                    WPFOSDObject ooo = m_WPFCanvas.FindObject(m_VideoMousePosVideo, 10);
                    if (ooo != null)
                    {
                        // scale objects
                        if (Control.MouseButtons == MouseButtons.None && Control.ModifierKeys == Keys.Control)
                        {
                            if (ooo.GetProperty(OSDProp.mi_Property_Scale, out value))
                            {
                                // One notch changes the scale by 1. Integer division drops deltas
                                // smaller than a notch; a delta of 60, for example, adds 0.
                                value = value + (e.Delta / 120);
                                ooo.SetProperty(OSDProp.mi_Property_Scale, value, null);
                                m_WPFCanvas.MakeBitmap();
                            }
                        }
                        // scale objects with visible scale property
                        else
                        if (Control.MouseButtons == MouseButtons.None && Control.ModifierKeys == Keys.None)
                        {
                            if (ooo.CheckProperty(OSDProp.mi_Property_ObjectSize))
                            {
                                ooo.GetProperty(OSDProp.mi_Property_ObjectSize, out value);
                                // One notch (delta 120) changes the object size by 10.
                                value = value + e.Delta / 12;
                                ooo.SetProperty(OSDProp.mi_Property_ObjectSize, value, null);
                                m_WPFCanvas.MakeBitmap();
                            }
                            // rotate objects with crosshair
                            else if (ooo is OSDCrosshair)
                            {
                                ooo.GetProperty(OSDProp.mi_Property_Rotation, out value);
                                // The crosshair turns by 1 per notch.
                                value = value + e.Delta / 120;
                                ooo.SetProperty(OSDProp.mi_Property_Rotation, value, null);
                                m_WPFCanvas.MakeBitmap();
                            }
                        }
                        // Reports the wheel as handled whenever an object was under the cursor,
                        // even if nothing about it changed.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Converts the screen cursor position into video-image pixels and stores it in
        /// m_VideoMousePosVideo. The conversion assumes the displayed image is centered in the
        /// window's client area, with any unused width or height split evenly on both sides.
        /// </summary>
        private void GetMousePosForOSD(IntPtr hwnd)
        {
            Size imageSize = m_vcr.ImageSize;
            Size displaySize = m_vcr.LiveDisplaySize;
            clsWinAPI.POINT pt = new clsWinAPI.POINT();
            clsWinAPI.RECT rc = new clsWinAPI.RECT();

            clsWinAPI.GetCursorPos(ref pt);
            clsWinAPI.GetClientRect(hwnd, ref rc);
            clsWinAPI.ScreenToClient(hwnd, ref pt);

            // When the grabber reports no display size, the largest rectangle with the display
            // aspect ratio that fits the client area is used. For example, a 1000 × 500 client
            // (ratio 2.0) at 4:3 gives 666 × 500, with bars left and right; a 400 × 600 client
            // gives 400 × 300, with bars above and below.
            if (displaySize.IsEmpty)
            {
                var ar = m_vcr.DisplayAspectRatio;
                var wWindows = rc.right - rc.left;
                var hWindows = rc.bottom - rc.top;
                var arWindows = (double)wWindows / (double)hWindows;
                if (arWindows > ar)
                {
                    displaySize.Width = (int)(((double)wWindows) * ar / arWindows);
                    displaySize.Height = hWindows;
                }
                else
                {
                    displaySize.Width = wWindows;
                    displaySize.Height = (int)(((double)hWindows) * arWindows / ar);
                }
            }

            // Subtracts half the unused border, then scales to image pixels. For example, with a
            // client width of 1000, a displayed width of 666, an image width of 720 and the cursor
            // at x = 500: the border is (1000 - 666) / 2 = 167, and (500 - 167) × 720 / 666 = 360.
            this.m_VideoMousePosVideo.X = (int)(((float)(pt.x - ((rc.right - displaySize.Width) / 2))) * imageSize.Width / (displaySize.Width));
            this.m_VideoMousePosVideo.Y = (int)(((float)(pt.y - ((rc.bottom - displaySize.Height) / 2))) * imageSize.Height / (displaySize.Height));

            // The result is clamped only at the right and bottom image edges.
            if (this.m_VideoMousePosVideo.X > imageSize.Width)
                this.m_VideoMousePosVideo.X = imageSize.Width;
            if (this.m_VideoMousePosVideo.Y > imageSize.Height)
                this.m_VideoMousePosVideo.Y = imageSize.Height;
        }

        ///////////////////////////////////////////////////////////////////////
        #region Funktionen zum OSD-Schreiben

        // Crawler-Fernbedienung
        private UIPanTiltRotate m_UserInterface;
        /// <summary>
        /// Opens the crawler control window, keeping a single instance: if it is already open it is
        /// only brought to the front.
        /// </summary>
        private ReturnCodes StartCrawlerControl()
        {
            if (m_UserInterface != null)
            {
                m_UserInterface.BringToFront();
                return ReturnCodes.OSRC_OSD_Success;
            }
            m_UserInterface = new UIPanTiltRotate(this);

            m_UserInterface.FormClosed += m_UserInterface_FormClosed;
            IntPtr parent = clsWinAPI.GetActiveWindow();
            // The window is shown modeless, owned by the currently active window.
            m_UserInterface.Show(new clsIWin32Window(parent));
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Disposes the closed window and clears the reference, so the next StartCrawlerControl
        /// call creates a new one.
        /// </summary>
        private void m_UserInterface_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_UserInterface.Dispose();
            m_UserInterface = null;
        }

        /// <summary>
        /// Clears the whole overlay and then redraws every visible object, so clearing removes free
        /// text but leaves the objects on screen.
        /// </summary>
        private ReturnCodes ClearScreen()
        {
            if (m_vcr != null)
            {
                m_vcr.ovlCls();
                UpdateAllObjects();
            }
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Writes free text at a grid position and then repairs the objects on the same row.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, String Text, bool ConvertCharset)
        {
            if (m_vcr != null)
            {
                // Rows beyond the grid are dropped silently and still reported as success; a row
                // equal to ovlRows is written.
                if (Y > m_vcr.ovlRows)  // Aufrufe außerhalb der Cols/Rows abfangen
                    return ReturnCodes.OSRC_OSD_Success;

                if (colormix == 0)  // Standard-Textfarbe
                    m_vcr.ovlWriteText(X, Y, Text);
                else
                    m_vcr.ovlWriteTextWithColor(TranslateColor(colormix >> 8),
                                                TranslateColor((colormix & 0x00FF)), X, Y, Text);

                for (int i = 0; i < AllObjects.Length; i++)     // Nach und nach, denn beim OST - OSD - Objekte können überlappen
                {
                    // Only objects on the written row are redrawn, on top of the new text; objects
                    // on other rows are not touched.
                    if (AllObjects[i].YPos == Y)
                        AllObjects[i].Update();
                }
            }
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Erases Length cells by writing spaces on a transparent background, then redraws the
        /// objects on that row in case they shared the erased cells.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            if (m_vcr != null)
            {
                m_vcr.ovlWriteTextWithColor(Color.Black, Color.Transparent, X, Y, new String(' ', Length));

                for (int i = 0; i < AllObjects.Length; i++)     // Nach und nach, denn beim OST - OSD - Objekte können überlappen
                {
                    if (AllObjects[i].YPos == Y)
                        AllObjects[i].Update();
                }
            }
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Sets the header text, cut to the grid width, and stores the alignment for later use by
        /// ObjectSetPos. The header is repositioned only while alignment mode is on. For example,
        /// with 40 columns and a 7-character text, alignment 1 gives column 34, alignment 2 gives 1
        /// + 33 / 2 = 17, and any other value gives column 1.
        /// </summary>
        private ReturnCodes WriteOSDStatusLine(String Text, int Alignment)
        {
            if (Text.Length > m_vcr.ovlCols)
                Text = Text.Substring(0, m_vcr.ovlCols);
            ooHeaderLine.sValue = Text;

            m_HeaderLineAlignment = Alignment;
            if (m_bHeaderLineUseAlignment)
            {
                if (Alignment == 1)
                    ooHeaderLine.SetNewPos(1 + m_vcr.ovlCols - Text.Length, ooHeaderLine.YPos);
                else if (Alignment == 2)
                    ooHeaderLine.SetNewPos(1 + ((m_vcr.ovlCols - Text.Length) / 2), ooHeaderLine.YPos);
                else
                    ooHeaderLine.SetNewPos(1, ooHeaderLine.YPos);
            }

            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// The raw write used by the text objects to draw themselves. Unlike WriteTextXY it neither
        /// checks the row nor redraws other objects, so an object redrawing itself does not set off
        /// further redraws.
        /// </summary>
        private ReturnCodes WriteTextXYWithColorinternal(int X, int Y, Color fc, Color bc, string Text, bool ConvertCharset)
        {
            if (m_vcr != null)
            {
                m_vcr.ovlWriteTextWithColor(fc, bc, X, Y, Text);
            }
            return ReturnCodes.OSRC_OSD_Success;
        }

        #endregion
        #region Objektfunktionen

        /// <summary>
        /// Toggles an object by inverting its stored flag and passing the result to ObjectOnOff.
        /// Text objects start visible, so their first toggle hides them; graphic objects start
        /// hidden, so their first toggle shows them. Unknown IDs end in ObjectOnOff's Unsupported
        /// result.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool state;
            switch (obj)
            {
                case OSDObjects.mi_Object_Screen:
                    state = !m_bStateScreen;
                    break;
                case OSDObjects.mi_Object_DistanceMain:
                    state = !m_bStateDistMain;
                    break;
                case OSDObjects.mi_Object_DistanceSatellite:
                    state = !m_bStateDistSat;
                    break;
                case OSDObjects.mi_Object_Date:
                    state = !m_bStateDate;
                    break;
                case OSDObjects.mi_Object_Time:
                    state = !m_bStateTime;
                    break;
                case OSDObjects.mi_Object_VCRCounter:
                    state = !m_bStateVCRCounter;
                    break;
                case OSDObjects.mi_Object_JointCounter:
                    state = !m_bStateJointCounter;
                    break;
                case OSDObjects.mi_Object_InclinationLeft:
                    state = !m_bStateInclinationL;
                    break;
                case OSDObjects.mi_Object_InclinationLeftOffset:
                    state = !m_bStateInclinationLOffset;
                    break;
                case OSDObjects.mi_Object_InclinationLeftWithOffset:
                    state = !m_bStateInclinationLWithOffset;
                    break;
                case OSDObjects.mi_Object_InclinationTop:
                    state = !m_bStateInclinationT;
                    break;
                case OSDObjects.mi_Object_PanAngle:
                    state = !m_bStatePanAngle;
                    break;
                case OSDObjects.mi_Object_TiltAngle:
                    state = !m_bStateTiltAngle;
                    break;
                case OSDObjects.mi_Object_RotateAngle:
                    state = !m_bStateRotateAngle;
                    break;
                case OSDObjects.mi_Object_PhotoCounter:
                    state = !m_bStatePhotoCounter;
                    break;
                case OSDObjects.mi_Object_HeaderLine:
                    state = !m_bStateHeaderLine;
                    break;
                case OSDObjects.mi_Object_Temperature:
                    state = !m_bStateTemperature;
                    break;
                case OSDObjects.mi_Object_speedCurrentDist:
                    state = !m_bStateSpeedCurrentDist;
                    break;
                case OSDObjects.mi_Object_ViewDirection:
                    state = !m_bStatePanGraphic;
                    break;
                case OSDObjects.mi_Object_Speed_Gauge:
                    state = !m_bStateSpeedGauge;
                    break;
                case OSDObjects.mi_Object_Arrow1:
                    state = !m_bStateArrow1;
                    break;
                case OSDObjects.mi_Object_Arrow2:
                    state = !m_bStateArrow2;
                    break;
                case OSDObjects.mi_Object_Arrow3:
                    state = !m_bStateArrow3;
                    break;
                case OSDObjects.mi_Object_Arrow4:
                    state = !m_bStateArrow4;
                    break;
                case OSDObjects.mi_Object_Arrow5:
                    state = !m_bStateArrow5;
                    break;
                case OSDObjects.mi_Object_Arrow6:
                    state = !m_bStateArrow6;
                    break;
                case OSDObjects.mi_Object_Crosshair:
                    state = !m_bStateCrosshair;
                    break;
                case OSDObjects.mi_Object_Logo:
                    state = !m_bStateLogo;
                    break;
                default:
                    state = false;
                    break;
            }
            return ObjectOnOff(obj, state);
        }

        /// <summary>
        /// Stores the new visibility flag, then applies it to whichever form the object has: the
        /// text object, the WPF canvas object in WPF mode, or the GDI overlay object otherwise. The
        /// whole-screen ID instead switches the grabber overlay on or off.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            OSDObject oo = null;
            GDIObject goo = null;
            WPFOSDObject ooo = null;
            switch (obj)
            {
                case OSDObjects.mi_Object_Screen:
                    m_bStateScreen = bState;
                    if (m_vcr != null)
                        m_vcr.ovlEnable = bState;
                    break;
                case OSDObjects.mi_Object_DistanceMain:
                    m_bStateDistMain = bState;
                    oo = ooDistMain;
                    break;
                case OSDObjects.mi_Object_DistanceSatellite:
                    m_bStateDistSat = bState;
                    oo = ooDistSat;
                    break;
                case OSDObjects.mi_Object_Date:
                    m_bStateDate = bState;
                    oo = ooDate;
                    break;
                case OSDObjects.mi_Object_Time:
                    m_bStateTime = bState;
                    oo = ooTime;
                    break;
                case OSDObjects.mi_Object_VCRCounter:
                    m_bStateVCRCounter = bState;
                    oo = ooVCRTime;
                    break;
                case OSDObjects.mi_Object_JointCounter:
                    m_bStateJointCounter = bState;
                    oo = ooJointCounter;
                    break;
                case OSDObjects.mi_Object_InclinationLeft:
                    m_bStateInclinationL = bState;
                    oo = ooInclinationL;
                    break;
                case OSDObjects.mi_Object_InclinationLeftOffset:
                    m_bStateInclinationLOffset = bState;
                    oo = ooInclinationLOffset;
                    break;
                case OSDObjects.mi_Object_InclinationLeftWithOffset:
                    m_bStateInclinationLWithOffset = bState;
                    oo = ooInclinationLWithOffset;
                    break;
                case OSDObjects.mi_Object_InclinationTop:
                    m_bStateInclinationT = bState;
                    oo = ooInclinationT;
                    break;
                case OSDObjects.mi_Object_PanAngle:
                    m_bStatePanAngle = bState;
                    oo = ooPanPos;
                    break;
                case OSDObjects.mi_Object_TiltAngle:
                    m_bStateTiltAngle = bState;
                    oo = ooTiltPos;
                    break;
                case OSDObjects.mi_Object_RotateAngle:
                    m_bStateRotateAngle = bState;
                    oo = ooRotatePos;
                    break;
                case OSDObjects.mi_Object_PhotoCounter:
                    m_bStatePhotoCounter = bState;
                    oo = ooPhotoCounter;
                    break;
                case OSDObjects.mi_Object_HeaderLine:
                    m_bStateHeaderLine = bState;
                    oo = ooHeaderLine;
                    break;
                case OSDObjects.mi_Object_Temperature:
                    m_bStateTemperature = bState;
                    oo = ooTemperature;
                    break;
                case OSDObjects.mi_Object_speedCurrentDist:
                    m_bStateSpeedCurrentDist = bState;
                    oo = ooSpeedCurrentDist;
                    break;
                case OSDObjects.mi_Object_ViewDirection:
                    m_bStatePanGraphic = bState;
                    goo = goViewDirection;
                    ooo = goWPFViewDirection;
                    break;
                case OSDObjects.mi_Object_Speed_Gauge:
                    // The speed gauge exists only on the WPF canvas, so outside WPF mode only its
                    // flag changes.
                    m_bStateSpeedGauge = bState;
                    ooo = goWPFGauge;
                    break;
                case OSDObjects.mi_Object_Arrow1:
                    m_bStateArrow1 = bState;
                    goo = goArrow1;
                    ooo = goWPFArrow1;
                    break;
                case OSDObjects.mi_Object_Arrow2:
                    m_bStateArrow2 = bState;
                    goo = goArrow2;
                    ooo = goWPFArrow2;
                    break;
                case OSDObjects.mi_Object_Arrow3:
                    m_bStateArrow3 = bState;
                    goo = goArrow3;
                    ooo = goWPFArrow3;
                    break;
                case OSDObjects.mi_Object_Arrow4:
                    m_bStateArrow4 = bState;
                    goo = goArrow4;
                    ooo = goWPFArrow4;
                    break;
                case OSDObjects.mi_Object_Arrow5:
                    // Arrows 5 and 6 also exist only on the canvas; outside WPF mode only their
                    // flags are stored.
                    m_bStateArrow5 = bState;
                    ooo = goWPFArrow5;
                    break;
                case OSDObjects.mi_Object_Arrow6:
                    m_bStateArrow6 = bState;
                    ooo = goWPFArrow6;
                    break;
                case OSDObjects.mi_Object_Crosshair:
                    m_bStateCrosshair = bState;
                    goo = goCrosshair;
                    ooo = goWPFCrosshair;
                    break;
                case OSDObjects.mi_Object_Logo:
                    m_bStateLogo = bState;
                    goo = goLogo;
                    ooo = goWPFLogo;
                    break;
                default:
                    return ReturnCodes.OSRC_OSD_Unsupported;
            }

            if (oo != null)
                oo.IsVisible = bState;
            if (m_EnableWPFObjects == true)
            {
                if (ooo != null && m_vcr != null)
                {
                    // Visible objects are shown together with their hot spots.
                    m_WPFCanvas.SetProperty(OSDProp.mi_Property_ObjectState, (bState == true) ? OSDObjectState.mi_ObjectState_VisibleAndHotSpots : OSDObjectState.mi_ObjectState_Hidden, null, ooo);
                    m_WPFCanvas.MakeBitmap();
                }
            }
            else
            {
                if (goo != null && m_vcr != null)
                {
                    if (bState == true)
                        m_vcr.GDIObjectDraw(goo);
                    else
                        m_vcr.GDIObjectRemove(goo);
                }
            }
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Moves an object to a grid position. Text objects use grid units directly. Graphic
        /// objects are converted to pixels with the column and row pixel sizes; a visible GDI
        /// object is removed, moved and drawn again, while a hidden one only gets its new
        /// coordinates for the next draw. bState is filled only for graphic IDs, where it is
        /// needed.
        /// </summary>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            OSDObject oo = null;
            GDIObject goo = null;
            WPFOSDObject ooo = null;
            bool bState = false;
            switch (obj)
            {
                case OSDObjects.mi_Object_DistanceMain:
                    oo = ooDistMain;
                    break;
                case OSDObjects.mi_Object_DistanceSatellite:
                    oo = ooDistSat;
                    break;
                case OSDObjects.mi_Object_Date:
                    oo = ooDate;
                    break;
                case OSDObjects.mi_Object_Time:
                    oo = ooTime;
                    break;
                case OSDObjects.mi_Object_VCRCounter:
                    oo = ooVCRTime;
                    break;
                case OSDObjects.mi_Object_JointCounter:
                    oo = ooJointCounter;
                    break;
                case OSDObjects.mi_Object_InclinationLeft:
                    oo = ooInclinationL;
                    break;
                case OSDObjects.mi_Object_InclinationLeftOffset:
                    oo = ooInclinationLOffset;
                    break;
                case OSDObjects.mi_Object_InclinationLeftWithOffset:
                    oo = ooInclinationLWithOffset;
                    break;
                case OSDObjects.mi_Object_InclinationTop:
                    oo = ooInclinationT;
                    break;
                case OSDObjects.mi_Object_PanAngle:
                    oo = ooPanPos;
                    break;
                case OSDObjects.mi_Object_TiltAngle:
                    oo = ooTiltPos;
                    break;
                case OSDObjects.mi_Object_RotateAngle:
                    oo = ooRotatePos;
                    break;
                case OSDObjects.mi_Object_PhotoCounter:
                    oo = ooPhotoCounter;
                    break;
                case OSDObjects.mi_Object_HeaderLine:
                    oo = ooHeaderLine;
                    // Column 999 is a marker rather than a real position: it switches the header
                    // line to follow the alignment last passed to WriteOSDStatusLine.
                    if (X == 999)
                    {
                        m_bHeaderLineUseAlignment = true;
                        switch (m_HeaderLineAlignment)
                        {
                            // With 40 columns and a 10-character header, alignment 2 gives 1 + 30
                            // / 2 = 16 and alignment 1 gives 31. Before any alignment was received
                            // (-1) the current column is kept.
                            case 2: X = 1 + ((m_vcr.ovlCols - ooHeaderLine.sValue.Length) / 2); break;
                            case 1: X = 1 + m_vcr.ovlCols - ooHeaderLine.sValue.Length; break;
                            case 0: X = 1; break;
                            default: X = ooHeaderLine.XPos; break;
                        }
                    }
                    else
                        m_bHeaderLineUseAlignment = false;
                    break;
                case OSDObjects.mi_Object_Temperature:
                    oo = ooTemperature;
                    break;
                case OSDObjects.mi_Object_speedCurrentDist:
                    oo = ooSpeedCurrentDist;
                    break;
                case OSDObjects.mi_Object_ViewDirection:
                    goo = goViewDirection;
                    ooo = goWPFViewDirection;
                    bState = m_bStatePanGraphic;
                    break;
                case OSDObjects.mi_Object_Speed_Gauge:
                    ooo = goWPFGauge;
                    bState = m_bStateSpeedGauge;
                    break;
                case OSDObjects.mi_Object_Arrow1:
                    goo = goArrow1;
                    ooo = goWPFArrow1;
                    bState = m_bStateArrow1;
                    break;
                case OSDObjects.mi_Object_Arrow2:
                    goo = goArrow2;
                    ooo = goWPFArrow2;
                    bState = m_bStateArrow2;
                    break;
                case OSDObjects.mi_Object_Arrow3:
                    goo = goArrow3;
                    ooo = goWPFArrow3;
                    bState = m_bStateArrow3;
                    break;
                case OSDObjects.mi_Object_Arrow4:
                    goo = goArrow4;
                    ooo = goWPFArrow4;
                    bState = m_bStateArrow4;
                    break;
                case OSDObjects.mi_Object_Arrow5:
                    ooo = goWPFArrow5;
                    bState = m_bStateArrow5;
                    break;
                case OSDObjects.mi_Object_Arrow6:
                    ooo = goWPFArrow6;
                    bState = m_bStateArrow6;
                    break;
                case OSDObjects.mi_Object_Crosshair:
                    goo = goCrosshair;
                    ooo = goWPFCrosshair;
                    bState = m_bStateCrosshair;
                    break;
                case OSDObjects.mi_Object_Logo:
                    goo = goLogo;
                    ooo = goWPFLogo;
                    bState = m_bStateLogo;
                    break;
                default:
                    return ReturnCodes.OSRC_OSD_Unsupported;
            }
            if (oo != null)
                oo.SetNewPos(X, Y);
            if (m_EnableWPFObjects == true)
            {
                if (ooo != null && m_vcr != null)
                {
                    // Grid position in pixels. For example, with 18 × 24 pixel cells, column 10,
                    // row 4 becomes (180, 96).
                    Point pos = new Point((int)(X * m_vcr.ovlColToPixel), (int)(Y * m_vcr.ovlRowToPixel));
                    m_WPFCanvas.SetPos(pos, ooo);
                    m_WPFCanvas.MakeBitmap();
                }

            }
            else
            {
                if (goo != null && m_vcr != null)
                {
                    if (bState)
                    {
                        m_vcr.GDIObjectRemove(goo);
                        goo.PosX = X * m_vcr.ovlColToPixel;
                        goo.PosY = Y * m_vcr.ovlRowToPixel;
                        m_vcr.GDIObjectDraw(goo);
                    }
                    else
                    {
                        goo.PosX = X * m_vcr.ovlColToPixel;
                        goo.PosY = Y * m_vcr.ovlRowToPixel;
                    }
                }
            }
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Flips the shared hide-all flag and passes it to every text object. Each object remembers
        /// its own visibility while hidden and restores it when unhidden. Graphic objects are not
        /// affected.
        /// </summary>
        private ReturnCodes ObjectToggleHideAll()
        {
            m_ObjectsHidden = !m_ObjectsHidden;
            for (int i = 0; i < AllObjects.Length; i++)
                AllObjects[i].Hide(m_ObjectsHidden);
            return ReturnCodes.OSRC_OSD_Success;
        }

        #endregion
        #region Misc Informationsfunktionen

        /// <summary>
        /// Reports 1 when an object's flag is set and -1 when it is cleared. IDs without a flag in
        /// this switch give 0.
        /// </summary>
        private int GetObjectState(OSDObjects obj)
        {
            bool bValue;
            switch (obj)
            {
                case OSDObjects.mi_Object_Screen:
                    bValue = m_bStateScreen;
                    break;
                case OSDObjects.mi_Object_DistanceMain:
                    bValue = m_bStateDistMain;
                    break;
                case OSDObjects.mi_Object_DistanceSatellite:
                    bValue = m_bStateDistSat;
                    break;
                case OSDObjects.mi_Object_Date:
                    bValue = m_bStateDate;
                    break;
                case OSDObjects.mi_Object_Time:
                    bValue = m_bStateTime;
                    break;
                case OSDObjects.mi_Object_VCRCounter:
                    bValue = m_bStateVCRCounter;
                    break;
                case OSDObjects.mi_Object_JointCounter:
                    bValue = m_bStateJointCounter;
                    break;
                case OSDObjects.mi_Object_InclinationLeft:
                    bValue = m_bStateInclinationL;
                    break;
                case OSDObjects.mi_Object_InclinationLeftOffset:
                    bValue = m_bStateInclinationLOffset;
                    break;
                case OSDObjects.mi_Object_InclinationLeftWithOffset:
                    bValue = m_bStateInclinationLWithOffset;
                    break;
                case OSDObjects.mi_Object_InclinationTop:
                    bValue = m_bStateInclinationT;
                    break;
                case OSDObjects.mi_Object_PanAngle:
                    bValue = m_bStatePanAngle;
                    break;
                case OSDObjects.mi_Object_TiltAngle:
                    bValue = m_bStateTiltAngle;
                    break;
                case OSDObjects.mi_Object_RotateAngle:
                    bValue = m_bStateRotateAngle;
                    break;
                case OSDObjects.mi_Object_PhotoCounter:
                    bValue = m_bStatePhotoCounter;
                    break;
                case OSDObjects.mi_Object_ViewDirection:
                    bValue = m_bStatePanGraphic;
                    break;
                case OSDObjects.mi_Object_Arrow1:
                    bValue = m_bStateArrow1;
                    break;
                case OSDObjects.mi_Object_Arrow2:
                    bValue = m_bStateArrow2;
                    break;
                case OSDObjects.mi_Object_Arrow3:
                    bValue = m_bStateArrow3;
                    break;
                case OSDObjects.mi_Object_Arrow4:
                    bValue = m_bStateArrow4;
                    break;
                case OSDObjects.mi_Object_Arrow5:
                    bValue = m_bStateArrow5;
                    break;
                case OSDObjects.mi_Object_Arrow6:
                    bValue = m_bStateArrow6;
                    break;
                case OSDObjects.mi_Object_Crosshair:
                    bValue = m_bStateCrosshair;
                    break;
                case OSDObjects.mi_Object_Logo:
                    bValue = m_bStateLogo;
                    break;
                default:
                    return 0;
            }
            if (bValue == false)
                return -1;
            else
                return 1;
        }

        #endregion
        #region Farben und Zeichensatz
        /// <summary>
        /// Sets the default text foreground (id 0) or background (id 1) color on the grabber and
        /// optionally saves it to the device settings. For any other id no color changes, but the
        /// change text is still rewritten.
        /// </summary>
        private ReturnCodes SetColor(int NewColorIndex, int id, bool saveInSettings)
        {
            switch (id)
            {
                case 0: // foreground
                    m_txColor = NewColorIndex;
                    m_vcr.ovlSetDefaultColor(TranslateColor(m_txColor), TranslateColor(m_bkColor));
                    if (saveInSettings)
                        Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, m_txColor, m_DeviceInfo.InternalName);
                    break;
                case 1: // background
                    m_bkColor = NewColorIndex;
                    m_vcr.ovlSetDefaultColor(TranslateColor(m_txColor), TranslateColor(m_bkColor));
                    if (saveInSettings)
                        Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, m_bkColor, m_DeviceInfo.InternalName);
                    break;
            }
            WriteColorChangeText();
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Applies an object color. A foreground change goes to all text objects, the GDI graphics
        /// and, in WPF mode, the WPF objects in AllWPFObjects; a background change goes to the text
        /// objects only. Every text object is redrawn at the end.
        /// </summary>
        private ReturnCodes SetObjectsColor(int NewColorIndex, int id, bool saveInSettings)
        {
            switch (id)
            {
                case 0: // foreground
                    m_txObjColor = NewColorIndex;
                    for (int i = 0; i < AllObjects.Length; i++)
                        AllObjects[i].ForeColor = NewColorIndex;
                    // An index outside m_ColorTable falls back to SteelBlue through
                    // TranslateColor.
                    goViewDirection.DrawColor = TranslateColor(NewColorIndex);
                    goArrow1.DrawColor = TranslateColor(NewColorIndex);
                    goArrow2.DrawColor = TranslateColor(NewColorIndex);
                    goArrow3.DrawColor = TranslateColor(NewColorIndex);
                    goArrow4.DrawColor = TranslateColor(NewColorIndex);
                    goCrosshair.DrawColor = TranslateColor(NewColorIndex);
                    if (m_EnableWPFObjects == true)
                    {
                        foreach (WPFOSDObject ooo in AllWPFObjects)
                            ooo.SetProperty(OSDProp.mi_Property_ForeColor, 0, TranslateColor(NewColorIndex));
                        m_WPFCanvas.MakeBitmap();
                    }
                    if (saveInSettings)
                        Settings.SetDeviceSetting(Settings.DevSettings.ObjectForeColor, NewColorIndex, m_DeviceInfo.InternalName);
                    break;
                case 1: // background
                    m_bkObjColor = NewColorIndex;
                    for (int i = 0; i < AllObjects.Length; i++)
                        AllObjects[i].BackColor = NewColorIndex;
                    if (saveInSettings)
                        Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackColor, NewColorIndex, m_DeviceInfo.InternalName);
                    break;
            }
            this.UpdateAllObjects();
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Sets the text background alpha on the grabber, optionally saves it, and writes the
        /// change text so the result is visible.
        /// </summary>
        private ReturnCodes SetTextBackIntensity(int Intensity, bool saveInSettings)
        {
            m_bkIntensity = Intensity;
            m_vcr.ovlTextBackIntensity = Intensity;
            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.TextBackIntensity, Intensity, m_DeviceInfo.InternalName);
            WriteColorChangeText();
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Gives every text object the new background alpha. Each one keeps its background RGB, and
        /// a transparent background stays transparent.
        /// </summary>
        private ReturnCodes SetObjectBackIntensity(int Intensity, bool saveInSettings)
        {
            m_bkObjIntensity = Intensity;
            for (int i = 0; i < AllObjects.Length; i++)
                AllObjects[i].BackIntensity = Intensity;
            if (saveInSettings)
                Settings.SetDeviceSetting(Settings.DevSettings.ObjectBackIntensity, Intensity, m_DeviceInfo.InternalName);
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Swaps text and objects between black and white. If the text foreground is black (0),
        /// both foregrounds become white (15) and the backgrounds black; in every other case they
        /// become black on white. The change is not saved to the settings.
        /// </summary>
        private ReturnCodes ToggleTextAllBW()
        {
            int fg1, bg;
            fg1 = m_txColor == 0 ? 15 : 0;
            bg = m_txColor == 0 ? 0 : 15;
            SetColor(fg1, 0, false);
            SetObjectsColor(fg1, 0, false);
            // A background of 16 (Transparent) is left alone, so a transparent background stays
            // transparent.
            if (m_bkColor <= 15)
                SetColor(bg, 1, false);
            if (m_bkObjColor <= 15)
                SetObjectsColor(bg, 1, false);
            return ReturnCodes.OSRC_OSD_Success;
        }
        private ReturnCodes ToggleTextBW()
        {
            int fg1, bg;
            fg1 = m_txColor == 0 ? 15 : 0;
            bg = m_txColor == 0 ? 0 : 15;
            SetColor(fg1, 0, false);
            // As in ToggleTextAllBW, a transparent text background is left alone.
            if (m_bkColor <= 15)
                SetColor(bg, 1, false);
            return ReturnCodes.OSRC_OSD_Success;
        }
        private ReturnCodes ToggleTextFgColor()
        {
            // Steps through the 16 solid colors. The pre-increment is wrapped and then stored back
            // by SetColor, so after 15 comes 16 % 16 = 0.
            return SetColor(++m_txColor % 16, 0, true);
        }

        private ReturnCodes ToggleTextBgColor()
        {
            // The modulus 17 includes Transparent (16) in the cycle; after 16 comes 17 % 17 = 0,
            // black.
            return SetColor(++m_bkColor % 17, 1, true);
        }

        private ReturnCodes ToggleObjectFgColor()
        {
            // Same cycle as the text foreground: 15 is followed by 0.
            return SetObjectsColor(++m_txObjColor % 16, 0, true);
        }

        private ReturnCodes ToggleObjectBgColor()
        {
            // Same cycle as the text background, including Transparent.
            return SetObjectsColor(++m_bkObjColor % 17, 1, true);
        }
        /// <summary>
        /// Switches the text and object backgrounds off and on. -1 in the saved fields means "not
        /// switched off". The first call saves both intensities and sets them to 0; the next call
        /// restores the saved values and resets the fields to -1. None of these changes is written
        /// to the settings.
        /// </summary>
        private ReturnCodes ToggleTextAllBgOnOff()
        {
            if (m_bkIntensityTemp < 0)
            {
                m_bkIntensityTemp = m_bkIntensity;
                m_bkObjIntensityTemp = m_bkObjIntensity;
                SetTextBackIntensity(0, false);
                SetObjectBackIntensity(0, false);
            }
            else
            {
                SetTextBackIntensity(m_bkIntensityTemp, false);
                m_bkIntensityTemp = -1;
                SetObjectBackIntensity(m_bkObjIntensityTemp, false);
                m_bkObjIntensityTemp = -1;
            }
            return ReturnCodes.OSRC_OSD_Success;
        }
        /// <summary>
        /// Switches only the text background off and on, with the same -1 meaning as
        /// ToggleTextAllBgOnOff, whose saved text intensity field it shares.
        /// </summary>
        private ReturnCodes ToggleTextBgOnOff()
        {
            if (m_bkIntensityTemp < 0)
            {
                m_bkIntensityTemp = m_bkIntensity;
                SetTextBackIntensity(0, false);
            }
            else
            {
                SetTextBackIntensity(m_bkIntensityTemp, false);
                m_bkIntensityTemp = -1;
            }
            return ReturnCodes.OSRC_OSD_Success;
        }

        /// <summary>
        /// Discards any pending background toggles and reapplies the colors and intensities stored
        /// in the device settings, without saving them again. It then clears the screen so
        /// everything is redrawn in the restored colors.
        /// </summary>
        private ReturnCodes SetAllDefaultColors()
        {
            m_bkIntensityTemp = -1;
            m_bkObjIntensityTemp = -1;
            m_txColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName, 0);
            m_bkColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName, 0);
            m_bkIntensity = (int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackIntensity, m_DeviceInfo.InternalName, 0);
            this.SetColor(m_txColor, 0, false);
            this.SetColor(m_bkColor, 1, false);
            this.SetTextBackIntensity(m_bkIntensity, false);
            m_txObjColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.ObjectForeColor, m_DeviceInfo.InternalName, 0);
            m_bkObjColor = (int)Settings.GetDeviceSetting(Settings.DevSettings.ObjectBackColor, m_DeviceInfo.InternalName, 0);
            m_bkObjIntensity = (int)Settings.GetDeviceSetting(Settings.DevSettings.ObjectBackIntensity, m_DeviceInfo.InternalName, 0);
            this.SetObjectsColor(m_txObjColor, 0, false);
            this.SetObjectsColor(m_bkObjColor, 1, false);
            this.SetObjectBackIntensity(m_bkObjIntensity, false);
            this.ClearScreen(true);
            return ReturnCodes.OSRC_OSD_Success;
        }


        /// <summary>
        /// Writes "123" in the default text color at column 1, row 1 after each text color or
        /// intensity change; WriteTextXY also redraws any objects on that row.
        /// </summary>
        private void WriteColorChangeText()
        {
            WriteTextXY(1, 1, 0, "123", true);
        }

        #endregion
        #region Crosshair
        /// <summary>
        /// Switching on asks the grabber to draw its own crosshair, separate from the crosshair
        /// graphic object. Switching off clears the whole overlay and redraws the objects.
        /// </summary>
        private ReturnCodes CrosshairOnOff(bool bState)
        {
            if (bState)
            {
                m_vcr.ExecuteFunction(enmGrabberFunctions.mi_GraFnc_DrawCrosshair, null, null);
            }
            else
                ClearScreen();
            return ReturnCodes.OSRC_OSD_Success;
        }

        #endregion

        /// <summary>
        /// Returns 1 for indexes 0 to 15 and 0 for anything else.
        /// </summary>
        private int TestForeTextColor(int i1)
        {
            if (i1 >= 0 && i1 <= 15)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Like TestForeTextColor, but 16 (Transparent) is also accepted.
        /// </summary>
        private int TestBackColor(int i1)
        {
            if (i1 >= 0 && i1 <= 16)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Palette shared by text, objects and graphics: indexes 0 to 15 are solid colors and 16 is
        /// Transparent. The toggles, tests and moduli in this class depend on this 17-entry layout.
        /// </summary>
        Color[] m_ColorTable = new Color[] {
            Color.Black, Color.DarkBlue, Color.DarkGreen, Color.DarkCyan,
            Color.DarkRed, Color.DarkMagenta, Color.Brown, Color.Gray,
            Color.DarkGray, Color.Blue, Color.Green, Color.Cyan,
            Color.Red, Color.Magenta, Color.Yellow, Color.White,
            Color.Transparent};

        private Color TranslateColor(int ColorIndex)
        {
            try
            {
                // Indexes below 0 or above 16 throw and are caught below.
                return m_ColorTable[ColorIndex];
            }
            catch
            {
                return Color.SteelBlue;
            }
        }

        /// <summary>
        /// One reusable buffer for all formatting in BackgroundTask_Instance; each value empties it
        /// by setting Length to 0 before appending.
        /// </summary>
        private StringBuilder _m_BackgroundTask_sb = new StringBuilder(30);
        /// <summary>
        /// The "last shown" values start at -999888, a number no poll is expected to return, so the
        /// first background pass formats and shows every object.
        /// </summary>
        private double m_LastDistMain = -999888;
        private double m_LastDistSat = -999888;
        private int iLastTimeTick;
        /// <summary>
        /// Wall-clock second of the last time update. The time text is rebuilt only when this
        /// second changes.
        /// </summary>
        private int iLastTimeSecond = -999888;
        private double m_LastVCRCounter = -999888;
        private double m_LastJointCounter = -999888;
        private double m_LastInclinationL = -999888;
        private double m_LastInclinationLOffset = -999888;
        private double m_LastInclinationLWithOffset = -999888;
        private double m_LastInclinationT = -999888;
        private double m_LastPanPos = -999888;
        private double m_LastTiltPos = -999888;
        private double m_LastRotatePos = -999888;
        private double m_LastPhotoCounter = -999888;
        private double m_LastMainDistSpeed = -999888;
        private double m_LastTemperature = -999888;
        private double m_LastDistCurrentSpeed = -999888;
        /// <summary>
        /// Set by the background pass when an angle changes. It is cleared by the GDI redraw there
        /// or, in WPF mode, by BackgroundTimer_Tick.
        /// </summary>
        private bool m_PanOrTiltChanged;
        /// <summary>
        /// Set by the background pass when the current speed changes and consumed by
        /// BackgroundTimer_Tick to redraw the gauges.
        /// </summary>
        private bool m_MainDistSpeedChanged;
        /// <summary>
        /// Graphic objects start hidden (false), while the text objects below start visible (true).
        /// </summary>
        private bool m_bStatePanGraphic;
        private bool m_bStateScreen = true;
        private bool m_bStateDistMain = true;
        private bool m_bStateDistSat = true;
        private bool m_bStateDate = true;
        private bool m_bStateTime = true;
        private bool m_bStateVCRCounter = true;
        private bool m_bStateJointCounter = true;
        private bool m_bStateInclinationL = true;
        private bool m_bStateInclinationLOffset = true;
        private bool m_bStateInclinationLWithOffset = true;
        private bool m_bStateInclinationT = true;
        private bool m_bStatePanAngle = true;
        private bool m_bStateTiltAngle = true;
        private bool m_bStateRotateAngle = true;
        private bool m_bStatePhotoCounter = true;
        private bool m_bStateHeaderLine = true;
        /// <summary>
        /// True while the header line follows the alignment passed to WriteOSDStatusLine; an
        /// explicit column from ObjectSetPos clears it.
        /// </summary>
        private bool m_bHeaderLineUseAlignment = true;
        /// <summary>
        /// -1 means no alignment has been received yet.
        /// </summary>
        private int m_HeaderLineAlignment = -1;
        private bool m_bStateTemperature = true;
        private bool m_bStateSpeedCurrentDist = true;
        private bool m_bStateArrow1;
        private bool m_bStateArrow2;
        private bool m_bStateArrow3;
        private bool m_bStateArrow4;
        private bool m_bStateArrow5;
        private bool m_bStateArrow6;
        private bool m_bStateCrosshair;
        private bool m_bStateLogo;
        private bool m_bStateSpeedGauge;
        private bool m_bStateSpeedGaugeGDI;
        private bool m_HorizontalTilt;
        private bool m_EnableWPFObjects;
        private bool m_EnableExtendedWPFObjects;
        /// <summary>
        /// Filled on first use by the view-direction updates. m_PanTiltDirection = 0 marks the five
        /// values as not yet queried.
        /// </summary>
        private int m_PanTiltRotateMode;
        private int m_PanTiltOffset;
        private int m_RotateOffset;
        private int m_PanTiltDirection;
        private int m_RotateDirection;
        /// <summary>
        /// Only a fallback; PreInit_Instance overwrites it from the settings.
        /// </summary>
        private int m_Charset2Start = 32;
        private bool m_TimeHasSeconds;
        private int m_txColor;
        private int m_bkColor;
        private int m_bkIntensity;
        /// <summary>
        /// -1 means the text background is not currently switched off by a toggle.
        /// </summary>
        private int m_bkIntensityTemp = -1;
        private int m_txObjColor;
        private int m_bkObjColor;
        private int m_bkObjIntensity;
        private int m_bkObjIntensityTemp = -1;
        private bool m_VTGLoggingBK1;
        private bool m_NoSemiTransparency;
        
        /// <summary>
        /// The grabber connection; null while video has not started or after shutdown, which is why
        /// most methods test it first.
        /// </summary>
        public IclsVCR m_vcr = null;
        private enmGrabberStates m_vcrState;
        /// <summary>
        /// Written only by GetMousePosForOSD and read by the hit tests, drags and menu handlers.
        /// </summary>
        private Point m_VideoMousePosVideo; // mouse position in geometry of video

        //////////////////////////////////////
        // VCR event
        //////////////////////////////////////
        private void m_vcr_SomethingHappened(EventTypes evt, int value)
        {
            if (evt == EventTypes.UserEvent)          // user initiated event
            {
                // Logged as a start of video; AfterVcrInit then reapplies the colors and redraws
                // all objects. Other event types are ignored.
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mi_Status, clsCore.enmClassTypes.CanStream, CLASS_NAME, "m_vcr_SomethingHappened", "m_vcr was started");
                AfterVcrInit();
            }
        }

        //////////////////////////////////////
        // OSD objects
        //////////////////////////////////////
        private OSDObject ooDistMain = null;
        private OSDObject ooDistSat = null;
        private OSDObject ooDate = null;
        private OSDObject ooTime = null;
        private OSDObject ooVCRTime = null;
        private OSDObject ooJointCounter = null;
        private OSDObject ooInclinationL = null;
        private OSDObject ooInclinationLOffset = null;
        private OSDObject ooInclinationLWithOffset = null;
        private OSDObject ooInclinationT = null;
        private OSDObject ooPanPos = null;
        private OSDObject ooTiltPos = null;
        private OSDObject ooRotatePos = null;
        private OSDObject ooPhotoCounter = null;
        private OSDObject ooHeaderLine = null;
        private OSDObject ooTemperature = null;
        private OSDObject ooSpeedCurrentDist = null;
        /// <summary>
        /// Null until Init_Instance runs, so the loops over it need a successful first stage.
        /// </summary>
        private OSDObject[] AllObjects = null;

        /// <summary>
        /// GDI overlay objects, used only when WPF objects are disabled. They take pixel positions
        /// derived from the grid.
        /// </summary>
        private GDIViewDirection goViewDirection = null;
        private GDIArrow goArrow1 = null;
        private GDIArrow goArrow2 = null;
        private GDIArrow goArrow3 = null;
        private GDIArrow goArrow4 = null;
        private GDICrosshair goCrosshair = null;
        private GDIImage goLogo = null;

        //////////////////////////////////////
        // WPF objects
        //////////////////////////////////////
        private System.Windows.Forms.Timer m_BackgroundTimer;
        /// <summary>
        /// The object picked by the last left click in MouseDown, or null when nothing was hit;
        /// MouseMove drags it.
        /// </summary>
        private WPFOSDObject m_ActiveWPFObject;
        private CanvasForOSD m_WPFCanvas = null;
        private OSDViewDirection goWPFViewDirection = null;
        private OSDArrow goWPFArrow1 = null;
        private OSDArrow goWPFArrow2 = null;
        private OSDArrow goWPFArrow3 = null;
        private OSDArrow goWPFArrow4 = null;
        private OSDArrow goWPFArrow5 = null;
        private OSDArrow goWPFArrow6 = null;
        private OSDCrosshair goWPFCrosshair = null;
        private OSDImage goWPFLogo = null;
        private OSDText goWPFText = null;
        private OSDGauge goWPFGauge = null;
        /// <summary>
        /// Created only in extended WPF mode; the measurement assistant draws into it and the
        /// canvas shows it as a layer.
        /// </summary>
        private Bitmap m_bmpPhotoAssistant;
        private OSDGDIBitmap goWPFGDISpeed = null;
        private ctlAGauge goWPFGDISpeed_gauge = null;
        private Bitmap goWPFGDISpeed_bmp = null;
        private clsConfiguration m_cfgWPFConfig;
        /// <summary>
        /// The canvas objects that are hidden at startup and recolored together.
        /// </summary>
        private WPFOSDObject[] AllWPFObjects;
        private System.Windows.Forms.ContextMenuStrip m_menuOSDStrip;

        /// <summary>
        /// Builds the right-click menu for the canvas objects. The Name of each item is the key
        /// that VideoMenu_Click switches on; the display text plays no part in that. The speed and
        /// measurement items are added and wired only when the extended objects exist.
        /// </summary>
        private void CreateVideoContextMenu(bool ExtendedWPFObjects)
        {
            m_menuOSDStrip = new System.Windows.Forms.ContextMenuStrip();
            ToolStripMenuItem a1, a2, a3, a4, a5, a6, direction, cross, speed, speed2, measure, off, cfg;
            a1 = new ToolStripMenuItem("Arrow 1");
            a2 = new ToolStripMenuItem("Arrow 2");
            a3 = new ToolStripMenuItem("Arrow 3");
            a4 = new ToolStripMenuItem("Arrow 4");
            a5 = new ToolStripMenuItem("Arrow 5");
            a6 = new ToolStripMenuItem("Arrow 6");
            direction = new ToolStripMenuItem("View direction");
            cross = new ToolStripMenuItem("Crosshair");
            speed = new ToolStripMenuItem("Speed");
            speed2 = new ToolStripMenuItem("Speed 2");
            measure = new ToolStripMenuItem("Measurement");
            off = new ToolStripMenuItem("All off");
            cfg = new ToolStripMenuItem("Object config");
            a1.Name = "Arrow1";
            a2.Name = "Arrow2";
            a3.Name = "Arrow3";
            a4.Name = "Arrow4";
            a5.Name = "Arrow5";
            a6.Name = "Arrow6";
            direction.Name = "Viewdirection";
            cross.Name = "Crosshair";
            speed.Name = "Speed";
            speed2.Name = "Speed2";
            measure.Name = "Measurement";
            off.Name = "mnuAllOff";
            cfg.Name = "mnuObjectConfig";
            a1.Click += VideoMenu_Click;
            a2.Click += VideoMenu_Click;
            a3.Click += VideoMenu_Click;
            a4.Click += VideoMenu_Click;
            a5.Click += VideoMenu_Click;
            a6.Click += VideoMenu_Click;
            direction.Click += VideoMenu_Click;
            cross.Click += VideoMenu_Click;
            off.Click += VideoMenu_Click;
            cfg.Click += VideoMenu_Click;
            m_menuOSDStrip.Items.Add(a1);
            m_menuOSDStrip.Items.Add(a2);
            m_menuOSDStrip.Items.Add(a3);
            m_menuOSDStrip.Items.Add(a4);
            m_menuOSDStrip.Items.Add(a5);
            m_menuOSDStrip.Items.Add(a6);
            m_menuOSDStrip.Items.Add(cross);
            m_menuOSDStrip.Items.Add(off);
            m_menuOSDStrip.Items.Add(cfg);
            m_menuOSDStrip.Items.Add(direction);
            if (ExtendedWPFObjects == true)
            {
                speed.Click += VideoMenu_Click;
                speed2.Click += VideoMenu_Click;
                measure.Click += VideoMenu_Click;
                m_menuOSDStrip.Items.Add(speed);
                m_menuOSDStrip.Items.Add(speed2);
                m_menuOSDStrip.Items.Add(measure);
            }
        }

        /// <summary>
        /// Handles the menu items. The arrows and the crosshair are first moved to the last
        /// right-click position and then toggled, so switching one on shows it where the user
        /// clicked. Each item's check mark then mirrors the new state.
        /// </summary>
        private void VideoMenu_Click(object sender, EventArgs e)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mi_Status, clsCore.enmClassTypes.CanStream, CLASS_NAME, "mnuArrow_Click", sender.ToString());
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            switch (menuItem.Name)
            {
                // Arrows                
                case "Arrow1":
                    m_WPFCanvas.SetPos(m_VideoMousePosVideo, goWPFArrow1);
                    ObjectToggle(OSDObjects.mi_Object_Arrow1);
                    menuItem.Checked = m_bStateArrow1;
                    break;
                case "Arrow2":
                    m_WPFCanvas.SetPos(m_VideoMousePosVideo, goWPFArrow2);
                    ObjectToggle(OSDObjects.mi_Object_Arrow2);
                    menuItem.Checked = m_bStateArrow2;
                    break;
                case "Arrow3":
                    m_WPFCanvas.SetPos(m_VideoMousePosVideo, goWPFArrow3);
                    ObjectToggle(OSDObjects.mi_Object_Arrow3);
                    menuItem.Checked = m_bStateArrow3;
                    break;
                case "Arrow4":
                    m_WPFCanvas.SetPos(m_VideoMousePosVideo, goWPFArrow4);
                    ObjectToggle(OSDObjects.mi_Object_Arrow4);
                    menuItem.Checked = m_bStateArrow4;
                    break;
                case "Arrow5":
                    m_WPFCanvas.SetPos(m_VideoMousePosVideo, goWPFArrow5);
                    ObjectToggle(OSDObjects.mi_Object_Arrow5);
                    menuItem.Checked = m_bStateArrow5;
                    break;
                case "Arrow6":
                    m_WPFCanvas.SetPos(m_VideoMousePosVideo, goWPFArrow6);
                    ObjectToggle(OSDObjects.mi_Object_Arrow6);
                    menuItem.Checked = m_bStateArrow6;
                    break;
                // View direction
                case "Viewdirection":
                    // The view direction is toggled in place, without moving it.
                    ObjectToggle(OSDObjects.mi_Object_ViewDirection);
                    menuItem.Checked = m_bStatePanGraphic;
                    break;
                case "Crosshair":
                    m_WPFCanvas.SetPos(m_VideoMousePosVideo, goWPFCrosshair);
                    ObjectToggle(OSDObjects.mi_Object_Crosshair);
                    menuItem.Checked = m_bStateCrosshair;
                    break;
                // Speed gauge
                case "Speed":
                    // The speed gauge flag is flipped and applied to the canvas here directly
                    // rather than through ObjectToggle.
                    m_bStateSpeedGauge = !m_bStateSpeedGauge;
                    m_WPFCanvas.SetProperty(OSDProp.mi_Property_ObjectState, (m_bStateSpeedGauge == true) ? OSDObjectState.mi_ObjectState_VisibleAndHotSpots : OSDObjectState.mi_ObjectState_Hidden, null, goWPFGauge);
                    m_WPFCanvas.MakeBitmap();
                    menuItem.Checked = m_bStateSpeedGauge;
                    break;
                case "Speed2":
                    // This flag belongs to the GDI-drawn speed bitmap and is changed only here.
                    m_bStateSpeedGaugeGDI = !m_bStateSpeedGaugeGDI;
                    m_WPFCanvas.SetProperty(OSDProp.mi_Property_ObjectState, (m_bStateSpeedGaugeGDI == true) ? OSDObjectState.mi_ObjectState_VisibleAndHotSpots : OSDObjectState.mi_ObjectState_Hidden, null, goWPFGDISpeed);
                    m_WPFCanvas.MakeBitmap();
                    menuItem.Checked = m_bStateSpeedGaugeGDI;
                    break;
                case "Measurement":
                    // Opens the measurement assistant, which needs the bitmap created in extended
                    // mode.
                    CreatePhotoAssistant();
                    break;
                // off
                case "mnuAllOff":
                    // Switches off the crosshair and arrows 1 to 4 and then clears the check mark
                    // of every menu item.
                    ObjectOnOff(OSDObjects.mi_Object_Crosshair, false);
                    ObjectOnOff(OSDObjects.mi_Object_Arrow1, false);
                    ObjectOnOff(OSDObjects.mi_Object_Arrow2, false);
                    ObjectOnOff(OSDObjects.mi_Object_Arrow3, false);
                    ObjectOnOff(OSDObjects.mi_Object_Arrow4, false);
                    // Each menu entry is cast to ToolStripMenuItem; CreateVideoContextMenu adds
                    // only items of that type.
                    foreach (ToolStripMenuItem o in m_menuOSDStrip.Items)
                    {
                        o.Checked = false;
                    }
                    break;
                // object config
                case "mnuObjectConfig":
                    dlgWPFObjectsConfig d = new dlgWPFObjectsConfig();
                    // The dialog is modal. Only on OK are the listed objects reloaded from the
                    // shared configuration and the canvas re-rendered.
                    if (d.ShowDialog() == DialogResult.OK)
                    {
                        goWPFViewDirection.LoadConfig(m_cfgWPFConfig, "");
                        goWPFArrow1.LoadConfig(m_cfgWPFConfig, "");
                        goWPFArrow2.LoadConfig(m_cfgWPFConfig, "");
                        goWPFArrow3.LoadConfig(m_cfgWPFConfig, "");
                        goWPFArrow4.LoadConfig(m_cfgWPFConfig, "");
                        goWPFCrosshair.LoadConfig(m_cfgWPFConfig, "");
                        m_WPFCanvas.MakeBitmap();
                    }
                    break;
            }
        }

        private clsPrefs m_prefs;
        private cls3DPipe m_3DPipe;
        private cls3DLateral m_3DLateral;
        private cls3DBend m_3DBend;
        private cls3DJoint m_3DJoint;
        private modMisc.enmViewStyle m_MeasurementViewStyle = modMisc.enmViewStyle.Maximal;
        private modMisc.enmMeasureMode m_MeasureMode = modMisc.enmMeasureMode.MeasureWaterlevel;
        private float m_MeasurementScale = 1.0f;
        private modMisc.enmViewType m_viewType = modMisc.enmViewType.Pipe;
        private double m_OffsetX;
        private double m_OffsetY;
        private double m_ScaleOffsetX;
        private double m_ScaleOffsetY;
        private int m_BackImageOpacity;
        /// <summary>
        /// Horizontal stretch applied to the measurement image; LoadPhotoAssistantPrefs replaces it
        /// from the video geometry or the configuration.
        /// </summary>
        private double m_scaleAspectRatio = 0.9140767824497257;
        private Point m_PhotoAssistantMousePos;
        private RectangleF m_rcGL;
        private float m_LaserDistance = 50; // in cm for scaling laser distance references
        private bool m_ViewDownstream = true;
        /// <summary>
        /// Starts a measurement session. It creates fresh pipe, lateral, bend and joint models and
        /// configures them from the stored preferences. Then it fits them into a centered square of
        /// the assistant bitmap, switches the mouse handlers into measurement mode, draws the first
        /// image and opens the modeless tool dialog, whose value changes and closing drive the
        /// session.
        /// </summary>
        private void CreatePhotoAssistant()
        {

            m_prefs = new clsPrefs();
            m_3DPipe = new cls3DPipe();
            m_3DLateral = new cls3DLateral();
            m_3DBend = new cls3DBend();
            m_3DJoint = new cls3DJoint();
            if (m_NoSemiTransparency == true)
            {
                m_3DPipe.NoSemiTransparency = true;
                m_3DLateral.NoSemiTransparency = true;
                m_3DBend.NoSemiTransparency = true;
                m_3DJoint.NoSemiTransparency = true;
            }

            LoadPhotoAssistantPrefs(m_prefs);

            // Builds the laser setting from the laser distance with two decimals, for example 50
            // becomes "LASER;;;50.00".
            m_3DPipe.CameraCrackIni = "LASER;;;" + m_LaserDistance.ToString("0.00");
            m_3DPipe.DiameterMM = (float)m_prefs.pipeDiameterMM;
            // The diameter is converted from millimetres to metres, for example 300 mm gives 0.3.
            m_3DPipe.DiameterM = (float)m_prefs.pipeDiameterMM / 1000;
            m_3DPipe.WaterLevelPC = 0.2f;
            m_3DPipe.CameraHeightPC = 0.5f;
            m_3DPipe.Init();

            m_3DLateral.DiameterMM = (float)m_prefs.pipeDiameterMM;
            m_3DLateral.DiameterM = (float)m_prefs.pipeDiameterMM / 1000;
            m_3DLateral.LateralDiameterPC = 100;
            m_3DLateral.AngleDeg = 30;
            m_3DLateral.ClockAngleDeg = 1;
            m_3DLateral.Init();

            m_3DBend.DiameterMM = (float)m_prefs.pipeDiameterMM;
            m_3DBend.DiameterM = (float)m_prefs.pipeDiameterMM / 1000;
            m_3DBend.AngleDeg = 30;
            m_3DBend.ClockAngleDeg = 1;
            m_3DBend.Init();

            m_3DJoint.DiameterMM = (float)m_prefs.pipeDiameterMM;
            m_3DJoint.DiameterM = (float)m_prefs.pipeDiameterMM / 1000;
            m_3DJoint.AngleDeg = 30;
            m_3DJoint.ClockAngleDeg = 1;
            m_3DJoint.OffsetZ = 0;
            m_3DJoint.OffsetZ_PC = 0;
            m_3DJoint.Init();

            // The models render into a square as tall or as wide as the bitmap's smaller side,
            // centered along the longer side. For example, a 720 × 576 bitmap gives a 576 × 576
            // square at x = 72.
            if (m_bmpPhotoAssistant.Width > m_bmpPhotoAssistant.Height)
            {
                m_rcGL.Width = m_bmpPhotoAssistant.Height;
                m_rcGL.Height = m_bmpPhotoAssistant.Height;
                m_rcGL.X = (m_bmpPhotoAssistant.Width - m_rcGL.Width) * 0.5f;
                m_rcGL.Y = 0;
            }
            else
            {
                m_rcGL.Width = m_bmpPhotoAssistant.Width;
                m_rcGL.Height = m_bmpPhotoAssistant.Width;
                m_rcGL.X = 0;
                m_rcGL.Y = (m_bmpPhotoAssistant.Height - m_rcGL.Height) * 0.5f;
            }

            if (m_3DPipe != null)
                m_3DPipe.OnResize(m_rcGL);
            if (m_3DLateral != null)
                m_3DLateral.OnResize(m_rcGL);
            if (m_3DBend != null)
                m_3DBend.OnResize(m_rcGL);
            if (m_3DJoint != null)
                m_3DJoint.OnResize(m_rcGL);

            // From here on the mouse handlers take their measurement branches until Dlg_FormClosed
            // clears the flag.
            m_MeasureActive = true;
            // The first draw passes Scale so the centering offsets are computed before anything is
            // shown.
            this.RedrawPhotoAssistantImage(dlgMeasurementTools.Values.Scale);
            dlgMeasurementTools dlg = new dlgMeasurementTools(m_prefs);
            dlg.OnValueChanged += Dlg_OnValueChanged;
            dlg.FormClosed += Dlg_FormClosed;
            dlg.Show();
        }
        /// <summary>
        /// Ends the session by clearing the assistant bitmap to transparent and pushing the empty
        /// layer to the canvas. The models stay in memory until the next session replaces them.
        /// </summary>
        private void Dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_MeasureActive = false;
            Graphics g = Graphics.FromImage(m_bmpPhotoAssistant);
            g.Clear(Color.Transparent);
            g.Dispose();
            this.m_WPFCanvas.UpdateGDIBitmap(m_bmpPhotoAssistant);
            this.m_WPFCanvas.MakeBitmap();
        }
        /// <summary>
        /// Applies one value from the tool dialog to the models or view settings and redraws.
        /// Percentage values arrive as 0–100 and are divided by 100.
        /// </summary>
        private void Dlg_OnValueChanged(dlgMeasurementTools.Values valueId, double value)
        {
            switch (valueId)
            {
                case dlgMeasurementTools.Values.WaterLevel:
                    // For example, a water level of 20 becomes 0.2.
                    m_3DPipe.WaterLevelPC = (float)value / 100;
                    break;
                case dlgMeasurementTools.Values.LateralDiameter:
                    m_3DLateral.LateralDiameterPC = (float)value / 100;
                    break;
                case dlgMeasurementTools.Values.JointDistance:
                    m_3DJoint.OffsetZ_PC = (float)value / 100;
                    break;
                case dlgMeasurementTools.Values.LateralAngle:
                    m_3DLateral.AngleDeg = (float)value;
                    break;
                case dlgMeasurementTools.Values.BendAngle:
                    m_3DJoint.AngleDeg = (float)value;
                    // The bend angle is shared by the joint and bend models, and each model runs
                    // Init again after its angle changes.
                    m_3DJoint.Init();
                    m_3DBend.AngleDeg = (float)value;
                    m_3DBend.Init();
                    break;
                case dlgMeasurementTools.Values.CameraHeight:
                    m_3DPipe.CameraHeightPC = (float)value / 100;
                    m_3DLateral.CameraHeightPC = (float)value / 100;
                    m_3DJoint.CameraHeightPC = (float)value / 100;
                    m_3DBend.CameraHeightPC = (float)value / 100;
                    break;
                case dlgMeasurementTools.Values.CrossSectionDistance:
                    m_3DPipe.CrossSectDistPC = (float)value / 100;
                    break;
                case dlgMeasurementTools.Values.Hour:
                    // Clock hours become a model angle: 3 o'clock gives 0°, 6 o'clock gives -90°
                    // and 12 o'clock gives -270°.
                    m_3DLateral.ClockAngleDeg = (float)-((value - 3.0) / 12 * 360);
                    m_3DBend.ClockAngleDeg = (float)-((value - 3.0) / 12 * 360);
                    m_3DJoint.ClockAngleDeg = (float)-((value - 3.0) / 12 * 360);
                    break;
                case dlgMeasurementTools.Values.StyleNone:
                    m_MeasurementViewStyle = modMisc.enmViewStyle.None;
                    break;
                case dlgMeasurementTools.Values.StyleMinimal:
                    m_MeasurementViewStyle = modMisc.enmViewStyle.Minimal;
                    break;
                case dlgMeasurementTools.Values.StyleMaximal:
                    m_MeasurementViewStyle = modMisc.enmViewStyle.Maximal;
                    break;
                case dlgMeasurementTools.Values.TypePipe:
                    m_viewType = modMisc.enmViewType.Pipe;
                    break;
                case dlgMeasurementTools.Values.TypeLateral:
                    m_viewType = modMisc.enmViewType.Lateral;
                    break;
                case dlgMeasurementTools.Values.TypeBend:
                    m_viewType = modMisc.enmViewType.Bend;
                    break;
                case dlgMeasurementTools.Values.TypeJoint:
                    m_viewType = modMisc.enmViewType.Joint;
                    break;
                case dlgMeasurementTools.Values.OffsetHor:
                    m_OffsetX = value;
                    m_WPFCanvas.GDIBitmapOffsetHor(m_OffsetX + m_ScaleOffsetX);
                    m_WPFCanvas.MakeBitmap();
                    // An offset change only shifts the existing bitmap and returns without
                    // re-rendering the models.
                    return;
                case dlgMeasurementTools.Values.OffsetVert:
                    m_OffsetY = value;
                    m_WPFCanvas.GDIBitmapOffsetVert(m_OffsetY + m_ScaleOffsetY);
                    m_WPFCanvas.MakeBitmap();
                    return;
                case dlgMeasurementTools.Values.Scale:
                    m_MeasurementScale = (float)value;
                    break;
                case dlgMeasurementTools.Values.ModeMeasureWaterlevel:
                    // Each mode change clears the measured points and sets the cross-section
                    // distance and water level that the mode starts from.
                    m_MeasureMode = modMisc.enmMeasureMode.MeasureWaterlevel;
                    m_3DPipe.HitPointList.Clear();
                    m_3DPipe.CrossSectDistPC = 0.0f;
                    m_3DPipe.WaterLevelPC = 0.1f;
                    break;
                case dlgMeasurementTools.Values.ModeMeasureCrossSection:
                    m_MeasureMode = modMisc.enmMeasureMode.MeasureCrossSection;
                    m_3DPipe.HitPointList.Clear();
                    m_3DPipe.CrossSectDistPC = 0.05f;
                    m_3DPipe.WaterLevelPC = 0.0f;
                    break;
                case dlgMeasurementTools.Values.ModeMeasurePipeSurface:
                    m_MeasureMode = modMisc.enmMeasureMode.MeasurePipeSurface;
                    m_3DPipe.HitPointList.Clear();
                    m_3DPipe.CrossSectDistPC = 0.0f;
                    m_3DPipe.WaterLevelPC = 0.0f;
                    break;
                case dlgMeasurementTools.Values.ModeMeasureCrackLength:
                    m_MeasureMode = modMisc.enmMeasureMode.MeasureCrackLength;
                    m_3DPipe.HitPointList.Clear();
                    m_3DPipe.CrossSectDistPC = 0.0f;
                    m_3DPipe.WaterLevelPC = 0.0f;
                    break;
                case dlgMeasurementTools.Values.ModeMeasureDeformation:
                    m_MeasureMode = modMisc.enmMeasureMode.MeasureDeformation;
                    m_3DPipe.DeformHitPointList();
                    m_3DPipe.CrossSectDistPC = 0.15f;   // define deformation view
                    m_3DPipe.WaterLevelPC = 0.0f;
                    break;
                case dlgMeasurementTools.Values.CalibrateCrackLength:
                    m_3DPipe.CalibrateLaser(1);
                    m_3DPipe.HitPointList.Clear(); // remove crack length measuring points
                    m_3DPipe.HitPointNearest = -1;
                    break;
                case dlgMeasurementTools.Values.ClearPoints:
                    m_3DPipe.HitPointList.Clear();
                    break;
                case dlgMeasurementTools.Values.Downstream:
                    m_ViewDownstream = true;
                    break;
                case dlgMeasurementTools.Values.Upstream:
                    m_ViewDownstream = false;
                    break;
                case dlgMeasurementTools.Values.ConfigChanged:
                    // Saves the edited preferences and applies the new diameter to the pipe model.
                    this.SavePhotoAssistantPrefs(m_prefs);
                    m_3DPipe.DiameterMM = (float)m_prefs.pipeDiameterMM;
                    m_3DPipe.DiameterM = (float)m_prefs.pipeDiameterMM / 1000;
                    break;
                case dlgMeasurementTools.Values.BackOpacity:
                    m_BackImageOpacity = (int)value;
                    break;
            }
            // Every other change re-renders. The ID is passed on, so only Scale recomputes the
            // centering offsets.
            this.RedrawPhotoAssistantImage(valueId);
        }
        /// <summary>
        /// Maps the cursor into assistant-bitmap coordinates by undoing the display transform in
        /// reverse order: first the drag and centering offsets, then the zoom (times the aspect
        /// stretch for x), then the pillarbox of the square. For example, x = 400 with offsets 0
        /// and 31, zoom 1, stretch 0.9 and a 720 × 576 bitmap gives 369, then 410, then 410 - 72 =
        /// 338.
        /// </summary>
        private void GetMousePosForPhotoAssistant(IntPtr hwnd)
        {
            this.GetMousePosForOSD(hwnd);
            m_PhotoAssistantMousePos = m_VideoMousePosVideo;
            m_PhotoAssistantMousePos.X -= (int)(m_OffsetX + m_ScaleOffsetX);
            m_PhotoAssistantMousePos.Y -= (int)(m_OffsetY + m_ScaleOffsetY);
            m_PhotoAssistantMousePos.X = (int)(m_PhotoAssistantMousePos.X / (m_MeasurementScale * this.m_scaleAspectRatio));
            m_PhotoAssistantMousePos.Y = (int)(m_PhotoAssistantMousePos.Y / (m_MeasurementScale));
            m_PhotoAssistantMousePos.X -= (m_bmpPhotoAssistant.Width - m_bmpPhotoAssistant.Height) / 2;
        }
        /// <summary>
        /// True while the measurement dialog is open; every mouse handler checks it first.
        /// </summary>
        bool m_MeasureActive;
        /// <summary>
        /// Starts at -9999 so the first deformation hover always redraws.
        /// </summary>
        int m_3DPipeHitPointLast = -9999;
        /// <summary>
        /// Renders the selected model into the assistant bitmap over a blue background whose alpha
        /// is the chosen opacity. It then scales the result by the zoom and aspect stretch and
        /// hands the scaled copy to the canvas.
        /// </summary>
        private void RedrawPhotoAssistantImage(dlgMeasurementTools.Values valueId)
        {
            Graphics g = Graphics.FromImage(m_bmpPhotoAssistant);
            // An opacity of 0 gives a fully transparent background, so only the model lines cover
            // the video.
            Color color = Color.FromArgb(m_BackImageOpacity, Color.Blue);
            g.Clear(color);
            switch (m_viewType)
            {
                case modMisc.enmViewType.Pipe:
                    m_3DPipe.Render(g, m_MeasurementViewStyle, m_prefs, m_MeasureMode);
                    break;
                case modMisc.enmViewType.Lateral:
                    m_3DLateral.Render(g, m_MeasurementViewStyle, m_prefs);
                    break;
                case modMisc.enmViewType.Joint:
                    m_3DJoint.Render(g, m_ViewDownstream, m_MeasurementViewStyle, m_prefs);
                    break;
                case modMisc.enmViewType.Bend:
                    m_3DBend.Render(g, m_ViewDownstream, m_MeasurementViewStyle, m_prefs);
                    break;
            }
            g.Dispose();
            // For example, 720 × 576 at zoom 1.2 with stretch 0.9 gives 777 × 691.
            Bitmap bmpScaled = ResizeImage(m_bmpPhotoAssistant, (int)(m_bmpPhotoAssistant.Width * m_MeasurementScale * this.m_scaleAspectRatio), (int)(m_bmpPhotoAssistant.Height * m_MeasurementScale));
            if (valueId == dlgMeasurementTools.Values.Scale)
            {
                // Keeps the scaled image centered: with the sizes above, (720 - 777) / 2 = -28 and
                // (576 - 691) / 2 = -57, so a zoom larger than 1 moves the image up and left.
                m_ScaleOffsetX = (m_bmpPhotoAssistant.Width - bmpScaled.Width) / 2;
                m_ScaleOffsetY = (m_bmpPhotoAssistant.Height - bmpScaled.Height) / 2;
                m_WPFCanvas.GDIBitmapOffsetHor(m_OffsetX + m_ScaleOffsetX);
                m_WPFCanvas.GDIBitmapOffsetVert(m_OffsetY + m_ScaleOffsetY);
            }
            this.m_WPFCanvas.UpdateGDIBitmap(bmpScaled);
            this.m_WPFCanvas.MakeBitmap();
        }
        /// <summary>
        /// Draws an image into a new bitmap of the requested size, keeping the source resolution.
        /// </summary>
        private Bitmap ResizeImage(Image image, int width, int height)
        {
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy writes the source alpha as is instead of blending it onto the empty
                // destination, so transparent areas stay transparent.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                // Nearest-neighbour sampling avoids half-transparent edge pixels when the overlay
                // cannot show semi-transparency; otherwise the default interpolation is used.
                if (this.m_NoSemiTransparency == true)
                    graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

                using (var wrapMode = new ImageAttributes())
                {
                    // Mirroring the edges when sampling outside the source keeps the borders of
                    // the scaled image from fading into transparency.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }
            return destImage;
        }
        /// <summary>
        /// Loads the measurement preferences. The defaults are 300 mm diameter, metric units and a
        /// 50° vertical field of view, and each color is replaced only when the configuration holds
        /// a value. The horizontal stretch for the measurement image is also derived here.
        /// </summary>
        private void LoadPhotoAssistantPrefs(clsPrefs prefs)
        {
            clsConfiguration cfg = new clsConfiguration("SoftwareOSDMeasurement");

            prefs.pipeDiameterMM = cfg.GetInt("Preferences", "pipeDiameterMM", 300);
            // Any unit text other than "m" is read as British units.
            prefs.unit = (cfg.GetString("Preferences", "MeasureUnit", "m") == "m") ? clsUC.enmMeasureUnit.Metric : clsUC.enmMeasureUnit.British;
            prefs.fovYDEG = cfg.GetFloat("Preferences", "fovYDEG", 50);
            prefs.fovYDistMM = cfg.GetFloat("Preferences", "fovYDistMM", 322);
            prefs.fovYHeightMM = cfg.GetFloat("Preferences", "fovYHeightMM", 300);
            if (!cfg.IsMissingOrEmpty("Preferences", "colBackground")) prefs.colBackground = Color.FromArgb(cfg.GetInt("Preferences", "colBackground", 0));
            if (!cfg.IsMissingOrEmpty("Preferences", "colMeasures")) prefs.colMeasures = Color.FromArgb(cfg.GetInt("Preferences", "colMeasures", 0));
            if (!cfg.IsMissingOrEmpty("Preferences", "colCylinder1")) prefs.colCylinder1 = Color.FromArgb(cfg.GetInt("Preferences", "colCylinder1", 0));
            if (!cfg.IsMissingOrEmpty("Preferences", "colCylinder2")) prefs.colCylinder2 = Color.FromArgb(cfg.GetInt("Preferences", "colCylinder2", 0));
            if (!cfg.IsMissingOrEmpty("Preferences", "colHour")) prefs.colHour = Color.FromArgb(cfg.GetInt("Preferences", "colHour", 0));
            if (!cfg.IsMissingOrEmpty("Preferences", "colCamHeight")) prefs.colCamHeight = Color.FromArgb(cfg.GetInt("Preferences", "colCamHeight", 0));
            m_LaserDistance = cfg.GetFloat("General", "LaserDistance", 50);
            double ar = m_vcr.AspectRatio;
            double arVideo = (double)m_vcr.ImageWidth / (double)m_vcr.ImageHeight;
            double diff = m_vcr.DisplayAspectRatio / arVideo;
            // The stretch is the video pixel ratio divided by the display ratio. For example, 720
            // × 576 video gives 1.25, and on a 4:3 display 1.333 / 1.25 = 1.0667, so the stretch
            // becomes 0.9375.
            m_scaleAspectRatio = 1 / diff;
            var kk = cfg.GetDouble("General", "VideoAspectRatio", -1);
            // A positive configured ratio replaces the derived stretch, for example 1.25 gives
            // 0.8. The default of -1 leaves the derived value in place.
            if (kk > 0)
                m_scaleAspectRatio = 1 / kk;
        }
        /// <summary>
        /// Writes back the preferences that LoadPhotoAssistantPrefs reads, colors as ARGB integers.
        /// </summary>
        private void SavePhotoAssistantPrefs(clsPrefs prefs)
        {
            clsConfiguration cfg = new clsConfiguration("SoftwareOSDMeasurement");

            cfg.Set("Preferences", "pipeDiameterMM", prefs.pipeDiameterMM);
            // Units are stored as "m" or "ft"; the loader turns anything but "m" into British, so
            // both values round-trip.
            cfg.Set("Preferences", "MeasureUnit", (prefs.unit == clsUC.enmMeasureUnit.Metric) ? "m" : "ft");
            cfg.Set("Preferences", "fovYDEG", prefs.fovYDEG);
            cfg.Set("Preferences", "fovYDistMM", prefs.fovYDistMM);
            cfg.Set("Preferences", "fovYHeightMM", prefs.fovYHeightMM);
            cfg.Set("Preferences", "colBackground", prefs.colBackground.ToArgb());
            cfg.Set("Preferences", "colMeasures", prefs.colMeasures.ToArgb());
            cfg.Set("Preferences", "colCylinder1", prefs.colCylinder1.ToArgb());
            cfg.Set("Preferences", "colCylinder2", prefs.colCylinder2.ToArgb());
            cfg.Set("Preferences", "colHour", prefs.colHour.ToArgb());
            cfg.Set("Preferences", "colCamHeight", prefs.colCamHeight.ToArgb());
            cfg.Set("General", "LaserDistance", m_LaserDistance);
        }

        //////////////////////////////////////
        // OSD methods
        //////////////////////////////////////
        private ReturnCodes Test()
        {

            return ReturnCodes.OSRC_OSD_Success;

        }

        /// <summary>
        /// Redraws everything on the overlay with grabber auto-update switched off for the whole
        /// batch. Outside WPF mode, the flagged GDI graphics are drawn first; then each text object
        /// redraws itself if it is visible, the manual objects are refreshed, and auto-update is
        /// switched back on.
        /// </summary>
        private void UpdateAllObjects()
        {
            if (m_vcr != null)
                m_vcr.ovlAutoUpdate = false;
            if (m_vcr != null && m_EnableWPFObjects == false)
            {
                if (m_bStatePanGraphic)
                    m_vcr.GDIObjectDraw(goViewDirection);
                if (m_bStateArrow1)
                    m_vcr.GDIObjectDraw(goArrow1);
                if (m_bStateArrow2)
                    m_vcr.GDIObjectDraw(goArrow2);
                if (m_bStateArrow3)
                    m_vcr.GDIObjectDraw(goArrow3);
                if (m_bStateArrow4)
                    m_vcr.GDIObjectDraw(goArrow4);
                if (m_bStateCrosshair)
                    m_vcr.GDIObjectDraw(goCrosshair);
                if (m_bStateLogo)
                    m_vcr.GDIObjectDraw(goLogo);
            }
            for (int i = 0; i < AllObjects.Length; i++)
            {
                AllObjects[i].Update();
            }
            m_ValvaRiaCOMM.UpdateManualOSDObjects(true);
            if (m_vcr != null)
                m_vcr.ovlAutoUpdate = true;
        }

        /// <summary>
        /// Run when the grabber signals a user event. It resizes the canvas to the current image,
        /// reapplies the default text colors and intensity, has the objects reinitialized and
        /// redraws them all.
        /// </summary>
        private void AfterVcrInit()
        {

            if (m_WPFCanvas != null)
                m_WPFCanvas.CanvasSize = m_vcr.ImageSize;
            m_vcr.ovlSetDefaultColor(TranslateColor(m_txColor), TranslateColor(m_bkColor));
            m_vcr.ovlTextBackIntensity = m_bkIntensity;
            m_ValvaRiaCOMM.ReinitOSDObjects();
            this.UpdateAllObjects();
        }

        /// <summary>
        /// Polls every displayed value and rewrites only the objects whose value differs from the
        /// one last shown. It skips the pass, and clears the connection flag, while the grabber's
        /// overlay is closed. Exceptions are logged so one failed pass does not stop later ones.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                if(m_vcr != null)
                {
                    if (m_VTGLoggingBK1)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mi_BackgroundTask, clsCore.enmClassTypes.CanStream, CLASS_NAME, "BackgroundTask", "");
                    }

                    m_vcrState = m_vcr.State;
                    // A closed overlay is detected before auto-update is switched off, so the
                    // early return leaves the grabber's setting unchanged.
                    if ((m_vcrState & enmGrabberStates.mi_StateOverlayOpen) != enmGrabberStates.mi_StateOverlayOpen)
                    {
                        m_ConnectionFlag = false;
                        return;
                    }
                    else
                        m_ConnectionFlag = true;

                    m_vcr.ovlAutoUpdate = false;
                    bool IsValid;

                    // Distance, entfernung in m ändert sich - Formatierung
                    double value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_MainDistance, out IsValid);
                    if (m_LastDistMain != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        // Right-aligned in six characters with two decimals, followed by the unit,
                        // for example 12.3 becomes " 12.30m".
                        _m_BackgroundTask_sb.AppendFormat("{0,6:0.00}", value);
                        if(m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet)
                            _m_BackgroundTask_sb.Append("ft");
                        else
                            _m_BackgroundTask_sb.Append("m");
                        ooDistMain.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastDistMain = value;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_SatelliteDistance, out IsValid);
                    if (m_LastDistSat != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        _m_BackgroundTask_sb.AppendFormat("{0,6:0.00}", value);
                        if (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet)
                            _m_BackgroundTask_sb.Append("ft");
                        else
                            _m_BackgroundTask_sb.Append("m");
                        ooDistSat.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastDistSat = value;
                    }

                    // Whole seconds of the tick count. For example, 12345 and 12999 both give 12,
                    // so the clock is read at most once per tick second, and the text changes only
                    // when the wall-clock second changes.
                    int now = TickCount / 1000;
                    if (iLastTimeTick != now)
                    {
                        DateTime dt = DateTime.Now;
                        if (iLastTimeSecond != dt.Second)
                        {
                            _m_BackgroundTask_sb.Length = 0;
                            if (m_TimeHasSeconds)
                                ooTime.sValue = _m_BackgroundTask_sb.AppendFormat("{0:HH:mm:ss}", dt).ToString();
                            else
                                ooTime.sValue = _m_BackgroundTask_sb.AppendFormat("{0:HH:mm}",dt).ToString();
                            iLastTimeSecond = dt.Second;
                        }
                        iLastTimeTick = now;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_VCR, out IsValid);
                    if (m_LastVCRCounter != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        // Counter seconds shown as hh:mm:ss, for example 3725 becomes "01:02:05".
                        // The hh part shows hours without whole days, so 25 hours shows as
                        // "01:00:00".
                        ooVCRTime.sValue = _m_BackgroundTask_sb.Append(TimeSpan.FromSeconds(value).ToString("hh\\:mm\\:ss")).ToString();
                        m_LastVCRCounter = value;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_JointCounter, out IsValid);
                    if (m_LastJointCounter != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        _m_BackgroundTask_sb.Append("J");
                        _m_BackgroundTask_sb.Append(((int)value).ToString());
                        // A fraction above 0.2 shows the next joint as well: 5.3 gives "J5~J6",
                        // while 5.1 gives "J5".
                        if (value - Math.Truncate(value) > 0.2)
                        {
                            _m_BackgroundTask_sb.Append("~J");
                            _m_BackgroundTask_sb.Append(((int)(value + 1)).ToString());
                        }
                        ooJointCounter.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastJointCounter = value;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_InclinationLeft, out IsValid);
                    if (m_LastInclinationL != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        // Right-aligned in five characters with one decimal, for example 1.5
                        // becomes "  1.5%".
                        _m_BackgroundTask_sb.AppendFormat("{0,5:0.0}", value);
                        _m_BackgroundTask_sb.Append("%");
                        ooInclinationL.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastInclinationL = value;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_InclinationLeftOffset, out IsValid);
                    if (m_LastInclinationLOffset != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        _m_BackgroundTask_sb.AppendFormat("{0,5:0.0}", value);
                        _m_BackgroundTask_sb.Append("%");
                        ooInclinationLOffset.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastInclinationLOffset = value;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_InclinationLeftWithOffset, out IsValid);
                    if (m_LastInclinationLWithOffset != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        _m_BackgroundTask_sb.AppendFormat("{0,5:0.0}", value);
                        _m_BackgroundTask_sb.Append("%");
                        ooInclinationLWithOffset.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastInclinationLWithOffset = value;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_InclinationTop, out IsValid);
                    if (m_LastInclinationT != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        _m_BackgroundTask_sb.AppendFormat("{0,5:0.0}", value);
                        _m_BackgroundTask_sb.Append("%");
                        ooInclinationT.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastInclinationT = value;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_Pan, out IsValid);
                    if (m_LastPanPos != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        _m_BackgroundTask_sb.Append("P:");
                        // Rounded to whole degrees in four characters, for example 45 becomes "P:
                        // 45°".
                        _m_BackgroundTask_sb.AppendFormat("{0,4:0}", value);
                        _m_BackgroundTask_sb.Append("°");
                        ooPanPos.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastPanPos = value;
                        // A change to any of the three angles marks the view-direction graphic for
                        // redraw.
                        this.m_PanOrTiltChanged = true;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_Tilt, out IsValid);
                    if (m_LastTiltPos != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        _m_BackgroundTask_sb.Append("T:");
                        _m_BackgroundTask_sb.AppendFormat("{0,4:0}", value);
                        _m_BackgroundTask_sb.Append("°");
                        ooTiltPos.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastTiltPos = value;
                        this.m_PanOrTiltChanged = true;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_PipeRotation, out IsValid);
                    if (m_LastRotatePos != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        _m_BackgroundTask_sb.Append("R:");
                        _m_BackgroundTask_sb.AppendFormat("{0,4:0}", value);
                        _m_BackgroundTask_sb.Append("°");
                        ooRotatePos.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastRotatePos = value;
                        this.m_PanOrTiltChanged = true;
                    }
                    // graphische Darstellung fuer PanTilt
                    if(m_PanOrTiltChanged && m_bStatePanGraphic && m_EnableWPFObjects == false)
                    {
                        UpdatePanTiltGraphics();
                        m_PanOrTiltChanged = false;
                    }

                    // The current speed is only cached here and flagged for the gauges; the timer
                    // draws them.
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_MainDistanceCurrentSpeed, out IsValid);
                    if (m_LastMainDistSpeed != value)
                    {
                        m_LastMainDistSpeed = value;
                        this.m_MainDistSpeedChanged = true;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_PhotoCounter, out IsValid);
                    if (m_LastPhotoCounter != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        // For example, 7 becomes " 7".
                        _m_BackgroundTask_sb.AppendFormat("{0,2:0}", value);
                        ooPhotoCounter.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastPhotoCounter = value;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_Temperature, out IsValid);
                    if (m_LastTemperature != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        // For example, 21.5 becomes "21.5°C".
                        _m_BackgroundTask_sb.AppendFormat("{0,4:0.0}°C", value);
                        ooTemperature.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastTemperature = value;
                    }
                    value = m_ValvaRiaCOMM.GetValue(Values.mi_Value_MainDistanceCurrentSpeed, out IsValid);
                    if(m_LastDistCurrentSpeed != value)
                    {
                        _m_BackgroundTask_sb.Length = 0;
                        // For example, 1.2 becomes "  1.2m\min", with a literal backslash in the
                        // unit.
                        _m_BackgroundTask_sb.AppendFormat("{0,5:0.0}", value);
                        if (m_AppDistanceUnit == ValvaRiaCOMM.DistanceUnits.feet)
                           _m_BackgroundTask_sb.Append("ft\\min");
                        else
                           _m_BackgroundTask_sb.Append("m\\min");
                        ooSpeedCurrentDist.sValue = _m_BackgroundTask_sb.ToString();
                        m_LastDistCurrentSpeed = value;
                    }
                    // Switched back on only after all objects have been written.
                    m_vcr.ovlAutoUpdate = true;
                }
                
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CanStream, CLASS_NAME, "BackgrundTask", "Updating OSD objects", ex);
            }
        }
        /// <summary>
        /// Runs on the UI thread every 200 ms in WPF mode and consumes the change flags set by the
        /// background pass: it updates the view direction, and in extended mode both speed gauges,
        /// then re-renders the canvas once.
        /// </summary>
        private void BackgroundTimer_Tick(object sender, EventArgs e)
        {
            if(m_PanOrTiltChanged)
            {
                m_PanOrTiltChanged = false;
                this.UpdatePanTiltGraphicsWPF();
            }
            if(m_EnableExtendedWPFObjects && m_MainDistSpeedChanged)
            {
                m_MainDistSpeedChanged = false;
                // The gauge index is the speed times ten, truncated, for example 2.35 gives 23.
                goWPFGauge.SetProperty(OSDProp.mi_Property_ObjectSubIndex, (int)(m_LastMainDistSpeed * 10), null);
                if (goWPFGDISpeed != null)
                {
                    // The GDI gauge is redrawn into its existing bitmap, which is then passed to
                    // the canvas as a redraw.
                    goWPFGDISpeed_gauge.Value = (float)m_LastMainDistSpeed;
                    Graphics g = Graphics.FromImage(goWPFGDISpeed_bmp);
                    goWPFGDISpeed_gauge.DrawGDIImage(g);
                    g.Dispose();
                    goWPFGDISpeed.SetProperty(OSDProp.mi_Property_GDIBitmapRedraw, 0, goWPFGDISpeed_bmp);
                }
                
                m_WPFCanvas.MakeBitmap();
            }
        }
        /// <summary>
        /// Computes the GDI view-direction graphic from the cached angles. Each angle gets the
        /// configured direction and offset first; the movement mode then decides which angle
        /// becomes the horizontal value, the vertical value and the third value, together with a
        /// horizontal-tilt flag. Unknown modes draw nothing.
        /// </summary>
        private void UpdatePanTiltGraphics()
        {
            double x, y, r;
            // 0 means the movement parameters were never queried. Afterwards the direction is
            // either 1 or -1, so the query runs only once.
            if (m_PanTiltDirection == 0)
            {
                m_PanTiltRotateMode = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryPanTiltAvailability, 0);
                // A non-negative answer keeps the direction (1); a negative one inverts it (-1).
                m_PanTiltDirection = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryPanTiltInvert, 0) >= 0 ? 1 : -1;
                m_RotateDirection = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryRotateInvert, 0) >= 0 ? 1 : -1;
                m_PanTiltOffset = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryPanTiltOffset, 0);
                m_RotateOffset = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryRotateOffset, 0);
            }
            bool HorizontalTilt;
            // Pan and tilt share one direction and offset. For example, a raw 20 with direction -1
            // and offset 90 gives 70.
            double Pan = m_LastPanPos * m_PanTiltDirection + m_PanTiltOffset;
            double Tilt = m_LastTiltPos * m_PanTiltDirection + m_PanTiltOffset;
            double Rotate = m_LastRotatePos * m_RotateDirection + m_RotateOffset;

            switch (m_PanTiltRotateMode)
            {
                case (int)enmMovementModes.mi_PanTilt:
                    {
                        HorizontalTilt = m_HorizontalTilt;
                        if (m_HorizontalTilt == true)
                        {
                            // A negative pan adds 180 to the tilt-based value before the +90
                            // shift. For example, with pan 30 and tilt -10 the values are x = 80,
                            // y = -10, r = 30.
                            if (Pan >= 0)
                                x = Tilt;
                            else
                                x = 180 + Tilt;
                            x = x+90;
                            y = Tilt;
                            r = Pan;
                        }
                        else
                        {
                            // For example, with pan 30 and tilt -10 in vertical mode the tilt is
                            // negative, so x = 180 + 30 = 210, y = 30 and r = -10.
                            if (Tilt >= 0)
                                x = Pan;
                            else
                                x = 180 + Pan;
                            y = Pan;
                            r = Tilt;
                        }
                        break;
                    }
                case (int)enmMovementModes.mi_PanRotate:
                    {
                        HorizontalTilt = true;
                        if (Pan >= 0)
                            x = Rotate;
                        else
                            x = 180 + Rotate;                        
                        x = x + 90;
                        y = Rotate;
                        r = Pan;
                        break;
                    }
                case (int)enmMovementModes.mi_TiltRotate:
                    {
                        HorizontalTilt = false;
                        if (Tilt >= 0)
                            x = Rotate;
                        else
                            x = 180 + Rotate;
                        y = Rotate;
                        r = Tilt;
                        break;
                    }
                default:
                    {
                        HorizontalTilt = true;
                        return;
                    }
            }
            // Value slots of the view-direction object: 4 holds the horizontal-tilt flag, and 1, 2
            // and 3 hold the two axis values and the third value.
            m_vcr.GDIObjectSetValue(goViewDirection, 4, (float)(HorizontalTilt ? 1 : 0));
            m_vcr.GDIObjectSetValue(goViewDirection, 1, (float)x);
            m_vcr.GDIObjectSetValue(goViewDirection, 2, (float)y);
            m_vcr.GDIObjectSetValue(goViewDirection, 3, (float)r);

        }
        /// <summary>
        /// WPF version of the view-direction update. The one-time parameter query also passes the
        /// parameters to m_PaTiRo and selects the canvas object's style: 1 for horizontal tilt and
        /// pan/rotate, 2 for vertical tilt and tilt/rotate. After that, each call only sets the two
        /// axis values and re-renders.
        /// </summary>
        private void UpdatePanTiltGraphicsWPF()
        {
            double x, y;
            if (m_PanTiltDirection == 0)
            {
                m_PanTiltRotateMode = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryPanTiltAvailability, 0);
                m_PanTiltDirection = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryPanTiltInvert, 0) >= 0 ? 1 : -1;
                m_RotateDirection = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryRotateInvert, 0) >= 0 ? 1 : -1;
                m_PanTiltOffset = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryPanTiltOffset, 0);
                m_RotateOffset = m_ValvaRiaCOMM.QueryFeature(Functions.mi_Function_QueryRotateOffset, 0);
                m_PaTiRo.SetParameters(m_PanTiltRotateMode, m_PanTiltDirection, m_RotateDirection, m_PanTiltOffset, m_RotateOffset);
                switch (m_PanTiltRotateMode)
                {
                    case (int)enmMovementModes.mi_PanTilt:
                        m_WPFCanvas.SetProperty(OSDProp.mi_Property_SpecialType, m_HorizontalTilt ? 1 : 2, null, goWPFViewDirection);
                        break;
                    case (int)enmMovementModes.mi_PanRotate:
                        m_WPFCanvas.SetProperty(OSDProp.mi_Property_SpecialType, 1, null, goWPFViewDirection);
                        break;
                    case (int)enmMovementModes.mi_TiltRotate:
                        m_WPFCanvas.SetProperty(OSDProp.mi_Property_SpecialType, 2, null, goWPFViewDirection);
                        break;
                }
            }
            double Pan = m_LastPanPos * m_PanTiltDirection + m_PanTiltOffset;
            double Tilt = m_LastTiltPos * m_PanTiltDirection + m_PanTiltOffset;
            double Rotate = m_LastRotatePos * m_RotateDirection + m_RotateOffset;

            switch (m_PanTiltRotateMode)
            {
                case (int)enmMovementModes.mi_PanTilt:
                    // For example, in horizontal mode with pan 30 and tilt -10, x = -10 and y =
                    // 30; in vertical mode the two are swapped.
                    if (m_HorizontalTilt == true)
                    {
                        x = Tilt;
                        y = Pan;
                    }
                    else
                    {
                        x = Pan;
                        y = Tilt;
                    }
                    break;
                case (int)enmMovementModes.mi_PanRotate:
                    x = Rotate;
                    y = Pan;                    
                    break;
                case (int)enmMovementModes.mi_TiltRotate:
                    x = Rotate;
                    y = Tilt;                    
                    break;
                default:
                    return;
            }
            // The canvas takes whole degrees, so fractions are truncated, for example 45.7 becomes
            // 45.
            m_WPFCanvas.SetProperty(OSDProp.mi_Property_ViewDirectionX, (int)x, null, goWPFViewDirection);
            m_WPFCanvas.SetProperty(OSDProp.mi_Property_ViewDirectionY, (int)y, null, goWPFViewDirection);
            m_WPFCanvas.MakeBitmap();
        }

        /// <summary>
        /// Hands each rendered canvas bitmap to the grabber through the overlay method of one of
        /// four grabber types it recognizes. Any other grabber only logs a warning on each render,
        /// and exceptions are logged and swallowed.
        /// </summary>
        private void WPFCanvas_OnGDIImageCreated(object sender, Bitmap bmp)
        {
            try
            {
                if (m_vcr.GrabberObject is clsElecardWDM elecard)
                    elecard.SetOverlayImage(bmp);
                else if (m_vcr.GrabberObject is clsIC3WDM ic3)
                    ic3.SetOverlayGraphic(bmp);
                else if (m_vcr.GrabberObject is clsVitecVM4 vitec)
                    vitec.SetOverlayImage(bmp);
                else if (m_vcr.GrabberObject is clsVitecVM4C9 vitecC9)
                    vitecC9.SetOverlayImage(bmp);
                else
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mi_Warning, clsCore.enmClassTypes.CanStream, CLASS_NAME, "WPFCanvas_OnGDIImageCreated", "Grabber does not support WPF.");
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CanStream, CLASS_NAME, "WPFCanvas_OnGDIImageCreated", "", ex);
            }
        }

        /// <summary>
        /// Current hide-all state, flipped by ObjectToggleHideAll.
        /// </summary>
        private bool m_ObjectsHidden;
        /// <summary>
        /// Receives the movement parameters from UpdatePanTiltGraphicsWPF.
        /// </summary>
        private PanTiltRotate m_PaTiRo = new PanTiltRotate();

        //////////////////////////////////////
        // text object on the OSD
        //////////////////////////////////////
        private class OSDObject
        {
            /// <summary>
            /// One text item on the OSD grid that draws, erases and moves itself through the
            /// server's raw write method. m_sAllText is always PreText + Value + PostText; its
            /// length decides how many spaces erase the item or pad it after it shrinks.
            /// </summary>
            private string m_sUniqueName;
            private Color m_ForeColor;
            private Color m_BackColor;
            private int m_XPos;
            private int m_YPos;
            private Device_SoftwareOSD m_oServer;
            /// <summary>
            /// m_bVisible means the item is currently drawn; m_bHidden marks an active hide-all,
            /// and m_bVisibleSaved holds the visibility to restore when hide-all ends.
            /// </summary>
            private bool m_bVisible;
            private bool m_bHidden;
            private bool m_bVisibleSaved;
            /// <summary>
            /// Each item has its own lock. C# locks are re-entrant, so setters that hold it can
            /// call Update.
            /// </summary>
            private object m_lock = new object();
            /// <summary>
            /// 255 is fully opaque.
            /// </summary>
            private int m_BackIntensity = 255;
            private string m_sPreText = "";
            private string m_sPostText = "";
            private string m_sValue = "";
            private string m_sAllText = "";

            /// <summary>
            /// The color setters call Update, but m_bVisible starts false, so nothing is drawn
            /// until visibility is switched on. BackColor runs before BackIntensity and is first
            /// built with the default alpha 255; the BackIntensity setter then applies the real
            /// alpha.
            /// </summary>
            public OSDObject(Device_SoftwareOSD oServer, string ObjectName, int XPos, int YPos, int iForeColor, int iBackColor, int iBackIntensity)
            {
                m_sUniqueName = ObjectName;
                m_oServer = oServer;
                m_XPos = XPos;
                m_YPos = YPos;
                ForeColor = iForeColor;
                BackColor = iBackColor;
                BackIntensity = iBackIntensity;
            }

            /// <summary>
            /// Redraws the item only when it is currently shown.
            /// </summary>
            public void Update()
            {
                lock (m_lock)
                {
                    if (m_bVisible)
                        DrawMe();
                }
            }

            /// <summary>
            /// Does nothing if the position is unchanged. Otherwise a shown item is erased at the
            /// old cells, moved, clamped and drawn again; a hidden item only gets its new
            /// coordinates.
            /// </summary>
            public void SetNewPos(int XPos, int YPos)
            {
                if (m_XPos != XPos || m_YPos != YPos)
                {
                    lock (m_lock)
                    {
                        bool wasVisible = m_bVisible;
                        if (wasVisible)
                            RemoveMe();
                        m_XPos = XPos;
                        m_YPos = YPos;
                        VerifyPosition();
                        if (wasVisible)
                            DrawMe();
                    }
                }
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
            /// Rightmost column at which the whole text still fits in 40 columns, for example 33
            /// for a 7-character text.
            /// </summary>
            public int MaxXPos
            {
                get { return 40 - m_sAllText.Length; }
            }

            public int ForeColor
            {
                set
                {
                    lock (m_lock)
                    {
                        m_ForeColor = m_oServer.TranslateColor(value);
                        Update();
                    }
                }
            }

            public int BackColor
            {
                set
                {
                    lock (m_lock)
                    {
                        // Index 16 stays fully transparent; any other color gets the current
                        // background alpha.
                        if (m_oServer.TranslateColor(value) == Color.Transparent)
                            m_BackColor = Color.Transparent;
                        else
                            m_BackColor = Color.FromArgb(m_BackIntensity, m_oServer.TranslateColor(value));
                        Update();
                    }
                }
            }

            public int BackIntensity
            {
                get { return m_BackIntensity; }
                set
                {
                    lock (m_lock)
                    {
                        m_BackIntensity = value;
                        // FromArgb(alpha, color) keeps the RGB and replaces only the alpha, so an
                        // intensity change does not alter the color.
                        if (m_BackColor != Color.Transparent)
                            m_BackColor = Color.FromArgb(m_BackIntensity, m_BackColor);
                        Update();
                    }
                }
            }

            public bool IsVisible
            {
                get
                {
                    // While hide-all is active, the getter reports the visibility that will be
                    // restored, not the current on-screen state.
                    if (!m_bHidden)
                        return m_bVisible;
                    return m_bVisibleSaved;
                }
                set
                {
                    lock (m_lock)
                    {
                        // During hide-all the new visibility is only stored; Hide(false) applies
                        // it.
                        if (m_bHidden)
                        {
                            m_bVisibleSaved = value;
                            return;
                        }
                        if (value && !m_bVisible)
                        {
                            DrawMe();
                            return;
                        }
                        if (!value && m_bVisible)
                            RemoveMe();
                    }
                }
            }

            /// <summary>
            /// Starts or ends hide-all. Starting remembers whether the item was shown and erases
            /// it; ending restores that visibility and redraws if it was shown. Repeating the same
            /// request changes nothing.
            /// </summary>
            public void Hide(bool h)
            {
                lock (m_lock)
                {
                    if (h)
                    {
                        if (!m_bHidden)
                        {
                            m_bHidden = true;
                            m_bVisibleSaved = m_bVisible;
                            if (m_bVisible)
                                RemoveMe();
                        }
                    }
                    else if (m_bHidden)
                    {
                        m_bHidden = false;
                        m_bVisible = m_bVisibleSaved;
                        if (m_bVisible)
                            DrawMe();
                    }
                }
            }

            /// <summary>
            /// Replaces the value and, if the item is shown, rewrites it at once. When the new text
            /// is shorter, the left-over cells are padded with spaces.
            /// </summary>
            public string sValue
            {
                get { return m_sValue; }
                set
                {
                    lock (m_lock)
                    {
                        m_sValue = value;
                        int oldLength = m_sAllText.Length;
                        m_sAllText = m_sPreText + m_sValue + m_sPostText;
                        if (m_bVisible)
                        {
                            // For example, going from "123.45m" (7 characters) to "9.50m" (5)
                            // writes the new text and then 2 spaces after it.
                            if (m_sAllText.Length < oldLength)
                                DrawMe(oldLength - m_sAllText.Length);
                            else
                                DrawMe();
                        }
                    }
                }
            }

            public string sPreText
            {
                get { return m_sPreText; }
                set
                {
                    lock (m_lock)
                    {
                        m_sPreText = value;
                        // A null prefix is stored as an empty string, so the concatenation below
                        // stays valid.
                        if (m_sPreText == null)
                            m_sPreText = "";
                        int oldLength = m_sAllText.Length;
                        m_sAllText = m_sPreText + m_sValue + m_sPostText;
                        // The length changed, so the position is clamped again before drawing.
                        VerifyPosition();
                        if (m_bVisible)
                        {
                            if (m_sAllText.Length < oldLength)
                                DrawMe(oldLength - m_sAllText.Length);
                            else
                                DrawMe();
                        }
                    }
                }
            }

            public string sPostText
            {
                get { return m_sPostText; }
                set
                {
                    lock (m_lock)
                    {
                        m_sPostText = value;
                        // A null suffix is stored as an empty string, as with the prefix.
                        if (m_sPostText == null)
                            m_sPostText = "";
                        int oldLength = m_sAllText.Length;
                        m_sAllText = m_sPreText + m_sValue + m_sPostText;
                        VerifyPosition();
                        if (m_bVisible)
                        {
                            if (m_sAllText.Length < oldLength)
                                DrawMe(oldLength - m_sAllText.Length);
                            else
                                DrawMe();
                        }
                    }
                }
            }

            public void SaveObject()
            {
            }

            /// <summary>
            /// Rebuilds the combined text and ends any hide-all state without drawing or restoring
            /// visibility.
            /// </summary>
            public void LoadObject()
            {
                m_sAllText = m_sPreText + m_sValue + m_sPostText;
                m_bHidden = false;
            }

            private void DrawMe()
            {
                // Writes the full text in the item's colors and marks it shown.
                m_oServer.WriteTextXYWithColorinternal(m_XPos, m_YPos, m_ForeColor, m_BackColor, m_sAllText, false);
                m_bVisible = true;
            }

            private void DrawMe(int AddSpaces)
            {
                m_oServer.WriteTextXYWithColorinternal(m_XPos, m_YPos, m_ForeColor, m_BackColor, m_sAllText, false);
                // Writes spaces on a transparent background right after the text to erase the
                // cells left over from a longer previous text.
                m_oServer.WriteTextXYWithColorinternal(m_XPos + m_sAllText.Length, m_YPos, Color.White, Color.Transparent, new string(' ', AddSpaces), false);
                m_bVisible = true;
            }

            private void RemoveMe()
            {
                // Erases the item by writing as many transparent spaces as its text has
                // characters.
                m_oServer.WriteTextXYWithColorinternal(m_XPos, m_YPos, Color.White, Color.Transparent, new string(' ', m_sAllText.Length), false);
                m_bVisible = false;
            }

            /// <summary>
            /// Keeps the position inside the range the item accepts: rows 0 to 998, and columns
            /// from 0 to 999 minus the text length. For example, a 10-character text at column 995
            /// moves to 989.
            /// </summary>
            private void VerifyPosition()
            {
                if (m_XPos < 0)
                    m_XPos = 0;
                if (m_YPos < 0)
                    m_YPos = 0;
                if (m_YPos >= 999)
                    m_YPos = 998;
                int length = m_sAllText.Length;
                if (m_XPos > 999 - length)
                    m_XPos = 999 - length;
            }
        }
    }
}
