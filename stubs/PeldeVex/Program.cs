// Example program in the place of ValvaRia Map (PeldeVex.exe), which is not in the sources. VX starts it as it
// starts the map (ValvaRiaMap.StartValvaRiaMap: "/key:<key> /user <name> /mq localhost <port>", /startserver with
// an open project) from <program folder>/PeldeVex. Through the map's library (UIVxConnector, as AlnoLor VX uses
// it) it receives VX's project data and lists the sections and manholes; the one picked in the list is sent back
// to VX as the map's selection, and VX's own selection is shown in the list. It draws no map.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.SDK.GIS.UI;

namespace PeldeVex
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MapForm(args));
        }
    }

    internal sealed class MapForm : Form
    {
        private readonly ListBox objects = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 20 };
        private readonly UIVxConnector connector = new UIVxConnector("ValvaRia Map" + Guid.NewGuid(), ConnectedApplicationType.ValvaRiaMap);
        private bool showingVx;

        public MapForm(string[] args)
        {
            Text = "ValvaRia Map";
            Width = 360;
            Height = 300;
            Controls.Add(objects);
            Controls.Add(status);
            int mq = Array.IndexOf(args, "/mq");
            if (mq >= 0 && mq + 2 < args.Length)
            {
                IPAddress host = Dns.GetHostAddresses(args[mq + 1]).First(a => a.AddressFamily == AddressFamily.InterNetwork);
                connector.SetConnectionData(host, int.Parse(args[mq + 2]));
            }
            connector.IsViewerMode = true;
            connector.InitPhaseStarted += (s, e) => status.Text = "receiving the project from ValvaRia VX";
            connector.UpdateReady += (s, e) => ShowObjects();
            connector.EntitySelectedInVx += (s, e) => ShowSelected(e.EntityType == EntityType.SectionInspection ? connector.GetInspection(e.EntityId)?.SectionId ?? e.EntityId : e.EntityId);
            connector.ConnectionLost += (s, e) => Close();
            objects.SelectedIndexChanged += (s, e) =>
            {
                if (!showingVx && objects.SelectedItem is Item item)
                    connector.SendSelectEntityMessage(item.Object);
            };
            Shown += (s, e) => connector.StartCommunication(TimeSpan.FromSeconds(30));
            FormClosed += (s, e) => connector.StopCommunication();
            status.Text = "waiting for ValvaRia VX";
        }

        private void ShowObjects()
        {
            connector.GetUpdated();
            objects.BeginUpdate();
            objects.Items.Clear();
            foreach (EntityType type in new[] { EntityType.Section, EntityType.Node })
                foreach (IGisObject item in connector.GetGisObjects(type).OrderBy(o => o.Key))
                    objects.Items.Add(new Item(type, item));
            objects.EndUpdate();
            status.Text = connector.Project?.Key + ": " + string.Join(", ", objects.Items.Cast<Item>());
            Text = "ValvaRia Map - " + status.Text;
        }

        private void ShowSelected(Guid id)
        {
            showingVx = true;
            objects.SelectedItem = objects.Items.Cast<Item>().FirstOrDefault(i => i.Object.Id == id);
            showingVx = false;
        }

        private sealed class Item
        {
            public Item(EntityType type, IGisObject item)
            {
                Type = type;
                Object = item;
            }

            public EntityType Type { get; }
            public IGisObject Object { get; }
            public override string ToString() => Type + " " + Object.Key;
        }
    }
}
