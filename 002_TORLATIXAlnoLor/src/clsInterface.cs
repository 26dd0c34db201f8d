/*
 * Gives a host program a COM entry point for driving a 3D viewer. The constructor hooks assembly
 * resolution and creates the shared clsW3D object. MsgFromValvaRia splits its semicolon-separated
 * parameters and turns each message into a step that creates, reloads, repositions or closes the
 * main form kept in clsW3D.frmM, and Get3DParam reads the current distance back. INIT must come
 * first, because REFRESH, SETPOSITION and CLOSE use the form that INIT assigns. Messages go back
 * to the host through SendMsgViaCOM, which raises MsgFrom3D.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace TORLATIX.AlnoLor
{
    /// <summary>
    /// COM class that the host drives through MsgFromValvaRia and that reports back through the
    /// MsgFrom3D event. All state is held statically in clsW3D, so every instance shares one window
    /// and one set of forms.
    /// </summary>
    [ComSourceInterfaces(typeof(__clsInterface))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2F2ED490-1D27-458E-8AED-3A5B4FD1D6C4")]
    [ComClass(ClassId, InterfaceId, EventsId)]
    public class clsInterface : clsInterface._clsInterface, IDisposable
    {
        /// <summary>
        /// Static, so it is shared by every instance: the constructor raises it and Dispose lowers
        /// it, and a value above one after construction shows a message box.
        /// </summary>
        static int m_instances = 0;

        #region "COM GUIDs"

        // These  GUIDs provide the COM identity for this class
        // and its COM interfaces. If you change them, existing
        // clients will no longer be able to access the class.
        public const string ClassId = "2F2ED490-1D27-458E-8AED-3A5B4FD1D6C4";
        public const string InterfaceId = "86BA7809-2BCA-419A-94AF-F3F35A93FB2D";
        public const string EventsId = "58FBB383-53A2-42DD-9FCE-FA5ED40BAAAA";
        #endregion

        #region "Delegates"
        /// <summary>
        /// A message name plus its parameter string, the same pair MsgFromValvaRia receives from
        /// the host.
        /// </summary>
        public delegate void MsgEvent(string msg, string parms);
        #endregion

        #region "Events"
        /// <summary>
        /// Null until a handler is added, which is why SendMsgViaCOM invokes it with a
        /// null-conditional call.
        /// </summary>
        private MsgEvent MsgFrom3DEvent;
        public event MsgEvent MsgFrom3D
        {
            // Synchronized accessors lock on the instance, so concurrent add and remove calls
            // cannot overwrite each other's rebuilt invocation list.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                MsgFrom3DEvent = (MsgEvent)Delegate.Combine(MsgFrom3DEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                MsgFrom3DEvent = (MsgEvent)Delegate.Remove(MsgFrom3DEvent, value);
            }
        }
        #endregion
        #region "Interfaces von VBComclass"

        [Guid("444AD210-E243-4DF1-836D-069411B986C7")]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IComEvents
        {
            void MsgFrom3D(string msg, string parms);
        }

        /// <summary>
        /// The event source named in ComSourceInterfaces; its Guid equals EventsId, and COM sinks
        /// receive MsgFrom3D under DispId 1.
        /// </summary>
        [ComVisible(true)]
        [Guid("58FBB383-53A2-42DD-9FCE-FA5ED40BAAAA")]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface __clsInterface
        {
            [DispId(1)]
            void MsgFrom3D(string msg, string parms);
        }

        /// <summary>
        /// The interface the host calls; its Guid equals InterfaceId, and the DispIds fix the
        /// dispatch numbers that late-bound clients use.
        /// </summary>
        [ComVisible(true)]
        [Guid("86BA7809-2BCA-419A-94AF-F3F35A93FB2D")]
        public interface _clsInterface
        {
            [DispId(1)]
            string Version();
            [DispId(2)]
            string Get3DParam(string sParam);
            [DispId(3)]
            bool MsgFromValvaRia(string msg, string parms);
            [DispId(4)]
            void Dispose();
        }

        #endregion


        #region "Konstruktoren"
        /// <summary>
        /// Each construction adds another AssemblyResolve handler and replaces the static
        /// clsW3D.w3d, so clsW3D refers to the most recently constructed instance.
        /// </summary>
        public clsInterface()
        {
            // bind to the handler for the AssemblyResolve event.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(myAssemblyLoader);

            clsW3D.w3d = new clsW3D(this);

            m_instances += 1;
            // Example: a second construction with no Dispose in between makes the count 2 and
            // shows "AlnoLor Instance NO. 2".
            if (m_instances > 1) Interaction.MsgBox("AlnoLor Instance NO. " + m_instances, MsgBoxStyle.OkOnly);
        }
        #endregion

        #region "Methoden"
        public string Version()
        {
            System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            return v.ToString();
        }
        public string Get3DParam(string sParam)
        {
            // The name is matched without regard to case, and any name other than DISTANCEM
            // returns an empty string; for example, CurrentDistM 2500 is returned as 2.5 after the
            // division by 1000.
            string s = sParam.ToUpper();
            if (s == "DISTANCEM")
                return Microsoft.VisualBasic.CompilerServices.Conversions.ToString(clsW3D.frmM.CurrentDistM / 1000d);
            return "";
        }
        public bool MsgFromValvaRia(string msg, string parms)
        {
            // Fields are positional. For INIT, "file;TRUE;DE;False" gives the file, the viewer
            // flag, the language and an optional flag, and a missing required field throws
            // IndexOutOfRangeException.
            string[] a = parms.Split(';');

            switch (msg.ToUpper())
            {
                case "INIT":
                    bool b = true;
                    // "TRUE" in any case selects VIEWER; every other value selects VALVARIA.
                    if (a[1].ToUpper() == "TRUE") clsW3D.m_startApp = clsW3D.enmAppStarter.VIEWER;
                    else clsW3D.m_startApp = clsW3D.enmAppStarter.VALVARIA;
                    if (clsW3D.programConfig != null) clsW3D.programConfig.Set("view", "language", a[2].ToUpper());
                    // When the fourth field is absent, b stays true and is passed as the second
                    // frmMain argument.
                    if (a.Length > 3) b = Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(a[3]);
                    clsW3D.frmM = new frmMain(true, b);
                    clsW3D.frmP = new frmPic();
                    // The saved position and size are read from the "form" section, falling back
                    // to 0, 0, 600 and 900, and are applied before Show so the window opens where
                    // it was.
                    clsW3D.frmM.Top = clsW3D.programConfig.GetInt("form", "top", 0);
                    clsW3D.frmM.Left = clsW3D.programConfig.GetInt("form", "left", 0);
                    clsW3D.frmM.Height = clsW3D.programConfig.GetInt("form", "height", 600);
                    clsW3D.frmM.Width = clsW3D.programConfig.GetInt("form", "width", 900);
                    clsW3D.frmM.Show();
                    // On success the camera is set to the main pipe. On failure the form that was
                    // just shown is closed and the host gets false.
                    if (clsW3D.frmM.Load_W3D_or_XML(a[0], true))
                    {
                        clsW3D.frmM.CameraLoadMainPipe();
                        return true;
                    }
                    else
                    {
                        clsW3D.frmM.Close();
                        return false;
                    }
                case "REFRESH":
                    // The file is reloaded with the second argument false, then the current ID and
                    // distance are applied again so the view keeps its place.
                    if (clsW3D.frmM.Load_W3D_or_XML(a[0], false))
                    {
                        clsW3D.frmM.PosChange(clsW3D.frmM.CurrentID, clsW3D.frmM.CurrentDistM, true);
                        return true;
                    }
                    else
                    {
                        clsW3D.frmM.Close();
                        return false;
                    }
                case "SETPOSITION":
                    // Only stores the position and does not call PosChange; the distance text is
                    // parsed by clsNum.ToDbl.
                    clsW3D.frmM.CurrentID = a[0];
                    clsW3D.frmM.CurrentDistM = TORLATIX.Core.clsNum.ToDbl(a[1]);
                    break;
                case "CLOSE":
                    clsW3D.frmM.Close();
                    clsW3D.w3d = null;
                    break;
                // Unknown names return false; recognised commands that break out of the switch
                // return true.
                default:
                    return false;
            }
            return true;
        }
        #endregion

        #region "IDisposable Support"
        /// <summary>
        /// Only lowers the instance count, and both explicit Dispose implementations forward here,
        /// so COM callers and IDisposable callers take the same path.
        /// </summary>
        public void Dispose()
        {
            m_instances -= 1;
        }
        void _clsInterface.Dispose()
        {
            this.Dispose();
        }
        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        #endregion


        /// <summary>
        /// Raises MsgFrom3D to every attached handler, COM sinks included, and does nothing when
        /// none are attached.
        /// </summary>
        internal void SendMsgViaCOM(string msg, string parms)
        {
            MsgFrom3DEvent?.Invoke(msg, parms);
        }
        /// <summary>
        /// Takes the simple name before the first comma of the full name, so "TORLATIX.AlnoLor,
        /// Version=…" becomes "TORLATIX.AlnoLor". Only the two listed names are loaded from
        /// clsW3D.AppPath3D, and a missing file throws; any other name returns null so the default
        /// resolution continues.
        /// </summary>
        public static System.Reflection.Assembly myAssemblyLoader(object sender, ResolveEventArgs args)
        {
            string[] a = args.Name.Split(',');

            if (a[0] == "TORLATIX.AlnoLor" || a[0] == "devDept.EyeshotProfessional")
            {
                string assemblyFile = Path.Combine(clsW3D.AppPath3D, a[0] + ".dll");
                if (!File.Exists(assemblyFile)) throw new Exception("clsInterface::myAssemblyLoader: Assembly not found:\r\n" + assemblyFile);
                return System.Reflection.Assembly.LoadFile(assemblyFile, System.Reflection.Assembly.GetExecutingAssembly().Evidence);
            }
            return null;
        }

    }

}
