/*
 * Builds a machine fingerprint from WMI data and can save it to a text file for the user.
 * CreateFingerPrint joins labelled text from a processor query and two board queries. It adds disk
 * identifiers only when neither board query gives a usable serial, then hashes the text with MD5
 * into dash-grouped hex. Each query reads through GetIdentifier, which takes the first instance
 * that has a value. Any exception during creation turns into a result flagged as failed with an
 * empty value.
 */
using App.Resources;
using TORLATIX.Net;
using TORLATIX.Net.Licensing.Models;
using TORLATIX.Net.UI.MessageDialogs;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Text;

using System.Security.Cryptography;
using System.Linq;

namespace LicenseClient
{
    internal class FingerPrintGenerator
    {
        private const string LoggerNamespace = "TORLATIX.Net.Licensing.Utils.FingerPrintGenerator";

        public static FingerPrintInformation CreateFingerPrint()
        {
            try
            {
                // Both flags are overwritten by the out parameters below; fillMb comes from the
                // first board query and fillCpu from the second.
                bool fillCpu = true;
                bool fillMb = true;

                bool isWithoutSn = false;

                //Processor ID
                string fingerPrintValue = "Processor ID:\t\t" + GenerateCPUId() +
                                          "\r\n" +
                                          CreateMotherboardString(out fillMb) +
                                          StringTable.LookupString732() +
                                          CreateMotherboardString2(out fillCpu);

                if (!fillCpu && !fillMb)  // if no valid serial number is found
                {
                    isWithoutSn = true;
                    //Volume ID
                    fingerPrintValue += "Volume ID:\t\t" + CreateHDDString();
                }

                // Every character of the assembled text feeds the hash, including labels,
                // separators and their order, so any change to how it is built gives a different
                // value for the same hardware.
                var md5Value = CreateMd5String(fingerPrintValue);
                return new FingerPrintInformation
                {
                    Value = md5Value,
                    IsWithoutSerialNumber = isWithoutSn,
                    FingerPrintCreationFailed = false
                };
            }
            catch (Exception e)
            {
                // On failure IsWithoutSerialNumber keeps its default false, so
                // FingerPrintCreationFailed is the flag that marks this case.
                LogHelper.Info("Cannot create fingerprint", e);
                return new FingerPrintInformation
                {
                    Value = string.Empty,
                    FingerPrintCreationFailed = true
                };
            }
        }

        #region Methods

        private static string CreateMd5String(string value)
        {
            MD5CryptoServiceProvider encoder = new MD5CryptoServiceProvider();
            // ASCII encoding turns each non-ASCII character into a question mark before hashing,
            // so different such characters hash alike.
            byte[] buffer = new ASCIIEncoding().GetBytes(value);
            return GetMd5String(encoder.ComputeHash(buffer));
        }

        // translates result of hashing to string of hex numbers, separated by dashes
        private static string GetMd5String(byte[] md5)
        {
            var result = string.Empty;

            // Each byte becomes two uppercase hex digits, high nibble first; e.g. 0x3A gives left
            // 3 and right 10, written as 3A since 10 - 10 + 65 is 'A'.
            for (var offset = 0; offset < md5.Length; offset++)
            {
                var single = md5[offset];
                var rightQuarter = single & 15;
                var leftQuarter = single >> 4 & 15;
                if (leftQuarter > 9)
                {
                    result += ((char)(leftQuarter - 10 + 65)).ToString();
                }
                else
                {
                    result += leftQuarter.ToString();
                }
                if (rightQuarter > 9)
                {
                    result += ((char)(rightQuarter - 10 + 65)).ToString();
                }
                else
                {
                    result += rightQuarter.ToString();
                }

                // A dash follows every second byte except the last, so the 16-byte MD5 hash gives
                // eight four-digit groups joined by seven dashes.
                if ((offset + 1 != md5.Length) && ((offset + 1) % 2 == 0))
                {
                    result += "-";
                }
            }

            return result;
        }

        // validates serial number
        private static bool IsValidSerial(string serialNumber)
        {
            // The checks are trimmed and case-insensitive: null or empty, " None " and any text
            // containing "To Be Filled" are rejected, and anything else counts as a serial.
            return !string.IsNullOrEmpty(serialNumber)
                   && serialNumber.Trim().ToLower() != "none"
                   && !serialNumber.Trim().ToLower().Contains("to be filled");
        }

