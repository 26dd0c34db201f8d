namespace TORLATIX.AlnoLor
{
    /// <summary>What an undo step of the 3D sketch takes back.</summary>
    internal enum enmUndoType
    {
        PlanMoveXY,
        PlanRotateZ,
        PlanScaleXY,
        RootMoveXY,
        MainRotateZ,
        AngleChangeZ
    }
}

namespace TORLATIX.AlnoLor
{
    internal partial class clsPipe
    {
        /// <summary>A main pipe: its own main, with no parent; the XML it is loaded from fills the rest.</summary>
        internal clsPipe(int inspDir) : this(null, ref s_noParent, 0, 0, 0, 0, 0)
        {
            m_mainPipe = this;
            m_inspDir = inspDir;
        }

        private static clsPipe s_noParent;
    }
}

namespace TORLATIX.AlnoLor.My
{
    /// <summary>The My object of the assembly: the computer it runs on (network, memory).</summary>
    internal static class MyProject
    {
        internal static Microsoft.VisualBasic.Devices.Computer Computer { get; } = new Microsoft.VisualBasic.Devices.Computer();
    }

    /// <summary>The program's settings (My.Settings); it keeps none of its own.</summary>
    internal sealed class MySettings : System.Configuration.ApplicationSettingsBase
    {
        internal static MySettings Default { get; } = new MySettings();
    }
}

// Namespaces that files of this program import and that hold nothing they use here.
namespace TORLATIX.Technology { }
namespace devDept { }
namespace devDept.Eyeshot.Translators { }
