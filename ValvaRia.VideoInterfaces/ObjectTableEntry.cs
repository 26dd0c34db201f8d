// ValvaRia.VideoInterfaces: what a device reports about one object of its on-screen display (CheckObject).
namespace ValvaRia.VideoInterfaces
{
    public class ObjectTableEntry
    {
        public OSDObjects ObjectID;
        /// <summary>The device shows this object.</summary>
        public bool Supported;
        public bool CanToggle;
        public bool CanOnOff;
        public bool CanPosition;
        public bool CanFormat;
        public bool CanToggleContent;

        /// <summary>An entry with every flag off: the object is not supported until the device says so.</summary>
        public ObjectTableEntry(OSDObjects objectID)
        {
            ObjectID = objectID;
        }
    }
}
