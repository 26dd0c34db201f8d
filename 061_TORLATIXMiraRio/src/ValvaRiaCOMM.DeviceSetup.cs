/*
 * Brings the device layer of this class up and down and answers queries about the devices it
 * created. Init reads logging flags and settings, shuts down any device instances left from an
 * earlier Init, builds the function and value tables, creates the devices, starts the timers,
 * fixes the application distance unit and raises InitExecuted. Shutdown reverses this: it stops
 * the timers, waits briefly for a running background tick, closes the devices and detaches every
 * function and value entry from them. CreateDeviceInstance turns one device table entry into a
 * concrete device object. The query methods read m_DeviceInstances in list order, so results line
 * up with the order the devices were created in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using TORLATIX.Core;
using static TORLATIX.MiraRio.Utils;
using System.Diagnostics;

namespace TORLATIX.MiraRio
{
    public partial class ValvaRiaCOMM
    {
        #region Init, Shutdown
        /// <summary>
        /// Initializes all ValvaRiaCOMM device classes.
        /// Must be called as the first ValvaRiaCOMM function after object creation and after setting the config parameters.
        /// </summary>
        /// <returns>ReturnCodes enumeration</returns>
        public ReturnCodes Init()
        {
            // Any exception in the steps below is logged and turned into UnknownError, and
            // IsInitialized is then not set to true by this call.
            try
            {
                SendDisplayMessageToApp(this, clsLogging.enmMsgTypes.Info,
                    string.Format("Initializing ValvaRiaCOMM instance \"{0}\".", __InstanceID), false);

                // log info if not done once again after dll changed in ram
                LogInfoOnce();

                // The log settings are checked before the private log flags below are read.
                Settings.CheckLogSettings();
                // Both timestamps are reset on every Init, including a re-init after an internal
                // Shutdown, so the previous session's timing does not carry over.
                m_LastDeviceCheckTime = -999999;
                m_LastSpeedCalculateTime = -999999;
                // Each of these logging switches is on only when its private log setting is
                // positive; zero or a negative value leaves it off.
                m_bLogFunctionExecute = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "FunctionExecute") > 0;
                m_bLogSetValue = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "SetValue") > 0;
                m_bLogGetValue = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "GetValue") > 0;
                m_bLogAliveMessages = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "AliveMessages") > 0;
                // This value is the Interval of the Windows Forms alive timer, in milliseconds.
                int aliveInterval = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "AliveMessagesIntervalForms");
                // Anything under 250 falls back to 2000: a setting of 100 becomes 2000, while 250
                // or 5000 is kept as it is.
                if (aliveInterval < 250)
                {
                    aliveInterval = 2000;
                }

                // Reads of device settings are always logged here, while logging of writes depends
                // on the WriteDeviceSetting value being positive.
                Settings.LogDeviceSettingsRead = true;
                Settings.LogDeviceSettingsWrite = clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "WriteDeviceSetting", 1) > 0;

                // this is the preferred tracable app log - always write out regardless of flags
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DLL_FuncExe, clsCore.enmClassTypes.DLL, CLASS_NAME, "Init",
                    "Function entry, instance = " + _m_instance.ToString());

                // A null vcr does not stop Init; it is only logged, and the software OSD and OCR
                // devices created later are given this vcr as it is.
                if (vcr != null)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DLL_FuncExe, clsCore.enmClassTypes.DLL, CLASS_NAME, "Init",
                    "vcr instance = " + vcr.InstanceID.ToString());
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DLL_FuncExe, clsCore.enmClassTypes.DLL, CLASS_NAME, "Init",
                    "vcr is null !! ");
                }
                m_AutoSwitchOSDDistanceObject = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.AutoSwitchOSDDistanceObject);

                // The picture delay has a lower bound of BackgroundTimerIntervalMax: a configured
                // value below that bound is raised to it, and any value at or above it is kept.
                JalbelorPictureDelay = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.JalbelorPictureDelay);
                if (JalbelorPictureDelay < BackgroundTimerIntervalMax)
                {
                    JalbelorPictureDelay = BackgroundTimerIntervalMax;
                }

                // A non-null instance list means Init already ran; the internal Shutdown closes
                // the old devices but leaves ONetPushspider instances open, and it clears the
                // tables before they are rebuilt.
                if (m_DeviceInstances != null)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DLL_FuncExe, clsCore.enmClassTypes.DLL, CLASS_NAME, "Init",
                    "Already initialized. Shutting down old instance.");
                    Shutdown(true);
                }

                // The table builder must run before InitDevices so the devices are created against
                // the matching function and value layout.
                if (UseSoftwareOSD)
                {
                    BuildDataStructuresSoftwareOSD();
                }
                else
                {
                    BuildDataStructures();
                }

                // A low-resolution Stopwatch is only logged as an error; initialization carries
                // on.
                if (!System.Diagnostics.Stopwatch.IsHighResolution)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DLL, CLASS_NAME, "Init",
                    "Timer is NOT in high resolution mode!");
                }
                InitDevices();

                // These two flags are read after InitDevices, and AutoShowObservation is set
                // through its property as well as its field.
                m_DontChangeDistCounterForLaterals = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DontChangeDistCounterForLaterals, "");
                m_AutoShowObservation = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.AutoShowObservation);
                AutoShowObservation = m_AutoShowObservation;

                //Starting timers
                m_BackgroundTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_BackgroundTimer_Elapsed);
                // The interval is written through the BackgroundTimerInterval property and then
                // read back, so the logged value and the timer value are what the property holds.
                BackgroundTimerInterval = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.BackgroundTimerInterval);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DLL_Info, clsCore.enmClassTypes.DLL, CLASS_NAME, "Init",
                    "BackgroundTimerInterval: " + BackgroundTimerInterval.ToString());

                // Interval is assigned before Enabled so the first Elapsed already uses the
                // configured period; a System.Timers.Timer raises Elapsed on a thread-pool thread,
                // so the background handler runs concurrently with callers of this class.
                m_BackgroundTimer.Interval = BackgroundTimerInterval;
                m_BackgroundTimer.Enabled = true;

                // The main distance reading delay is only stored and logged here; nothing in Init
                // applies it to the timer.
                m_BackgroundTimerIntervalMainDistanceReadingDelay = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.BackgroundTimerIntervalMainDistanceReadingDelay);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DLL_Info, clsCore.enmClassTypes.DLL, CLASS_NAME, "Init",
                    "BackgroundTimerIntervalMainDistanceReadingDelay: " + m_BackgroundTimerIntervalMainDistanceReadingDelay.ToString());

                // The Forms alive timer is wired up only when alive logging is enabled; it ticks
                // on the thread that owns the message loop, unlike the background timer.
                if (m_bLogAliveMessages)
                {
                    m_FormsAliveTimer.Tick += new EventHandler(m_FormsAliveTimer_Tick);
                    m_FormsAliveTimer.Interval = aliveInterval;
                    m_FormsAliveTimer.Enabled = true;

                    // Both alive counters start from zero for each Init that enables alive
                    // logging.
                    m_SystemTimerAliveCnt = 0;
                    m_FormsTimerAliveCnt = 0;
                }

                // The stored setting is cast straight to DistanceUnits; only the unknown value
                // triggers the fallback below.
                m_AppDistanceUnit = (DistanceUnits)Settings.GetDeviceSettingInt(Settings.DevSettings.AppDistanceUnit);
                if (m_AppDistanceUnit == DistanceUnits.unknown)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DLL, CLASS_NAME, "Init",
                        "Application distance unit is unknown!");
                    // The fallback follows the current Windows region: a metric region gives
                    // metric, any other region gives imperial.
                    m_AppDistanceUnit = System.Globalization.RegionInfo.CurrentRegion.IsMetric ? DistanceUnits.metric : DistanceUnits.imperial;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DLL, CLASS_NAME, "Init",
                        "Application distance unit from Windows settings: " + m_AppDistanceUnit.ToString());
                }
                // The unit is pushed through the function table, so this call has to follow
                // InitDevices, when functions have devices attached.
                ExecuteFunction(Functions.SetDistUnitGlobally, (int)m_AppDistanceUnit);

                // The flag is set only after every step above finished without an exception.
                IsInitialized = true;

                // Subscribers see InitExecuted only after IsInitialized is already true.
                if (SomethingHappened != null)
                {
                    SomethingHappened(EventTypes.InitExecuted, 0);
                }

                // The time of the last successful Init is stored as local time.
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.LastInitDateTime, DateTime.Now);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DLL, CLASS_NAME, "Init", "", ex);
                return ReturnCodes.UnknownError;
            }

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Shuts down all ValvaRiaCOMM devices.
        /// Must be called as the last ValvaRiaCOMM function at the end of program execution.
        /// </summary>
        public void Shutdown()
        {
            // The public path passes false, so every device, ONetPushspider included, gets its own
            // Shutdown call.
            Shutdown(false);
        }

        /// <summary>
        /// isInternal is true only when Init tears down an earlier session before building a new
        /// one.
        /// </summary>
        private void Shutdown(bool isInternal)
        {
            // Every step is inside one try, so Shutdown never throws; a failure part way through
            // is logged and the remaining steps are skipped.
            try
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DLL_FuncExe, clsCore.enmClassTypes.DLL, CLASS_NAME, "Shutdown",
                    "Function entry, instance = " + _m_instance.ToString());
                // The timer is disabled and its handler removed first so that no new tick starts
                // while devices are being closed; removing a fresh delegate works because
                // delegates compare equal on target and method.
                m_BackgroundTimer.Enabled = false;
                m_BackgroundTimer.Elapsed -= new System.Timers.ElapsedEventHandler(m_BackgroundTimer_Elapsed);
                // A nonzero m_AlreadyInBackgroundTimer is treated as a tick still in progress.
                if (m_AlreadyInBackgroundTimer != 0)
                {
                    System.Diagnostics.Stopwatch sw = new Stopwatch();
                    sw.Start();
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DLL, CLASS_NAME, "Shutdown",
                        "In BackgroundTimer(). Waiting for exit.");
                    // Polls every millisecond for at most 2000 ms: a tick that ends after 300 ms
                    // releases the loop after about 300 ms, while one that never ends holds
                    // Shutdown for about two seconds.
                    while (m_AlreadyInBackgroundTimer != 0 && sw.ElapsedMilliseconds < 2000)
                    {
                        Thread.Sleep(1);
                    }
                    // After the wait, Shutdown continues even if the tick is still running; it
                    // only logs the counter value.
                    if (m_AlreadyInBackgroundTimer != 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DLL, CLASS_NAME, "Shutdown",
                        String.Format("Still in BackgroundTimer() after wait. {0}", m_AlreadyInBackgroundTimer));
                    }
                }

                // The Forms alive timer is stopped and unhooked whether or not alive logging was
                // enabled.
                m_FormsAliveTimer.Enabled = false;
                m_FormsAliveTimer.Tick -= new EventHandler(m_FormsAliveTimer_Tick);

                // The initialized flag and the three device shortcuts are cleared before any
                // device is closed.
                IsInitialized = false;
                m_DeviceOfObjects = null;
                m_DeviceOfDistMain = null;
                m_DeviceOfDistSat = null;

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DLL_FuncExe, clsCore.enmClassTypes.DLL, CLASS_NAME, "Shutdown",
                    "closing devices start");
                if (m_DeviceInstances != null)
                {
                    foreach (DeviceBase device in m_DeviceInstances)
                    {
                        // The type test is an exact match, so only objects whose runtime type is
                        // Device_ONetPushspider are skipped, not subclasses.
                        if (isInternal && device.GetType() == typeof(Device_ONetPushspider))
                        {
                            //DO NOT Shutdown in order to preserver the dongle access. Internal COMM is disposing and ready to get new object anyway
                            continue;
                        }

                        // Devices are shut down in the order of the instance list.
                        device.Shutdown();
                    }

                    // The list is dropped even when devices were skipped, so this class keeps no
                    // reference to those instances.
                    m_DeviceInstances = null;
                }
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DLL_FuncExe, clsCore.enmClassTypes.DLL, CLASS_NAME, "Shutdown",
                    "closing devices end");

                // Every function entry is detached so later lookups cannot reach a device from the
                // closed session; indexes go back to 0.
                foreach (FunctionTableEntry functionInfo in m_AllFunctionArr)
                {
                    functionInfo.AttachedDevice = null;
                    functionInfo.AttachedDeviceIndex = 0;
                    functionInfo.AlternateDevice = null;
                    functionInfo.AlternateDeviceIndex = 0;
                }

                // Value entries are detached the same way as function entries.
                foreach (ValueTableEntry valueInfo in m_AllValueArr)
                {
                    valueInfo.AttachedDevice = null;
                    valueInfo.AttachedDeviceIndex = 0;
                    valueInfo.AlternateDevice = null;
                    valueInfo.AlternateDeviceIndex = 0;
                }

                // ShutdownExecuted is raised for both the public and the internal shutdown.
                if (SomethingHappened != null)
                {
                    SomethingHappened(EventTypes.ShutdownExecuted, 0);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; callers get no indication of failure.
                clsLogging.WriteException(clsCore.enmClassTypes.DLL, CLASS_NAME, "Shutdown", "", ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Write-only switch that sets Licensed on every entry of the device table to the same
        /// value.
        /// </summary>
        public bool EnableAllDevices
        {
            set
            {
                foreach (DeviceTableEntry deviceInfo in m_AllDeviceArr)
                    deviceInfo.Licensed = value;
            }
        }
        #endregion

        #region IValvaRiaCOMM: internal methods
        /// <summary>
        /// Maps the entry's DeviceID to a device object and returns null when no object could be
        /// made. Several IDs share a class and differ only by a flag set right after construction:
        /// PSVTG2 and RauschVTG2 by IsPS, the _lat IDs by IsLateralDevice, IpekVC_TCP by
        /// TCPConnection, PearpointP550 by IsP550, and AriesVL5000W and AriesVoyager by their own
        /// flags on Device_AriesVL5000.
        /// </summary>
        internal DeviceBase CreateDeviceInstance(DeviceTableEntry device)
        {
            DeviceBase newDevice = null;
            switch (device.DeviceID)
            {
                // DummyDevice and MultiUSB both produce a Device_Dummy.
                case Devices.DummyDevice:
                    newDevice = new Device_Dummy();
                    break;
                case Devices.NoDevice:
                    newDevice = new Device_None();
                    break;
                case Devices.OSDVirtual:
                    // The two virtual OSD IDs create the same class, differing only in the
                    // constructor argument, 1 or 2.
                    newDevice = new Device_WCVirtualOSD(1);
                    break;
                case Devices.OSDVirtualI2:
                    newDevice = new Device_WCVirtualOSD(2);
                    break;
                case Devices.TG09:
                    newDevice = new Device_WCTG09();
                    break;
                case Devices.GPSReceiver:
                    newDevice = new Device_GPSUniversal();
                    break;
                case Devices.MultiUSB:
                    newDevice = new Device_Dummy();
                    break;
                case Devices.IbakEDE69:
                    newDevice = new Device_IbakEDE69();
                    break;
                case Devices.IbakEDE7:
                    newDevice = new Device_IbakEDE7();
                    break;
                case Devices.IpekDE08:
                    newDevice = new Device_IpekDE08();
                    break;
                case Devices.IpekDE03:
                    newDevice = new Device_IpekDE03();
                    break;
                case Devices.IpekVC:
                    newDevice = new Device_IpekVC();
                    break;
                // The software OSD gets this instance's vcr, which can be null as logged in Init.
                case Devices.OSDSoftware:
                    newDevice = new Device_SoftwareOSD();
                    ((Device_SoftwareOSD)newDevice).m_vcr = vcr;
                    break;
                case Devices.GlassScreen:
                    newDevice = new Device_GlassScreen();
                    break;
                // The OCR device also receives vcr directly after construction.
                case Devices.ValvaRiaOCR:
                    newDevice = new Device_WCOcr();
                    ((Device_WCOcr)newDevice).m_vcr = vcr;
                    break;
                case Devices.AriesMegavog:
                    newDevice = new Device_AriesMegavog();
                    break;
                case Devices.PSVTG2:
                    newDevice = new Device_PSVTG2();
                    ((Device_PSVTG2)newDevice).IsPS = true;
                    break;
                case Devices.PSSCV1:
                    newDevice = new Device_PSSVC1();
                    break;
                case Devices.PSSCV2:
                    newDevice = new Device_PSSVC2();
                    break;
                case Devices.RicoTinyPC:
                    newDevice = new Device_RicoTinyPC();
                    break;
                case Devices.Gejos:
                    newDevice = new Device_Gejos();
                    break;
                case Devices.VisatecWKI:
                    newDevice = new Device_VisatecWKI();
                    break;
                case Devices.Gullyver:
                    newDevice = new Device_Gullyver();
                    break;
                case Devices.MiniCamCCU:
                    newDevice = new Device_MiniCamCCU();
                    break;
                case Devices.KWHDC_01:
                    newDevice = new Device_KWHDC_01();
                    break;
                case Devices.CuesSummitK2:
                    newDevice = new Device_CuesSummitK2();
                    break;
                case Devices.VivaxVCam_5:
                    newDevice = new Device_VivaxVCam_5();
                    break;
                case Devices.ONetPushspider:
                    newDevice = new Device_ONetPushspider();
                    break;
                case Devices.SperingUCDE:
                    newDevice = new Device_SperingUCDE();
                    break;
                case Devices.SperingCCK:
                    newDevice = new Device_SperingCCK();
                    break;
                case Devices.CuesProdata2000:
                    newDevice = new Device_CuesProdata2000();
                    break;
                case Devices.CuesPDR2k:
                    newDevice = new Device_CuesPDR2k();
                    break;
                case Devices.QIRemote:
                    newDevice = new Device_QIRemote();
                    break;
                case Devices.DecadeXBOB4:
                    newDevice = new Device_DecadeXBOB4();
                    break;
                case Devices.AriesVL5000:
                    newDevice = new Device_AriesVL5000();
                    break;
                case Devices.PearpointP350:
                    newDevice = new Device_PearpointP350();
                    break;
                case Devices.NED_TNN500:
                    newDevice = new Device_NED_TNN500();
                    break;
                case Devices.Optimess:
                    newDevice = new Device_Optimess();
                    break;
                case Devices.QI_TKC:
                    newDevice = new Device_QI_TKC();
                    break;
                case Devices.IST_Robot:
                    newDevice = new Device_ISTRobot();
                    break;
                case Devices.GDI_Overlay:
                    newDevice = new Device_GDI();
                    break;
                case Devices.RenvenoP3Remote:
                    newDevice = new Device_RenvenoRemote();
                    break;
                case Devices.RenvenoP3Local:
                    newDevice = new Device_Renveno();
                    break;
                case Devices.PearpointP320:
                    newDevice = new Device_PearpointP320_P377();
                    break;
                case Devices.RenvenoOSD:
                    newDevice = new Device_RenvenoOSD();
                    break;
                case Devices.JtSGKST:
                    newDevice = new Device_JtSGKST();
                    break;
                case Devices.WPVidisys:
                    newDevice = new Device_WPVidisys();
                    break;
                case Devices.HytecVSR55:
                    newDevice = new Device_HytecVSR55();
                    break;
                case Devices.HytecVSR65:
                    newDevice = new Device_HytecVSR65();
                    break;
                case Devices.HydroHV100:
                    newDevice = new Device_HydroHV100();
                    break;
                case Devices.PSSCEC:
                    newDevice = new Device_PSSCEC();
                    break;
                case Devices.WCEIP08:
                    newDevice = new Device_WCEIP08();
                    break;
                case Devices.SperingITV300:
                    newDevice = new Device_SperingITV300();
                    break;
                case Devices.TroglotechT804:
                    newDevice = new Device_TroglotechT804();
                    break;
                case Devices.InuktunVT150:
                    newDevice = new Device_InuktunVT150();
                    break;
                case Devices.IbosR550:
                    newDevice = new Device_IbosR550();
                    break;
                case Devices.ID_tec:
                    newDevice = new Device_IDtec();
                    break;
                case Devices.Kanro:
                    newDevice = new Device_KANRO();
                    break;
                case Devices.TrioVisionTVS2000:
                    newDevice = new Device_TrioVisionTVS2000();
                    break;
                case Devices.KWPT90:
                    newDevice = new Device_KWPT90();
                    break;
                case Devices.QSB_S:
                    newDevice = new Device_WC_QSB_S();
                    break;
                case Devices.DecadeXBOB4_lat:
                    newDevice = new Device_DecadeXBOB4();
                    ((Device_DecadeXBOB4)newDevice).IsLateralDevice = true;
                    break;
                case Devices.QSB_S_lat:
                    newDevice = new Device_WC_QSB_S();
                    ((Device_WC_QSB_S)newDevice).IsLateralDevice = true;
                    break;
                case Devices.OptronicJetCam:
                    newDevice = new Device_OptronicJetCam();
                    break;
                case Devices.Sensoray2253:
                    newDevice = new Device_Sensoray2253();
                    break;
                case Devices.ShenzhenSinga:
                    newDevice = new Device_ShenzhenSinga();
                    break;
                case Devices.RobocanaOSD:
                    newDevice = new Device_RobocanaOSD();
                    break;
                case Devices.RobocanaRobot:
                    newDevice = new Device_RobocanaRobot();
                    break;
                case Devices.PhidgetEnc:
                    newDevice = new Device_PhidgetEncoder();
                    break;
                case Devices.PhidgetEnc_lat:
                    newDevice = new Device_PhidgetEncoder();
                    ((Device_PhidgetEncoder)newDevice).IsLateralDevice = true;
                    break;
                case Devices.IbakControlPanel:
                    newDevice = new Device_IbakControlPanel();
                    break;
                case Devices.IbosUNDIP_V1:
                    newDevice = new Device_IbosUNDIP_V1();
                    break;
                case Devices.CISCREARobot:
                    newDevice = new Device_CISCREARobot();
                    break;
                case Devices.RauschVTG2:
                    newDevice = new Device_PSVTG2();
                    ((Device_PSVTG2)newDevice).IsPS = false;
                    break;
                case Devices.RiezlerRiVision:
                    newDevice = new Device_RiezlerRiVision();
                    break;
                case Devices.PipeTrekkerDT340v2:
                    newDevice = new Device_PipeTrekkerDT340v2();
                    break;
                case Devices.PipeTrekkerDT340v3:
                    newDevice = new Device_PipeTrekkerDT340v3();
                    break;
                case Devices.PipeTrekkerV4:
                    newDevice = new Device_PipeTrekkerV4();
                    break;
                case Devices.PipetronicsRobot:
                    newDevice = new Device_PipetronicsRobot();
                    break;
                case Devices.RauschRCA4:
                    newDevice = new Device_RauschRCA4();
                    break;
                case Devices.MiveZa:
                    newDevice = new Device_MiveZa();
                    break;
                case Devices.IpekVC_TCP:
                    newDevice = new Device_IpekVC();
                    ((Device_IpekVC)newDevice).TCPConnection = true;
                    break;
                case Devices.Easysight_robot:
                    newDevice = new Device_Easysight_robot();
                    break;
                case Devices.ITDV_robot:
                    newDevice = new Device_ITDV_robot();
                    break;
                case Devices.PearpointP550:
                    newDevice = new Device_PearpointP350();
                    ((Device_PearpointP350)newDevice).IsP550 = true;
                    break;
                case Devices.IJX_robot:
                    newDevice = new Device_IJXrobot();
                    break;
                case Devices.IJX_reel:
                    newDevice = new Device_IJXreel();
                    break;
                case Devices.Sibort_RemierePro3:
                    newDevice = new Device_Sibort_REMIERE_PRO_3();
                    break;
                case Devices.Saphi_LRCCTV:
                    newDevice = new Device_SaphiLRCCTV();
                    break;
                case Devices.PipetronicsRobot2:
                    newDevice = new Device_PipetronicsRobot2();
                    break;
                case Devices.itv_HD_DE:
                    newDevice = new Device_itv_HD_DE();
                    break;
                case Devices.IbakEDE42:
                    newDevice = new Device_IbakEDE42();
                    break;
                case Devices.AriesVL5000W:
                    newDevice = new Device_AriesVL5000();
                    ((Device_AriesVL5000)newDevice).IsBoreholeCamera = true;
                    break;
                case Devices.KWWCU100:
                    newDevice = new Device_KWWCU100();
                    break;
                case Devices.JTKanda:
                    newDevice = new Device_JtKanda();
                    break;
                case Devices.QSB4:
                    newDevice = new Device_WC_QSB4();
                    break;
                case Devices.AriesVoyager:
                    newDevice = new Device_AriesVL5000();
                    ((Device_AriesVL5000)newDevice).IsVoyager = true;
                    break;
                case Devices.ShenzhenSingaV2:
                    newDevice = new Device_ShenzhenSingaV2();
                    break;
                case Devices.IbosUNDIP_Dll:
                    newDevice = new Device_IbosUNDIP_Dll();
                    break;
                // Devices.none means an externally registered device: the factory is looked up by
                // the entry's InternalName, and its IDevice result is wrapped in
                // DeviceBaseAdapter.
                case Devices.none:
                    Func<IDevice> deviceFactory;
                    if (s_externalDeviceFactories.TryGetValue(device.InternalName, out deviceFactory))
                    {
                        IDevice ext = deviceFactory();
                        // A factory that returns null leaves newDevice null, and unlike a missing
                        // factory this is not logged.
                        if (ext != null)
                        {
                            newDevice = new DeviceBaseAdapter(ext);
                        }
                    }
                    else
                    {
                        clsLogging.WriteMsg(clsLogging.enmMsgTypes.Exception, clsCore.enmClassTypes.DLL, CLASS_NAME, "CreateDeviceInstance",
                            "external device factory not found: " + device.InternalName);
                    }
                    break;
                // Any ID without a case is logged with the entry's debug string and yields null.
                default:
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.Exception, clsCore.enmClassTypes.DLL, CLASS_NAME, "CreateDeviceInstance",
                        "unknown device: " + device.sDebugString);
                    break;
            }

            // PreInit runs only for a created device and gets both the table entry and this
            // instance.
            if (newDevice != null)
            {
                newDevice.PreInit(device, this);
            }

            return newDevice;
        }

        /// <summary>
        /// Returns a new array each call, so the caller can resize or reorder it without affecting
        /// m_AllDeviceArr.
        /// </summary>
        internal DeviceTableEntry[] GetAvailableDevices()
        {
            return m_AllDeviceArr.ToArray();
        }

        /// <summary>
        /// Copies the configured entries into an array in the collection's enumeration order.
        /// </summary>
        internal DeviceTableEntry[] GetConfiguredDevices()
        {
            DeviceTableEntry[] configuredDevs = new DeviceTableEntry[m_ConfiguredDevices.Count];
            int i = 0;
            foreach (DeviceTableEntry device in m_ConfiguredDevices)
            {
                configuredDevs[i] = device;
                i++;
            }

            return configuredDevs;
        }

        /// <summary>
        /// Returns the live list, not a copy; it is null before Init and after Shutdown.
        /// </summary>
        internal List<DeviceBase> GetDeviceInstances()
        {
            return m_DeviceInstances;
        }

        /// <summary>
        /// Applies integer settings grouped by section name. A null argument does nothing. A
        /// General section sets the two background intervals, and then each Device_IpekVC instance
        /// takes values from the section that matches its DeviceType; other device classes are
        /// ignored. The device loop reads m_DeviceInstances, so this must be called while
        /// initialized.
        /// </summary>
        public void SetConfigParametersToDevices(Dictionary<string, Dictionary<string, int>> configParameters)
        {
            if (configParameters == null)
            {
                return;
            }

            // Keys inside a section are enum member names: BackgroundTimerInterval falls back to 0
            // when missing, the main distance reading delay to its Default constant.
            if (configParameters.TryGetValue("General", out Dictionary<string, int> configParametersGeneral))
            {
                BackgroundTimerInterval = GetIntValueFromConfigParameters(configParametersGeneral, Enum.GetName(typeof(Settings.ValvaRiaCOMMSettings),
                    Settings.ValvaRiaCOMMSettings.BackgroundTimerInterval), 0);
                BackgroundTimerIntervalMainDistanceReadingDelay = GetIntValueFromConfigParameters(configParametersGeneral, Enum.GetName(typeof(Settings.ValvaRiaCOMMSettings),
                    Settings.ValvaRiaCOMMSettings.BackgroundTimerIntervalMainDistanceReadingDelay), BackgroundTimerIntervalMainDistanceReadingDelayDefault);
            }

            foreach (DeviceBase device in m_DeviceInstances)
            {
                if (device is Device_IpekVC ipekVC)
                {
                    // A missing section leaves that device unchanged, while a present section with
                    // a missing key sets that value to 0; for example {"IpekVC": {}} sets Baudrate
                    // to 0.
                    switch (ipekVC.DeviceType)
                    {
                        case IpekOSDDevices.VC500:
                            if (configParameters.TryGetValue("IpekVC500", out Dictionary<string, int> ipekVC500Params))
                            {
                                ipekVC.DistMainQueryTime = GetIntValueFromConfigParameters(ipekVC500Params, Enum.GetName(typeof(Settings.CfgParamsIpekVC500),
                                                Settings.CfgParamsIpekVC500.DistMainQueryTime), 0);
                                ipekVC.PanPositionQueryTime = GetIntValueFromConfigParameters(ipekVC500Params, Enum.GetName(typeof(Settings.CfgParamsIpekVC500),
                                    Settings.CfgParamsIpekVC500.PanPositionQueryTime), 0);
                            }
                            break;
                        case IpekOSDDevices.DCX:
                            if (configParameters.TryGetValue("IpekDCX", out Dictionary<string, int> ipekDCXParams))
                            {
                                ipekVC.DistMainQueryTime = GetIntValueFromConfigParameters(ipekDCXParams, Enum.GetName(typeof(Settings.CfgParamsIpekDCX),
                                                Settings.CfgParamsIpekDCX.DistMainQueryTime), 0);
                                ipekVC.PanPositionQueryTime = GetIntValueFromConfigParameters(ipekDCXParams, Enum.GetName(typeof(Settings.CfgParamsIpekDCX),
                                    Settings.CfgParamsIpekDCX.PanPositionQueryTime), 0);
                            }
                            break;
                        // The plain VC type takes only a baud rate; the VC500 and DCX types take
                        // the two query times.
                        case IpekOSDDevices.VC:
                            if (configParameters.TryGetValue("IpekVC", out Dictionary<string, int> ipekVCParams))
                            {
                                ipekVC.Baudrate = GetIntValueFromConfigParameters(ipekVCParams, Enum.GetName(typeof(Settings.CfgParamsIpekVC),
                                    Settings.CfgParamsIpekVC.BaudRate), 0);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored value or the supplied default; a stored 0 is returned as 0, not
        /// replaced by the default.
        /// </summary>
        int GetIntValueFromConfigParameters(Dictionary<string, int> deviceConfig, string parameterName, int defaultValue)
        {
            if (!deviceConfig.TryGetValue(parameterName, out int value))
            {
                return defaultValue;
            }
            return value;
        }
        #endregion

        #region IValvaRiaCOMM: public queries
        /// <summary>
        /// The array is sized by the configured list but filled from the instance list in order, so
        /// it relies on the two having matching counts; unfilled slots stay null.
        /// </summary>
        public string[] GetDeviceNames()
        {
            string[] deviceNames = new string[m_ConfiguredDevices.Count];
            int i = 0;
            foreach (DeviceBase device in m_DeviceInstances)
            {
                deviceNames[i++] = device.m_DeviceInfo.DeviceName;
            }

            return deviceNames;
        }

        /// <summary>
        /// functionID is used directly as an index into the function table, and
        /// UseAlternateFunctions picks the alternate device over the attached one; after Shutdown
        /// both references are null.
        /// </summary>
        public string GetDeviceName(Functions functionID)
        {
            if (UseAlternateFunctions)
                return m_AllFunctionArr[(int)functionID].AlternateDevice.m_DeviceInfo.DeviceName;
            else
                return m_AllFunctionArr[(int)functionID].AttachedDevice.m_DeviceInfo.DeviceName;
        }
        /// <summary>
        /// Same lookup as GetDeviceName, returning the device ID instead of the name.
        /// </summary>
        public Devices GetDeviceID(Functions functionID)
        {
            if (UseAlternateFunctions)
                return m_AllFunctionArr[(int)functionID].AlternateDevice.m_DeviceInfo.DeviceID;
            else
                return m_AllFunctionArr[(int)functionID].AttachedDevice.m_DeviceInfo.DeviceID;
        }

        /// <summary>
        /// One flag per configured slot, in instance-list order; slots without an instance stay
        /// false.
        /// </summary>
        public bool[] GetDeviceConnectionStatus()
        {
            bool[] connectionStatusArr = new bool[m_ConfiguredDevices.Count];
            int i = 0;
            foreach (DeviceBase device in m_DeviceInstances)
            {
                connectionStatusArr[i++] = device.m_ConnectionFlag;
            }

            return connectionStatusArr;
        }
        /// <summary>
        /// Reports the connection flag of the device that currently serves the function, alternate
        /// or attached.
        /// </summary>
        public bool GetDeviceConnectionStatus(Functions functionID)
        {
            if (UseAlternateFunctions)
                return m_AllFunctionArr[(int)functionID].AlternateDevice.m_ConnectionFlag;
            else
                return m_AllFunctionArr[(int)functionID].AttachedDevice.m_ConnectionFlag;
        }

        /// <summary>
        /// True only when every device reports connected; an empty list gives true. A null list
        /// before Init throws inside the try, which is logged and gives false.
        /// </summary>
        public bool GetDeviceConnectionStatusCombined()
        {
            try
            {
                bool combined = true;
                foreach (DeviceBase device in m_DeviceInstances)
                {
                    combined &= device.m_ConnectionFlag;
                }

                return combined;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DLL, CLASS_NAME, "GetDeviceConnectionStatusCombined", "", ex);
            }

            return false;
        }

        /// <summary>
        /// Init results in instance-list order, sized like the other per-device arrays.
        /// </summary>
        public ReturnCodes[] GetDeviceInitResult()
        {
            ReturnCodes[] initResults = new ReturnCodes[m_ConfiguredDevices.Count];
            int i = 0;
            foreach (DeviceBase device in m_DeviceInstances)
            {
                initResults[i++] = device.m_DeviceInfo.InitResult;
            }

            return initResults;
        }

        /// <summary>
        /// True only if every device's InitResult is Success; an empty list gives true, and there
        /// is no exception handling here.
        /// </summary>
        public bool GetDeviceInitResultCombined()
        {
            bool combined = true;
            foreach (DeviceBase device in m_DeviceInstances)
            {
                combined &= device.m_DeviceInfo.InitResult == ReturnCodes.Success;
            }

            return combined;
        }
        #endregion

        #region Aux 1 methods
        /// <summary>
        /// A fixed table of six Aux1 entries, with NoDevice at index 0; it is rebuilt on each call.
        /// </summary>
        internal static DeviceTableEntry[] GetAvailableDevicesAux1()
        {
            DeviceTableEntry[] infos = new DeviceTableEntry[6];
            infos[0] = new DeviceTableEntry(Devices.NoDevice, "NoDevice", "---", "---", Interfaces.none, true, true, 0);
            infos[1] = new DeviceTableEntry(Devices.Ibak3DGS, "IBAK3DGS", "3DGS", "IBAK", Interfaces.SerialFixedParam, true, true, 0);
            infos[2] = new DeviceTableEntry(Devices.MiveZa3D, "MiveZa3D", "SoftControl 3D", "IBAK", Interfaces.other, true, true, 0);
            infos[3] = new DeviceTableEntry(Devices.iPEK3D, "iPEK3D", "3D", "iPEK", Interfaces.other, true, true, 0);
            infos[4] = new DeviceTableEntry(Devices.RauschLatras, "RauschLatras", "Latras", "Rausch", Interfaces.other, true, true, 0);
            infos[5] = new DeviceTableEntry(Devices.ValvaRiaSimple3D, "ValvaRiaSimple3D", "Simple 3D", "ValvaRia", Interfaces.other, true, true, 0);

            return infos;
        }

        /// <summary>
        /// Returns at most one entry built from the DeviceListAux1 setting, or an empty array when
        /// the setting is blank or names no known Aux1 device.
        /// </summary>
        internal static DeviceTableEntry[] GetConfiguredDevicesAux1()
        {
            DeviceTableEntry[] devices = new DeviceTableEntry[0];

            string apiDeviceListAux1 = (string)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DeviceListAux1, "");
            if (string.IsNullOrWhiteSpace(apiDeviceListAux1)) { return devices; }

            string deviceID, configParams;
            int port;
            // ParseDeviceConfig supplies the device ID text, port and config parameters used for
            // the match and the copy below.
            ParseDeviceConfig(apiDeviceListAux1, out deviceID, out port, out configParams);

            DeviceTableEntry[] availableAux1Devices = GetAvailableDevicesAux1();
            for (int i = 0; i < availableAux1Devices.Length; i++)
            {
                // The match compares the enum member name as a case-sensitive string: a parsed ID
                // of iPEK3D selects entry 3, while ipek3d matches nothing.
                if (deviceID == availableAux1Devices[i].DeviceID.ToString())
                {
                    // match of device ID -> create config list
                    DeviceTableEntry[] tmp = { availableAux1Devices[i].Clone() };
                    tmp[0].Port = port;
                    tmp[0].ConfigParams = configParams;
                    return tmp;
                }
            }

            return devices;
        }
        #endregion
    }
}
