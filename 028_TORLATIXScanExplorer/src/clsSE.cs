/*
 * Runs the viewer application as a process-wide hub that every form reaches through frmBase.SE.
 * Main parses the command line, creates this object, checks the license and calls Init. Main then
 * builds the first main form and runs the message loop on it. Init opens the writable
 * configuration, sets the starter mode and language, fills default preferences, recreates the log
 * file and makes the layout folder, then LoadIniFile lays the stored values over those defaults;
 * SaveIniFile writes them back. The static fields hold the two main forms, the wait form, the
 * configuration and the layout name list, and the layout and sync calls fan out to whichever main
 * forms exist.
 */
using TORLATIX.Core;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ScanEx.Base.CS;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Tech.CS;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
    /// <summary>
    /// The static fields are shared by every instance, so the forms, configuration and layout list
    /// are process-wide. The instance fields hold the pens, preferences, log stream, translator and
    /// the optional message interface.
    /// </summary>
    public class clsSE : IDisposable
    {
        /// <summary>
        /// The primary main form. Every method that fans out to the forms checks it for null first.
        /// </summary>
        private static frmMain m_frmM1;
        /// <summary>
        /// The second main form. It is null until CreateMain2 runs and again after
        /// DisposeSecondMain.
        /// </summary>
        private static frmMain m_frmM2;
        /// <summary>
        /// Created by StartWaitForm and set back to null by StopWaitForm or by the worker's
        /// completion handler.
        /// </summary>
        private static frmWait m_frmWait;
        private static clsConfiguration m_config;
        /// <summary>
        /// The name of the active window layout. LoadIniFile resets it to "default" when no
        /// matching layout file is found.
        /// </summary>
        private static string m_currentWndLayout;
        private static int m_currentWndLayoutIndex;
        /// <summary>
        /// Set by Init to the document path plus "\layout\". The trailing backslash lets callers
        /// append a name and ".xml" directly.
        /// </summary>
        private static string m_layoutDir;
        private MQInterface m_MQInterface;
        private clsTranslation m_translator;

        private BackgroundWorker _m_splashThread;
        /// <summary>
        /// Assigning a worker moves the DoWork and RunWorkerCompleted handlers from the old worker
        /// to the new one, and assigning null detaches them. Removal works with freshly created
        /// delegates because delegates compare equal when they have the same target and method.
        /// </summary>
        private BackgroundWorker m_splashThread
        {
            get
            {
                return this._m_splashThread;
            }
            // Synchronized locks on this instance while handlers are swapped, so two concurrent
            // assignments cannot interleave the unhook and hook steps.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DoWorkEventHandler value2 = new DoWorkEventHandler(this.m_oSplashThread_DoWork);
                RunWorkerCompletedEventHandler value3 = new RunWorkerCompletedEventHandler(this.m_oSplashThread_RunWorkerCompleted);
                if (this._m_splashThread != null)
                {
                    this._m_splashThread.DoWork -= value2;
                    this._m_splashThread.RunWorkerCompleted -= value3;
                }
                this._m_splashThread = value;
                if (this._m_splashThread != null)
                {
                    this._m_splashThread.DoWork += value2;
                    this._m_splashThread.RunWorkerCompleted += value3;
                }
            }
        }

        /// <summary>
        /// Holds layout names as strings, built by LoadIniFile from the layout folder with
        /// "default" always appended last. CreateMain1, CreateMain2 and Main hand this list to
        /// frmMain by reference.
        /// </summary>
        private static ArrayList m_wndLayouts1 = new ArrayList();
        /// <summary>
        /// Init clears this list, and WriteWndLayouts2 iterates it.
        /// </summary>
        private static ArrayList m_wndLayouts2 = new ArrayList();

        // general config
        private string m_configSectionGeneral = "GENERAL";
        /// <summary>
        /// Section names for the configuration store. Several reads and writes in LoadIniFile and
        /// SaveIniFile pass the literals "GENERAL", "PREFERENCES" and "LAYOUTS" instead, so
        /// renaming a section here changes only the calls that use these fields.
        /// </summary>
        private string m_configSectionPreferences = "PREFERENCES";
        private string m_configSectionLayouts = "LAYOUTS";
        private string m_configLanguage = "LANGUAGE";
        private string m_configPenGraphics = "PEN_GRAPHIC";
        private string m_configPenJoints = "PEN_JOINTS";
        private string m_configPenLaterals = "PEN_LATERALS";
        private string m_configGraphicFont = "GRAPHIC_FONT";
        private string m_configLastPropertySettings = "LAST_PROPERTY_SETTINGS";
        private string m_configFrameSizeGraphics = "FRAMESIZE_GRAPHICS";
        private string m_configManholeDiameterPX = "MANHOLEDIAMETERPX";
        private string m_configPrintSettings = "PRINT_SETTINGS";
        private string m_configAnalyserSettings = "ANALYSER_SETTINGS";
        // preferences config
        private string m_configJPEGQualitySS = "JPEGQUALITY_SS";
        /// <summary>
        /// Every preference key is read in LoadIniFile and written in SaveIniFile. A new preference
        /// needs a key here plus a line in both methods, or it will not survive a restart.
        /// </summary>
        private string m_configJPEGQualityFV = "JPEGQUALITY_FV";
        private string m_configMaxSideScanHeight = "MAXSIDESCANH";
        private string m_configThumbnailHeight = "THUMBNAIL_HEIGHT";
        private string m_configInclFilterWidth = "INCL_FILTER_WIDTH";
        private string m_configMouseWheelDirection = "MOUSEWHEEL_DIRECTION";
        private string m_configSetBrightnessTogether = "SET_BRIGHTNESS_TOGETHER";
        private string m_configDistOffsetMM3D = "DISTOFFSETMM3D";
        private string m_configPropDlgPointX = "PROPDLGPOINTX";
        private string m_configPropDlgPointY = "PROPDLGPOINTY";
        private string m_configPrintDlgRectX = "PRINTDLGRECTX";
        private string m_configPrintDlgRectY = "PRINTDLGRECTY";
        private string m_configPrintDlgRectWidth = "PRINTDLGRECTW";
        private string m_configPrintDlgRectHeight = "PRINTDLGRECTH";
        private string m_configFOV3D = "FOV3D";
        private string m_configCopiedImageHeightFV = "COPIED_IMAGE_HEIGHT_FV";
        private string m_configCopiedImageHeightSS = "COPIED_IMAGE_HEIGHT_SS";
        private string m_configAutoPic1Window = "AUTOPIC1WINDOW";
        private string m_configAutoPic2Window = "AUTOPIC2WINDOW";
        private string m_configStartManholeCenter = "STARTMANHOLECENTER";
        private string m_configBilinearInterpol = "BILINEARINTERPOL";
        private string m_configShowPano3D = "SHOWPANO3D";
        private string m_configShowObservationPropertyDialog = "SHOW_OBS_PROP_DLG";
        private string m_configWindowLayout = "WINDOW_LAYOUT_LAST";

        // scan explorer color configuration
        private clsPrefs m_prefs;
        /// <summary>
        /// Print and analyser settings stay null until LoadIniFile builds them. SaveIniFile calls
        /// ToString on both, so it must run only after a successful load.
        /// </summary>
        private clsPrintSettings m_printSettings;
        private clsAnalyserSettings m_analyserSettings;

        // logging
        private StreamWriter m_logStream;

        /// <summary>
        /// These start as yellow 1-pixel pens from the constructor. LoadIniFile replaces them with
        /// the stored pens, using these as the fallback when a key is absent.
        /// </summary>
        private Pen m_penGraphics;
        private Pen m_penJoints;
        private Pen m_penLaterals;
        private clsGraphic.eFrameSize m_enmFrameSize;
        /// <summary>
        /// The raw starter string from ApplyAppStarter, kept next to the parsed enum value.
        /// </summary>
        private string m_appStarter;
        private enmAppStarter m_enmAppStarter;
        private string m_appTitle;
        private bool m_observationIsOpen;


        /// <summary>
        /// True only when the constructor got enableMQ and Dispose has not yet released the
        /// interface.
        /// </summary>
        internal bool HasMQInterface
        {
            get
            {
                return this.m_MQInterface != null;
            }
        }

        internal string LayoutDir
        {
            get
            {
                return m_layoutDir;
            }
        }

        /// <summary>The main form</summary>
        internal frmMain FrmM1
        {
            // Returns the static form field, so it gives the same form from any instance.
            get
            {
                return m_frmM1;
            }
        }

        /// <summary>The second main form</summary>
        internal frmMain FrmM2
        {
            get
            {
                return m_frmM2;
            }
        }

        internal clsConfiguration Config
        {
            get
            {
                return m_config;
            }
        }

        /// <summary>
        /// The setter rebuilds the title from scratch each time. For example, OEM_CLIENT gives
        /// "ScanExplorer:", then "OEM ScanExplorer:", then "OEM ScanExplorer:[VX]". STANDALONE
        /// gives "ScanExplorer: (Standalone)[VX]", and any other value gives "ScanExplorer:[VX]".
        /// </summary>
        internal enmAppStarter AppStarter
        {
            get
            {
                return this.m_enmAppStarter;
            }
            set
            {
                this.m_enmAppStarter = value;
                this.m_appTitle = "ScanExplorer:";
                enmAppStarter appStarter = this.m_enmAppStarter;
                if (appStarter == enmAppStarter.STANDALONE)
                {
                    string text = this.m_appTitle;
                    this.m_appTitle = text + " (Standalone)";
                }
                appStarter = this.m_enmAppStarter;
                if (appStarter == enmAppStarter.OEM_CLIENT)
                {
                    this.m_appTitle = "OEM " + this.m_appTitle;
                }
                appStarter = this.m_enmAppStarter;
                if (appStarter == enmAppStarter.VALVARIA_VIEWER)
                {
                    string text = this.m_appTitle;
                    this.m_appTitle = text + " (Viewer Mode)";
                }

                string text2 = this.m_appTitle;
                this.m_appTitle = text2 + "[VX]";
            }
        }

        internal string AppTitle
        {
            get
            {
                return this.m_appTitle;
            }
        }

        /// <summary>
        /// Returns the folder of the running assembly, or "?" when that file cannot be found.
        /// ChangeLanguage appends "\Languages" to this value.
        /// </summary>
        internal string AppPathSE
        {
            get
            {
                string result = null;
                FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                if (fileInfo.Exists)
                {
                    result = fileInfo.Directory.FullName;
                }
                else
                {
                    result = "?";
                }
                return result;
            }
        }

        internal clsTranslation Translator
        {
            get
            {
                return this.m_translator;
            }
        }

        internal Pen PenGraphics
        {
            get
            {
                return this.m_penGraphics;
            }
        }

        internal clsGraphic.eFrameSize FrameSize
        {
            get
            {
                return this.m_enmFrameSize;
            }
            set
            {
                this.m_enmFrameSize = value;
            }
        }

        internal clsAnalyserSettings AnalyserSettings
        {
            get
            {
                return this.m_analyserSettings;
            }
        }

        internal clsPrintSettings PrintSettings
        {
            get
            {
                return this.m_printSettings;
            }
        }

        /// <summary>
        /// Built from the configuration document's folder, so it needs Init to have set m_config.
        /// Before Init, reading it dereferences null.
        /// </summary>
        private string LogFileName
        {
            get
            {
                return m_config.Document.Directory.FullName + "\\ValvaRiaScanExplorer.log";
            }
        }

        /// <summary>
        /// Returns an empty string instead of a path when no log file exists on disk.
        /// </summary>
        internal string LogFile
        {
            get
            {
                return File.Exists(this.LogFileName) ? this.LogFileName : "";
            }
        }

        /// <summary>
        /// Forwards to the translator, so it needs ChangeLanguage to have run first.
        /// </summary>
        internal clsTranslation.enmLanguages Language
        {
            get
            {
                return this.m_translator.GetCurrentLanguage();
            }
            set
            {
                this.m_translator.SetCurrentLanguage(value);
            }
        }

        //VX
        private TORLATIX.Net.Net _vxLicense;
        /// <summary>
        /// Main assigns this once after construction. It stays null until then.
        /// </summary>
        internal TORLATIX.Net.Net VXLicense
        {
            get
            {
                return this._vxLicense;
            }
            set
            {
                this._vxLicense = value;
            }
        }


        internal clsPrefs Prefs
        {
            get
            {
                return this.m_prefs;
            }
            set
            {
                this.m_prefs = value;
            }
        }

        internal string CurrentWndLayout
        {
            get
            {
                return m_currentWndLayout;
            }
            set
            {
                m_currentWndLayout = value;
            }
        }

        internal bool ObservationIsOpen
        {
            get
            {
                return this.m_observationIsOpen;
            }
            set
            {
                this.m_observationIsOpen = value;
            }
        }

        internal clsSE(bool enableMQ = false, int mqPort = 4242)
        {
            m_penGraphics = new Pen(Color.Yellow, 1.0f);
            m_penJoints = new Pen(Color.Yellow, 1.0f);
            m_penLaterals = new Pen(Color.Yellow, 1.0f);

            this._vxLicense = null;
            // The message interface to the host suite exists only when enabled; HasMQInterface,
            // SendMsgToValvaRia and ShowMsgWindow depend on it.
            if (enableMQ)
            {
                this.m_MQInterface = new MQInterface(mqPort);
            }

            // Assigning through the property hooks Tick to OnAutoSpeedTimer before Start is
            // called. Because this is a Windows Forms timer, ticks arrive on the UI thread only
            // while a message loop runs.
            this.m_AutoSpeedTimer = new System.Windows.Forms.Timer();
            this.m_AutoSpeedTimer.Interval = 500;
            this.m_AutoSpeedTimer.Start();
        }

        /// <summary>
        /// Each call replaces the translator with a new one. An empty name selects the current
        /// thread culture, and any other name is mapped through ValvaRiaName2EnmLanguages. The ref
        /// parameter is not modified here.
        /// </summary>
        internal void ChangeLanguage(ref string sLanguage)
        {
            this.m_translator = new clsTranslation(this.AppPathSE + "\\Languages", "ValvaRia8ScanExplorer");
            if (Operators.CompareString(sLanguage, "", false) != 0)
            {
                this.m_translator.SetCurrentLanguage(this.m_translator.ValvaRiaName2EnmLanguages(sLanguage));
            }
            else
            {
                this.m_translator.SetCurrentLanguage(Thread.CurrentThread.CurrentCulture);
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive. Any other string, including lower-case forms,
        /// selects UNDEFINED. Assigning through AppStarter also rebuilds the window title.
        /// </summary>
        internal void ApplyAppStarter(string sAppStarter)
        {
            this.m_appStarter = sAppStarter;
            switch (this.m_appStarter)
            {
                case "STANDALONE":
                    this.AppStarter = enmAppStarter.STANDALONE;
                    break;
                case "VALVARIA_VIEWER":
                    this.AppStarter = enmAppStarter.VALVARIA_VIEWER;
                    break;
                case "VALVARIA_SCANEXPLORER":
                    this.AppStarter = enmAppStarter.VALVARIA_SCANEXPLORER;
                    break;
                case "OEM_CLIENT":
                    this.AppStarter = enmAppStarter.OEM_CLIENT;
                    break;
                default:
                    this.AppStarter = enmAppStarter.UNDEFINED;
                    break;
            }
        }

        /// <summary>
        /// The order matters. The configuration must exist before LogFileName and the layout folder
        /// can be computed, and the language is set before LoadIniFile, which reads the stored
        /// language only when none is set yet. The result is the return value of LoadIniFile. The
        /// apppath argument is not read here.
        /// </summary>
        internal bool Init(string apppath, string sAppStarter, string sLanguage = "")
        {
            m_config = clsConfiguration.GetWritableConfiguration("ScanExplorer", "ScanExplorer");

            this.ApplyAppStarter(sAppStarter);
            this.ChangeLanguage(ref sLanguage);
            // Clearing both lists keeps a repeated Init from appending layout names twice.
            m_wndLayouts1.Clear();
            m_wndLayouts2.Clear();

            // default values for graphic configuration
            m_prefs = new clsPrefs();
            // These defaults apply before LoadIniFile. Values that LoadIniFile never reads, such
            // as these pens, iInclH and iDepthH, keep exactly what is set here.
            m_prefs.oPenCenterLine = new Pen(Color.Red, 1.0F);
            m_prefs.oPenTicks = new Pen(Color.Black, 1.0F);
            m_prefs.oPenIncl = new Pen(Color.Red, 2.0F);
            m_prefs.oPenInclLines = new Pen(Color.LightBlue, 1.0F);
            m_prefs.oPenInclLines.DashStyle = DashStyle.Dot;
            m_prefs.oPenInclLineZero = new Pen(Color.LightPink, 1.0F);
            m_prefs.oPenDepth = new Pen(Color.Blue, 2.0F);
            m_prefs.oPenMeasure2D = new Pen(Color.Yellow, 3.0F);
            m_prefs.oPenMeasure3D = new Pen(Color.FromArgb(0xFF, 0, 255, 0), 3.0F);
            m_prefs.oPenMeasure2D.DashStyle = DashStyle.Dash;
            m_prefs.oPenMeasure3D.DashStyle = DashStyle.DashDot;

            m_prefs.iInclH = 80;
            m_prefs.iDepthH = 80;
            m_prefs.iJPEGQualitySS = 90;
            m_prefs.iJPEGQualityFV = 90;
            m_prefs.iInclFilterWidth = 3;
            m_prefs.bSetBrightnessTogether = true;
            m_prefs.oPropDlgPoint.X = 100;
            m_prefs.oPropDlgPoint.Y = 100;
            m_prefs.oPrintDlgRect = new System.Drawing.Rectangle(100, 100, 600, 500);
            m_prefs.iFOV3D = 80;
            m_prefs.bShowObservationPropertyDialog = true;

            // default graphic configuration
            m_enmFrameSize = clsGraphic.eFrameSize.fix4To3Top;

            // frame size dependent factor
            clsGraphic.fFrameSizeFactor[0] = 1.0F;
            // The cast makes this a float division, giving about 1.3333 rather than the integer
            // result 1. The array index corresponds to a frame size value.
            clsGraphic.fFrameSizeFactor[1] = (float)4.0f / 3;   // ellipse or semiellipse to 4:3 without width extension
            clsGraphic.fFrameSizeFactor[2] = (float)4.0f / 3;   // ellipse or semiellipse to 4:3 with tunnel extension
            clsGraphic.fFrameSizeFactor[3] = 1.5F;              // ellipse or semiellipse to 3:2 without width extension
            clsGraphic.fFrameSizeFactor[4] = 1.5F;              // ellipse or semiellipse to 3:2 with tunnel extension
            clsGraphic.fFrameSizeFactor[5] = 1.25F;             // ellipse or semiellipse to 5:4 without width extension
            clsGraphic.fFrameSizeFactor[6] = 1.25F;             // ellipse or semiellipse to 5:4 with tunnel extension

            // graphic text control (graduation, value, start and end)
            clsGraphic.oGraphicFont = new System.Drawing.Font("Tahoma", 10.0F, FontStyle.Regular);
            // Called here with an empty string. LoadIniFile calls it again with the stored string,
            // or with its default string when the key is missing.
            clsGraphic.LastPropertySettingsLoad("");


            // font for ticks
            m_prefs.oFontRuler = new System.Drawing.Font("Tahoma", 8.0F);
            // Tahoma is tried first, and the two following checks replace the font only when the
            // field is null.
            if (m_prefs.oFontRuler == null)
            {
                m_prefs.oFontRuler = new System.Drawing.Font("Arial", 8.0F);
            }
            if (m_prefs.oFontRuler == null)
            {
                m_prefs.oFontRuler = new System.Drawing.Font("Microsoft Sans Serif", 8.0F);
            }

            // font for incl text label
            m_prefs.oFontInclLbl = new System.Drawing.Font("Tahoma", 8.0F);
            if (m_prefs.oFontInclLbl == null)
            {
                m_prefs.oFontInclLbl = new System.Drawing.Font("Arial", 8.0F);
            }
            if (m_prefs.oFontInclLbl == null)
            {
                m_prefs.oFontInclLbl = new System.Drawing.Font("Microsoft Sans Serif", 8.0F);
            }

            // font for side scan label
            m_prefs.oFontSmall = new System.Drawing.Font("Tahoma", 7.0F);
            if (m_prefs.oFontSmall == null)
            {
                m_prefs.oFontSmall = new System.Drawing.Font("Arial", 7.0F);
            }
            if (m_prefs.oFontSmall == null)
            {
                m_prefs.oFontSmall = new System.Drawing.Font("Microsoft Sans Serif", 7.0F);
            }

            // font for bold side scan label
            m_prefs.oFontSmallBold = new System.Drawing.Font("Tahoma", 7.0F, FontStyle.Bold);
            if (m_prefs.oFontSmallBold == null)
            {
                m_prefs.oFontSmall = new System.Drawing.Font("Arial", 7.0F, FontStyle.Bold);
            }
            if (m_prefs.oFontSmallBold == null)
            {
                m_prefs.oFontSmall = new System.Drawing.Font("Microsoft Sans Serif", 7.0F, FontStyle.Bold);
            }

            // create logging file
            if (File.Exists(this.LogFileName))
            {
                // Deleting first means each session starts a fresh log. During a first Init the
                // log stream does not exist yet, so Msg can only show the message box and the
                // failure is not written to any log.
                try
                {
                    File.Delete(this.LogFileName);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    frmBase.SE.Msg("Failed to delete previous log file. \nAnother ScanExplorer process has locked it.");
                    ProjectData.ClearProjectError();
                }
            }
            if (m_config.DocumentExists)
            {
                try
                {
                    // The StreamWriter overwrites any remaining file. Only IOException is caught
                    // here, so other exceptions from the constructor leave Init.
                    this.m_logStream = new StreamWriter(this.LogFileName);
                }
                catch (IOException ex)
                {
                    ProjectData.SetProjectError(ex);
                    this.m_logStream = null;
                    ProjectData.ClearProjectError();
                }
                if (this.m_logStream == null)
                {
                    frmBase.SE.Msg("Failed to create log file: " + this.LogFileName);
                }
                else
                {
                    // The first log line records the local creation time. Log output is buffered
                    // until LogFlush or CloseLogFile.
                    this.Log("Log file created: " + DateAndTime.Now.ToString());
                }
            }

            // LoadIniFile lists the files in this folder, so it must exist before that call.
            m_layoutDir = m_config.DocumentPath + "\\layout\\";
            if (!System.IO.Directory.Exists(m_layoutDir))
            {
                System.IO.Directory.CreateDirectory(m_layoutDir);
            }
            // load ini-file
            return this.LoadIniFile();
        }

        private bool LoadIniFile()
        {
            // Every lookup below passes the current value as the default. Keys missing from the
            // store therefore keep the defaults set by Init or the constructor.
            this.Log("LoadIniFile: Begin");
            bool result;
            if (!object.ReferenceEquals(m_config, null))
            {
                //Graphic
                if (Language == clsTranslation.enmLanguages.None | Language == clsTranslation.enmLanguages.Unknown)
                {
                    // This runs only when ChangeLanguage left the translator without a known
                    // language. The stored name, or "USA" when absent, is upper-cased and mapped
                    // to the enum. The non-short-circuit | evaluates both comparisons, which has
                    // no side effect here.
                    Language = m_translator.ValvaRiaName2EnmLanguages(m_config.GetString(m_configSectionGeneral, m_configLanguage, "USA").ToUpper());
                };

                // Get returns an object, so each stored value is cast back to its type. The stored
                // pen replaces the constructor's default pen.
                m_penGraphics = (Pen)m_config.Get(m_configSectionGeneral, m_configPenGraphics, this.m_penGraphics);
                m_penJoints = (Pen)m_config.Get(m_configSectionGeneral, m_configPenJoints, this.m_penJoints);
                m_penLaterals = (Pen)m_config.Get(m_configSectionGeneral, m_configPenLaterals, this.m_penLaterals);
                clsGraphic.oGraphicFont = (System.Drawing.Font)m_config.Get("GENERAL", m_configGraphicFont, clsGraphic.oGraphicFont);
                clsGraphic.LastPropertySettingsLoad(m_config.GetString("GENERAL", m_configLastPropertySettings, "Standard;False;False;False;False;False;False;False;False;0;0;0.50"));
                // The stored integer is converted through IntToFrameSize, with 1 as the default.
                // This overrides the fix4To3Top value that Init just set.
                this.m_enmFrameSize = clsGraphic.IntToFrameSize(m_config.GetInt("GENERAL", m_configFrameSizeGraphics, 1));
                frmSect.manholeDiameterPX = m_config.GetInt("GENERAL", m_configManholeDiameterPX, 40);

                // Both settings objects are parsed from semicolon-separated strings, and the
                // literal default is used when the key is missing.
                this.m_printSettings = new clsPrintSettings(m_config.GetString("GENERAL", m_configPrintSettings, ";;;A4;3;True;25;15;10;10"));
                this.m_analyserSettings = new clsAnalyserSettings(m_config.GetString("GENERAL", m_configAnalyserSettings, "True;True;;;2;-16744448;DashDot;2;-256;DashDot;;;Rectangle;Measure3D;50"));

                //Preferences
                this.m_prefs.iJPEGQualitySS = m_config.GetInt("PREFERENCES", m_configJPEGQualitySS, 90);
                // Each preference is read from its own key, with the default shown as the third
                // argument.
                this.m_prefs.iJPEGQualityFV = m_config.GetInt("PREFERENCES", m_configJPEGQualityFV, 90);
                this.m_prefs.iMaxSSHeight = m_config.GetInt("PREFERENCES", m_configMaxSideScanHeight, 1000);
                this.m_prefs.iTNH = m_config.GetInt("PREFERENCES", m_configThumbnailHeight, 100);
                this.m_prefs.iInclFilterWidth = m_config.GetInt("PREFERENCES", m_configInclFilterWidth, 3);
                this.m_prefs.iMouseWheelDir = m_config.GetInt("PREFERENCES", m_configMouseWheelDirection, -1);
                this.m_prefs.bSetBrightnessTogether = m_config.GetBool("PREFERENCES", m_configSetBrightnessTogether, true);
                this.m_prefs.iDistOffset3D = m_config.GetInt("PREFERENCES", m_configDistOffsetMM3D, 0);
                this.m_prefs.oPropDlgPoint.X = m_config.GetInt("PREFERENCES", m_configPropDlgPointX, 100);
                this.m_prefs.oPropDlgPoint.Y = m_config.GetInt("PREFERENCES", m_configPropDlgPointY, 100);
                this.m_prefs.oPrintDlgRect.X = m_config.GetInt("PREFERENCES", m_configPrintDlgRectX, 100);
                this.m_prefs.oPrintDlgRect.Y = m_config.GetInt("PREFERENCES", m_configPrintDlgRectY, 100);
                this.m_prefs.oPrintDlgRect.Width = m_config.GetInt("PREFERENCES", m_configPrintDlgRectWidth, 600);
                this.m_prefs.oPrintDlgRect.Height = m_config.GetInt("PREFERENCES", m_configPrintDlgRectHeight, 500);
                this.m_prefs.iFOV3D = m_config.GetInt("PREFERENCES", m_configFOV3D, 80);
                this.m_prefs.iCopiedImageHeightFV = m_config.GetInt("PREFERENCES", m_configCopiedImageHeightFV, 500);
                this.m_prefs.iCopiedImageHeightSS = m_config.GetInt("PREFERENCES", m_configCopiedImageHeightSS, 500);
                this.m_prefs.iAutoPic1Wnd = m_config.GetInt("PREFERENCES", m_configAutoPic1Window, 0);
                this.m_prefs.iAutoPic2Wnd = m_config.GetInt("PREFERENCES", m_configAutoPic2Window, 0);
                this.m_prefs.bStartMHCenter = m_config.GetBool("PREFERENCES", m_configStartManholeCenter, false);
                this.m_prefs.bDoBilinearInterpol = m_config.GetBool("PREFERENCES", m_configBilinearInterpol, false);
                this.m_prefs.bShowPano3D = m_config.GetBool("PREFERENCES", m_configShowPano3D, true);
                this.m_prefs.bShowObservationPropertyDialog = m_config.GetBool("PREFERENCES", m_configShowObservationPropertyDialog, true);

                // window layouts
                m_currentWndLayout = m_config.GetString("LAYOUTS", m_configWindowLayout, "default");
                // Collects layout names from the folder. Files ending in "_location.xml" or
                // "_size.xml" are skipped, and other ".xml" files contribute their base name
                // unless it is "default". For example, files a.xml, a_size.xml, default.xml and
                // b.txt produce the list [a, default]. If the stored name is "c", it is not found
                // and the current layout becomes "default".
                var excludedFileNameDefinitions = new[] { "_location.xml", "_size.xml" };
                bool foundCurrentLayout = false;
                foreach (var item in Directory.GetFiles(m_layoutDir).Where(f => !f.EndsWithAny(excludedFileNameDefinitions, StringComparison.CurrentCulture)))
                {
                    var fileinfoItem = new FileInfo(item);
                    var extPos = fileinfoItem.Extension;
                    // Binary comparison makes the extension check case-sensitive, so a file ending
                    // in ".XML" is not listed.
                    if (Operators.CompareString(extPos, ".xml", false) == 0)
                    {
                        string name2 = fileinfoItem.Name.Replace(fileinfoItem.Extension, "");
                        if (Operators.CompareString(name2, "default", false) != 0)
                        {
                            if (Operators.CompareString(name2, m_currentWndLayout, false) == 0)
                            {
                                foundCurrentLayout = true;
                            }
                            m_wndLayouts1.Add(name2);
                        }
                    }
                }
                // "default" is added once, after every file-based name, whether or not default.xml
                // exists.
                m_wndLayouts1.Add("default");
                if (!foundCurrentLayout)
                {
                    m_currentWndLayout = "default";
                }
                this.Log("LoadIniFile: End");
                result = true;
            }
            else
            {
                frmBase.SE.Msg("clsSE.LoadIniFile: No configuration reader available!");
                result = false;
            }
            return result;
        }

        internal bool SaveIniFile()
        {
            // Writes DATE and VERSION on every save, then mirrors each key that LoadIniFile reads.
            // A false result means there is no configuration, and nothing is written in that case.
            this.Log("SaveIniFile: Begin");
            bool result;
            if (!Information.IsNothing(m_config))
            {
                // generic
                m_config.Set(m_configSectionGeneral, "DATE", DateAndTime.Now.ToString());
                m_config.Set(m_configSectionGeneral, "VERSION", Assembly.GetExecutingAssembly().GetName().Version.ToString());

                // graphic
                m_config.Set("GENERAL", m_configLanguage, this.m_translator.GetCurrentLanguage().ToString());
                // The pens and font go into the store as objects, matching the typed casts in
                // LoadIniFile.
                m_config.Set("GENERAL", m_configPenGraphics, this.m_penGraphics);
                m_config.Set("GENERAL", m_configPenJoints, this.m_penJoints);
                m_config.Set("GENERAL", m_configPenLaterals, this.m_penLaterals);
                m_config.Set("GENERAL", m_configGraphicFont, clsGraphic.oGraphicFont);
                m_config.Set("GENERAL", m_configLastPropertySettings, clsGraphic.LastPropertySettingsToStr());
                m_config.Set("GENERAL", m_configFrameSizeGraphics, (int)this.m_enmFrameSize);
                m_config.Set("GENERAL", m_configManholeDiameterPX, frmSect.manholeDiameterPX);
                m_config.Set("GENERAL", m_configPrintSettings, this.m_printSettings.ToString());
                m_config.Set("GENERAL", m_configAnalyserSettings, this.m_analyserSettings.ToString());

                // preferences
                m_config.Set("PREFERENCES", m_configJPEGQualitySS, this.m_prefs.iJPEGQualitySS);
                m_config.Set("PREFERENCES", m_configJPEGQualityFV, this.m_prefs.iJPEGQualityFV);
                m_config.Set("PREFERENCES", m_configMaxSideScanHeight, this.m_prefs.iMaxSSHeight);
                m_config.Set("PREFERENCES", m_configThumbnailHeight, this.m_prefs.iTNH);
                m_config.Set("PREFERENCES", m_configInclFilterWidth, this.m_prefs.iInclFilterWidth);
                m_config.Set("PREFERENCES", m_configMouseWheelDirection, this.m_prefs.iMouseWheelDir);
                m_config.Set("PREFERENCES", m_configSetBrightnessTogether, this.m_prefs.bSetBrightnessTogether);
                m_config.Set("PREFERENCES", m_configDistOffsetMM3D, this.m_prefs.iDistOffset3D);
                m_config.Set("PREFERENCES", m_configPropDlgPointX, this.m_prefs.oPropDlgPoint.X);
                m_config.Set("PREFERENCES", m_configPropDlgPointY, this.m_prefs.oPropDlgPoint.Y);
                m_config.Set("PREFERENCES", m_configPrintDlgRectX, this.m_prefs.oPrintDlgRect.X);
                m_config.Set("PREFERENCES", m_configPrintDlgRectY, this.m_prefs.oPrintDlgRect.Y);
                m_config.Set("PREFERENCES", m_configPrintDlgRectWidth, this.m_prefs.oPrintDlgRect.Width);
                m_config.Set("PREFERENCES", m_configPrintDlgRectHeight, this.m_prefs.oPrintDlgRect.Height);
                m_config.Set("PREFERENCES", m_configFOV3D, this.m_prefs.iFOV3D);
                m_config.Set("PREFERENCES", m_configCopiedImageHeightFV, this.m_prefs.iCopiedImageHeightFV);
                m_config.Set("PREFERENCES", m_configCopiedImageHeightSS, this.m_prefs.iCopiedImageHeightSS);
                m_config.Set("PREFERENCES", m_configAutoPic1Window, this.m_prefs.iAutoPic1Wnd);
                m_config.Set("PREFERENCES", m_configAutoPic2Window, this.m_prefs.iAutoPic2Wnd);
                m_config.Set("PREFERENCES", m_configStartManholeCenter, this.m_prefs.bStartMHCenter);
                m_config.Set("PREFERENCES", m_configBilinearInterpol, this.m_prefs.bDoBilinearInterpol);
                m_config.Set("PREFERENCES", m_configShowPano3D, this.m_prefs.bShowPano3D);
                m_config.Set("PREFERENCES", m_configShowObservationPropertyDialog, this.m_prefs.bShowObservationPropertyDialog);

                // layout
                m_config.Set("LAYOUTS", m_configWindowLayout, m_currentWndLayout);

                this.Log("SaveIniFile: End");
                result = true;
            }
            else
            {
                frmBase.SE.Msg("clsSE.LoadIniFile: No configuration reader available!");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// shows a (error) message to user and logs the message
        /// </summary>
        /// <param name="msg"></param>
        internal void Msg(string msg)
        {
            // Every message is logged with a "### " prefix before the dialog opens, so errors can
            // be found in the log even after the user dismisses them.
            this.Log("### " + msg);
            clsMB.ErrMsg(msg);
        }

        internal void Msg(System.Windows.Forms.Form parent, string msg)
        {
            this.Log("### " + msg);
            clsMB.ErrMsg(parent, msg);
        }

        /// <summary>
        /// Unlike the other two overloads, this one shows a MessageBox directly and adds the
        /// exception's message after the text.
        /// </summary>
        internal void Msg(System.Windows.Forms.Form parent, string msg, System.Exception ex)
        {
            this.Log("### " + msg);
            MessageBox.Show(parent, string.Format("{0}\\nException: {1}", msg, ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// This does nothing when no log file was opened, for example when the configuration
        /// document is missing or the StreamWriter failed.
        /// </summary>
        internal void Log(string text)
        {
            if (this.m_logStream != null)
            {
                this.m_logStream.WriteLine(text);
            }
        }

        internal void LogFlush()
        {
            if (this.m_logStream != null)
            {
                this.m_logStream.Flush();
            }
        }

        /// <summary>
        /// Setting the stream to null after closing makes later Log and LogFlush calls no-ops
        /// instead of writing to a closed writer.
        /// </summary>
        internal void CloseLogFile()
        {
            if (this.m_logStream != null)
            {
                this.m_logStream.Close();
                this.m_logStream = null;
            }
        }

        internal void CreateMain1()
        {
            // The first main form is created hidden, and the shared layout list is passed by
            // reference.
            m_frmM1 = new frmMain(ref m_wndLayouts1, false);
            m_frmM1.Hide();
        }

        internal void CreateMain2()
        {
            // The true flag and IsOpen mark this as the second main form. It receives the same
            // layout list as the first form.
            m_frmM2 = new frmMain(ref m_wndLayouts1, true);
            m_frmM2.IsOpen = true;
        }

        /// <summary>
        /// This only drops the reference to the second form and re-enables the toolbar tool that
        /// opens it again. The tool key must match the toolbar definition of the first form, and
        /// m_frmM1 must exist.
        /// </summary>
        internal void DisposeSecondMain()
        {
            m_frmM1.HasSlaveWindow = false;
            m_frmM1.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuOpenSecond"].SharedProps.Enabled = true;
            m_frmM2 = null;
        }

        /// <summary>
        /// Each form applies the layout only when its Insp reports it is loaded. A form with
        /// nothing loaded is left unchanged.
        /// </summary>
        internal void ApplyWindowLayout(string layoutName)
        {
            if (m_frmM1 != null)
            {
                if (m_frmM1.Insp.IsLoaded)
                {
                    m_frmM1.ApplyLayout(layoutName);
                }
            }
            if (m_frmM2 != null)
            {
                if (m_frmM2.Insp.IsLoaded)
                {
                    m_frmM2.ApplyLayout( layoutName);
                }
            }
        }

        /// <summary>
        /// Splits the given rectangle into a top half for the first form and a bottom half for the
        /// second. For example, a rectangle with height 601 gives a top height of 300, the bottom
        /// starts at y+300 with height (int)300.5 = 300, and one pixel row is left unused.
        /// </summary>
        internal void CreateValvaRiaCompareLayout(System.Drawing.Rectangle rcWC)
        {
            System.Drawing.Rectangle rcM1 = new System.Drawing.Rectangle(rcWC.X, rcWC.Y, rcWC.Width, rcWC.Height / 2);
            System.Drawing.Rectangle rcM2 = new System.Drawing.Rectangle(rcWC.X, rcWC.Y + rcM1.Height, rcWC.Width, (int)(rcWC.Height / 2.0));

            if (m_frmM1 != null)
            {
                m_frmM1.CreateValvaRiaCompareLayout(rcM1);
            }
            if (m_frmM2 != null)
            {
                m_frmM2.CreateValvaRiaCompareLayout(rcM2);
            }
        }

        // triggered from within forms, selects new current layout and applies it
        internal void ChangeWindowLayout(string layoutName)
        {
            // Both forms record the new layout name first, then the layout is applied, then the
            // forms are synchronized with an immediate update. m_currentWndLayout itself is not
            // changed here.
            if (m_frmM1 != null)
            {
                m_frmM1.ChangeCurrentLayout( layoutName);
            }
            if (m_frmM2 != null)
            {
                m_frmM2.ChangeCurrentLayout( layoutName);
            }
            ApplyWindowLayout( layoutName);
            SyncForms(m_frmM1, true, true);
        }

        internal void DeleteWindowLayout(string layoutName)
        {
            // "default" is refused before any lookup, with the first main form as the dialog
            // owner.
            if (Operators.CompareString(layoutName, "default", false) == 0)
            {
                frmBase.SE.Msg((System.Windows.Forms.Form)m_frmM1, "Default template can't be deleted");
            }
            else
            {
                // check if layout has to be deleted actually
                string sLayoutName = null;
                // sLayoutName stays null unless the name is in the layout list, and in that case
                // nothing is deleted.
                foreach (var item in m_wndLayouts1)
                {
                    if (Operators.CompareString(Conversions.ToString(item), layoutName, false) == 0)
                    {
                        sLayoutName = layoutName;
                        break;
                    }
                }
                // The layout currently in use is never deleted. Otherwise the file is removed from
                // disk first and then the name is removed from the list.
                if (Operators.CompareString(sLayoutName, m_currentWndLayout, false) == 0)
                {
                    this.Msg("this layout is actually used");
                }
                else
                {
                    if (sLayoutName != null)
                    {
                        string fileName = m_layoutDir + sLayoutName + ".xml";
                        if (File.Exists(fileName))
                        {
                            System.IO.File.Delete(fileName);
                            m_wndLayouts1.Remove(sLayoutName);
                            if (m_wndLayouts1.Count == 0)
                            {
                                m_currentWndLayout = "default";
                            }
                        }
                    }
                }
            }
        }

        private bool WriteWndLayouts1(StreamWriter sw)
        {
            // Each entry is written as "WINDOW_LAYOUT_1=" followed by whatever
            // clsWndLayout.WriteToFile produces. The method always returns true.
            foreach (clsWndLayout layout in m_wndLayouts1)
            {
                sw.Write("WINDOW_LAYOUT_1=");
                layout.WriteToFile(sw);
            }
            return true;
        }

        private bool WriteWndLayouts2(StreamWriter sw)
        {
            // Same format as WriteWndLayouts1, using the "WINDOW_LAYOUT_2=" prefix and the second
            // list.
            foreach (clsWndLayout layout in m_wndLayouts2)
            {
                sw.Write("WINDOW_LAYOUT_2=");
                layout.WriteToFile(sw);
            }
            return true;
        }

        internal void SyncForms(System.Windows.Forms.Form thisForm, bool bImmediateUpdate, bool bUpdateMe)
        {
            // Forwards only the immediate-update flag to each existing main form. The form and
            // bUpdateMe arguments are not used by this body.
            if (m_frmM1 != null)
            {
                m_frmM1.SyncForms( bImmediateUpdate);
            }
            if (m_frmM2 != null)
            {
                m_frmM2.SyncForms( bImmediateUpdate);
            }
        }

        /// <summary>
        /// Uses the same rewiring pattern as m_splashThread. Assigning a timer hooks its Tick to
        /// OnAutoSpeedTimer.
        /// </summary>
        private System.Windows.Forms.Timer m_AutoSpeedTimer
        {
            get
            {
                return this._m_AutoSpeedTimer;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = delegate (object a0, System.EventArgs a1)
                {
                    this.OnAutoSpeedTimer();
                };
                if (this._m_AutoSpeedTimer != null)
                {
                    this._m_AutoSpeedTimer.Tick -= value2;
                }
                this._m_AutoSpeedTimer = value;
                if (this._m_AutoSpeedTimer != null)
                {
                    this._m_AutoSpeedTimer.Tick += value2;
                }
            }
        }

        private System.Windows.Forms.Timer _m_AutoSpeedTimer;

        private void OnAutoSpeedTimer()
        {
            // On each 500 ms tick, the first main form advances only when its AutoSpeedMM is
            // non-zero. The second form is not driven from here.
            if (m_frmM1 != null)
            {
                if (m_frmM1.AutoSpeedMM != 0)
                {
                    m_frmM1.OnAutoSpeed();
                }
            }
        }

        #region WAIT FORM
        // --------------------------------------------------------------------
        // WAIT FORM
        private void ShowFrmWait()
        {
            // Shows the wait form modelessly, owned by the first main form.
            m_frmWait.Show(m_frmM1);
        }

        // shows wait form in own thread
        private void m_oSplashThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // ShowDialog blocks the worker thread until the form closes or is disposed. Only after
            // that does RunWorkerCompleted run.
            m_frmWait.ShowDialog();
        }

        // thread end: dispose form here
        private void m_oSplashThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The form is disposed and cleared here when the dialog ends on its own.
            m_frmWait.Dispose();
            m_frmWait = null;
        }

        // start wait form in own thread
        internal void StartWaitForm()
        {
            // Assigning through the property hooks DoWork and RunWorkerCompleted. The wait form
            // must exist before RunWorkerAsync, because DoWork shows it immediately.
            m_splashThread = new BackgroundWorker();
            m_splashThread.WorkerSupportsCancellation = true;
            m_frmWait = new frmWait(m_splashThread);

            m_splashThread.RunWorkerAsync();
        }

        // stops wait form
        internal void StopWaitForm()
        {
            // The cursor is reset even when no wait form is running. With no worker, nothing else
            // happens.
            if (m_frmM1 != null)
            {
                m_frmM1.Cursor = Cursors.Arrow;
            }

            if (m_splashThread != null)
            {
                // Cancel is requested, and then the worker and form are disposed and both fields
                // are cleared. Later calls then see null and skip this block.
                m_splashThread.CancelAsync();
                m_splashThread.Dispose();
                m_splashThread = null;
                m_frmWait.Dispose();
                m_frmWait = null;
            }
        }

        // stops wait form
        internal void StopWaitFormSync()
        {
            if (m_frmM1 != null)
            {
                m_frmM1.Cursor = Cursors.Arrow;
            }

            if (m_splashThread != null)
            {
                m_splashThread.CancelAsync();
                m_splashThread.Dispose();
                m_splashThread = null;
                m_frmWait.Dispose();
                m_frmWait = null;
                // Pumps pending window messages before returning. This is the only difference from
                // StopWaitForm.
                Application.DoEvents(); // process cancel
            }
        }
        #endregion

        //
        // MAIN MAIN MAIN MAIN MAIN MAIN MAIN MAIN MAIN 
        // 
        public static int Main(string[] cmdArgs)
        {
            // Defaults used when no arguments override them: no message interface, port 4242 and
            // viewer mode.
            bool bUseMQ = false;
            string sAppStarter = "VALVARIA_VIEWER";

            string vxlicenseKey = String.Empty;
            int iMQPort = 4242;

            #region parse command line
            string args = "";
            foreach (var carg in cmdArgs)
            {
                // "activeMQ" must match exactly. "vxkey=" is checked before "port=", so a token
                // containing both is treated as a key. A failed port parse sets the port to 0.
                // Every other token is joined with single spaces. For example, the arguments
                // activeMQ, port=5000 and proj.xml give MQ on, port 5000 and the project path
                // "proj.xml".
                if (carg.Equals("activeMQ"))
                {
                    bUseMQ = true;
                }
                else if (carg.Contains("vxkey="))
                {
                    vxlicenseKey = carg.Replace("vxkey=", "");
                }
                // for debugging reasons only:
                else if (carg.Contains("port="))
                {
                    int.TryParse(carg.Replace("port=", ""), out iMQPort);
                }
                else
                {
                    args += carg + " ";
                }
            }
            // remove any spaces
            args = args.Trim();
            #endregion parse command line

            //VX
            var vxProductEntry = Application.ProductName + " - " + Application.ProductVersion;
            // The global instance must be assigned before Init, because Init and LoadIniFile
            // report errors through frmBase.SE.Msg.
            frmBase.SE = new clsSE(bUseMQ, iMQPort);
            // The documents root is set before the license object is constructed.
            TORLATIX.Net.Net.DocumentsRootPath = TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath;
            frmBase.SE.VXLicense = new TORLATIX.Net.Net(vxlicenseKey, true, vxProductEntry);
            // Module checks run only when a key was found; without one the starter stays
            // VALVARIA_VIEWER and both Panoramo flags keep their current values.
            if (frmBase.SE.VXLicense.KeyMode == LicMode.Valid)
            {
                // STANDALONE is chosen only when the scan explorer module is granted. The two
                // Panoramo flags are set from their own module checks.
                if (frmBase.SE.VXLicense.CheckModule(Modules.WCScanExplorer).Value == LicResult.GrantedSoftlocal)
                {
                    sAppStarter = "STANDALONE";
                };
                frmBase.HasLicensePanoramoBasic = frmBase.SE.VXLicense.CheckModule(Modules.PanoramoSIBiDiBasic).Value == LicResult.GrantedSoftlocal;
                frmBase.HasLicensePanoramo3D = frmBase.SE.VXLicense.CheckModule(Modules.PanoramoSIBiDi3DMeasure).Value == LicResult.GrantedSoftlocal;
            };

            // Init receives only the starter string, so the language comes from the thread culture
            // or, failing that, from the stored setting.
            if (frmBase.SE.Init(Application.StartupPath, sAppStarter))
            {
                m_frmM1 = new frmMain(ref m_wndLayouts1, false);

                // A project is opened only when leftover arguments exist and name an existing
                // file. A path that contained spaces was rejoined with single spaces during
                // parsing.
                if (!Operators.CompareString(args, "", false).Equals(0) && System.IO.File.Exists(args))
                {
                    // When the project fails to load, Main exits before the message loop and
                    // returns 0.
                    if (m_frmM1.LoadProject(args, "", "") == false)
                    {
                        // exit due to load error
                        Application.Exit();
                        frmBase.SE.StopWaitForm();
                        m_frmM1.Dispose();
                        return 0;
                    }
                }
                // Blocks until the first main form closes.
                Application.Run(m_frmM1);
            }
            else
            {
                Application.Exit();
            }
            // Runs after the loop ends or after a failed Init. Main returns 0 on every path.
            frmBase.SE.StopWaitForm();
            return 0;
        }

        #region GARBAGE COLLECTOR
        // let the caller dispose
        internal void Dispose()
        {
            // Releases the message interface so HasMQInterface becomes false. It then drops the
            // static form references, which affects every instance, stops the timer and stops the
            // wait form.
            if (m_MQInterface != null)
            {
                m_MQInterface.Dispose();
                m_MQInterface = null;
            }
            m_frmM1 = null;
            m_frmM2 = null;
            if (this.m_AutoSpeedTimer != null)
            {
                this.m_AutoSpeedTimer.Stop();
                this.m_AutoSpeedTimer.Dispose();
            }
            StopWaitForm();
        }

        void IDisposable.Dispose()
        {
            // Forwards to the internal Dispose, so a using block or an IDisposable caller gets the
            // same cleanup.
            Dispose();
        }
        #endregion GARBAGE COLLECTOR

        public void SendMsgToValvaRia(string msg, string Parms)
        {
            // Does nothing when the message interface was not enabled.
            if (this.m_MQInterface != null)
            {
                this.m_MQInterface.SendMsgToValvaRia(ref msg, ref Parms);
            }
        }

        //
        // unhandled exception handlers
        //
        public static void UnhandledException_Handler(object sender, System.UnhandledExceptionEventArgs args)
        {
            // Shows only the exception message in a box. Nothing is written to the log here.
            Exception e = (Exception)args.ExceptionObject;
            MessageBox.Show("Unhandled exception: " + e.Message);
        }

        public static void ThreadUnhandledException_Handler(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Handles exceptions raised on Windows Forms threads. Like the handler above, it only
            // shows the message text.
            MessageBox.Show("Thread unhandled exception: " + e.Exception.Message);
        }

        internal static System.Reflection.Assembly myAssemblyLoader(System.Object sender, ResolveEventArgs args)
        {
            // Takes the simple name before the first comma and looks for that name with ".dll" in
            // the ScanExplorer subfolder of the startup path. For example, "Foo, Version=...,
            // Culture=neutral" resolves to StartupPath\ScanExplorer\Foo.dll. A missing file throws
            // instead of returning null.
            string[] assemblyName = args.Name.Split(',');
            string dllPath = System.IO.Path.Combine(Application.StartupPath + "\\ScanExplorer\\", assemblyName[0] + ".dll");
            System.Console.WriteLine(assemblyName[0] + ": " + dllPath);
            if (!System.IO.File.Exists(dllPath)) throw new Exception("myAssemblyLoader: Assembly not found:\r\n" + dllPath);
            return System.Reflection.Assembly.LoadFile(dllPath);
        }

        public void ShowMsgWindow()
        {
            // Does nothing when the message interface was not enabled.
            if (this.m_MQInterface != null)
            {
                this.m_MQInterface.ShowMsgWindow();
            }
        }
    }
}
