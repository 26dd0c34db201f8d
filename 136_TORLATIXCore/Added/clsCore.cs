/*
 * Gives the older static helper names for the process, its folders and its version. It finds
 * native modules in the current process by file name, reads the operating system version and the
 * executing assembly's file version, and checks whether the process is in the Administrators role.
 * It also opens folders in the shell and reads the caller's method name from the stack. The folder
 * paths are built from CoreLib values and one company name held here, and they are recomputed on
 * every read, so setting CompanyName changes every later company path. The large enum maps each
 * older class-type name onto a CoreLib.enmClassTypes value, so logging code can convert between
 * the two with a plain cast.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;

namespace TORLATIX.Core
{
    /// <summary>
    /// Older name of the core helpers, used by the 030/082 parts and the programs built on them.
    /// The paths and names come from CoreLib (the fuller class); the class types map onto
    /// CoreLib.enmClassTypes.
    /// </summary>
    public partial class clsCore
    {
        /// <summary>The modules of this process loaded from a file of that name (with log, each one's path is logged).</summary>
        public static System.Collections.Generic.List<ProcessModule> FindLoadedUnmanagedDll(string dllName, bool log)
        {
            // The list comes back empty when nothing matches. It can hold more than one entry when
            // modules with the same file name are loaded from different folders.
            var modules = new System.Collections.Generic.List<ProcessModule>();
            // Only the file name part of dllName is compared, and case is ignored, so
            // "C:\lib\Foo.DLL" matches a loaded module named "foo.dll". The module list is taken
            // at the moment of the call, so a library loaded afterwards is not found.
            foreach (ProcessModule module in Process.GetCurrentProcess().Modules)
                if (string.Equals(module.ModuleName, Path.GetFileName(dllName), StringComparison.OrdinalIgnoreCase))
                    modules.Add(module);
            // Logging runs after the search is complete: one DebugInfo message with the full path
            // for each match, and nothing at all when the list is empty.
            if (log)
                modules.ForEach(m => Logging.WriteMsg(Logging.enmMsgTypes.DebugInfo, CoreLib.enmClassTypes.System, "clsCore", "FindLoadedUnmanagedDll", m.FileName));
            return modules;
        }

        /// <summary>The version of the operating system the program runs on.</summary>
        public static Version GetWindowsVersion()
        {
            // Returns the runtime's Environment.OSVersion.Version unchanged, with its major,
            // minor, build and revision parts.
            return Environment.OSVersion.Version;
        }

        /// <summary>
        /// Every member is cast from a CoreLib.enmClassTypes value, so many names share one number;
        /// Application, Base, Main and General, for example, all equal System. Casting back to
        /// CoreLib.enmClassTypes gives the CoreLib category, which is how clsLogging forwards class
        /// types. Because values repeat, ToString or Enum.GetName on a value returns one of the
        /// names that share it, not necessarily the name the caller wrote.
        /// </summary>
        public enum enmClassTypes : uint
        {
            ActiveListener = (uint)CoreLib.enmClassTypes.CommNetwork,
            Application = (uint)CoreLib.enmClassTypes.System,
            Base = (uint)CoreLib.enmClassTypes.System,
            BaseStuff = (uint)CoreLib.enmClassTypes.System,
            /// <summary>
            /// Names with no closer CoreLib category map to Undefined. A cast cannot tell these
            /// names apart after conversion.
            /// </summary>
            BusinessRules = (uint)CoreLib.enmClassTypes.Undefined,
            CLASS_MULTIMEDIA = (uint)CoreLib.enmClassTypes.Multimedia,
            CLASS_VITEC = (uint)CoreLib.enmClassTypes.Undefined,
            CLS_MQ = (uint)CoreLib.enmClassTypes.CommNetwork,
            COM = (uint)CoreLib.enmClassTypes.Undefined,
            COMM = (uint)CoreLib.enmClassTypes.CommNetwork,
            COMMTest = (uint)CoreLib.enmClassTypes.CommNetwork,
            COMPONENT = (uint)CoreLib.enmClassTypes.Undefined,
            CS = (uint)CoreLib.enmClassTypes.Undefined,
            CT_DEVICE = (uint)CoreLib.enmClassTypes.Undefined,
            CT_Unknown = (uint)CoreLib.enmClassTypes.Undefined,
            CanStream = (uint)CoreLib.enmClassTypes.CommNetwork,
            CanvasForOSD = (uint)CoreLib.enmClassTypes.OSD,
            ClsVideoPlaybackVLC = (uint)CoreLib.enmClassTypes.Multimedia,
            Comm = (uint)CoreLib.enmClassTypes.CommNetwork,
            CommNetwork = (uint)CoreLib.enmClassTypes.CommNetwork,
            Communication = (uint)CoreLib.enmClassTypes.CommNetwork,
            Controller = (uint)CoreLib.enmClassTypes.Undefined,
            DEVICE = (uint)CoreLib.enmClassTypes.Undefined,
            CL_Device = (uint)CoreLib.enmClassTypes.Undefined,
            __Device_common = (uint)CoreLib.enmClassTypes.Undefined,
            ctFrameGrabberDevice = (uint)CoreLib.enmClassTypes.VideoGrabber,
            DEVIF_COUNTER = (uint)CoreLib.enmClassTypes.Undefined,
            DIALOG = (uint)CoreLib.enmClassTypes.Undefined,
            DIGITE = (uint)CoreLib.enmClassTypes.Undefined,
            DLG = (uint)CoreLib.enmClassTypes.Undefined,
            DLL = (uint)CoreLib.enmClassTypes.Undefined,
            DLLDeviceAPI = (uint)CoreLib.enmClassTypes.Undefined,
            Dev = (uint)CoreLib.enmClassTypes.Undefined,
            DevKernel = (uint)CoreLib.enmClassTypes.Undefined,
            Dev_COMM = (uint)CoreLib.enmClassTypes.CommNetwork,
            Device = (uint)CoreLib.enmClassTypes.Undefined,
            DeviceClass = (uint)CoreLib.enmClassTypes.Undefined,
            DeviceCommPlugin = (uint)CoreLib.enmClassTypes.CommNetwork,
            DeviceEC = (uint)CoreLib.enmClassTypes.Undefined,
            DeviceInterface = (uint)CoreLib.enmClassTypes.Undefined,
            DeviceLibary = (uint)CoreLib.enmClassTypes.Undefined,
            DeviceUI = (uint)CoreLib.enmClassTypes.Undefined,
            DeviceVTG = (uint)CoreLib.enmClassTypes.Undefined,
            Device_CodedSteeringWheel = (uint)CoreLib.enmClassTypes.Undefined,
            Device_KWHDC_01 = (uint)CoreLib.enmClassTypes.Undefined,
            Device_UniversalXBOB = (uint)CoreLib.enmClassTypes.Undefined,
            Devices = (uint)CoreLib.enmClassTypes.Undefined,
            Dialog = (uint)CoreLib.enmClassTypes.Undefined,
            Driver = (uint)CoreLib.enmClassTypes.Undefined,
            DynamicDLL = (uint)CoreLib.enmClassTypes.Undefined,
            ElecardStreamAnalyzer = (uint)CoreLib.enmClassTypes.Multimedia,
            ExecEngine = (uint)CoreLib.enmClassTypes.Undefined,
            FORM = (uint)CoreLib.enmClassTypes.Undefined,
            Form = (uint)CoreLib.enmClassTypes.Undefined,
            FormClass = (uint)CoreLib.enmClassTypes.Undefined,
            Forms = (uint)CoreLib.enmClassTypes.Undefined,
            FormsAndControls = (uint)CoreLib.enmClassTypes.Undefined,
            FtDevice = (uint)CoreLib.enmClassTypes.Undefined,
            FtManager = (uint)CoreLib.enmClassTypes.Undefined,
            GSTREAMER = (uint)CoreLib.enmClassTypes.Multimedia,
            General = (uint)CoreLib.enmClassTypes.System,
            Generic_OSD = (uint)CoreLib.enmClassTypes.OSD,
            HW_Multimedia = (uint)CoreLib.enmClassTypes.Multimedia,
            Hardware = (uint)CoreLib.enmClassTypes.Undefined,
            IbakEDE7V2 = (uint)CoreLib.enmClassTypes.Undefined,
            IntComm = (uint)CoreLib.enmClassTypes.CommNetwork,
            InterfaceModule = (uint)CoreLib.enmClassTypes.Undefined,
            LOG_MAX = (uint)CoreLib.enmClassTypes.Undefined,
            LabAutomation = (uint)CoreLib.enmClassTypes.Undefined,
            MRU = (uint)CoreLib.enmClassTypes.Undefined,
            MachineInterface = (uint)CoreLib.enmClassTypes.Undefined,
            Main = (uint)CoreLib.enmClassTypes.System,
            MiraRio = (uint)CoreLib.enmClassTypes.Undefined,
            /// <summary>
            /// Each name is mapped on its own, even when the names look related. MiraRio maps to
            /// Undefined, but MiraRio__dlgDeviceConfig maps to Configuration.
            /// </summary>
            MiraRio__dlgDeviceConfig = (uint)CoreLib.enmClassTypes.Configuration,
            ModControlPrint = (uint)CoreLib.enmClassTypes.Undefined,
            Multimedia = (uint)CoreLib.enmClassTypes.Multimedia,
            MyDevice = (uint)CoreLib.enmClassTypes.Undefined,
            NOT_GLOBAL = (uint)CoreLib.enmClassTypes.Undefined,
            OBJ = (uint)CoreLib.enmClassTypes.Undefined,
            OPERATIONS_CONTROLLER = (uint)CoreLib.enmClassTypes.Undefined,
            OSD = (uint)CoreLib.enmClassTypes.OSD,
            OSDDevice = (uint)CoreLib.enmClassTypes.OSD,
            OSDObject = (uint)CoreLib.enmClassTypes.OSD,
            OSDSimulator = (uint)CoreLib.enmClassTypes.OSD,
            OSDTool = (uint)CoreLib.enmClassTypes.OSD,
            OSD_MELOG = (uint)CoreLib.enmClassTypes.OSD,
            OUT_GPS = (uint)CoreLib.enmClassTypes.Undefined,
            Other = (uint)CoreLib.enmClassTypes.Undefined,
            PhotoCOMM = (uint)CoreLib.enmClassTypes.CommNetwork,
            PipeInspectionDevice = (uint)CoreLib.enmClassTypes.CommNetwork,
            ROBOCANA_OSD = (uint)CoreLib.enmClassTypes.OSD,
            ROBOT2TCP = (uint)CoreLib.enmClassTypes.CommNetwork,
            RicoRPP = (uint)CoreLib.enmClassTypes.Undefined,
            ScanExInteraction = (uint)CoreLib.enmClassTypes.Undefined,
            SerialCom = (uint)CoreLib.enmClassTypes.CommSerial,
            Settings = (uint)CoreLib.enmClassTypes.Configuration,
            Simulator = (uint)CoreLib.enmClassTypes.Undefined,
            System = (uint)CoreLib.enmClassTypes.System,
            TECH = (uint)CoreLib.enmClassTypes.Undefined,
            THREEDGS = (uint)CoreLib.enmClassTypes.Undefined,
            Tech = (uint)CoreLib.enmClassTypes.Undefined,
            TelleLin = (uint)CoreLib.enmClassTypes.Undefined,
            TorlaTix = (uint)CoreLib.enmClassTypes.Undefined,
            Translation = (uint)CoreLib.enmClassTypes.Configuration,
            UC = (uint)CoreLib.enmClassTypes.Undefined,
            UIDEVICE_VirtualOSD = (uint)CoreLib.enmClassTypes.OSD,
            UserDefined = (uint)CoreLib.enmClassTypes.Undefined,
            VIDEO = (uint)CoreLib.enmClassTypes.Multimedia,
            ValvaRia = (uint)CoreLib.enmClassTypes.Undefined,
            ValvaRiaCOMM = (uint)CoreLib.enmClassTypes.CommNetwork,
            ValvaRiaCOMMLib = (uint)CoreLib.enmClassTypes.CommNetwork,
            ValvaRiaCOMM_Base = (uint)CoreLib.enmClassTypes.CommNetwork,
            ValvaRiaDLL_Proxy = (uint)CoreLib.enmClassTypes.Undefined,
            ValvaRiaProgram = (uint)CoreLib.enmClassTypes.Undefined,
            VideoComponent = (uint)CoreLib.enmClassTypes.Multimedia,
            WINFORM = (uint)CoreLib.enmClassTypes.Undefined,
            WIN_OS = (uint)CoreLib.enmClassTypes.System,
            WinCoding = (uint)CoreLib.enmClassTypes.Undefined,
            WinOSDSimulator = (uint)CoreLib.enmClassTypes.OSD,
            WindowsForm = (uint)CoreLib.enmClassTypes.Undefined,
            cDevice_Serial = (uint)CoreLib.enmClassTypes.CommSerial,
            cTECH = (uint)CoreLib.enmClassTypes.Undefined,
            cTECHVITEC = (uint)CoreLib.enmClassTypes.Undefined,
            cTechMultimedia = (uint)CoreLib.enmClassTypes.Multimedia,
            cValvaRiaWrapper = (uint)CoreLib.enmClassTypes.System,
            cgCOMM = (uint)CoreLib.enmClassTypes.CommNetwork,
            cl_UserControl = (uint)CoreLib.enmClassTypes.Undefined,
            clsClassForm = (uint)CoreLib.enmClassTypes.Undefined,
            clsDlgOSDOPanel = (uint)CoreLib.enmClassTypes.OSD,
            clsGenericCOMPort = (uint)CoreLib.enmClassTypes.CommSerial,
            clsOSD = (uint)CoreLib.enmClassTypes.OSD,
            clsOSDDevice = (uint)CoreLib.enmClassTypes.OSD,
            clsTMGeneral = (uint)CoreLib.enmClassTypes.System,
            clsUINodeSettings = (uint)CoreLib.enmClassTypes.Configuration,
            clsValvaRiaCOMM = (uint)CoreLib.enmClassTypes.CommNetwork,
            clsVideoPlaybackDirectShow = (uint)CoreLib.enmClassTypes.Multimedia,
            clsWVDevice = (uint)CoreLib.enmClassTypes.Undefined,
            clt3D = (uint)CoreLib.enmClassTypes.Undefined,
            cltSupport = (uint)CoreLib.enmClassTypes.Undefined,
            csNamedPipeCommunication = (uint)CoreLib.enmClassTypes.CommNetwork,
            ctAPP = (uint)CoreLib.enmClassTypes.System,
            ctDevice = (uint)CoreLib.enmClassTypes.Undefined,
            ctDeviceInterface = (uint)CoreLib.enmClassTypes.Undefined,
            ctFmSscanEx = (uint)CoreLib.enmClassTypes.Undefined,
            ctForm = (uint)CoreLib.enmClassTypes.Undefined,
            ctFrmLogin = (uint)CoreLib.enmClassTypes.Undefined,
            ctHelper = (uint)CoreLib.enmClassTypes.Undefined,
            ctJogShuttle = (uint)CoreLib.enmClassTypes.Undefined,
            ctModuleClass = (uint)CoreLib.enmClassTypes.Undefined,
            ctValvaRiaCOMM = (uint)CoreLib.enmClassTypes.CommNetwork,
            devBase = (uint)CoreLib.enmClassTypes.System,
            eSolbeRex = (uint)CoreLib.enmClassTypes.Undefined,
            enClass = (uint)CoreLib.enmClassTypes.Undefined,
            enmClassCOMM = (uint)CoreLib.enmClassTypes.CommNetwork,
            enmPhotoAssistant = (uint)CoreLib.enmClassTypes.Undefined,
            form = (uint)CoreLib.enmClassTypes.Undefined,
            gOSDRenderer = (uint)CoreLib.enmClassTypes.OSD,
            hardware = (uint)CoreLib.enmClassTypes.Undefined,
            mdlGlobalComm = (uint)CoreLib.enmClassTypes.CommNetwork,
            miscellaneous = (uint)CoreLib.enmClassTypes.Undefined,
            proggie = (uint)CoreLib.enmClassTypes.Undefined,
            tpOSDServer = (uint)CoreLib.enmClassTypes.OSD,
            tpService = (uint)CoreLib.enmClassTypes.CommNetwork,
        }

        /// <summary>
        /// Integer flag values for callers that exchange booleans as int: 1 for true and 0 for
        /// false.
        /// </summary>
        public const int TRUE = 1;
        public const int FALSE = 0;

        /// <summary>
        /// Copied once from CoreLib.CompanyName when the class's static fields are initialised.
        /// Later changes to CoreLib.CompanyName are not seen here, and setting CompanyName does not
        /// write back to CoreLib.
        /// </summary>
        private static string m_companyName = CoreLib.CompanyName;

        /// <summary>Company folder name of the data paths; VXRootPathsProvider sets it from the documents root.</summary>
        public static string CompanyName
        {
            get { return m_companyName; }
            set { m_companyName = value; }
        }
        /// <summary>
        /// These path properties pass CoreLib's values through on each read. Only the two company
        /// paths below use this class's own CompanyName.
        /// </summary>
        public static string AppDataPathW8 => CoreLib.AppDataPathW8;
        public static string AppDataPathW8Settings => CoreLib.AppDataPathW8Settings;
        public static string AppDataPathMiscSettings => CoreLib.AppDataPathMiscSettings;
        public static string SettingsSubFolder => CoreLib.SettingsSubFolder;
        public static string AbsCommonDataPath => CoreLib.AbsCommonDataPath;
        /// <summary>
        /// For example, an AbsCommonDataPath of "C:\ProgramData" and a CompanyName of "X" give
        /// "C:\ProgramData\X". An empty CompanyName returns AbsCommonDataPath unchanged, and a null
        /// one makes Path.Combine throw.
        /// </summary>
        public static string AbsCommonCompanyDataPath => Path.Combine(AbsCommonDataPath, CompanyName);
        /// <summary>
        /// This is CoreLib's own company path. It can differ from AbsCommonCompanyDataPath once
        /// CompanyName has been set to something other than CoreLib's value.
        /// </summary>
        public static string DefaultAbsCommonCompanyDataPath => CoreLib.AbsCommonCompanyDataPath;
        public static string AbsUserDataPath => CoreLib.AbsUserDataPath;
        public static string AbsUserCompanyDataPath => Path.Combine(AbsUserDataPath, CompanyName);

        /// <summary>
        /// The name is stored in CoreLib, so this property and CoreLib.RunningAppName always hold
        /// the same value. RunningAppConfigFolder reads it.
        /// </summary>
        public static string RunningAppName
        {
            get { return CoreLib.RunningAppName; }
            set { CoreLib.RunningAppName = value; }
        }

        /// <summary>Folder of the running program.</summary>
        public static string RunningAppPath => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Returns only the file name and extension of the process's main module, for example
        /// "Tool.exe" for "C:\Apps\Tool.exe".
        /// </summary>
        public static string RunningAppFullFileName => Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);

        /// <summary>Settings folder of the running program under the common company data folder.</summary>
        public static string RunningAppConfigFolder => Path.Combine(AbsCommonCompanyDataPath, RunningAppName, SettingsSubFolder);

        /// <summary>True when the program runs elevated in Windows' Administrators role (the callers then set Windows access rules).</summary>
        public static bool AppIsRunningAsAdministrator
        {
            get
            {
                // Returns false on non-NT platforms before WindowsIdentity is touched.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                    return false;
                // IsInRole tests the current process token. Any exception is turned into false, so
                // callers cannot tell a failed check from a process that is not elevated.
                try { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
                catch (Exception) { return false; }
            }
        }

        public static void OpenRunningAppFolder()
        {
            // Passes the folder path to Process.Start so that the shell opens it.
            Process.Start(RunningAppPath);
        }

        public static void OpenRunningAppConfigFolder()
        {
            // The folder is created first so that Process.Start is given a path that exists.
            // CreateDirectory also creates missing parent folders and does nothing when the folder
            // is already there.
            Directory.CreateDirectory(RunningAppConfigFolder);
            Process.Start(RunningAppConfigFolder);
        }

        /// <summary>Name of the calling function, for log messages.</summary>
        public static string ExFuncName()
        {
            // Frame 0 is ExFuncName itself and frame 1 is its caller, so a call from a method
            // named Save returns "Save". When a frame or its method is missing, the null checks
            // make the result an empty string.
            return new StackTrace().GetFrame(1)?.GetMethod()?.Name ?? "";
        }

        /// <summary>
        /// Returns the location of the assembly that contains this code, which is not necessarily
        /// the program's entry assembly.
        /// </summary>
        public static string GetAssLocation() => Assembly.GetExecutingAssembly().Location;

        public static Version GetAssFileVersion()
        {
            // Reads the version resource of the assembly file. If Location is empty, for example
            // for an assembly loaded from bytes, GetVersionInfo throws.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(GetAssLocation());
            return new Version(fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart, fvi.FilePrivatePart);
        }
    }
}
