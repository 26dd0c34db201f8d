/*
 * Grid row wrapper around a WCPoint: each coordinate or ID setter marks the row Modified, and Key
 * exposes the point's m_id with an ignored setter so the hidden column binds without changing it.
 */
using System;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.App.AlnoLor.VX
{
    public class WCPoint_Bind
    {
        WCPoint wcpoint;

        public WCPoint_Bind(WCPoint point)
        {
            wcpoint = new WCPoint(point);
        }

        public bool Modified { get; set; }
        public double X { get => wcpoint.x; set { wcpoint.x = value; Modified = true; } }
        public double Y { get => wcpoint.y; set { wcpoint.y = value; Modified = true; } }
        public double Z { get => wcpoint.z; set { wcpoint.z = value; Modified = true; } }
        public string ID { get => wcpoint.m_xmltag; set { wcpoint.m_xmltag = value; Modified = true; } }

        public Guid Key { get => wcpoint.m_id; set { } }

        public WCPoint GetWCPoint() => wcpoint;
    }
}
