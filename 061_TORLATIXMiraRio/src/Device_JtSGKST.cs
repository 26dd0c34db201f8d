/*
 * Drives a measuring and text-overlay unit through the native SGKST32.dll. Init_Instance finds the
 * DLL and its ini, writes the COM port into the ini, starts the library with SGKST_INIT and then
 * fetches version text through DEInit; Shutdown_Instance ends it with SGKST_EXIT. The framework's
 * Check, Execute, Get and Set overrides dispatch to private helpers, and each helper sends command
 * codes through SGKST_PROC. BackgroundTask_Instance polls distances, inclination, temperature,
 * pressure and two angles, each on its own period, caches them, keeps m_ConnectionFlag up to date
 * and draws or blanks the satellite distance itself. Every native call except SGKST_INIT runs
 * under m_locker, so foreground commands never interleave with a background pass.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    partial class Device_JtSGKST : DeviceBase
    {
        /// <summary>
        /// Command codes passed as the first argument of SGKST_PROC; the setters below use SET_ and
        /// AUTO_ codes, and the background poll and DEInit use GET_ codes.
        /// </summary>
        private const Int32 SG_SET_TEXT_XY = 0x04;
        private const Int32 SG_SET_ALLCOLOR = 0x0B;
        private const Int32 SG_SET_ABSPOS = 0x2E;
        private const Int32 SG_SET_SKI_ABSPOS = 0x33;
        private const Int32 SG_CLEARSCREEN = 0x1E;
        private const Int32 SG_AUTO_DATE = 0x0111;
        private const Int32 SG_AUTO_TIME = 0x0112;
        private const Int32 SG_AUTO_PATH = 0x0113;
        private const Int32 SG_DATE_AND_TIME = 0x0115;
        /// <summary>
        /// Read codes used by BackgroundTask_Instance; each returns its raw integer through the out
        /// parameter, and the task scales it (path lengths by 100, angles and inclination by 10).
        /// </summary>
        private const Int32 SG_GET_PATHLEN = 0x26;
        private const Int32 SG_GET_PRESSURE = 0x27;
        private const Int32 SG_GET_SWINGPNT = 0x28;
        private const Int32 SG_GET_VIEWDIRECTION = 0x29;
        private const Int32 SG_GET_TEMP = 0x2A;
        private const Int32 SG_GET_INCLIN = 0x2B;
        private const Int32 SG_GET_SKI_PATHLEN = 0x32;
        /// <summary>
        /// Both version codes are read once in DEInit and combined into m_VersionInfo.
        /// </summary>
        private const Int32 SG_GET_VERSION = 0x25;
        private const Int32 SG_GET_SGVERSION = 0x0114;

        /// <summary>
        /// Serialises all SGKST_PROC calls and the cached measurement fields between the background
        /// task and the foreground functions; Monitor locks are re-entrant, so a helper that locks
        /// again inside the background pass does not block itself.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Restarted at the start of each background pass when background logging is on, so the
        /// elapsed time can be logged at its end.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();
        private const string CLASS_NAME = "Device_JtSGKST";

        /// <summary>
        /// Reported unchanged as the text width by QueryFeature_Instance.
        /// </summary>
        private const int cScreenWidth = 40; // Pixel, später mit Font dividieren, um die Anzahl der Zeichen zu bekommen
        /// <summary>
        /// Reported unchanged as the text height by QueryFeature_Instance.
        /// </summary>
        private const int cScreenHeight = 24; // Pixel, später mit Font dividieren, um die Anzahl der Zeichen zu bekommen

        private const int cScreenXOffset = 0;
        private const int cScreenYOffset = 0;

        /// <summary>
        /// Built by DEInit and returned by GetDeviceID and ShowIDText; empty until DEInit has run.
        /// </summary>
        private string m_VersionInfo = "";
        private const int cTimeoutACK = 500;
        private const int cTimeoutResponse = 500;
        private const int cRetryCnt = 3;

        /// <summary>
        /// Cached measurements written by BackgroundTask_Instance and read by GetValue_Instance,
        /// both under m_locker; distances are already converted to the application unit.
        /// </summary>
        private double m_valDistanceMain = 0.0;
        private double m_valDistanceSat = 0.0;
        /// <summary>
        /// Satellite distance last drawn on screen; -999999.0 is a value no reading will match, so
        /// setting it forces a redraw on the next background pass.
        /// </summary>
        private double m_valDistanceSatDisplayed = -999999.0;
        private double m_valInclinationL = 0.0;
        private double m_valTemperature = 0.0;
        private double m_valPressure = 0.0;
        private double m_valPanAngle = 0.0;
        private double m_valTiltAngle = 0.0;

        /// <summary>
        /// Polling periods added to the background task's TickCount to get each value's next due
        /// time; for example, temperature is read at most once per 8300 ticks and the main distance
        /// every 250.
        /// </summary>
        private const int cDistMainQueryTime = 250;
        private const int cDistSatQueryTime = 300;
        private const int cInclinationLQueryTime = 250;
        private const int cTemperatureQueryTime = 8300;
        private const int cPressureQueryTime = 5000;
        private const int cPanQueryTime = 800;
        private const int cTiltQueryTime = 900;

        /// <summary>
        /// On/off state of each overlay object, flipped by ObjectToggle and set by ObjectOnOff.
        /// </summary>
        private bool m_bStateDistMain = false;
        private bool m_bStateDistSat = false;
        private bool m_bStateDate = false;
        private bool m_bStateTime = false;

        /// <summary>
        /// Screen position (column 1, row 24) where the background task draws or blanks the
        /// satellite distance.
        /// </summary>
        private int m_DistSatPosX = 1;
        private int m_DistSatPosY = 24;

        /// <summary>
        /// Set when the satellite distance is switched off; the next connected background pass
        /// writes blanks over it and clears the flag.
        /// </summary>
        private bool m_DistSatRemove = false;

        /// <summary>
        /// Next due TickCount for each polled value; starting at 0 makes every value due on the
        /// first background pass.
        /// </summary>
        private int m_GetDistMainTimer = 0;
        private int m_GetDistSatTimer = 0;
        private int m_GetInclinationLTimer = 0;
        private int m_GetTemperatureTimer = 0;
        private int m_GetPressureTimer = 0;
        private int m_GetPanTimer = 0;
        private int m_GetTiltTimer = 0;

        // Hilfsvariablen
        private int m_TextColor = 0x10; // welße Schrift auf schwarzem Hintergrund
        /// <summary>
        /// Set when the object is created; ml_LastTime is refreshed on each Logging call.
        /// </summary>
        private int ml_StartTime = ValvaRiaCOMM.msTimer;
        private int ml_LastTime = ValvaRiaCOMM.msTimer;

        /// <summary>
        /// True only between a successful Init_Instance and Shutdown_Instance; it decides whether
        /// SGKST_EXIT is called.
        /// </summary>
        private bool m_IsInitialised = false;

        /// <summary>
        /// m_Logging gates the per-call log messages; m_LoggingBK gates the start and end timing
        /// messages of each background pass.
        /// </summary>
        private bool m_Logging = false;
        private bool m_LoggingBK = false;


        // externe DLL einbinden, Funktionen sind cdecl und der Rückgabewert liefert den Error als Int32 zurück


        [DllImport("SGKST32.DLL")]
        private static extern Int32 SGKST_INIT();

        /// <summary>
        /// Called only from Shutdown_Instance, and only when initialisation succeeded.
        /// </summary>
        [DllImport("SGKST32.DLL")]
        private static extern Int32 SGKST_EXIT();

        /// <summary>
        /// Numeric binding of SGKST_PROC: three integer inputs and an integer result through the
        /// out parameter; the return value is the error code, 0 on success.
        /// </summary>
        [DllImport("SGKST32.DLL")]
        private static extern Int32 SGKST_PROC(Int32 command, Int32 iv1, Int32 iv2, Int32 iv3, out Int32 data);

        /// <summary>
        /// Same entry point bound with an ANSI string as the last argument; it is not called from
        /// this file.
        /// </summary>
        [DllImport("SGKST32.DLL", EntryPoint = "SGKST_PROC", CharSet = CharSet.Ansi)]
        private static extern Int32 SGKST_PROC_S(Int32 command, Int32 iv1, Int32 iv2, Int32 iv3, string data);

        /// <summary>
        /// Same entry point bound with a byte array as the last argument; the marshaller passes a
        /// pointer to the array's bytes, which WriteTextXY fills with code-page-850 text plus a
        /// terminating zero.
        /// </summary>
        [DllImport("SGKST32.DLL", EntryPoint = "SGKST_PROC", CharSet = CharSet.Ansi)]
        private static extern Int32 SGKST_PROC_BA(Int32 command, Int32 iv1, Int32 iv2, Int32 iv3, byte[] data);


        //---------------------------------------------------------------------------
        //
        //
        // Startup - muss für jede Funktion implementiert werden
        //
        //
        //---------------------------------------------------------------------------
        internal override ReturnCodes PreInit_Instance()
        {
            // Encoding
            m_encoding = Encoding.GetEncoding(850); // Codepage für LowASCII der ValvaRiaDDISLib
                                                    // Unicode geht nicht, dann wird pro Zeichen nur eine Schrittweite genutzt.

            // letztendlich eh MilliMeter siehe buildfile, dort wird skaliert.
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            // Both flags come from the per-device settings keyed by the device's internal name.
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);

            return ReturnCodes.rcOK;
        }


        /// <summary>
        /// Steps run in a fixed order: locate the DLL, open the SGKST ini in the same folder, store
        /// the COM port, call SGKST_INIT, then mark the device initialised and read versions. Any
        /// failed step returns an error and leaves m_IsInitialised false.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {

            try
            {
                string szSGPath = "";
                // The search returns the folder where the DLL was found, and the ini is opened
                // from that same folder.
                if (clsFH.SearchFile("SGKST32.dll", "", "", "",  clsFH.enmSearchFlags.AllLocal, out szSGPath) == false)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_ERROR, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init_Instance", "Could not find SGKST32.dll");
                    return ReturnCodes.rcInitError;
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_NONE, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init_Instance", "SGKST32.dll found in " + szSGPath);
                }

                // DontEmbedStringsInQuotationMarks is set before writing, so the port value is
                // stored without surrounding quotes.
                clsConfiguration oIni = new clsConfiguration(szSGPath, "", "SGKST");
                oIni.DontEmbedStringsInQuotationMarks = true;
                if (oIni.DocumentExists == false)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_ERROR, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init_Instance", "Could not find SGKST32.ini");
                    return ReturnCodes.rcInitError;
                }
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_NONE, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init_Instance", "Using ini file " + oIni.DocumentFullName);

                // The port number becomes a value such as "COM3:" for port 3, stored under section
                // sgkst, key ComPort, before SGKST_INIT is called.
                oIni.Set("sgkst", "ComPort", "COM" + m_DeviceInfo.Port.ToString() + ":");
                Int32 res=SGKST_INIT();
                // Any nonzero result from SGKST_INIT is logged with its value and reported as a
                // communication error rather than an init error.
                if (res != 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_ERROR, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init_Instance", "return from SGKST_INIT(): "+res.ToString());
                    return ReturnCodes.rcCommunicationError;
                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init_Instance", "", ex);
                return ReturnCodes.rcInitError;
            }
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_NONE, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Init_Instance", "Initisalised");
            }
            // The flag is set before DEInit so that SGKST_EXIT runs on shutdown even if reading
            // the versions fails; DEInit fills m_VersionInfo for GetDeviceID.
            m_IsInitialised = true;
            DEInit();
            return ReturnCodes.rcOK;
        }

        /// <summary>
        /// Exceptions are logged and swallowed, so shutdown never throws to the caller.
        /// </summary>
        internal override void Shutdown_Instance()
        {

            try
            {
                if (m_Logging == true)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_NONE, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Shutdown_Instance", "");
                }
                // alle Funktionen von der Hintergrundtask abschalten
                m_DisableBackgroundTask = true;

                // The lock makes shutdown wait for a running background pass, so SGKST_EXIT is
                // never called in the middle of a poll.
                lock (m_locker)
                {
                    // SGKST_EXIT runs only after a successful init, and clearing the flag makes a
                    // second shutdown call skip it.
                    if (m_IsInitialised == true)
                    {
                        SGKST_EXIT();
                    }
                    m_IsInitialised = false;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Shutdown_Instance", "", ex);
            }
        }

        /// <summary>
        /// Lists the functions ExecuteFunction_Instance handles; every other ID, including query
        /// IDs, is reported as not supported.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                // Object Functions
                case Functions.CLEARSCREEN:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.WRITETEXTXY:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.DELETETEXTXY:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.WRITEMASK:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.SHOWIDTEXT:
                    {
                         return ReturnCodes.rcOK;
                    }
                case Functions.WRITETEXTWITHTIME:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.WRITECHARSET:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.SETTEXTCOLOR:
                case Functions.SETTEXTBGCOLOR:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.TOGGLETEXTINVERSE:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.DE_INIT:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.OBJTOGGLE:
                case Functions.OBJONOFF:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Functions.SET_DATEANDTIME:
                case Functions.SETAPPDISTANCEUNIT:
                    {
                        return ReturnCodes.rcOK;
                    }
                // Value Functions
                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }

        /// <summary>
        /// Dispatches framework functions to the private helpers, mapping the generic parameters i1
        /// to i3 and s to each helper's arguments.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                // Object Functions
                case Functions.CLEARSCREEN:
                    {
                        // Any positive i3 selects the parameterless ClearScreen; zero or negative
                        // selects the overload called with false.
                        if (i3 > 0)
                        {
                            return ClearScreen();
                        }
                        else
                        {
                            return ClearScreen(false);
                        }
                    }
                case Functions.WRITETEXTXY:
                    {
                        // i1 and i2 are X and Y, i3 is the colour mix and s is the text.
                        return WriteTextXY(i1, i2, i3, s);
                    }
                case Functions.DELETETEXTXY:
                    {
                        return DeleteTextXY(i1, i2, i3);
                    }
                case Functions.WRITETEXTWITHTIME:
                    {
                        // Only i1, i2 and s are passed on; i3 is not used here.
                        return WriteTextYTime(i1, i2, s);
                    }
                case Functions.WRITEMASK:
                    {
                        // i1 is cast to the mask type, and i2 and i3 follow the text as extra
                        // arguments.
                        return WriteMask((ValvaRiaCOMM.MaskTypes)(i1), s, i2, i3);
                    }
                case Functions.WRITECHARSET:
                    {
                        WriteCharset();
                        return ReturnCodes.rcOK;
                        // Funktion wird nicht benötigt. Kann leer bleiben.
                        // Der ValvaRia ruft es auf, also ohne Prüfung...
                    }
                case Functions.SETTEXTCOLOR:
                case Functions.SETTEXTBGCOLOR:
                    {
                        // Foreground and background colour requests both go to SetTextColor, so
                        // either one selects the whole colour scheme.
                        return SetTextColor(i1);
                    }
                case Functions.TOGGLETEXTINVERSE:
                    {
                        return ToggleTextColor();
                    }
                case Functions.SHOWIDTEXT:
                    {
                        return ShowIDText();
                    }
                case Functions.DE_INIT:
                    {
                        return DEInit();
                    }
                case Functions.OBJTOGGLE:
                    {
                        return ObjectToggle((OSDObjects)(i1));
                    }
                case Functions.OBJONOFF:
                    {
                        // Any nonzero i2 switches the object on, and only 0 switches it off.
                        bool bState = (i2 == 0 ? false : true);
                        return ObjectOnOff((OSDObjects)(i1), bState);
                    }
                case Functions.SET_DATEANDTIME:
                    {
                        return SetDateAndTime();
                    }
                case Functions.SETAPPDISTANCEUNIT:
                    {
                        return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    }
                // Value Functions
                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }

        /// <summary>
        /// Only the values that BackgroundTask_Instance polls are reported as readable.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                // Object Functions
                case Values.DISTANCE:
                case Values.DISTANCESAT:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Values.INCLINATION_L:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Values.TEMPERATURE:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Values.PRESSURE:
                    {
                        return ReturnCodes.rcOK;
                    }
                case Values.PANANGLE:
                case Values.TILTANGLE:
                    {
                        return ReturnCodes.rcOK;
                    }
                // Value Functions
                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }

        /// <summary>
        /// Only the two distances can be written; SetValue_Instance rejects every other value with
        /// the same code.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                // Object Functions
                case Values.DISTANCE:
                case Values.DISTANCESAT:
                    {
                        return ReturnCodes.rcOK;
                    }
                // Value Functions
                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }

        /// <summary>
        /// Returns the cached value from the last background poll, not a fresh reading, so a value
        /// can be up to one polling period old. IsValid mirrors m_ConnectionFlag at the time of the
        /// call; an unknown ID returns -999999.0 with IsValid false.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double retVal;

            lock (m_locker)
            {
                IsValid = this.m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.DISTANCE:
                        {
                            retVal = m_valDistanceMain;
                            break;
                        }
                    case Values.DISTANCESAT:
                        {
                            retVal = m_valDistanceSat;
                            break;
                        }
                    case Values.INCLINATION_L:
                        {
                            retVal = m_valInclinationL;
                            break;
                        }
                    case Values.TEMPERATURE:
                        {
                            retVal = m_valTemperature;
                            break;
                        }
                    case Values.PRESSURE:
                        {
                            retVal = m_valPressure;
                            break;
                        }
                    case Values.PANANGLE:
                        {
                            retVal = m_valPanAngle;
                            break;
                        }
                    case Values.TILTANGLE:
                        {
                            retVal = m_valTiltAngle;
                            break;
                        }
                    default:
                        {
                            retVal = -999999.0;
                            IsValid = false;
                            break;
                        }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Distances fall to the default case and report none.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                // Object Functions
                case Values.TEMPERATURE:
                    {
                        return MeasuringUnits.TemperatureC;
                    }
                case Values.PRESSURE:
                    {
                        return MeasuringUnits.PressurePa;
                    }
                case Values.PANANGLE:
                case Values.TILTANGLE:
                    {
                        return MeasuringUnits.Degree;
                    }
                default:
                    return (MeasuringUnits)(MeasuringUnits.none);
            }
        }

        // The CheckValueSet call first, then SetValue
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.DISTANCE:
                case Values.DISTANCESAT:
                    {
                        // DISTANCE writes the main distance, and DISTANCESAT writes the satellite
                        // distance.
                        bool bSat = (valueID == Values.DISTANCE ? false : true);
                        return SetDistance(value, bSat);
                    }
                default:
                    return ReturnCodes.rcFunctionNotSupported;
            }
        }


        /// <summary>
        /// The four overlay objects can be toggled and switched on or off but not positioned or
        /// formatted; other IDs return the entry exactly as it was constructed.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry oItem = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                case (OSDObjects.DATETIME):
                case (OSDObjects.TIMESTAMP):
                case (OSDObjects.DISTANCE):
                case (OSDObjects.DISTANCESATTELITE):
                    {
                        oItem.Supported = true;
                        oItem.CanToggle = true;
                        oItem.CanOnOff = true;
                        oItem.CanPosition = false;
                        oItem.CanToggleContent = false;
                        oItem.CanFormat = false;
                        break;
                    }
            }
            return oItem;
        }

        /// <summary>
        /// Width and height return the fixed constants, the colour test accepts only black and
        /// white, scroll-vector support is reported as 1, and any other query returns 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QUERY_TEXTWIDTH:
                    {
                        return cScreenWidth;
                    }
                case Functions.QUERY_TEXTHEIGHT:
                    {
                        return cScreenHeight;
                    }
                case Functions.QUERY_TEXTTESTFORECOLOR:
                    {
                        return TestTextForeColor(i1);
                    }
                case Functions.QUERY_ISSCROLLVECTOR:
                    {
                        return 0x01;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Returns the version text built by DEInit, or an empty string if it has not run.
        /// </summary>
        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }


        //**********************
        // Private
        //**********************


        private ReturnCodes DEInit()
        {
            // Reads both versions and stores them as display text; the native return codes are
            // ignored, so it always returns rcOK. It runs from Init_Instance and again whenever
            // DE_INIT is executed.
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_NONE, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit", "");
            }
            Int32 iVerSG, iVerDLL;
            lock(m_locker)
            {
            SGKST_PROC(SG_GET_VERSION, 0, 0, 0, out iVerSG);
            SGKST_PROC(SG_GET_SGVERSION, 0, 0, 0, out iVerDLL);
            }
            // The SG_GET_VERSION result is shown in decimal divided by 100 (215 gives "V2.15"),
            // and the SG_GET_SGVERSION result in hexadecimal (26 gives "1A").
            m_VersionInfo = "SGKST32.dll: V" + ((double)iVerSG / 100).ToString() + ", SGKST: V" + iVerDLL.ToString("X");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_INFO, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "DEInit", m_VersionInfo);

            return ReturnCodes.rcOK;
        }

        /// <summary>
        /// Clears the screen, then writes the version text at column 1, row 2.
        /// </summary>
        private ReturnCodes ShowIDText()
        {
            ClearScreen();
            WriteTextXY(1, 2, 0, m_VersionInfo, false);

            return ReturnCodes.rcOK;
        }

        /// <summary>
        /// Resetting the displayed satellite distance afterwards makes the background task redraw
        /// it, because the clear also erased it.
        /// </summary>
        private ReturnCodes ClearScreen()
        {
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_INFO, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "ClearScreen", "");
            }
            Int32 Res;

            lock (m_locker)
            {
                SGKST_PROC(SG_CLEARSCREEN, 0, 0, 0, out Res);
            }

            // neue Entfernungsanzeige setzen
            m_valDistanceSatDisplayed = -999999.0;
            return ReturnCodes.rcOK;
        }

        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset = true)
        {
            X = X;
            Y = Y;
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_NONE, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "WriteTextXY", "x=" + X.ToString() + ", y=" + Y.ToString() + ", " + Text);
            }

            // One extra byte is reserved for a terminating zero; code page 850 encodes one byte
            // per character, so "AB" needs 3 bytes, and an empty text sends a single zero byte.
            Int32 bc = m_encoding.GetByteCount(Text) + 1;
            byte[] bytes = new byte[bc];
            Int32 tt = m_encoding.GetBytes(Text, 0, Text.Length, bytes, 0);
            bytes[bc - 1] = 0; // muss, operator '==='(Text, Bytearray) gibt es nicht...

            lock (m_locker)
            {
                // The native call takes the row before the column, so Y goes into iv1 and X into
                // iv2.
                SGKST_PROC_BA(SG_SET_TEXT_XY, Y, X, 0, bytes);
            }

            return ReturnCodes.rcOK;
        }

        /// <summary>
        /// Overwrites Length characters at X, Y with spaces; a Length of 0 sends only the
        /// terminating zero.
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        private ReturnCodes SetTextColor(int colorIndex)
        {

            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_INFO, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "SetTextColor", ((ConsoleColor)colorIndex).ToString());
            }
            // Only Black and White change the stored colour; any other index resends the current
            // colour unchanged, which matches TestTextForeColor reporting only those two as
            // usable.
            switch ((ConsoleColor)colorIndex)
            {
                case ConsoleColor.Black:
                    {
                        m_TextColor = (int)(TvPalette.BlackOnBg);
                        break;
                    }
                case ConsoleColor.White:
                    {
                        m_TextColor = (int)TvPalette.WhiteOnBg;
                        break;
                    }
            }
            Int32 Res;

            lock (m_locker)
            {
                // The colour value travels in the third integer argument and applies to all text.
                SGKST_PROC(SG_SET_ALLCOLOR, 0, 0, m_TextColor, out Res);
            }

            return ReturnCodes.rcOK;
        }

        private ReturnCodes ToggleTextColor()
        {
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_INFO, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "ToggleTextColor", "");
            }
            // If the current colour is black, it switches to white; any other stored value
            // switches to black.
            if (m_TextColor == (int)(TvPalette.BlackOnBg))
            {
                SetTextColor((int)(ConsoleColor.White));
            }
            else
            {
                SetTextColor((int)(ConsoleColor.Black));
            }
            return ReturnCodes.rcOK;
        }



        /// <summary>
        /// The new state is the inverse of the stored flag; an unsupported object gets false, and
        /// ObjectOnOff then rejects it with rcInvalidParameter.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_INFO, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "ObjectToggle", obj.ToString());
            }
            bool state;
            switch (obj)
            {
                case (OSDObjects.DATETIME):
                    {
                        state = !m_bStateDate;
                        break;
                    }
                case (OSDObjects.TIMESTAMP):
                    {
                        state = !m_bStateTime;
                        break;
                    }
                case (OSDObjects.DISTANCE):
                    {
                        state = !m_bStateDistMain;
                        break;
                    }
                case (OSDObjects.DISTANCESATTELITE):
                    {
                        state = !m_bStateDistSat;
                        break;
                    }
                default:
                    {
                        state = false;
                        break;
                    }
            }

            return ObjectOnOff(obj, state);
        }

        /// <summary>
        /// Date, time and main distance are drawn by the unit itself and are switched with an AUTO
        /// command, 1 for on and 0 for off. The satellite distance has no such command: only flags
        /// are set here, and BackgroundTask_Instance draws or blanks it.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            Int32 GetFunction = 0;
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_INFO, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "ObjectOnOff", obj.ToString());
            }
            switch (obj)
            {

                case (OSDObjects.DATETIME):
                    {
                        GetFunction = SG_AUTO_DATE;
                        m_bStateDate = bState;
                        break;
                    }
                case (OSDObjects.TIMESTAMP):
                    {
                        GetFunction = SG_AUTO_TIME;
                        m_bStateTime = bState;
                        break;
                    }
                case (OSDObjects.DISTANCE):
                    {
                        GetFunction = SG_AUTO_PATH;
                        m_bStateDistMain = bState;
                        break;
                    }
                case (OSDObjects.DISTANCESATTELITE):
                    {
                        // Switching on resets the displayed value so the next connected pass draws
                        // it even if the reading has not changed; switching off asks that pass to
                        // blank it once.
                        m_bStateDistSat = bState;
                        if (m_bStateDistSat == true)
                        {
                            m_valDistanceSatDisplayed = -999999.0;
                            m_DistSatRemove = false;
                        }
                        else
                        {
                            m_DistSatRemove = true;
                        }
                        break;
                    }
                default:
                    {
                        return ReturnCodes.rcInvalidParameter;
                    }
            }
            // GetFunction stays 0 only for the satellite distance, which needs no native call.
            if (GetFunction != 0)
            {
                Int32 Res;

                lock (m_locker)
                {
                    SGKST_PROC(GetFunction, (bState == true ? 1 : 0), 0, 0, out Res);
                }
            }
            return ReturnCodes.rcOK;
        }

        // Beispiel aus der SGKST32.dll Doku:
        //SGKST_PROC(SG_SET_ABSPOS ,(int)(0.5+lDist*100.0),0,0,& Res);
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // The value is first converted from the application's unit to the device unit, and
            // then scaled to hundredths.
            AdjustDistanceFromAppUnit(ref newDistance);
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_INFO, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "SetDistance", newDistance.ToString() + ", " + isSatDistance.ToString());
            }
            // The unit takes the distance in hundredths, e.g. 12.34 becomes 1234; as in the
            // example above, 0.5 is added before the cast so the value is rounded.
            Int32 gen = (Int32)(0.5 + newDistance * 100.0);
            Int32 Res;
            lock (m_locker)
            {
                // The main distance is sent without a range check, while the satellite distance is
                // sent only when the scaled value is between 0 and 4050; outside that range
                // nothing is sent and rcOK is still returned.
                if (isSatDistance == false)
                {
                    SGKST_PROC(SG_SET_ABSPOS, gen, 0, 0, out Res);
                }
                else
                {
                    // nach Doku nur im Bereich von 0 .. 4050
                    if ((gen >= 0) & (gen <= 4050))
                    {
                        SGKST_PROC(SG_SET_SKI_ABSPOS, gen, 0, 0, out Res);
                    }
                }
            }
            return ReturnCodes.rcOK;
        }

        /// <summary>
        /// Sends the date-and-time command with no arguments and ignores its result.
        /// </summary>
        private ReturnCodes SetDateAndTime()
        {
            if (m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_INFO, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "SetDateAndTime", "");
            }
            Int32 Res;

            lock (m_locker)
            {
                SGKST_PROC(SG_DATE_AND_TIME, 0, 0, 0, out Res);
            }
            return ReturnCodes.rcOK;
        }

        /// <summary>
        /// Returns 1 for black and white and 0 for any other colour, matching the only two colours
        /// SetTextColor can select.
        /// </summary>
        private int TestTextForeColor(int i1)
        {
            ConsoleColor col = (ConsoleColor)i1;
            if ((col == ConsoleColor.Black) | (col == ConsoleColor.White))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes the text unconditionally; callers check m_LoggingBK first.
        /// </summary>
        private void Logging(string Text)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MT_NONE, clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "Logging", Text);
            ml_LastTime = ValvaRiaCOMM.msTimer;
        }

        /// <summary>
        /// Runs one polling pass under m_locker. Each value is read only when TickCount has passed
        /// its due time, and the next due time is then TickCount plus its period; for example, at
        /// tick 1000 with the main timer at 0, the main distance is read and becomes due again
        /// after 1250. Exceptions are logged and swallowed.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            int Res;
            try
            {
                lock (m_locker)
                {
                    if (m_LoggingBK == true)
                    {
                        m_ResponseTimer.Restart();
                        Logging("BackgroundTask start");
                    }
                    // The main distance is the only read that does not require m_ConnectionFlag,
                    // so it also serves as the probe that sets the flag back to true after a
                    // failure.
                    if (TickCount > this.m_GetDistMainTimer)
                    {
                        this.m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                        if (SGKST_PROC(SG_GET_PATHLEN, 0, 0, 0, out Res) == 0)
                        {
                            m_valDistanceMain = ((double)Res) / 100.0;
                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                            m_ConnectionFlag = true;
                        }
                        else
                        {
                            m_ConnectionFlag = false;
                        }
                    }

                    // Every later read is skipped once an earlier read in the same pass has
                    // failed, and any failure clears the flag until the next main-distance read
                    // succeeds.
                    if (TickCount > this.m_GetDistSatTimer & m_ConnectionFlag == true)
                    {
                        this.m_GetDistSatTimer = TickCount + cDistSatQueryTime;
                        if (SGKST_PROC(SG_GET_SKI_PATHLEN, 0, 0, 0, out Res) == 0)
                        {
                            m_valDistanceSat = ((double)Res) / 100.0;
                            AdjustDistanceToAppUnit(ref m_valDistanceSat);
                            m_ConnectionFlag = true;
                        }
                        else
                        {
                            m_ConnectionFlag = false;
                        }
                    }

                    if (TickCount > this.m_GetInclinationLTimer & m_ConnectionFlag == true)
                    {
                        this.m_GetInclinationLTimer = TickCount + cInclinationLQueryTime;
                        if (SGKST_PROC(SG_GET_INCLIN, 0, 0, 0, out Res) == 0)
                        {
                            // Inclination arrives in tenths, so a raw 125 becomes 12.5.
                            m_valInclinationL = ((double)Res) / 10.0;
                            m_ConnectionFlag = true;
                        }
                        else
                        {
                            m_ConnectionFlag = false;
                        }
                    }

                    if (TickCount > this.m_GetTemperatureTimer & m_ConnectionFlag == true)
                    {
                        this.m_GetTemperatureTimer = TickCount + cTemperatureQueryTime;
                        if (SGKST_PROC(SG_GET_TEMP, 0, 0, 0, out Res) == 0)
                        {
                            // Temperature arrives in hundredths, so a raw 2150 becomes 21.5, which
                            // is reported in degrees Celsius.
                            m_valTemperature = ((double)Res) / 100.0;
                            m_ConnectionFlag = true;
                        }
                        else
                        {
                            m_ConnectionFlag = false;
                        }
                    }

                    if (TickCount > this.m_GetPressureTimer & m_ConnectionFlag == true)
                    {
                        this.m_GetPressureTimer = TickCount + cPressureQueryTime;
                        if (SGKST_PROC(SG_GET_PRESSURE, 0, 0, 0, out Res) == 0)
                        {
                            // Pressure is stored unscaled and reported in pascals.
                            m_valPressure = (double)Res;
                            m_ConnectionFlag = true;
                        }
                        else
                        {
                            m_ConnectionFlag = false;
                        }
                    }

                    if (TickCount > this.m_GetPanTimer & m_ConnectionFlag == true)
                    {
                        this.m_GetPanTimer = TickCount + cPanQueryTime;
                        if (SGKST_PROC(SG_GET_SWINGPNT, 0, 0, 0, out Res) == 0)
                        {
                            // Pan and tilt arrive in tenths of a degree, so a raw 455 becomes
                            // 45.5.
                            m_valPanAngle = ((double)Res) / 10.0;
                            m_ConnectionFlag = true;
                        }
                        else
                        {
                            m_ConnectionFlag = false;
                        }
                    }

                    if (TickCount > this.m_GetTiltTimer & m_ConnectionFlag == true)
                    {
                        this.m_GetTiltTimer = TickCount + cTiltQueryTime;
                        if (SGKST_PROC(SG_GET_VIEWDIRECTION, 0, 0, 0, out Res) == 0)
                        {
                            m_valTiltAngle = ((double)Res) / 10.0;
                            m_ConnectionFlag = true;
                        }
                        else
                        {
                            m_ConnectionFlag = false;
                        }
                    }

                    // Drawing happens only while connected, so a pending redraw or blanking waits
                    // for a pass in which the reads succeed.
                    if (m_ConnectionFlag == true)
                    {
                        // The value is redrawn only when it differs from the last one drawn; the
                        // format pads to three integer digits and two decimals after a leading
                        // space, so 3.5 becomes " 003.50", seven characters.
                        if ((m_bStateDistSat == true) & (m_valDistanceSat != m_valDistanceSatDisplayed))
                        {
                            WriteTextXY(m_DistSatPosX, m_DistSatPosY, 0, m_valDistanceSat.ToString(" 000.00"), false);
                            m_valDistanceSatDisplayed = m_valDistanceSat;
                        }

                        if (m_DistSatRemove == true)
                        {
                            // Seven spaces cover the seven-character text written above.
                            WriteTextXY(m_DistSatPosX, m_DistSatPosY, 0, new string(' ', 7), false);
                            m_DistSatRemove = false;
                        }
                    }
                    if (m_LoggingBK == true)
                    {
                        Logging("BackgroundTask end: " + m_ResponseTimer.ElapsedMilliseconds.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CT_DEVICE, CLASS_NAME, "BackgroundTask", "", ex);
            }


        }


    }
}
