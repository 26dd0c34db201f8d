/*
 * The simulator's internal WThread is created by reflection, allowing its nonpublic constructor,
 * then started and closed. The test checks that its private m_task finishes within 1 s of Close
 * and that the whole Close-and-wait stays under 2.5 s.
 */
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using OSD_Simulator;
using Xunit;

namespace OSDSimulator.Tests
{
    /// <summary>The receive-timeout worker that the serial and TCP device simulators start and stop.</summary>
    public class WThreadTests
    {
        [Fact]
        public void Stopping_a_device_ends_its_timeout_worker_at_once()
        {
            var type = typeof(frmGenericOSD).Assembly.GetType("OSD_Simulator.WThread");
            object worker = System.Activator.CreateInstance(type, true);
            type.GetMethod("Start").Invoke(worker, null);
            var sw = Stopwatch.StartNew();
            type.GetMethod("Close").Invoke(worker, null);
            var task = (Task)type.GetField("m_task", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(worker);
            // Wait(1000) returns false if the task is still running after one second.
            Assert.True(task.Wait(1000));
            Assert.True(sw.ElapsedMilliseconds < 2500, "Close took " + sw.ElapsedMilliseconds + " ms");
        }
    }
}
