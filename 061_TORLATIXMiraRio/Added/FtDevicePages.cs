// TORLATIX.MiraRio.DevFt: the feature setup pages that dlgDeviceFeaturesSetup opens for these drivers and no file
// holds. Each is the base page with no settings of its own (the drivers' settings stay in their configuration
// files), in the form of the pages that exist (FtDevice_TroglotechT804).
namespace TORLATIX.MiraRio.DevFt
{
    /// <summary>
    /// Each of the eleven page classes here has the same body and differs only in its name, so a
    /// change to how one page sets its flags has to be made in every one of them to keep them
    /// alike.
    /// </summary>
    internal class FtDevice_PSVTG2 : FtDevice_Base
    {
        /// <summary>
        /// The device, its table entry and the showInternalSettings flag go to the base constructor
        /// unchanged, and that constructor runs to completion before this body starts.
        /// </summary>
        public FtDevice_PSVTG2(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            // The body runs after the base constructor, so these assignments replace whatever
            // values the base gave the four flags. The chained assignment is evaluated right to
            // left: m_HasInternalSettings gets false first, and that same false is then assigned
            // to each field to its left, so all four end false.
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    internal class FtDevice_PSSVC1 : FtDevice_Base
    {
        public FtDevice_PSSVC1(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            // showInternalSettings still reaches the base here, but m_HasInternalSettings ends
            // false whatever value the caller passed in.
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    internal class FtDevice_PSSVC2 : FtDevice_Base
    {
        public FtDevice_PSSVC2(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    internal class FtDevice_Gullyver : FtDevice_Base
    {
        public FtDevice_Gullyver(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    internal class FtDevice_SperingCCK : FtDevice_Base
    {
        public FtDevice_SperingCCK(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    /// <summary>
    /// Being internal, this page and the others in the namespace can only be constructed by code
    /// within the same assembly.
    /// </summary>
    internal class FtDevice_SoftwareOSD : FtDevice_Base
    {
        public FtDevice_SoftwareOSD(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    internal class FtDevice_PearpointP350 : FtDevice_Base
    {
        public FtDevice_PearpointP350(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    internal class FtDevice_HydroHV100 : FtDevice_Base
    {
        public FtDevice_HydroHV100(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    internal class FtDevice_IbakEDE69 : FtDevice_Base
    {
        public FtDevice_IbakEDE69(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    internal class FtDevice_QI_TKC : FtDevice_Base
    {
        public FtDevice_QI_TKC(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

    /// <summary>
    /// Like the rest, this page declares no members beyond its constructor, so everything else it
    /// does comes from FtDevice_Base.
    /// </summary>
    internal class FtDevice_PhidgetEncoder : FtDevice_Base
    {
        public FtDevice_PhidgetEncoder(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings) : base(dev, dte, showInternalSettings)
        {
            m_HasOfflineSettings = m_HasOnlineSettings = m_HasOtherSettings = m_HasInternalSettings = false;
        }
    }

}
