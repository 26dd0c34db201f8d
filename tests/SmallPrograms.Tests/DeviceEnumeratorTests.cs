/*
 * Two tests check DeviceEnumerator against the devices this machine's /sys lists, so they need a
 * Linux /sys with PCI devices. The first builds the expected PCI and USB ids straight from /sys
 * files. It opens the form, reaches its private tab control, button and log box through
 * reflection, clicks "enumerate devices" and compares the logged instance ids with those expected
 * ids. The second calls enumerateDevices directly with a hardware-id filter and checks the
 * returned count. The static constructor runs before either test and sends the configuration path
 * and the current directory to a fresh temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DeviceEnumerator;
using TORLATIX.Core;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// DeviceEnumerator's window as its Main shows it: "enumerate devices" on the "all devices" tab lists the devices
    /// this machine's /sys shows (PCI devices, USB devices), each under its id in Windows' form.
    /// </summary>
    public class DeviceEnumeratorTests
    {
        /// <summary>
        /// This runs once before the first test, so anything resolved through AppPath or relative
        /// paths points at an empty folder of its own.
        /// </summary>
        static DeviceEnumeratorTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "SmallPrograms.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
            Directory.SetCurrentDirectory(dir);
        }

        static string Hex(string dir, string file)
        {
            // The file text is parsed as hex, and "0x" is accepted. For example "0x10de\n" trims
            // to "0x10de", which is 4318, written back as "10DE"; "0x1" gives "0001".
            return Convert.ToUInt32(File.ReadAllText(Path.Combine(dir, file)).Trim(), 16).ToString("X4");
        }

        [Fact]
        public void Enumerate_devices_lists_the_pci_and_usb_devices_of_sys_under_their_vendor_and_device_ids()
        {
            string usb = "/sys/bus/usb/devices";
            // The keys are /sys names such as PCI addresses; the values are the expected id
            // prefixes, ending in "&" so a vendor or device id cannot match a longer one.
            var expected = Directory.GetDirectories("/sys/bus/pci/devices")
                .ToDictionary(d => Path.GetFileName(d), d => @"PCI\VEN_" + Hex(d, "vendor") + "&DEV_" + Hex(d, "device") + "&");
            // USB is optional, and only entries with an idVendor file count as devices; the rest
            // are skipped.
            if (Directory.Exists(usb))
                foreach (string d in Directory.GetDirectories(usb).Where(d => File.Exists(Path.Combine(d, "idVendor"))))
                    expected.Add(Path.GetFileName(d), @"USB\VID_" + Hex(d, "idVendor") + "&PID_" + Hex(d, "idProduct") + @"\");

            using (var form = new frmEnumerateDevices())
            {
                form.Show();
                // DoEvents lets the form finish showing, and later finish switching tabs, before
                // the click is simulated.
                Application.DoEvents();
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                var tabs = (TabControl)typeof(frmEnumerateDevices).GetField("tabControl1", flags).GetValue(form);
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(page => page.Text == "all devices");
                Application.DoEvents();
                ((Button)typeof(frmEnumerateDevices).GetField("btnEnumerateDevices", flags).GetValue(form)).PerformClick();
                string log = ((TextBox)typeof(frmEnumerateDevices).GetField("txtLog", flags).GetValue(form)).Text;

                // the instance id ends with the device's /sys name
                var listed = Regex.Matches(log, @"device instance ID: (\S+)").Cast<Match>().Select(m => m.Groups[1].Value)
                    .ToDictionary(id => id.Substring(id.LastIndexOf('\\') + 1));
                // Without this, two empty sets would compare equal and the test would pass having
                // checked nothing.
                Assert.NotEmpty(expected);
                Assert.Equal(expected.Keys.OrderBy(n => n), listed.Keys.OrderBy(n => n));
                foreach (var device in expected)
                    Assert.StartsWith(device.Value, listed[device.Key]);
                Assert.Contains("enumerated devices: " + expected.Count, log);
                Assert.Contains("listed devices: " + expected.Count, log);
            }
        }

        [Fact]
        public void A_hardware_id_filter_matches_a_later_id_of_the_devices_list()
        {
            // a PCI device's ids: with subsystem and revision, with subsystem, then with its class code (CC_)
            int pciDevices = Directory.GetDirectories("/sys/bus/pci/devices").Length;
            Assert.NotEqual(0, pciDevices);
            // The filter "&CC_" is expected to match through a PCI device's later class-code id,
            // so every PCI device is counted and no others.
            Assert.Equal((uint)pciDevices, new EnumerateDevices().enumerateDevices(false, false, "&CC_", null, null));
        }
    }
}