        //Return first non-null value
        private static string GetIdentifier(ManagementObjectCollection moc, string wmiMotherboardProperty)
        {
            // Instances are tried in enumeration order; one whose value is null or whose lookup
            // throws is skipped, and an empty string is returned when none has a value.
            foreach (var mo in moc)
            {
                try
                {
                    if (mo[wmiMotherboardProperty] == null) continue;

                    return mo[wmiMotherboardProperty].ToString();
                }
                catch
                {
                }
            }

            return string.Empty;
        }

        // return CPU serial number
        private static string GenerateCPUId()
        {
            var classCpu = new ManagementClass("Win32_Processor");
            var cpuMoc = classCpu.GetInstances();
            var result = GetIdentifier(cpuMoc, "ProcessorId");

            // A "Default" processor id falls back to the name. Only when that is also "Default"
            // does the result become the manufacturer (or the version if the manufacturer is
            // "Default" too), with the maximum clock speed appended.
            if (result == "Default")
            {
                result = GetIdentifier(cpuMoc, "Name");
                if (result == "Default")
                {
                    result = GetIdentifier(cpuMoc, "Manufacturer");
                    if (result == "Default")
                    {
                        result = GetIdentifier(cpuMoc, "Version");
                    }
                    result += GetIdentifier(cpuMoc, "MaxClockSpeed");
                }
            }

            return result;
        }

        // return HDD identifiers
        private static string CreateHDDString()
        {
            var classPhyDisk = new ManagementClass("Win32_PhysicalMedia");
            var diskMoc = classPhyDisk.GetInstances();
            // Joins two disk identifiers with a separator; each comes from the first disk instance
            // that has a value.
            return GetIdentifier(diskMoc, StringTable.LookupString742()) + StringTable.GetCachedString412() + GetIdentifier(diskMoc, StringTable.LookupString743());
        }

        //return Motherboard serial number
        private static string CreateMotherboardString(out bool fill)
        {
            var classMb = new ManagementClass("Win32_BaseBoard");
            var mbMoc = classMb.GetInstances();
            var motherboardName = GetIdentifier(mbMoc, "Manufacturer");
            var motherboardSerialNumber = GetIdentifier(mbMoc, "SerialNumber");
            // Only the serial decides the flag; the manufacturer is part of the text either way.
            fill = IsValidSerial(motherboardSerialNumber);

            return motherboardName + motherboardSerialNumber;
        }

        /// <summary>
        /// Same shape as CreateMotherboardString but against another WMI class; its flag lands in
        /// fillCpu in CreateFingerPrint.
        /// </summary>
        private static string CreateMotherboardString2(out bool fill)
        {
            var classMother = new ManagementClass("Win32_MotherboardDevice");
            var motherMoc = classMother.GetInstances();
            var motherboardName = GetIdentifier(motherMoc, "Manufacturer");
            var motherboardSerialNumber = GetIdentifier(motherMoc, "SerialNumber");
            fill = IsValidSerial(motherboardSerialNumber);

            return motherboardName + motherboardSerialNumber;
        }


        /// <summary>
        /// Writes the fingerprint to a text file named after the workstation id, replacing any
        /// earlier file, then tells the user and opens the folder; an empty fingerprint only shows
        /// an error message.
        /// </summary>
        public static void SaveFingerPrintFile(string fingerprint, string workstationId = "")
        {
            if (string.IsNullOrEmpty(workstationId))
            {
                workstationId = Net.GetWorkstationId.Invoke().ToString();
            }

            if (!string.IsNullOrEmpty(fingerprint))
            {
                var path = Path.Combine(Net.DocumentsRootPath, "ActivationInfo");
                // The ActivationInfo folder under the documents root must already exist, because
                // StreamWriter does not create directories.
                using (var outputFile = new StreamWriter(Path.Combine(path, workstationId + ".txt")))
                {
                    outputFile.Write(fingerprint);
                }

                VXMessageBox.Show(NetTranslation.Txt("Identification file", "Created", "{0} in VarioX folder located in Documents", workstationId + ".txt"));
                // UseShellExecute has the shell open the folder path itself rather than starting
                // it as a program.
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            else
            {
                VXMessageBox.Show(NetTranslation.Txt("Identification file", "Error", "Failed to create the file"));
            }
        }

        #endregion
    }
}
