using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OSD_Simulator;
using TORLATIX.Core;
using TORLATIX.Core.Comm;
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
        static VirtualOSDTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "OSDSimulator.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
            Directory.SetCurrentDirectory(dir);
        }

        static byte[] Telegram(int cmd, params byte[][] parts)
        {
            var ms = new MemoryStream();
            ms.WriteByte((byte)(cmd & 0xFF));
            ms.WriteByte((byte)(cmd >> 8));
            foreach (var p in parts) ms.Write(p, 0, p.Length);
            return ms.ToArray();
        }

        static void Pump(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static string LabelText(frmGenericOSD form, string name)
        {
            var label = (Label)typeof(frmGenericOSD).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return label.Text;
        }

        [Fact]
        public void Distance_set_by_the_COMM_is_shown_and_reported_back_and_a_crawler_command_moves_it()
        {
            var driver = new clsMailslot();
            Assert.Equal(0, driver.CreateMailslot("ValvaRiaMailSlotDataFromOSD"));
            var form = new frmGenericOSD();
            try
            {
                form.Show();
                Assert.Equal(0, driver.ConnectMailslot("ValvaRiaMailSlotDataToOSD", "."));

                // e_SetPathlen1Hi: distance in ten-thousandths
                Assert.Equal(0, driver.SendData(Telegram(2001, BitConverter.GetBytes(123456))));
                Pump(() => LabelText(form, "lblMainDistanceValue") == "12.3456");
                Assert.Equal("12.3456", LabelText(form, "lblMainDistanceValue"));

                // the OSD reports it back, rounded: e_Pathlen1 in hundredths, e_Pathlen1Hi in ten-thousandths
                int low = -1, high = -1;
                var buf = new byte[1000];
                Pump(() =>
                {
                    uint count, next, len;
                    while (driver.CheckMailslot(out count, out next) == 0 && count > 0 && driver.ReadData(ref buf, out len) == 0)
                    {
                        int cmd = buf[0] + buf[1] * 256;
                        if (cmd == 101) low = BitConverter.ToInt32(buf, 2);
                        if (cmd == 2000) high = BitConverter.ToInt32(buf, 2);
                    }
                    return low == 1235 && high == 123456;
                });
                Assert.Equal(1235, low);
                Assert.Equal(123456, high);

                // e_ExecuteFunction: crawler forward (i1 = 1) makes the main distance count up
                Assert.Equal(0, driver.SendData(Telegram(3000, BitConverter.GetBytes((int)Functions.e_Fcn_MainDistanceFwdRev),
                    BitConverter.GetBytes(1), BitConverter.GetBytes(0), BitConverter.GetBytes(0))));
                Pump(() => double.Parse(LabelText(form, "lblMainDistanceValue"), System.Globalization.CultureInfo.InvariantCulture) > 12.3456);
                Assert.True(double.Parse(LabelText(form, "lblMainDistanceValue"), System.Globalization.CultureInfo.InvariantCulture) > 12.3456);
            }
            finally
            {
                form.Close();
                driver.Close();
            }
        }
    }
}
