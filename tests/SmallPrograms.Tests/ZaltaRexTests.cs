using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Comm;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// The 3D geosensor simulator as its Main starts it (Form1), driven through its mailslots the way 061's ZaltaRex
    /// interface drives it: the start position, the start of the measurement, then positions along the run.
    /// </summary>
    public class ZaltaRexTests
    {
        static ZaltaRexTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "SmallPrograms.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
            Directory.SetCurrentDirectory(dir);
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

        static byte[] Telegram(int cmd, params double[] values)
        {
            return new[] { (byte)cmd, (byte)0 }.Concat(values.SelectMany(BitConverter.GetBytes)).ToArray();
        }

        static double[] Position(clsMailslot driver, double distance)
        {
            Assert.Equal(0, driver.SendData(Telegram(5, distance)));
            var buf = new byte[200];
            double[] xyz = null;
            Pump(() =>
            {
                uint count, next, len;
                if (driver.CheckMailslot(out count, out next) == 0 && count > 0 && driver.ReadData(ref buf, out len) == 0 && buf[0] == 5)
                    xyz = new[] { BitConverter.ToDouble(buf, 2), BitConverter.ToDouble(buf, 10), BitConverter.ToDouble(buf, 18) };
                return xyz != null;
            });
            Assert.NotNull(xyz);
            return xyz.Select(v => Math.Round(v, 6)).ToArray();
        }

        [Fact]
        public void Positions_follow_the_run_from_the_start_position_along_the_heading_the_slider_sets()
        {
            var driver = new clsMailslot();
            Assert.Equal(0, driver.CreateMailslot("ValvaRiaMailSlotDataFrom3DSimulator"));
            var form = new ZaltaRex.Form1();
            try
            {
                form.Show();
                Assert.Equal(0, driver.ConnectMailslot("ValvaRiaMailSlotDataTo3DSimulator", "."));
                Assert.Equal(0, driver.SendData(Telegram(1)));
                Assert.Equal(0, driver.SendData(Telegram(4, 1.0, 2.0, 3.0)));
                Assert.Equal(0, driver.SendData(Telegram(6, 0.0)));

                // heading north (slider at 0): 10 m along the run go along +Y
                Assert.Equal(new[] { 1.0, 12.0, 3.0 }, Position(driver, 10.0));

                // the heading slider turned to east (90.0 degrees in tenths): the next 5 m go along +X
                var trkXY = (TrackBar)typeof(ZaltaRex.Form1).GetField("trkXY", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                trkXY.Value = 900;
                typeof(ZaltaRex.Form1).GetMethod("trkXY_Scroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
                Assert.Equal(new[] { 6.0, 12.0, 3.0 }, Position(driver, 15.0));
            }
            finally
            {
                form.Close();
                driver.Close();
            }
        }

        // A second start finds its command mailslot taken by the first: it says so and closes.
        [Fact]
        public void A_second_start_says_it_cannot_create_the_mailslot_and_closes()
        {
            // taken by this first one, or already by a window of an earlier case (a window keeps it to the process's end);
            // the slots of the earlier cases' windows that are already let go are freed first, so that none is freed during this case
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var first = new clsMailslot();
            first.CreateMailslot("ValvaRiaMailSlotDataTo3DSimulator");
            var form = new ZaltaRex.Form1();
            try
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible)?.Close();
                    timer.Start();
                    form.Show();
                }
                Assert.True(form.IsDisposed);
            }
            finally
            {
                first.Close();
            }
        }
    }
}
