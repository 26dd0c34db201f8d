/*
 * Holds the program's shared state in static fields and starts it in standalone mode. Main builds
 * the instance with no COM interface, which marks the start as STANDALONE and creates the program
 * configuration. It then creates the forms, loads a file named by the first argument if there is
 * one, and runs the main form's message loop. ValidateXML and SendMsg depend on that start state:
 * error boxes appear only when standalone, and messages go out only when a COM interface was
 * given.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.AlnoLor
{
    public class clsW3D
    {
        public enum enmAppStarter
        {
            UNKNOWN,
            VIEWER,
            VALVARIA,
            STANDALONE
        }

        public static clsW3D w3d;

        internal static frmMain frmM;

        internal static frmPic frmP;

        internal static clsInterface COMInterface;

        internal static clsConfiguration programConfig;

        internal static clsConfiguration projectConfig;

        internal static clsTranslation translator;

        internal static clsPrefs prefs;

        internal static FileInfo ProjectFI;

        internal static string w3dPath;

        internal static string w3dPicPath;

        internal static string valvariaPicturePath;

        internal static string valvariaInlinationPath;

        internal static Stopwatch timer = new Stopwatch();

        internal static clsUC.enmMeasureUnit m_unit = default(clsUC.enmMeasureUnit);

        internal static List<clsUndoStep> UndoSteps = new List<clsUndoStep>();

        internal static enmAppStarter m_startApp;

        internal static string AppPath3D
        {
            get
            {
                // Returns the folder of the running assembly, or "?" when its file is not found on
                // disk.
                FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                string result;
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

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public clsW3D(clsInterface iFace)
        {
            COMInterface = iFace;
            programConfig = new clsConfiguration("AlnoLor", "Settings");
            // Only a null interface sets the start mode; otherwise m_startApp keeps its current
            // value, which is UNKNOWN by default.
            if (iFace == null)
            {
                m_startApp = enmAppStarter.STANDALONE;
            }
        }

        [System.STAThread]
        public static int Main(string[] cmdArgs)
        {
            w3d = new clsW3D(null);
            frmM = new frmMain(true, true);
            frmP = new frmPic();
            frmM.btnOpenProject.Enabled = true;
            frmM.Show();
            // Only the first command argument is loaded, right away with the form already shown;
            // any further arguments are ignored.
            if (cmdArgs.Length > 0)
            {
                frmM.Load_W3D_or_XML(cmdArgs[0], true);
            }
            Application.Run(frmM);
            Application.Exit();
            return 0;
        }

        public static bool ValidateXML(string XmlFilePath)
        {
            // clsValidation reads its schema from the embedded resource. On failure the error text
            // goes to clsPipe.m_XMLError; on success that field is cleared.
            clsValidation clsValidation = new clsValidation(XmlFilePath, "wc3d.xsd", "", true);
            bool result;
            if (!clsValidation.ValidateAsBoolean())
            {
                clsPipe.m_XMLError = clsValidation.m_error;
                if (m_startApp == enmAppStarter.STANDALONE)
                {
                    clsMB.ErrMsg(clsValidation.m_error);
                }
                result = false;
            }
            else
            {
                clsPipe.m_XMLError = "";
                result = true;
            }
            return result;
        }

        internal static void SendMsg(string msg, string parms)
        {
            // Without a COM interface, as in standalone runs, the message is dropped without
            // notice.
            if (COMInterface != null)
            {
                COMInterface.SendMsgViaCOM(msg, parms);
            }
        }
    }
}
