// TORLATIX.MiraRio: the entries of ValvaRiaCOMM's device, function, value and manual object tables,
// written from their callers (ValvaRiaCOMM, DeviceBase, the settings and develop-info dialogs).
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>One device the COMM knows: its id, names, interface, licensing and, once configured, its port.</summary>
    public class DeviceTableEntry
    {
        public ValvaRiaCOMM.Devices DeviceID;
        public string InternalName;
        public string DeviceName;
        public string Manufacturer;
        public ValvaRiaCOMM.Interfaces Interface;
        /// <summary>Offered in the device selection (unless all devices are enabled).</summary>
        public bool Enabled;
        /// <summary>Usable without a licence of its own.</summary>
        public bool AlwaysLicensed;
        /// <summary>Subscription level the device needs; 0 is none.</summary>
        public int SubscriptionRequired;
        public bool Licensed;
        public int Port;
        public string ConfigParams = "";
        public ReturnCodes InitResult;

        public DeviceTableEntry(ValvaRiaCOMM.Devices deviceID, string internalName, string deviceName, string manufacturer,
            ValvaRiaCOMM.Interfaces iface, bool enabled = true, bool alwaysLicensed = false, int subscriptionRequired = 0)
        {
            DeviceID = deviceID;
            InternalName = internalName;
            DeviceName = deviceName;
            Manufacturer = manufacturer;
            Interface = iface;
            Enabled = enabled;
            AlwaysLicensed = alwaysLicensed;
            SubscriptionRequired = subscriptionRequired;
        }

        public string sDebugString => InternalName + " (" + (int)DeviceID + ")";

        /// <summary>A copy of the entry: the configured devices are copies of the device table's entries, each with its own port and parameters.</summary>
        public DeviceTableEntry Clone() => (DeviceTableEntry)MemberwiseClone();

        public override string ToString() => Manufacturer + " " + DeviceName;
    }

    /// <summary>One function of the COMM and the device that executes it (and the alternate one).</summary>
    public class FunctionTableEntry
    {
        public Functions FunctionID;
        public string Name;
        public bool IsInternal;
        public Functions ParentFunction;
        public Values ParentValue;
        public DeviceBase AttachedDevice;
        public int AttachedDeviceIndex;
        public DeviceBase AlternateDevice;
        public int AlternateDeviceIndex;

        public FunctionTableEntry(Functions functionID, string name, bool isInternal, Functions parentFunction, Values parentValue)
        {
            FunctionID = functionID;
            Name = name;
            IsInternal = isInternal;
            ParentFunction = parentFunction;
            ParentValue = parentValue;
        }
    }

    /// <summary>One value of the COMM and the device that reports it (and the alternate one).</summary>
    public class ValueTableEntry
    {
        public Values ValueID;
        public string Name;
        public bool IsInternal;
        public Functions ParentFunction;
        public Values ParentValue;
        public DeviceBase AttachedDevice;
        public int AttachedDeviceIndex;
        public DeviceBase AlternateDevice;
        public int AlternateDeviceIndex;

        public ValueTableEntry(Values valueID, string name, bool isInternal, Functions parentFunction, Values parentValue)
        {
            ValueID = valueID;
            Name = name;
            IsInternal = isInternal;
            ParentFunction = parentFunction;
            ParentValue = parentValue;
        }
    }

    /// <summary>A value the COMM writes itself at a place of the on-screen display (the "manual objects" of the settings).</summary>
    public class ManualObjectTableEntry
    {
        public bool IsActive;
        public int DispLength;
        public int XPos, YPos;
        public int XPosDsp, YPosDsp;
        public Values ValueID;
        public string DispFormat;
        public int MinLength;
        public string Prefix;
        public string Postfix;
        public double LastValue;
        public int LastUpdate;

        public ManualObjectTableEntry(bool isActive, int dispLength, int x, int y, int xDsp, int yDsp, Values valueID,
            string dispFormat, int minLength, string prefix, string postfix)
        {
            IsActive = isActive;
            DispLength = dispLength;
            XPos = x; YPos = y;
            XPosDsp = xDsp; YPosDsp = yDsp;
            ValueID = valueID;
            DispFormat = dispFormat;
            MinLength = minLength;
            Prefix = prefix;
            Postfix = postfix;
        }
    }
}
