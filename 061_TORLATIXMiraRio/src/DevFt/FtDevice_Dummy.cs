/*
 * Placeholder settings page for a device without settings; it only shows a notice on the offline
 * tab.
 */
using System.Windows.Forms;

using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.DevFt
{
	internal partial class FtDevice_Dummy : FtDevice_Base
	{
		public FtDevice_Dummy(DeviceBase dev, DeviceTableEntry dte, bool showInternalSettings)
			: base(dev, dte, showInternalSettings)
		{
			InitializeComponent();
			m_HasOfflineSettings = true;
			m_HasOtherSettings = false;
			m_HasOnlineSettings = false;
			m_HasInternalSettings = false;
        }

		/// <summary>
		/// There is nothing to store, so saving always succeeds.
		/// </summary>
		public override bool SaveSettings()
		{ return true; }
	}
}
