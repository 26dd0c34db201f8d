using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Serialization;
using TORLATIX.ValvaRia.MQData;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// The message bus library (052) that VX's companion programs share: its own TCP transport, the JSON and XML forms
    /// of the entities, the template units and the WKT shapes.
    /// </summary>
    public class MQDataTests
    {
        // The IO thread takes a bad port as a refused command, and drops a connection whose peer has closed it.
        [Fact]
        public void The_IO_thread_refuses_a_bad_port_and_drops_a_closed_connection()
        {
            var commands = new MQPipe<MQCommand>();
            commands.Add_Out(new MQCommand { m_command = "connect", m_param = "tcp://127.0.0.1:70000" });
            commands.Add_Out(new MQCommand { m_command = "bind", m_param = "tcp://127.0.0.1:99999999999" });
            commands.Add_Out(new MQCommand { m_command = "stop" });
            new MQIO(commands).ThreadRun();

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var context = new MQContext();
            try
            {
                var pull = context.CreatePull();
                pull.Bind("tcp://127.0.0.1:" + port);
                Func<MQSocket.ReceiveResult, bool> waitFor = expected =>
                {
                    var sw = Stopwatch.StartNew();
                    while (sw.ElapsedMilliseconds < 5000)
                    {
                        if (pull.Receive(out MQMessage _) == expected)
                            return true;
                        Thread.Sleep(10);
                    }
                    return false;
                };
                using (var client = new TcpClient())
                {
                    for (int i = 0; i < 100 && !client.Connected; i++)
                    {
                        try { client.Connect(IPAddress.Loopback, port); }
                        catch (SocketException) { Thread.Sleep(20); }
                    }
                    Assert.True(waitFor(MQSocket.ReceiveResult.EmptyQueue), "connection not taken");
                }
                Assert.True(waitFor(MQSocket.ReceiveResult.UnknownQueue), "closed connection kept");
            }
            finally
            {
                context.Dispose();
            }
        }

        // A subscriber connected to two publishers hears the topic it subscribes to from both of them.
        [Fact]
        public void A_subscriber_connected_to_two_publishers_hears_both()
        {
            var context = new MQContext();
            try
            {
                var publishers = new[] { context.CreatePublish(), context.CreatePublish() };
                var subscriber = context.CreateSubscribe();
                foreach (var publisher in publishers)
                {
                    var listener = new TcpListener(IPAddress.Loopback, 0);
                    listener.Start();
                    int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                    listener.Stop();
                    publisher.Bind("tcp://127.0.0.1:" + port);
                    subscriber.Connect("tcp://127.0.0.1:" + port);
                }
                var sw = Stopwatch.StartNew();
                while (sw.ElapsedMilliseconds < 5000 && publishers.Any(p => p.Receive(out MQMessage _) == MQSocket.ReceiveResult.UnknownQueue))
                    Thread.Sleep(10);
                subscriber.Subscribe("T");

                var heard = new HashSet<string>();
                while (sw.ElapsedMilliseconds < 10000 && heard.Count < 2)
                {
                    for (int i = 0; i < publishers.Length; i++)
                    {
                        publishers[i].HandleSubscriptions();
                        var message = new MQMessage();
                        message.AddFrame("T");
                        message.AddFrame("P" + i);
                        publishers[i].Send(message);
                    }
                    Thread.Sleep(10);
                    while (subscriber.Receive(out MQMessage received) == MQSocket.ReceiveResult.Succeed)
                        heard.Add(received.frames[1].ToString());
                }
                Assert.Equal(new[] { "P0", "P1" }, heard.OrderBy(h => h));
            }
            finally
            {
                context.Dispose();
            }
        }

        // Both JSON forms, one entity and a batch, carry the fields of the entity's transmitted class, also for the
        // application's own classes (a node as the GIS map sends it, a section).
        [Fact]
        public void The_JSON_forms_carry_the_fields_of_the_entitys_class()
        {
            var serializer = new JsonMessageSerializer();
            var node = new WCNode { OBJ_Key = "MH1", OBJ_Shape_WKT = "POINT ZM (1 2 3 4)" };
            var section = new WCSection { OBJ_Key = "S1", OBJ_Length = 12.5m };

            var one = (MQNode)serializer.DeserializeEntity(serializer.SerializeEntity("modify", node), typeof(MQNode));
            var batch = serializer.DeserializeEntities(serializer.SerializeBatch(new MQEntity[] { section }, "modify", "b1"), typeof(MQSection)).Cast<MQSection>().Single();

            Assert.Equal("MH1", one.OBJ_Key);
            Assert.Equal("POINT ZM (1 2 3 4)", one.OBJ_Shape_WKT);
            Assert.Equal("S1", batch.OBJ_Key);
            Assert.Equal(12.5m, batch.OBJ_Length);
        }

        // A field with no unit of its own is in the template's unit, metres when the list names none.
        [Fact]
        public void A_field_without_its_own_unit_is_in_the_template_unit()
        {
            try
            {
                TemplateUnit.setFieldUnits(new Dictionary<string, string> { { "SECTION|OBJ_Size1", "mm" } });

                Assert.Equal("mm", TemplateUnit.getFieldUnit("SECTION", "OBJ_Size1"));
                Assert.Equal(12.5, TemplateUnit.toTemplateUnit(12.5, TemplateUnit.getFieldUnit("SECTION", "OBJ_Length")));
            }
            finally
            {
                TemplateUnit.setFieldUnits(null);
            }
        }

        class RecordedFields : XMLParseTagWithFields
        {
            public List<string> Names = new List<string>();
            public override void ParseField(string fieldName, XmlReader reader) { Names.Add(fieldName); }
        }

        // A command written as a self-closing tag has no fields; the elements after it stay the message's.
        [Fact]
        public void A_self_closing_tag_reads_no_fields_from_its_siblings()
        {
            var id = Guid.NewGuid();
            var command = new RecordedFields();
            var others = new List<string>();
            var message = "<xml><wcmessage><delete id='" + id + "'/><section><OBJ_Key>S1</OBJ_Key></section></wcmessage></xml>";

            Assert.True(new XMLMessageParser(reader => { if (reader.Name == "delete") command.ReadFromXML(reader); else others.Add(reader.Name); }).Parse(message));

            Assert.Equal(id, command.m_id);
            Assert.Empty(command.Names);
            Assert.Contains("section", others);
        }

        // Shapes built from points keep them: the line's M is its first point's, the polygon has a centre.
        [Fact]
        public void WKT_shapes_built_from_points_keep_them()
        {
            var line = new WKTLineString(WKTCoordType.XYZM, new[] { new WKTCoord(0, 0, 0, 7), new WKTCoord(10, 0, 0, 0.0) });
            var ring = new WKTLineString(WKTCoordType.XYZM, new[] { new WKTCoord(0, 0, 0, 0.0), new WKTCoord(4, 0, 0, 0.0), new WKTCoord(4, 4, 0, 0.0), new WKTCoord(0, 4, 0, 0.0), new WKTCoord(0, 0, 0, 0.0) });
            var centre = new WKTPolygon(WKTCoordType.XYZM, new[] { ring }).ToWKTPoint();

            Assert.Equal(7, line.M);
            Assert.Equal(2, centre.coord.X, 6);
            Assert.Equal(2, centre.coord.Y, 6);
            Assert.Throws<InvalidDataException>(() => WKT.Parse("POINT EMPTY"));
        }
    }
}
