// ValvaRia.VideoInterfaces: what a device reports about one object of its on-screen display (CheckObject), and
// the object's place in a configured OSD layout (shown at start, position).
namespace ValvaRia.VideoInterfaces
{
    public class ObjectTableEntry
    {
        public OSDObjects ObjectID;
        public string Name;
        /// <summary>The device shows this object.</summary>
        public bool Supported;
        public bool CanToggle;
        public bool CanOnOff;
        public bool CanPosition;
        public bool CanFormat;
        public bool CanToggleContent;
        /// <summary>Shown when the OSD starts (layout of the configuration set).</summary>
        public bool InitIsActive;
        /// <summary>Position at start; 0 is the device's own place, a negative one counts from the right or bottom.</summary>
        public int InitXPos;
        public int InitYPos;

        /// <summary>An entry with every flag off: the object is not supported until the device says so.</summary>
        public ObjectTableEntry(OSDObjects objectID)
        {
            ObjectID = objectID;
        }

        /// <summary>An entry of a stored OSD layout.</summary>
        public ObjectTableEntry(OSDObjects objectID, bool initIsActive, int initXPos, int initYPos) : this(objectID)
        {
            InitIsActive = initIsActive;
            InitXPos = initXPos;
            InitYPos = initYPos;
        }
    }
}
