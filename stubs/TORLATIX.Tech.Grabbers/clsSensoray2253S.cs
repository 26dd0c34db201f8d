// Stand-in for the grabber of the Sensoray 2253S USB video and overlay unit (TORLATIX.Tech.Multimedia.clsSensoray2253S,
// which drives Sensoray's SDK and is not in the sources), with the members the Sensoray device of the camera COMM
// calls. A device is not rebuilt: the overlay objects the device sets (text, place, colour, outline, on/off)
// are kept and shown nowhere; functions of the grabber answer that no device is there. Compiled into
// TORLATIX.Tech.
using System.Collections.Generic;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.Tech.Multimedia
{
    public class clsSensoray2253S
    {
        class OsdObject
        {
            public string Text = "";
            public int X, Y;
            public System.Drawing.Color Color;
            public bool Outline, On;
        }

        readonly Dictionary<int, OsdObject> m_Objects = new Dictionary<int, OsdObject>();

        /// <summary>Size of the unit's text overlay in characters.</summary>
        public int osdCols => 40;
        public int osdRows => 16;

        OsdObject Obj(int id)
        {
            if (!m_Objects.TryGetValue(id, out OsdObject o))
                m_Objects[id] = o = new OsdObject();
            return o;
        }

        public void osdObjectText(int id, string text) { Obj(id).Text = text ?? ""; }
        public void osdObjectPos(int id, int x, int y) { Obj(id).X = x; Obj(id).Y = y; }
        public void osdObjectColor(int id, System.Drawing.Color color) { Obj(id).Color = color; }
        public void osdObjectOutline(int id, bool outline) { Obj(id).Outline = outline; }
        public void osdObjectOnOff(int id, bool on) { Obj(id).On = on; }
        public void osdUpdateLongText(string text) { }
        public void test1() { }

        public enmRetCodes ExecuteFunction(enmGrabberFunctions function, object o1, object o2) => enmRetCodes.RET_ERR_NO_DEVICE;
    }
}
