/*
 * Hosts an external panorama viewer COM component inside a Windows Forms window and drives it
 * through string commands. The load handler checks the component's registry entries and reads the
 * command line, then either opens a message interface (m_MQIf) or loads the file named by the
 * second argument. The viewer is created in InitViewer and bound to picFontView. LoadIPFFile then
 * shows a film and places its unfolded view in picSideScan. View changes follow one shared
 * pattern: GetPositions parses the viewer's current state into the m_* fields, a handler changes
 * some of them, and SetPositions sends them all back through Show. Public methods let the message
 * side set distance, language, menu and observation state, take front images and step through a
 * whole film.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TORLATIX.Core;
using Microsoft.Win32;

namespace TORLATIX.PanoramoViewerApp
{
    public partial class TORLATIXIbakPanoramoViewer : Form
    {
        /// <summary>
        /// Logging constants; the code below mostly passes the enum values directly, and only the
        /// observation editor's handlers use these.
        /// </summary>
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.mtMsg;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.mtErr;
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ctFrmLogin;
        private const string CLASS_NAME = "TORLATIXIbakPanoramoViewer";

        #region user32 dll imports

        /// <summary>
        /// Native calls used by SetMenu to give the form a native menu bar that the viewer
        /// component fills with its own items.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetLastError();

        [DllImport("user32.dll")]
        private static extern bool DrawMenuBar(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr GetMenu(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr CreateMenu();

        [DllImport("user32.dll")]
        private static extern bool SetMenu(IntPtr hWnd, IntPtr hMenu);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool AppendMenu(IntPtr hMenu, MenuFlags uFlags, uint uIDNewItem,
           string lpNewItem);

        #endregion

        #region Enumerations
        /// <summary>
        /// Flag values in the native menu API's layout, declared for AppendMenu.
        /// </summary>
        [Flags]
        public enum MenuFlags : uint
        {
            MF_STRING = 0,
            MF_BYPOSITION = 0x400,
            MF_SEPARATOR = 0x800,
            MF_REMOVE = 0x1000
        }
        #endregion
        #region membervariables
        /// <summary>
        /// Cleared when the add-observation dialog is confirmed without a photo. While false,
        /// PhotoFront refuses to save; ObservationIsClosed sets it back to true.
        /// </summary>
        bool m_SendObservationPicture = true;
        /// <summary>
        /// Null when the parameterless constructor is used, in which case the load handler neither
        /// creates the viewer nor loads a file.
        /// </summary>
        string[] m_CommandLineArgs;
        /// <summary>
        /// Created only when the "activeMQ" argument is present; every use goes through a null
        /// check, so the form also works without it.
        /// </summary>
        private clsMQInterface m_MQIf;
        /// <summary>
        /// Null until InitViewer succeeds and again after FormClosing frees it; most methods test
        /// for null before calling into it.
        /// </summary>
        private IBAKBiPanoView.PanoramoViewer_bi m_oPanoViewer;
        /// <summary>
        /// Window handle returned by the viewer's Show call, refreshed on each load and each
        /// SetPositions.
        /// </summary>
        private IntPtr m_pHWnd;
        /// <summary>
        /// The form's own handle, passed to CreateUse, Show and FreeUse so all calls refer to the
        /// same viewer session.
        /// </summary>
        private IntPtr m_UserHandle;
        /// <summary>
        /// Set in the load handler when the component's class key or its registered file is
        /// missing, so the init error message can name the cause.
        /// </summary>
        bool m_IbakDllNotRegistered = false;
        /// <summary>
        /// Film extent in centimetres, filled by GetFilmParams after a file is loaded; m_EndDistCM
        /// bounds the ProcessScan loop.
        /// </summary>
        int m_StartDistCM;
        int m_EndDistCM;
        int m_TopEdgeCM;
        string m_IPFPath;
        Color m_grpControlsDefaultBackColor;

        /// <summary>
        /// Initial zoom of 90 matches the zoom track bar's start value of 70 under the inversion in
        /// trkZoom_Scroll (150 - 70 + 10 = 90).
        /// </summary>
        double m_Zoom = 90.0;
        /// <summary>
        /// Track bar scale 10..100; SetPositions divides by 10, so the viewer receives 1.0..10.0.
        /// GetPositions never reads it back, so this field alone keeps the brightness.
        /// </summary>
        int m_Brightness = 10;
        double m_DistanceM;
        /// <summary>
        /// View state as parsed by GetPositions: m_Pos1 is a clock position (1..12, 0 used to mark
        /// it unused), m_Phi a rotation in degrees, m_ZAxisAngle the viewing angle from straight
        /// ahead.
        /// </summary>
        double m_ZAxisAngle;
        double m_Pos1;
        double m_Phi;

        /// <summary>
        /// WM_COMMAND ids above this value are forwarded to the viewer. The high start value keeps
        /// nearly all ids local until InsertMenu asks the viewer for its real lower bound.
        /// </summary>
        int m_ServerMinMenuID = 9999999;
        bool m_MenuVisible = false;
        bool m_rotateDegrees = true; // rotate via setting degrees, or via clock positions
        /// <summary>
        /// Both flags come from LoadSettings at form load and only switch extra log lines on.
        /// </summary>
        bool m_LogGetSetPositions = false;
        bool m_LogProgFlow = false;
        #endregion

        /// <summary>
        /// Only this constructor replaces the icon with the one associated with the running
        /// executable.
        /// </summary>
        public TORLATIXIbakPanoramoViewer()
        {
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
        public TORLATIXIbakPanoramoViewer(string[] CommandLineArgs)
        {
            InitializeComponent();
            m_CommandLineArgs = CommandLineArgs;
        }
        #region public functions

        /// <summary>
        /// Reading Handle forces the form's window to exist, because the viewer needs it as owner.
        /// CreateUse receives that handle with an init string; its false result, or any exception,
        /// makes this return false. SetParent then embeds the viewer's front view in picFontView.
        /// </summary>
        public bool InitViewer()
        {
            try
            {
                m_UserHandle = this.Handle;

                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "InitViewer", "creating panoramo viewer object");

                m_oPanoViewer = new IBAKBiPanoView.PanoramoViewer_biClass();

                if (m_oPanoViewer == null)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtErr, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "InitViewer", "Can't create panoramo viewer object");
                    return false;
                }

                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "InitViewer", "initializing panoramo viewer object");

                // Passed unchanged to CreateUse as the viewer's start data.
                string sInitData = "\"\",ValvaRia,<LICENSE_KEY>";

                if (!m_oPanoViewer.CreateUse(m_UserHandle.ToInt32(), sInitData))
                    return false;

                m_oPanoViewer.SetParent(m_UserHandle.ToInt32(), picFontView.Handle.ToInt32());
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "InitViewer", "", ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Expects InitViewer to have succeeded. If it has not, this reports over the message
        /// interface, shows how to register the component, and closes the form. notInitialised
        /// tells the caller which of the two failure kinds occurred.
        /// </summary>
        public bool LoadIPFFile(string IPFFileName, out bool notInitialised)
        {
            if (m_oPanoViewer == null)
            {
                notInitialised = true;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtErr, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "LoadIPFFile", "Panoramo Viewer not initialised");
                m_MQIf?.SendMsgToValvaRia("NOTLOADED", "not initialised");
                OpenRegisterIbakFolder();
                Close();
                return false;
            }
            notInitialised = false;

            try
            {
                // Kept as the folder of the loaded file; the rest of the shown code does not read
                // it.
                m_IPFPath = Path.GetDirectoryName(IPFFileName);
                // Requested before Show so the film opens with the unfolded view available for
                // OpenUnfoldedView below.
                m_oPanoViewer.StartWithUnfoldedView(true);

                string sKeys;
                const uint InitialSeitenNr = 0;
                
                // Quoted, comma-separated key list: an empty first field, the file path, start
                // page 0 and four zero fields, e.g. "","C:\f.ipf","0","0","0","0","0".
                sKeys = "\"\",\"" + IPFFileName + "\",\"" + InitialSeitenNr.ToString() + "\",\"0\"" + ",\"0\"" + ",\"0\"" + ",\"0\"";

                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "LoadIPFFile", "loading ipf file: " + IPFFileName);

                // Show both loads the film and returns the viewer's window handle; SetPositions
                // uses the same call later with position values instead of a file.
                m_pHWnd = new IntPtr(m_oPanoViewer.Show(m_UserHandle.ToInt32(), true, sKeys));

                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "LoadIPFFile", "result of loading ipf file (window handle): " + m_pHWnd.ToString());
                
                // Re-parents the unfolded view into picSideScan; picSideScan_Resize then tells the
                // viewer to follow size changes.
                m_oPanoViewer.SetUnfoldedViewParent(picSideScan.Handle.ToInt32());
                m_oPanoViewer.OpenUnfoldedView();
                // Must run after the film is loaded, since it reads that film's start and end
                // distance; ProcessScan depends on the result.
                GetFilmParams();
                bool pointCloud = m_oPanoViewer.HasPointCloud();
                // The point-cloud button is shown only for films that report a point cloud.
                btnOpenPointCloudViewer.Visible = pointCloud;

                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "LoadIPFFile", "PointCloud available: " + pointCloud.ToString());
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "LoadIPFFile", "", ex);
                return false;
            }
            return true;
        }
        public void CloseApp()
        {
            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "CloseApp", "App is closing");
            Close();
        }
        public void SetDistanceUnit(clsUC.enmMeasureUnit unit)
        {
            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetDistanceUnit", "setting distance unit: " + unit.ToString());

            // Written to the current user's viewer settings key; CreateSubKey opens the key or
            // creates it if missing.
            RegistryKey regKey = Registry.CurrentUser.CreateSubKey(@"Software\IBAK\PanoViewForm\PanoViewForm\Main");
            if (regKey != null)
            {
                // "0" is written for feet and "1" for every other unit.
                regKey.SetValue("UnitSystemMetric", unit == clsUC.enmMeasureUnit.muFeet ? "0" : "1");
                regKey.Close();
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtErr, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "", "Can't set the distance unit in registry");
            }
        }
        /// <summary>
        /// Locks all view controls and colours the control group red while an observation is open
        /// elsewhere; ObservationIsClosed undoes both using the colour saved at load.
        /// </summary>
        public void ObservationIsOpen()
        {
            grpControls.BackColor = Color.Firebrick;
            grpControls.Enabled = false;
            picFontView.Enabled = false;
            picSideScan.Enabled = false;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "ObservationIsOpen", "");
        }
        public void ObservationIsClosed()
        {
            grpControls.BackColor = m_grpControlsDefaultBackColor;
            grpControls.Enabled = true;
            picFontView.Enabled = true;
            picSideScan.Enabled = true;
            m_SendObservationPicture = true;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "ObservationIsClosed", "");
        }
        /// <summary>
        /// Sets two separate language choices: the viewer component's language through SetLang, and
        /// a registry entry for the measuring executable. Each uses the upper-cased code if a
        /// matching language file exists beside the app, "GER" without a file, and otherwise "ENG".
        /// For example "fra" with no "IBAKBiPanoView.FRA" file gives ENG. language must not be
        /// null, because ToUpper runs before any try block.
        /// </summary>
        public void SetLanguage(string language)
        {
            if (m_oPanoViewer == null)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtErr, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetLanguage", "Panoramo Viewer not initialised");
                return;
            }

            language = language.ToUpper();
            string useLanguage = "ENG"; // fallback to ENG 

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetLanguage", "setting language: " + language);
            // test Panoramo Java GUI expected file to be in app folder
            if (File.Exists(Path.Combine(clsCore.RunningAppPath, "IBAKBiPanoView." + language)))
            {
                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetLanguage", "language file found: IBAKBiPanoView." + language);
                useLanguage = language;
            }
            else if (language == "GER")
            {
                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetLanguage", "language == GER. No language file necessary");
                useLanguage = "GER";
            }
            else
            {
                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetLanguage", "language file not found: IBAKBiPanoView." + language + ". Using default language ENG");
                useLanguage = "ENG";
            }
            m_oPanoViewer.SetLang(useLanguage);

            // set language for Panoramo C# GUI
            try
            {
                // Reset here so the second choice is made independently of the first; a language
                // file for the viewer does not imply one for the executable.
                useLanguage = "ENG";
                // The per-user Locales key is opened writable, or created if absent.
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"Software\Borland\Locales", true);
                if (regKey == null)
                {
                    regKey = Registry.CurrentUser.CreateSubKey(@"Software\Borland\Locales");
                }
                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetLanguage", "regkey opened: " + regKey.Name);

                var mainExeFilename = Path.Combine(clsCore.RunningAppPath, "PWVermessung.exe");

                if (File.Exists(Path.Combine(clsCore.RunningAppPath, "PWVermessung." + language)))
                {
                    useLanguage = language;
                    if (m_LogProgFlow)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetLanguage", "language file found: PWVermessung." + language);
                }
                else if (language == "GER")
                {
                    if (m_LogProgFlow)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetLanguage", "language == GER. No language file necessary");
                    useLanguage = "GER";
                }

                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetLanguage", "setting regvalue: " + mainExeFilename + "=" + useLanguage);


                // The value name is the executable's full path and its data the chosen language
                // code.
                regKey.SetValue(mainExeFilename, useLanguage);
                regKey.Close();
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "", "", ex);
            }
        }
        /// <summary>
        /// Does nothing while the menu is already shown. SetMenu must run before GetServerMinMenuID
        /// so the viewer has added its items and can report the lowest id that WndProc should
        /// forward.
        /// </summary>
        public void InsertMenu()
        {
            if (m_oPanoViewer == null)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtErr, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "InsertMenu", "Panoramo Viewer not initialised");
                return;
            }
            if (m_MenuVisible) // menu already visible
                return;

            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "InsertMenu", "enabling menu");
            SetMenu();
            m_ServerMinMenuID = m_oPanoViewer.GetServerMinMenuID();
            m_MenuVisible = true;
        }
        /// <summary>
        /// Remove Menu
        /// </summary>
        public void RemoveMenu()
        {
            if (m_oPanoViewer == null)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtErr, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "RemoveMenu", "Panoramo Viewer not initialised");
                return;
            }

            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "RemoveMenu", "removing menu");

            // Hands the menu back to the viewer's default state and clears the flag so a later
            // InsertMenu builds it again.
            m_oPanoViewer.RestoreDefaultMenu();
            m_MenuVisible = false;
        }
        public double GetDistanceM()
        {
            GetPositions();
            return m_DistanceM;
        }
        /// <summary>
        /// Reads the current state first so the angles, clock position and zoom sent back by
        /// SetPositions stay as they are; only the distance changes.
        /// </summary>
        public void SetDistanceM(double distance)
        {
            GetPositions();
            m_DistanceM = distance;
            SetPositions();
        }
        /// <summary>
        /// Saves the viewer's current front view to ImageNameFront. It returns false without saving
        /// when the last observation was added without a photo, and also when DigPicture fails or
        /// throws.
        /// </summary>
        public bool PhotoFront(string ImageNameFront)
        {
            if (m_SendObservationPicture == false)
                return false;

            try
            {
                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "PhotoFront", "saving front photo: " + ImageNameFront);

                // disable status text because it's not aligned to the leftside and visible when saving image.
                clsConfiguration conf = new clsConfiguration("IbakPanoSettings");
                conf.CreateANSIFile = true;
                conf.Set("PanoViewForm", "StatuszeileEinblendenInDigBild", 0);

                if (m_oPanoViewer.DigPicture("", ImageNameFront, conf.DocumentFullName) == false)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtErr, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "PhotoFront", "Front file image not created: " + ImageNameFront);
                    return false;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "PhotoFront", "", ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only logs and returns false; no unfolded image is produced.
        /// </summary>
        public bool PhotoUnfolded(string ImageNameUnfolded)
        {
            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "PhotoUnfolded", "unfolded photo is not supported by the SDK");
            return false;
        }
        public IntPtr GetSideScanHandle()
        {
            return picSideScan.Handle;
        }
        /// <summary>
        /// Steps the viewer through the film from 0 m in deltaInM steps, saving one front image per
        /// step into a new random folder under the temp path, and returns that folder. deltaInM
        /// must be positive for the loop to reach the end distance. With m_EndDistCM = 250 and
        /// deltaInM = 1.0, images are saved at 0, 1 and 2 m.
        /// </summary>
        public string ProcessScan(double deltaInM)
        {
            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "ProcessScan", "starting process scan. Delta distance [m]: " + deltaInM.ToString());

            string outDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(outDir);
            
            // The end distance comes from GetFilmParams. It is 0 before any film is loaded, in
            // which case no image is saved and an empty folder is returned.
            double processScanDist = m_EndDistCM / 100.00;
            m_DistanceM = 0;
            while (m_DistanceM < processScanDist)
            {
                // Invariant culture with the dot then replaced gives names like 1.5 → "1_50.jpg",
                // whatever the system's decimal separator.
                string distanceM = string.Format(CultureInfo.InvariantCulture, "{0:F2}", m_DistanceM).Replace(".", "_");
                string pathImageFront = Path.Combine(outDir, distanceM + ".jpg");

                SetPositions();

                // The result is not checked, so a refused or failed image simply leaves no file
                // for that distance.
                PhotoFront(pathImageFront);

                m_DistanceM += deltaInM;
            }

            return outDir;
        }
        #endregion public functions
        #region form events
        /// <summary>
        /// Order matters here: logging flags are loaded first, and the default group colour is
        /// saved before any observation can recolour it. The component's registration is checked
        /// before InitViewer so a failure message can name the cause. Viewer work happens only when
        /// command-line arguments were given.
        /// </summary>
        private void TORLATIXIbakPanoramoViewer_Load(object sender, EventArgs e)
        {
            LoadSettings();

            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "Form1_Load", "App is starting");

            m_grpControlsDefaultBackColor = grpControls.BackColor;
            try
            {
                string subKey = @"IBAKBiPanoView.PanoramoViewer_bi\Clsid";
                string keyName = @"HKEY_CLASSES_ROOT\" + subKey;

                // Registry.GetValue returns null when the key itself does not exist, and the ""
                // default when only the value is missing, so null here means the class is not
                // registered.
                string dllkey = (string)Registry.GetValue(keyName, "", "");
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "Form1_Load", "IBAKBiPanoView.dll ClsId: " + (dllkey == null ? "null" : dllkey));

                m_IbakDllNotRegistered = dllkey == null;

                if (m_IbakDllNotRegistered == true)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "Form1_Load", "IBAKBiPanoView.dll is not registered.");
                }
                else
                {
                    string registeredFilePath = null;

                    #region get file path for registered IBAKBiPanoView.dll dll
                    // for win 7 it is used to some key, strange enough
                    subKey = @"CLSID\{1417842A-42C8-497B-8987-DC78BDC71478}\InprocServer32";
                    keyName = @"HKEY_CLASSES_ROOT\" + subKey;
                    try
                    {
                        // The class id key's default value holds the registered file's path; a
                        // missing key or a path to a file that no longer exists both count as not
                        // registered.
                        registeredFilePath = (string)Registry.GetValue(keyName, "", "");
                    }
                    catch (Exception ex)
                    {
                        clsLogging.WriteException(clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "Form1_Load", "win 7 reg path", ex);
                    }
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "Form1_Load", "Path for IBAKBiPanoView.dll : " + (registeredFilePath == null ? "null" : registeredFilePath));
                    
                    if (registeredFilePath == null || !File.Exists(registeredFilePath))
                    {
                        m_IbakDllNotRegistered = true;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "Form1_Load", "The registered IBAKBiPanoView.dll does not exist.");
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "Form1_Load", "registry operations", ex);
            }

            if (m_CommandLineArgs != null)
            {
                // On failure the form stays open with a message; the later viewer calls check
                // m_oPanoViewer for null.
                if (!InitViewer())
                {
                    MessageBox.Show(this, "Can't init Panoramo." + (m_IbakDllNotRegistered ? "\nThe Ibak Panoramo Viewer dll is not registered." : ""), clsCore.RunningAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // command line args: activeMq:0/1 vxkey=KeyName port=PortNr fileString, if activeMq==1 port, vxkey and fileString do not exists
                bool useActiveMq = false;
                int portNr = -1;
                foreach (string arg in m_CommandLineArgs)
                {
                    if (arg == "activeMQ")
                        useActiveMq = true;
                    if (arg.Contains("vxkey="))
                        arg.Replace("vxkey=", "");
                    if (arg.Contains("port="))
                        Int32.TryParse(arg.Replace("port=", ""), out portNr);
                }

                if (useActiveMq)
                {
                    m_MQIf = new clsMQInterface(portNr, this);
                    m_MQIf.SendMsgToValvaRia("OPENED", string.Empty);
                }
                else
                {
                    // Without "activeMQ", the second command-line argument is taken as the file to
                    // load.
                    LoadIPFFile(m_CommandLineArgs[1], out bool notInit);
                }
                SetToolTips();
            }
        }
        /// <summary>
        /// The message interface is closed first. The viewer's menu is then removed and FreeUse is
        /// called with the same handle given to CreateUse. Setting the field to null makes resize
        /// and position calls after this point return without touching the component.
        /// </summary>
        private void TORLATIXIbakPanoramoViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_MQIf?.OnClose(); // close MQIf

            if (m_oPanoViewer != null)
            {
                if (m_LogProgFlow)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "Form1_FormClosing", "closing panoramo viewer object");
                
                RemoveMenu();
                m_oPanoViewer.FreeUse(m_UserHandle.ToInt32());
                m_oPanoViewer = null;
            }
        }
        /// <summary>
        /// KeyPreview is on for this form, so these shortcuts work whichever child control has
        /// focus: '+' adds an observation and 'e' or 'E' opens the observation list.
        /// </summary>
        private void TORLATIXIbakPanoramoViewer_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '+':
                    btnCreateVXObservation_Click(null, null);
                    break;
                case 'E':
                case 'e':
                    btnEditObservations_Click(null, null);
                    break;
            }
        }
        protected override void WndProc(ref Message m)
        {   
            switch (m.Msg)
            {
                case 0x0111: // command from menu
                    // A zero LParam means the command came from a menu or accelerator rather than
                    // from a child control. Only ids above the viewer's minimum are forwarded, and
                    // the message still reaches the base handler afterwards.
                    if (m.LParam == IntPtr.Zero)
                    {
                        if (m.WParam.ToInt32() > m_ServerMinMenuID)
                            m_oPanoViewer.SendMenuCommand(m.WParam.ToInt32());
                    }
                    break;
            }

            base.WndProc(ref m);
        }
        /// <summary>
        /// Only calls into the viewer while it exists, since the picture box can resize before
        /// InitViewer and after FormClosing.
        /// </summary>
        private void picSideScan_Resize(object sender, EventArgs e)
        {
            if (m_oPanoViewer == null)
                return;

            m_oPanoViewer.ParentResized();
        }
        #endregion form events

        #region grpControls child controls events
        private void trkBrightness_Scroll(object sender, EventArgs e)
        {
            int iBrightness = trkBrightness.Value;

            GetPositions();
            m_Brightness = iBrightness;
            SetPositions();
        }

        private void trkZoom_Scroll(object sender, EventArgs e)
        {
            // Inverts the track bar so the viewer gets the opposite end of 10..150: slider 10
            // gives 150, 150 gives 10, and the start value 70 gives 90.
            int iZoom = trkZoom.Maximum - trkZoom.Value + trkZoom.Minimum;
            GetPositions();
            m_Zoom = iZoom;
            SetPositions();
        }

        /// <summary>
        /// Look ahead
        /// </summary>
        private void btnLookAhead_Click(object sender, EventArgs e)
        {
            // The direction buttons below all set clock position, rotation and z-axis angle
            // together, e.g. ahead 0/0/0 and back 0/0/180; side views use clock 9 (left) or 3
            // (right) with angles 45, 90 or 135.
            GetPositions();
            m_Pos1 = 0;
            m_Phi = 0;
            m_ZAxisAngle = 0;
            SetPositions();
        }

        private void btnLookBack_Click(object sender, EventArgs e)
        {
            GetPositions();
            m_Pos1 = 0;
            m_Phi = 0;
            m_ZAxisAngle = 180;
            SetPositions();
        }

        private void btnLookLeft_Click(object sender, EventArgs e)
        {
            GetPositions();
            m_Pos1 = 9; // = 9 Uhr Position
            m_Phi = 0;
            m_ZAxisAngle = 90;
            SetPositions();
        }
        private void btnLookRight_Click(object sender, EventArgs e)
        {
            GetPositions();
            m_Pos1 = 3;// = 3 Uhr Position
            m_Phi = 0;
            m_ZAxisAngle = 90;
            SetPositions();
        }
        private void btnLookLeft45_Click(object sender, EventArgs e)
        {
            GetPositions();
            m_Pos1 = 9;// = 9 Uhr Position
            m_Phi = 0;
            m_ZAxisAngle = 45;
            SetPositions();
        }
        private void btnLookRight45_Click(object sender, EventArgs e)
        {
            GetPositions();
            m_Pos1 = 3;// = 3 Uhr Position
            m_Phi = 0;
            m_ZAxisAngle = 45;
            SetPositions();
        }
        private void btnLookLeft45Back_Click(object sender, EventArgs e)
        {
            GetPositions();
            m_Pos1 = 9;// = 9 Uhr Position
            m_Phi = 0;
            m_ZAxisAngle = 135;
            SetPositions();
        }
        private void btnLookRight45Back_Click(object sender, EventArgs e)
        {
            GetPositions();
            m_Pos1 = 3;// = 3 Uhr Position
            m_Phi = 0;
            m_ZAxisAngle = 135;
            SetPositions();
        }
        /// <summary>
        /// Settings and Measure open the viewer's own dialogs and assume InitViewer has succeeded.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "btnSettings_Click", "opening settings dialog");
            m_oPanoViewer.Settings();
        }
        private void btnMeasure_Click(object sender, EventArgs e)
        {
            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "btnMeasure_Click", "starting measurement");
            m_oPanoViewer.Measure();
        }
        private void btnRotateCW_Click(object sender, EventArgs e)
        {
            GetPositions();
            if (m_rotateDegrees)
            {
                // Clockwise subtracts 10 degrees and keeps the range 1..360: 5 becomes 355 and 10
                // becomes 360, not 0.
                m_Phi -= 10;
                if (m_Phi < 1)
                    m_Phi += 360;
                m_Pos1 = 0; // invalidate clock pos
            }
            else
            {
                // In clock mode 12 wraps to 1; counter-clockwise below wraps 1 to 12.
                m_Pos1++;
                if (m_Pos1 > 12)
                    m_Pos1 = 1;
                m_Phi = 0; // invalidate degrees
            }

            SetPositions();
            GetPositions(); // for debugging
        }
        private void btnRotateCCW_Click(object sender, EventArgs e)
        {
            GetPositions();
            if (m_rotateDegrees)
            {
                // Counter-clockwise adds 10 degrees: 355 becomes 5, while 350 becomes 360 and
                // stays there.
                m_Phi += 10;
                if (m_Phi > 360)
                    m_Phi -= 360;
                m_Pos1 = 0; // invalidate clock pos
            }
            else
            {
                m_Pos1--;
                if (m_Pos1 < 1)
                    m_Pos1 = 12;
                m_Phi = 0; // invalidate degrees
            }

            SetPositions();
            GetPositions(); // for debugging
        }
        private void btnOpenPointCloudViewer_Click(object sender, EventArgs e)
        {
            if (m_LogProgFlow)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "btnOpenPointCloudViewer_Click", "starting cloud point viewer (PWVermessung.exe)");
            
            UInt16 moassa = 0;
            // The measuring executable is looked up beside this application's own executable.
            m_oPanoViewer.OpenPointCloud(Path.Combine(Application.StartupPath, "PWVermessung.exe"), ref moassa);
        }
        private void btnCreateVXObservation_Click(object sender, EventArgs e)
        {
            using dlgAddObservation dlgAdd = new dlgAddObservation();
            if (dlgAdd.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // Stored before sending, so whether the next PhotoFront saves an image follows the
            // dialog's photo choice until ObservationIsClosed resets it.
            m_SendObservationPicture = dlgAdd.withPhoto;

            // create new observation
            GetPositions();

            // The current position is read even without a message interface, but an observation is
            // only sent when one exists.
            if (m_MQIf == null)
                return;

            // "OBS=1;SIPORT=;KM;A;110.73;2.19;231.00;9.00;TakePic1;TakePic2;;0.00;False;"
            List<string> sp = new List<string>();
            // 1
            int obsnr = 1;
            sp.Add(obsnr.ToString());
            // 2
            string Pipeport = string.Empty;
            sp.Add(Pipeport.Replace(";", ""));
            // 3
            string ObservationCode = dlgAdd.observationCode;
            // Semicolons are removed from text fields because the message joins its 13 fields with
            // ';', and an extra one would shift every later field.
            sp.Add(ObservationCode.Replace(";", ""));
            // 4
            double posM = m_Pos1;
            // Converted to feet when the project unit is feet: 30.48 m gives "100.00".
            double DistanceInM = m_DistanceM / (CommonData.ProjectUnit == clsUC.enmMeasureUnit.muFeet ? 0.3048 : 1);
            // Numbers use the current culture's format through ToString("0.00").
            sp.Add(DistanceInM.ToString("0.00"));
            // 5
            double Position = m_Pos1;
            sp.Add(Position.ToString("0.00"));
            // 6
            double Phi = m_Phi;
            sp.Add(Phi.ToString("0.00"));
            // 7
            double ZAxisAngle = m_ZAxisAngle;
            sp.Add(ZAxisAngle.ToString("0.00"));
            // 8
            int TakePic1 = (dlgAdd.withPhoto ? 1 : 0);
            sp.Add(TakePic1 != 0 ? "TakePic1" : "");
            // 9
            int TakePic2 = 0;
            sp.Add(TakePic2 != 0 ? "TakePic2" : "");
            // 10
            string Comment = "";
            sp.Add(Comment);
            // 11
            double GenerateHeigth = 0;
            sp.Add(GenerateHeigth.ToString("0.00"));
            // 12
            bool IgnoreEvent = false;
            sp.Add(IgnoreEvent.ToString());
            // 13
            string Thumbnail = "";
            sp.Add(Thumbnail);

            // Sent as one message: the "CREATED" command with the joined field list.
            m_MQIf.SendMsgToValvaRia("CREATED", String.Join(";", sp));
        }
        private void OpenRegisterIbakFolder()
        {
            MessageBox.Show(this, "Please run register_ibak.bat with administrator privileges \nin the opening explorer window.", clsCore.RunningAppName);
            string ibakRegScriptFolder = Path.Combine(clsCore.RunningAppPath, "register_ibak");
            // Opens Explorer on the "register_ibak" folder below the application folder after the
            // user confirms the message.
            Process.Start("explorer", ibakRegScriptFolder);
        }
        /// <summary>
        /// Opens the observation list file with the program the shell associates with it. The
        /// folder and an empty file are created first, so the shell always has a file to open.
        /// </summary>
        private void btnEditObservations_Click(object sender, EventArgs e)
        {
            string observationFilename = Path.Combine(clsCore.RunningAppConfigFolder, CommonData.GetObservationListFileName);
            try
            {
                Directory.CreateDirectory(clsCore.RunningAppConfigFolder);
                if (!File.Exists(observationFilename)) // create empty file if it does not exist
                {
                    // Close releases the handle that File.Create returns, so the file is not held
                    // open when the editor starts.
                    File.Create(observationFilename).Close(); // close immediately otherwise FileNotFoundException is thrown.
                }

                Process editObservationsProcess = new Process();
                ProcessStartInfo procStartInfo = new ProcessStartInfo(observationFilename);
                procStartInfo.CreateNoWindow = true;
                procStartInfo.UseShellExecute = true;
                // Required for Exited to be raised when the editor ends.
                editObservationsProcess.EnableRaisingEvents = true;
                editObservationsProcess.StartInfo = procStartInfo;
                editObservationsProcess.Exited += editObservationsProcess_Exited; // This is my event handler
                editObservationsProcess.Start();
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "btnEditObservations_Click", "", ex);
            }
        }
        /// <summary>
        /// Without a synchronizing object, Process raises Exited on a thread-pool thread, so this
        /// handler only logs and does not touch controls.
        /// </summary>
        private void editObservationsProcess_Exited(object sender, EventArgs e)
        {
            // this method is called after the created process terminates.
            clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_NAME, "editObservationsProcess_Exited", "Exited");
        }
        #endregion grpControls child controls events
        #region private functions

        /// <summary>
        /// Parses the viewer's ';'-separated position string into distance, clock position,
        /// rotation, z-axis angle and zoom, and returns the distance. It expects at least five
        /// fields. A field that fails to parse sets its member to 0 and does not keep the old
        /// value. Without a viewer it just returns the stored distance.
        /// </summary>
        private double GetPositions()
        {
            if (m_oPanoViewer == null)
                return m_DistanceM;
            string sPosition = m_oPanoViewer.GetPosition();
            if (m_LogGetSetPositions)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "GetPositions", "sPosition=" + sPosition);

            string[] planParams = sPosition.Split(';');
            Double.TryParse(clsGbz.ReplaceDecSep(planParams[0]), out m_DistanceM);// Entfhu: m
            Double.TryParse(clsGbz.ReplaceDecSep(planParams[1]), out m_Pos1);// in Uhr positin gemessen
            Double.TryParse(clsGbz.ReplaceDecSep(planParams[2]), out m_Phi);
            Double.TryParse(clsGbz.ReplaceDecSep(planParams[3]), out m_ZAxisAngle);
            Double.TryParse(clsGbz.ReplaceDecSep(planParams[4]), out m_Zoom);

            return m_DistanceM;
        }

        /// <summary>
        /// Sends the full view state in one Show call as quoted fields: two empty ones, then
        /// distance, clock position, rotation, z-axis angle, zoom and brightness / 10. For example
        /// brightness 55 is sent as 5.5. Values use the current culture's ToString, so the decimal
        /// separator follows the system. Callers run GetPositions first so that fields they don't
        /// change keep the viewer's current values.
        /// </summary>
        private void SetPositions()
        {
            // Aufruf mit den positions Werten
            if (m_oPanoViewer == null)
                return;
            string sParams;
            string strPos0;

            strPos0 = m_DistanceM.ToString();
            sParams = "\"\",\"\",\"" + strPos0.ToString() + "\",\"" + m_Pos1.ToString() + "\",\"" + m_Phi.ToString() + "\",\"" + m_ZAxisAngle.ToString() + "\",\"" + m_Zoom.ToString() + "\",\"" + (m_Brightness / 10.0).ToString() + "\"";
            if (m_LogGetSetPositions)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "SetPositions", "Parameters: " + sParams);
            m_pHWnd = new IntPtr(m_oPanoViewer.Show(m_UserHandle.ToInt32(), true, sParams));
        }
        /// <summary>
        /// get film parameters
        /// </summary>
        private void GetFilmParams()
        {
            // The viewer fills this with "start_dist,end_dist,topedge" in whole centimetres. For
            // example "120,4570,30" gives end 4570 cm, which ProcessScan reads as 45.7 m. A
            // non-integer field throws from int.Parse, which LoadIPFFile catches and reports as a
            // failed load.
            string fileParams = "";
            m_oPanoViewer.GetFilmParams(ref fileParams);
            // start_dist,end_dist,topedge
            string[] filmParams = fileParams.Split(',');
            m_StartDistCM = int.Parse(filmParams[0]);
            m_EndDistCM = int.Parse(filmParams[1]);
            m_TopEdgeCM = int.Parse(filmParams[2]);
            if (m_LogGetSetPositions)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtMsg, clsCore.enmClassTypes.ctFrmLogin, CLASS_NAME, "GetFilmParams", "start dist: " + m_StartDistCM.ToString() + ", end dist: " + m_EndDistCM.ToString() + ", topedge: " + m_TopEdgeCM.ToString());
        }

        private void LoadSettings()
        {
            // A setting above 0 enables each log group; both are read once, when the form loads.
            m_LogGetSetPositions = clsLogging.GetPrivateLogSetting("TORLATIX.PanoramoViewerApp", "GetSetPosition") > 0;
            m_LogProgFlow = clsLogging.GetPrivateLogSetting("TORLATIX.PanoramoViewerApp", "ProgFlow") > 0;
        }

        private void SetToolTips()
        {
            // Tooltips for the two observation buttons only, set up after command-line handling in
            // the load handler.
            ToolTip observeTip = new ToolTip();            
            observeTip.AutomaticDelay = 5000;
            observeTip.InitialDelay = 1000;
            observeTip.ReshowDelay = 500;
            observeTip.Active = true;
            observeTip.ShowAlways = true;
            observeTip.SetToolTip(this.btnCreateVXObservation, "Create new observation in VX");
            observeTip.SetToolTip(this.btnEditObservations, "Edit the observation list");
        }
        /// <summary>
        /// Creates an empty native menu and attaches it to the form before the viewer adds its own
        /// items into it. DrawMenuBar then repaints the bar so the new items appear.
        /// </summary>
        private void SetMenu()
        {
            IntPtr menu;
            menu = CreateMenu();
            GetLastError();
            SetMenu(this.Handle, menu);

            m_oPanoViewer.AddPanoramoViewerMenu(menu.ToInt32(), 0, 0x1C);
            DrawMenuBar(this.Handle);
        }
        #endregion private functions
    }
}
