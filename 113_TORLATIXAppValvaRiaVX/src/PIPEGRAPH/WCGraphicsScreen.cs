/*
 * Screen drawing surface that records hit regions during a paint pass. DrawStart empties the list,
 * and each added region goes to the front, so the region added last is tested first.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH
{

  public class WCGraphicsScreen : TORLATIX.ValvaRia.GraphDrawing.WCGraphicsWinForms
  {
    protected List<TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegion> m_highlightRegions;
    protected TORLATIX.ValvaRia.WCProject m_WCProject;
    public WCGraphicsScreen(System.Drawing.Graphics g, TORLATIX.ValvaRia.WCProject wcProject)
      : base(g)
    {
      m_highlightRegions = new List<TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegion>();
      m_WCProject = wcProject;
    }

    public override void DrawStart() { m_highlightRegions.Clear(); }
    public override void AddHighLightRegion(TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegion hl) { m_highlightRegions.Insert(0, hl); }
    public override TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegion GetHighLightRegion(int x, int y)
    {
      foreach (var region in m_highlightRegions)
      {
        // The first region containing the point decides the result. If its Tag is null, the method
        // returns null instead of trying the regions beneath it.
        if (region.PointInside(x, y))
          return (region.Tag == null ? null : region);
      }
      return null;
    }

    public TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegion FirstHighLightRegion(System.Func<TORLATIX.ValvaRia.GraphDrawing.WCHighLightRegion,bool> predicate)
    {
      return m_highlightRegions.FirstOrDefault(predicate);
    }

    public override void Dispose()
    {
      // After Dispose the list is null, so no other member may be called.
      m_highlightRegions = null;
      m_WCProject = null;
      base.Dispose();
    }
  }
}
