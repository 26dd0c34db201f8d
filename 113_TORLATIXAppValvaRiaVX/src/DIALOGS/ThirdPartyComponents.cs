/*
 * Fills a list box from an XML file at a fixed path. The file is deserialized into ComponentsRoot,
 * and each Component's Name and Version attributes become one "Name Version" line. A missing file
 * gives a default ComponentsRoot with a null Components list, which leaves the list box untouched.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using Microsoft.Win32;
using TORLATIX.Core;
using TORLATIX.App.ValvaRia.SHARED;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public static class ThirdPartyComponents
    {
        [Serializable]
        [XmlRoot("Root")]
        public struct ComponentsRoot
        {
            public List<Component> Components;
        }

        public struct Component
        {
            [XmlAttribute]
            public string Name;
            [XmlAttribute]
            public string Version;
        }

        private const string filePath = @"C:\Users\Public\Documents\TORLATIX\ValvaRiaVX\ThirdPartyComponents.xml";


        private static ComponentsRoot GetComponents()
        {
            if (!File.Exists(filePath))
                return new ComponentsRoot();

            // Expects <Root><Components><Component Name=".." Version=".."/></Components></Root>.
            // Malformed XML makes Deserialize throw InvalidOperationException, which is not caught
            // here and reaches the dialog constructor.
            XmlSerializer serializer = new XmlSerializer(typeof(ComponentsRoot));
            ComponentsRoot components;
            using (var stream = File.OpenRead(filePath))
            {
                components = (ComponentsRoot)serializer.Deserialize(stream);
            }

            return components;
        }
        private static void PrepareList(ListBox listBox, ComponentsRoot components)
        {
            if (components.Components == null)
                return;

            foreach (var component in components.Components)
            {
                listBox.Items.Add(component.Name + " " + component.Version);
            }
        }

        public static void PrepareList(ListBox listBox)
        {
            var components = GetComponents();

            PrepareList(listBox, components);
        }
    }
}
