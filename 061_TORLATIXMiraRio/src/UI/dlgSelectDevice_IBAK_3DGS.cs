/*
 * Restricts the device-selection dialog to one row of two combo boxes and disables every other
 * control. Device lists come from the Aux1 variants of ValvaRiaCOMM, and the dialog reports no
 * controllable device instances. After load, each Reinit event runs a connection test that colours
 * the first configured-device label online or offline.
 */
using TORLATIX.ValvaRia;

using System.Collections.Generic;
using System.Windows.Forms;

using ReturnCodes = ValvaRia.VideoInterfaces.ReturnCodes;

namespace TORLATIX.MiraRio.UI
{
	public class dlgSelectDevice_IBAK_3DGS : dlgSelectDevices
	{
		public dlgSelectDevice_IBAK_3DGS(ValvaRiaCOMM WCCOMM) : base(WCCOMM)
		{
		}
		// the Ibak3DGS dll can not work with any other camera yet
		protected override void SetupConfiguredDevicesGUI()
		{
			base.SetupConfiguredDevicesGUI();
			
			// Keeps only the first row of the array the base built, so later code that indexes it
			// sees a 1x2 array.
			m_cboArrConfiguredDevices = new ComboBox[1, 2] { { this.m_cboArrConfiguredDevices[0, 0], this.m_cboArrConfiguredDevices[0, 1] } };
			EnableAllGuiControls(false);
			m_cboArrConfiguredDevices[0, 0].Enabled = true;
			m_cboArrConfiguredDevices[0, 1].Enabled = true;
		}

		internal override DeviceTableEntry[] GetAvailableDevices()
		{
			return ValvaRiaCOMM.GetAvailableDevicesAux1();
		}

		internal override DeviceTableEntry[] GetConfiguredDevices()
		{
			return ValvaRiaCOMM.GetConfiguredDevicesAux1();
		}

		// always returns an empty set, since no camera can be controlled
		internal override List<DeviceBase> GetDeviceInstances()
		{
			return new List<DeviceBase>();
		}
		
		protected override void FormLoad_FinalSetup(bool enableTimer)
		{
			// False is always passed to the base, whatever the caller requested.
			base.FormLoad_FinalSetup(false);
			this.Reinit += new ReinitEvent(this.test3DGSComPort);
		}

		private void test3DGSComPort(dlgSelectDevices f)
		{
			DeviceTableEntry[] configuredDevices = GetConfiguredDevices();
			bool ok = false;
			if (configuredDevices.Length == 1)
			{
				IBAK3DGSwc ibak3dgs = new IBAK3DGSwc();
				// Any configured count other than one leaves ok false, so the label shows offline
				// without trying Init.
				ok = (ibak3dgs.Init() == ReturnCodes.OK);
			}
			this.m_lblArrConfiguredDevices[0].BackColor = ok ? m_ColorOnline : m_ColorOffline;
		}
	}
}
