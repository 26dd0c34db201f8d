// Renderer stand-ins: the WPF OSD objects that the software OSD and the OSD canvas create and that no source here
// holds (the speed gauge OSDGauge; the canvas's demo objects OSDTest, OSDTest2 and OSDStar). The OSD renderer is
// not rebuilt: each object keeps its name, hot spot and common settings like every WPF OSD object, and draws
// nothing real. Compiled into TORLATIX.Tech (they derive from its WPFOSDObject).
using TORLATIX.Core;

namespace TORLATIX.Tech.WPF
{
    /// <summary>An OSD object that only keeps the settings every OSD object has.</summary>
    public abstract class WPFOSDObjectStandIn : WPFOSDObject
    {
        protected WPFOSDObjectStandIn(string name) : base(name) { }
        public override void SaveConfig(clsConfiguration cfg, string layout) => SaveConfigCommon(cfg, GetType().Name + layout);
        public override void LoadConfig(clsConfiguration cfg, string layout) => LoadConfigCommon(cfg, GetType().Name + layout);
    }

    public class OSDGauge : WPFOSDObjectStandIn { public OSDGauge(string name) : base(name) { } }
    public class OSDTest : WPFOSDObjectStandIn { public OSDTest(string name) : base(name) { } }
    public class OSDTest2 : WPFOSDObjectStandIn { public OSDTest2(string name) : base(name) { } }
    public class OSDStar : WPFOSDObjectStandIn { public OSDStar(string name) : base(name) { } }
}
