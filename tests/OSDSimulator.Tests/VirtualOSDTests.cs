/*
 * The simulator's frmGenericOSD runs in-process on the test thread and is driven two ways: through
 * the ValvaRiaCOMM device layer, and through raw mailslot telegrams built by Telegram. The form
 * only updates while its messages are processed, so Pump runs Application.DoEvents until a
 * condition holds or 5 s pass. Each test then asserts the same condition again, so a timeout shows
 * up as a failure. Private controls are read by reflection, and every test stops and closes the
 * form in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OSD_Simulator;
using TORLATIX.Core;
using TORLATIX.Core.Comm;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace OSDSimulator.Tests
{
    /// <summary>
    /// The simulator as its Main starts it (frmGenericOSD, the Virtual OSD by default), driven through the mailslots
    /// the way 061's Device_WCVirtualOSD drives it.
    /// </summary>
    public class VirtualOSDTests
    {
        /// <summary>
        /// Both AppPath and the current directory point at a fresh temporary folder, so files
        /// written by the simulator or the device layer land there.
        /// </summary>
        static VirtualOSDTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "OSDSimulator.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
            Directory.SetCurrentDirectory(dir);
        }

        /// <summary>
        /// The command goes first as two bytes, low byte first, followed by each part in order. For
        /// example, 2001 becomes 0xD1 (2001 &amp; 0xFF = 209) and then 0x07 (2001 &gt;&gt; 8 = 7).
        /// </summary>
        static byte[] Telegram(int cmd, params byte[][] parts)
        {
            var ms = new MemoryStream();
            ms.WriteByte((byte)(cmd & 0xFF));
            ms.WriteByte((byte)(cmd >> 8));
            foreach (var p in parts) ms.Write(p, 0, p.Length);
            return ms.ToArray();
        }

        /// <summary>
        /// Pump checks the condition before each round and returns silently after 5000 ms, so a
        /// caller must assert afterwards.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static T Control<T>(frmGenericOSD form, string name)
        {
            // The private instance field is looked up by name. If no field has that name, GetField
            // returns null and the GetValue call throws.
            return (T)typeof(frmGenericOSD).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static string LabelText(frmGenericOSD form, string name)
        {
            return Control<Label>(form, name).Text;
        }

        /// <summary>Stop, then close: closing alone leaves the device's mailslot open until the program ends.</summary>
        static void StopAndClose(frmGenericOSD form)
        {
            Control<Button>(form, "btnStopCOM").PerformClick();
            form.Close();
        }

        [Fact]
        public void VX_device_layer_writes_the_status_line_and_sets_the_distance_and_reads_it_back()
        {
            var form = new frmGenericOSD();
            var comm = new ValvaRiaCOMM();
            try
            {
                form.Show();
                // The device layer is configured with a single OSDVirtual device at index 0 before
                // Init.
                comm.XchgSetConfiguredDevices(new System.Collections.Generic.List<ValvaRiaCOMM.XchgConfiguredDevice>
                    { new ValvaRiaCOMM.XchgConfiguredDevice(ValvaRiaCOMM.Devices.OSDVirtual, 0) });
                // VX starts its device layer on its own thread; the simulator's window keeps running meanwhile
                var init = System.Threading.Tasks.Task.Run(() => comm.Init());
                // While Init runs on a pool thread, the test thread keeps processing the form's
                // messages until the task completes. Result is read only afterwards.
                Pump(() => init.IsCompleted);
                Assert.Equal(ReturnCodes.Success, init.Result);
                Assert.Equal(new[] { "Virtual OSD" }, comm.GetDeviceNames());

                Assert.Equal(ReturnCodes.Success, comm.ExecuteFunction(Functions.StatusLineText, 0, 0, 0, "Haltung 4711"));
                // The label changes asynchronously, once the form has handled the telegram.
                Pump(() => LabelText(form, "lblStatusLine") == "Haltung 4711");
                Assert.Equal("Haltung 4711", LabelText(form, "lblStatusLine"));

                Assert.Equal(ReturnCodes.Success, comm.SetValue(Values.DistanceMain, 12.5));
                // The form shows the distance with four decimals, so 12.5 appears as "12.5000".
                Pump(() => LabelText(form, "lblMainDistanceValue") == "12.5000");
                Assert.Equal("12.5000", LabelText(form, "lblMainDistanceValue"));
                bool valid = false;
                // GetValue is polled until the value reported back by the OSD arrives, and the
                // valid flag is checked only after the final read.
                Pump(() => comm.GetValue(Values.DistanceMain, out valid) == 12.5);
                Assert.Equal(12.5, comm.GetValue(Values.DistanceMain, out valid));
                Assert.True(valid);
            }
            finally
            {
                // The device layer is shut down before the form is stopped and closed.
                comm.Shutdown();
                StopAndClose(form);
            }
        }

        [Fact]
        public void Distance_set_by_the_COMM_is_shown_and_reported_back_and_a_crawler_command_moves_it()
        {
            var driver = new clsMailslot();
            // The test plays the driver's part and creates the FromOSD mailslot itself, before the
            // form is created. A return of 0 means success.
            Assert.Equal(0, driver.CreateMailslot("ValvaRiaMailSlotDataFromOSD"));
            var form = new frmGenericOSD();
            try
            {
                form.Show();
                // The slot the test writes to is connected only after form.Show().
                Assert.Equal(0, driver.ConnectMailslot("ValvaRiaMailSlotDataToOSD", "."));

                // e_SetPathlen1Hi: distance in ten-thousandths
                Assert.Equal(0, driver.SendData(Telegram(2001, BitConverter.GetBytes(123456))));
                // 123456 ten-thousandths is 12.3456.
                Pump(() => LabelText(form, "lblMainDistanceValue") == "12.3456");
                Assert.Equal("12.3456", LabelText(form, "lblMainDistanceValue"));

                // the OSD reports it back, rounded: e_Pathlen1 in hundredths, e_Pathlen1Hi in ten-thousandths
                int low = -1, high = -1;
                var buf = new byte[1000];
                Pump(() =>
                {
                    uint count, next, len;
                    // Each round drains every waiting message. The command is rebuilt from its
                    // first two bytes, low byte first, and the value is read as an Int32 starting
                    // at byte 2.
                    while (driver.CheckMailslot(out count, out next) == 0 && count > 0 && driver.ReadData(ref buf, out len) == 0)
                    {
                        int cmd = buf[0] + buf[1] * 256;
                        if (cmd == 101) low = BitConverter.ToInt32(buf, 2);
                        if (cmd == 2000) high = BitConverter.ToInt32(buf, 2);
                    }
                    // 12.3456 in hundredths is 1234.56, which rounds to 1235, while the
                    // ten-thousandths value stays 123456.
                    return low == 1235 && high == 123456;
                });
                Assert.Equal(1235, low);
                Assert.Equal(123456, high);

                // e_ExecuteFunction: crawler forward (i1 = 1) makes the main distance count up
                Assert.Equal(0, driver.SendData(Telegram(3000, BitConverter.GetBytes((int)Functions.e_Fcn_MainDistanceFwdRev),
                    BitConverter.GetBytes(1), BitConverter.GetBytes(0), BitConverter.GetBytes(0))));
                // The label uses a dot as its decimal separator, so it is parsed with the
                // invariant culture. Pump waits until the distance passes the value set earlier.
                Pump(() => double.Parse(LabelText(form, "lblMainDistanceValue"), System.Globalization.CultureInfo.InvariantCulture) > 12.3456);
                Assert.True(double.Parse(LabelText(form, "lblMainDistanceValue"), System.Globalization.CultureInfo.InvariantCulture) > 12.3456);
            }
            finally
            {
                // The form is stopped and closed before the driver's own mailslot is closed.
                StopAndClose(form);
                driver.Close();
            }
        }
    }
}
