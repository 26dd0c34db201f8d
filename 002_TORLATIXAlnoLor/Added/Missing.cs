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

namespace TORLATIX.AlnoLor.My
{
    /// <summary>The program's settings (My.Settings); it keeps none of its own.</summary>
    internal sealed class MySettings : System.Configuration.ApplicationSettingsBase
    {
        internal static MySettings Default { get; } = new MySettings();
    }
}

// Namespaces that files of this program import and that hold nothing they use here.
namespace TORLATIX.Technology { }
