/*
 * Starts the TelleLin form with a "-port:N" argument, as its Main would. It plays TelleLin's
 * client with a clsZeroMQServer that binds that port, and it uses the OSD simulator's form as the
 * device. The client's message handler connects back to the port TelleLin names in its osdStart
 * message, then queues every message it receives. Reply and Pump then drain that queue while
 * pumping the UI thread, where both forms live. The exchange goes in order: configure the device
 * list, Init, set the main distance over JSON, confirm it on the simulator's label, then read it
 * back with a binary GetValue. Shutdown comes last.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using TelleLin;
using TORLATIX.Core;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// TelleLin as its Main starts it, with a client on its NetMQ channel as its test client talks to it: the client
    /// binds the port named with -port:, TelleLin connects to it and announces its own receive port, the client
    /// connects there (on the channel's thread, as the client does) and sends its requests.
    /// </summary>
    public class TelleLinTests
    {
        /// <summary>
        /// A GUID-named temp folder becomes both AppPath and the current directory, so anything the
        /// forms write lands there.
        /// </summary>
        static TelleLinTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "SmallPrograms.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            clsConfiguration.AppPath = dir;
            Directory.SetCurrentDirectory(dir);
        }

        /// <summary>
        /// Polls done every 20 ms for up to 10 s, pumping window messages in between. It returns
        /// quietly on timeout, so callers assert on the result afterwards.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Port 0 lets the OS choose a free loopback port; stopping the listener frees it for the
        /// client to bind.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// GetValue call then throws NullReferenceException.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Waits for the oldest queued message and deserializes its UTF-8 text as JSON of type T.
        /// </summary>
        static T Reply<T>(ConcurrentQueue<byte[]> received)
        {
            byte[] msg = null;
            Pump(() => received.TryDequeue(out msg));
            Assert.NotNull(msg);
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(msg));
        }

        [Fact]
        public void A_client_configures_and_starts_the_COMM_through_the_server_sets_a_value_over_JSON_and_reads_it_in_a_binary_GetValue()
        {
            int port = FreePort();
            var received = new ConcurrentQueue<byte[]>();
            var client = new clsZeroMQServer();
            // bin holds n valid bytes. Only messages starting with '{' are read as JSON. An
            // IntToClient with osdStart carries in value the port TelleLin receives on, and the
            // client connects there from the handler's thread. Every message, that one included,
            // is copied to its first n bytes and queued.
            client.evMessageArrived += (bin, n) =>
            {
                var start = bin[0] == '{' ? JsonConvert.DeserializeObject<ValvaRiaCOMM.IntToClient>(Encoding.UTF8.GetString(bin, 0, n)) : null;
                if (start != null && start.commandInt == ValvaRiaCOMM.OSDCommands.osdStart)
                    client.ConnectToServer("tcp://localhost", start.value);
                received.Enqueue(bin.Take(n).ToArray());
            };
            // Binds the port TelleLin will connect to; false is passed as the third argument as it
            // stands.
            Assert.True(client.Start("tcp://localhost", port, false));
            // the device: the OSD simulator's Virtual OSD
            var osd = new OSD_Simulator.frmGenericOSD();
            var form = new frmTelleLin(new[] { "-port:" + port });
            try
            {
                osd.Show();
                form.Show();
                // The first queued message must report ServerEstablishedOnPort.
                Assert.Equal(ValvaRiaCOMM.OSDCommands.ServerEstablishedOnPort, Reply<ValvaRiaCOMM.IntToClient>(received).commandInt);

                // One configured device, OSDVirtual with index 0; its reply is matched by uniqueID
                // 1.
                client.Write(JsonConvert.SerializeObject(new ValvaRiaCOMM.ConfiguredDeviceList { commandInt = ValvaRiaCOMM.OSDCommands.SetConfiguredDevices, uniqueID = 1,
                    configuredDeviceList = new System.Collections.Generic.List<ValvaRiaCOMM.XchgConfiguredDevice> { new ValvaRiaCOMM.XchgConfiguredDevice(ValvaRiaCOMM.Devices.OSDVirtual, 0) } }));
                Assert.Equal(1u, Reply<ValvaRiaCOMM.ReturnCodeToClient>(received).uniqueID);
                client.Write(JsonConvert.SerializeObject(new ValvaRiaCOMM.CommandToServer { commandInt = ValvaRiaCOMM.OSDCommands.Init, uniqueID = 2 }));
                Assert.Equal(ReturnCodes.NoError, Reply<ValvaRiaCOMM.ReturnCodeToClient>(received).returnCodeInt);

                // Sets DistanceMain to 12.5; the JSON reply must echo uniqueID 3 with NoError.
                client.Write(JsonConvert.SerializeObject(new ValvaRiaCOMM.SetValueToServer { valueTypeInt = Values.DistanceMain, newValue = 12.5, uniqueID = 3 }));
                var set = Reply<ValvaRiaCOMM.SetValueToClient>(received);
                Assert.Equal(3u, set.uniqueID);
                Assert.Equal(ReturnCodes.NoError, set.returnCodeInt);
                // Waits until the simulator shows the value with four decimals, "12.5000", which
                // shows the value reached the device.
                Pump(() => Field<Label>(osd, "lblMainDistanceValue").Text == "12.5000");
                Assert.Equal("12.5000", Field<Label>(osd, "lblMainDistanceValue").Text);

                // binary GetValue: command (2 bytes), value type (2); the reply: command, value type, double, valid flag.
                // The device reports the distance back on its own, so the client asks until it has.
                byte[] msg = null;
                var sw = Stopwatch.StartNew();
                do
                {
                    // The request is 4 bytes: the command as a 2-byte ushort, then the value type
                    // as a 2-byte ushort, both in BitConverter's byte order.
                    client.Write(BitConverter.GetBytes((ushort)ValvaRiaCOMM.OSDCommands.GetValue).Concat(BitConverter.GetBytes((ushort)Values.DistanceMain)).ToArray());
                    msg = null;
                    Pump(() => received.TryDequeue(out msg));
                    Assert.NotNull(msg);
                } while (BitConverter.ToDouble(msg, 4) != 12.5 && sw.ElapsedMilliseconds < 5000);
                // 13 bytes = 2 (command at 0) + 2 (value type at 2) + 8 (double at 4) + 1 (valid
                // flag at 12).
                Assert.Equal(13, msg.Length);
                Assert.Equal((ushort)ValvaRiaCOMM.OSDCommands.GetValue, BitConverter.ToUInt16(msg, 0));
                Assert.Equal((ushort)Values.DistanceMain, BitConverter.ToUInt16(msg, 2));
                Assert.Equal(12.5, BitConverter.ToDouble(msg, 4));
                Assert.True(BitConverter.ToBoolean(msg, 12));
            }
            finally
            {
                // Shutdown goes first, and one reply is awaited (up to 10 s) before the client
                // stops.
                client.Write(JsonConvert.SerializeObject(new ValvaRiaCOMM.CommandToServer { commandInt = ValvaRiaCOMM.OSDCommands.Shutdown, uniqueID = 4 }));
                Pump(() => received.TryDequeue(out _));
                client.Stop();
                form.Dispose();
                // Clicks the simulator's stop button to stop its COM side before its form closes.
                Field<Button>(osd, "btnStopCOM").PerformClick();
                osd.Close();
            }
        }
    }
}
