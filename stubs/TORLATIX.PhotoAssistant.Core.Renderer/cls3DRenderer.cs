// Renderer stand-in: the measuring assistant's 3D view of a pipe, lateral, bend and joint (cls3DPipe, cls3DLateral,
// cls3DBend, cls3DJoint), which the software OSD's photo assistant creates and no source here holds. The 3D
// renderer is not rebuilt: each view keeps the geometry, view rectangle and measure points it is handed and returns
// them; Render draws nothing real. Compiled into TORLATIX.PhotoAssistant.Core (beside modMisc and clsPrefs).
using System.Collections.Generic;
using System.Drawing;

namespace TORLATIX.PhotoAssistant.Core
{
    /// <summary>A point the user set on the view.</summary>
    public class cls3DHitPoint
    {
        public PointF Position;
        public modMisc.enmMeasureMode Mode;
        public bool Highlight;
    }

    /// <summary>What the four views share.</summary>
    public abstract class cls3DView
    {
        public float DiameterMM;
        public float DiameterM;
        public float CameraHeightPC;
        public bool NoSemiTransparency;
        public RectangleF ViewRect { get; private set; }
        public virtual void Init() { }
        public void OnResize(RectangleF rc) => ViewRect = rc;
    }

    public class cls3DPipe : cls3DView
    {
        private const float HitRadius = 10;
        public string CameraCrackIni;
        public float WaterLevelPC;
        public float CrossSectDistPC;
        public List<cls3DHitPoint> HitPointList = new List<cls3DHitPoint>();
        public int HitPointNearest = -1;

        public void AddMeasurePoint(Point pt, modMisc.enmMeasureMode mode) => HitPointList.Add(new cls3DHitPoint { Position = pt, Mode = mode });

        /// <summary>Sets HitPointNearest to the point within HitRadius of pt that lies nearest, else -1.</summary>
        public void FindNearestHitPoint(Point pt)
        {
            HitPointNearest = -1;
            float best = HitRadius * HitRadius;
            for (int i = 0; i < HitPointList.Count; i++)
            {
                HitPointList[i].Highlight = false;
                float dx = HitPointList[i].Position.X - pt.X, dy = HitPointList[i].Position.Y - pt.Y;
                if (dx * dx + dy * dy <= best) { best = dx * dx + dy * dy; HitPointNearest = i; }
            }
        }

        public void MoveHitPoint(int index, Point pt) => HitPointList[index].Position = pt;
        public void DeformHitPointList() { }
        public void CalibrateLaser(int mode) { }
        public void Render(Graphics g, modMisc.enmViewStyle style, clsPrefs prefs, modMisc.enmMeasureMode mode) { }
    }

    public class cls3DLateral : cls3DView
    {
        public float LateralDiameterPC;
        public float AngleDeg;
        public float ClockAngleDeg;
        public void Render(Graphics g, modMisc.enmViewStyle style, clsPrefs prefs) { }
    }

    public class cls3DBend : cls3DView
    {
        public float AngleDeg;
        public float ClockAngleDeg;
        public void Render(Graphics g, bool viewDownstream, modMisc.enmViewStyle style, clsPrefs prefs) { }
    }

    public class cls3DJoint : cls3DView
    {
        public float AngleDeg;
        public float ClockAngleDeg;
        public float OffsetZ;
        public float OffsetZ_PC;
        public void Render(Graphics g, bool viewDownstream, modMisc.enmViewStyle style, clsPrefs prefs) { }
    }
}
