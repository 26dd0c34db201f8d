/*
 * Wraps one WMI result about the BIOS. The base class copies every property and the common name
 * fields. This class adds the characteristic codes and a lowercased serial number, and its
 * ToString gives the full property report followed by one line per characteristic name.
 */
using App.Resources;
using LicenseClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;

namespace HardwareItems
{
    internal class BiosInfo : WmiItemBase
    {
        private IEnumerable<ProtocolCode> _characteristics;

        public IEnumerable<ProtocolCode> Characteristics
        {
            get { return _characteristics; }
            private set { _characteristics = value; }
        }

        private String _serialNumber;

        public String SerialNumber
        {
            get { return _serialNumber; }
            private set { _serialNumber = value; }
        }

        public BiosInfo(ManagementBaseObject e) : base(e)
        {
            // The value is read straight from the indexer, so it must be a non-null ushort array;
            // a null cast here makes Select throw. ToArray converts the codes once.
            var ch = (ushort[])e[StringTable.LookupString992()];
            Characteristics = ch.Select(x => (ProtocolCode)x).ToArray();
            SerialNumber = GetPropertyValue<String>(e, StringTable.LookupString744());

			if (!String.IsNullOrEmpty(SerialNumber))
			{
				SerialNumber = SerialNumber.ToLower();
			}
        }

        public override string ToString()
        {
            StringBuilder output = new StringBuilder();
            output.AppendLine(BuildPropertyReport());
            foreach (var character in Characteristics)
            {
                // A code with no named enum member gives null, which appends an empty line.
                var name = Enum.GetName(typeof(ProtocolCode), character);
                output.AppendLine(name);
            }

            return output.ToString();
        }
    }
}
