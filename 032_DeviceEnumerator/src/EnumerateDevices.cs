/*
 * Lists the devices currently present on the system across all setup classes through SetupAPI,
 * reads a fixed set of properties for each one, and reports the devices that pass optional
 * filters. The constructor fills the property keys that enumerateDevices later passes by reference
 * to SetupDiGetDevicePropertyW. For each device, enumerateDevices raises NewPropertyString for the
 * properties it reads and collects text lines. It then applies the problem, hardware ID and
 * reported-name filters, and writes the lines to clsLogging and the Log event only for devices
 * that pass. NodeStatus2String and ProblemCode2String turn raw status bits and problem numbers
 * into text, and ReadHardwareIds rereads the full hardware ID list for filtering.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;

namespace DeviceEnumerator
{
    /// <summary>
    /// Holds the property keys and the two events. A caller subscribes to Log and
    /// NewPropertyString, then calls enumerateDevices, which can be called again on the same
    /// instance.
    /// </summary>
    public class EnumerateDevices
    {
        const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.INFO;
        /// <summary>
        /// CLASS_TYPE and CLASS_NAME go into every clsLogging.WriteForcedMsg call below; CLASS_NAME
        /// fills two of its arguments.
        /// </summary>
        const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Dev;
        const string CLASS_NAME = "EnumerateDevices";

        /// <summary>
        /// Cast to IntPtr before the comparison, because SetupDiGetClassDevs reports failure with a
        /// handle of -1 rather than zero.
        /// </summary>
        const int INVALID_HANDLE_VALUE = -1;

        /// <summary>
        /// The keys are instance fields rather than constants because each
        /// SetupDiGetDevicePropertyW call takes its key by ref, and ref needs a variable. The
        /// constructor must fill them before enumerateDevices runs.
        /// </summary>
        SetupAPI.DEVPROPKEY DEVPKEY_NAME;
        SetupAPI.DEVPROPKEY DEVPKEY_Device_BusReportedDeviceDesc;
        SetupAPI.DEVPROPKEY DEVPKEY_Device_FriendlyName;
        SetupAPI.DEVPROPKEY DEVPKEY_Device_DeviceDesc;
        SetupAPI.DEVPROPKEY DEVPKEY_Device_HardwareIds;
        SetupAPI.DEVPROPKEY DEVPKEY_Device_Driver;
        SetupAPI.DEVPROPKEY DEVPKEY_Device_DriverDesc;
        SetupAPI.DEVPROPKEY DEVPKEY_Device_DriverProvider;
        SetupAPI.DEVPROPKEY DEVPKEY_Device_DevNodeStatus;
        SetupAPI.DEVPROPKEY DEVPKEY_Device_ProblemCode;

        /// <summary>
        /// Tags each value sent through NewPropertyString, so a subscriber knows which property the
        /// string holds. Node status and problem code each have two tags: one for the raw number
        /// and one for its text.
        /// </summary>
        public enum enmDeviceProperies
        {
            none,
            deviceInstanceID,
            deviceDescriptor,
            deviceName,
            BusReportedDeviceDesc,
            FriendlyName,
            HardwareIds,
            Driver,
            DriverDesc,
            DriverProvider,
            DevNodeStatusHex,
            DevNodeStatusString,
            ProblemCodeInt,
            ProblemCodeString,
            DeviceDesc
        };

        /// <summary>
        /// Receives each text line that is shown, plus the filter summary and the final counts.
        /// Every raise is guarded by a null check, so having no subscriber is fine.
        /// </summary>
        public event LogEvent Log;
        public delegate void LogEvent(string message);

        /// <summary>
        /// Raised as each property is read, before the device is filtered. Subscribers therefore
        /// also get properties of devices that the filters later hide.
        /// </summary>
        public event NewPropertyStringEvent NewPropertyString;
        public delegate void NewPropertyStringEvent(enmDeviceProperies property, string sproperty);

        /// <summary>
        /// Each key pairs a format GUID with a property id. Several keys share one GUID and differ
        /// only in pid, so a mistaken pid silently reads a different property.
        /// </summary>
        public EnumerateDevices()
        {
            DEVPKEY_NAME = new SetupAPI.DEVPROPKEY();
            DEVPKEY_NAME.fmtid = new Guid(0xb725f130, 0x47ef, 0x101a, 0xa5, 0xf1, 0x02, 0x60, 0x8c, 0x9e, 0xeb, 0xac);
            DEVPKEY_NAME.pid = 10;

            DEVPKEY_Device_BusReportedDeviceDesc = new SetupAPI.DEVPROPKEY();
            DEVPKEY_Device_BusReportedDeviceDesc.fmtid = new Guid(0x540b947e, 0x8b40, 0x45bc, 0xa8, 0xa2, 0x6a, 0x0b, 0x89, 0x4c, 0xbd, 0xa2);
            DEVPKEY_Device_BusReportedDeviceDesc.pid = 4;

            DEVPKEY_Device_FriendlyName = new SetupAPI.DEVPROPKEY();
            DEVPKEY_Device_FriendlyName.fmtid = new Guid(0xa45c254e, 0xdf1c, 0x4efd, 0x80, 0x20, 0x67, 0xd1, 0x46, 0xa8, 0x50, 0xe0);
            DEVPKEY_Device_FriendlyName.pid = 14;

            DEVPKEY_Device_DeviceDesc = new SetupAPI.DEVPROPKEY();
            DEVPKEY_Device_DeviceDesc.fmtid = new Guid(0xa45c254e, 0xdf1c, 0x4efd, 0x80, 0x20, 0x67, 0xd1, 0x46, 0xa8, 0x50, 0xe0);
            DEVPKEY_Device_DeviceDesc.pid = 2;

            DEVPKEY_Device_HardwareIds = new SetupAPI.DEVPROPKEY();
            DEVPKEY_Device_HardwareIds.fmtid = new Guid(0xa45c254e, 0xdf1c, 0x4efd, 0x80, 0x20, 0x67, 0xd1, 0x46, 0xa8, 0x50, 0xe0);
            DEVPKEY_Device_HardwareIds.pid = 3;

            DEVPKEY_Device_Driver = new SetupAPI.DEVPROPKEY();
            DEVPKEY_Device_Driver.fmtid = new Guid(0xa45c254e, 0xdf1c, 0x4efd, 0x80, 0x20, 0x67, 0xd1, 0x46, 0xa8, 0x50, 0xe0);
            DEVPKEY_Device_Driver.pid = 11;

            DEVPKEY_Device_DriverDesc = new SetupAPI.DEVPROPKEY();
            DEVPKEY_Device_DriverDesc.fmtid = new Guid(0xa8b865dd, 0x2e3d, 0x4094, 0xad, 0x97, 0xe5, 0x93, 0xa7, 0x0c, 0x75, 0xd6);
            DEVPKEY_Device_DriverDesc.pid = 4;

            DEVPKEY_Device_DriverProvider = new SetupAPI.DEVPROPKEY();
            DEVPKEY_Device_DriverProvider.fmtid = new Guid(0xa8b865dd, 0x2e3d, 0x4094, 0xad, 0x97, 0xe5, 0x93, 0xa7, 0x0c, 0x75, 0xd6);
            DEVPKEY_Device_DriverProvider.pid = 9;

            DEVPKEY_Device_DevNodeStatus = new SetupAPI.DEVPROPKEY();
            DEVPKEY_Device_DevNodeStatus.fmtid = new Guid(0x4340a6c5, 0x93fa, 0x4706, 0x97, 0x2c, 0x7b, 0x64, 0x80, 0x08, 0xa5, 0xa7);
            DEVPKEY_Device_DevNodeStatus.pid = 2;

            DEVPKEY_Device_ProblemCode = new SetupAPI.DEVPROPKEY();
            DEVPKEY_Device_ProblemCode.fmtid = new Guid(0x4340a6c5, 0x93fa, 0x4706, 0x97, 0x2c, 0x7b, 0x64, 0x80, 0x08, 0xa5, 0xa7);
            DEVPKEY_Device_ProblemCode.pid = 3;
        }

        /// <summary>
        /// enumerates devices 
        /// </summary>
        /// <param name="verbose">show additional device properties</param>
        /// <param name="problemDevicesOnly">displays only devices with problems/conflicts or devices that are disabled</param>
        /// <param name="hardwareIdFilter1">filter the devices with given hardware id</param>
        /// <param name="hardwareIdFilter2">filter the devices with given hardware id</param>
        /// <param name="deviceReportedNameFilter">filter the devices with given reported name</param>
        /// <returns>number of devices that were shown</returns>
        public UInt32 enumerateDevices(bool verbose, bool problemDevicesOnly, string hardwareIdFilter1, string hardwareIdFilter2, string deviceReportedNameFilter)
        {
            // Handle to the device information set. It stays open for the whole loop and is
            // released by SetupDiDestroyDeviceInfoList after it.
            IntPtr devInfoHandle;

            string filters = null;
            // With no class GUID, enumerator or window, and the ALLCLASSES and PRESENT flags, the
            // set holds every present device with no class restriction.
            devInfoHandle = SetupAPI.SetupDiGetClassDevs(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, SetupAPI.DIGCF_ALLCLASSES | SetupAPI.DIGCF_PRESENT);

            // On failure the error is logged and 0 is returned. A caller cannot tell this apart
            // from a run where no device passed the filters.
            if (devInfoHandle == (IntPtr)INVALID_HANDLE_VALUE)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERROR, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "Invalid handle from SetupDiGetClassDevs()");
                return 0;
            }

            // Builds a readable summary of the active filters. A filter given as an empty string
            // still counts as set here, and because Contains("") is true it then matches every
            // device.
            filters = "";
            if (problemDevicesOnly) filters += "devices with issues; ";
            if (hardwareIdFilter1 != null) filters += "Hardware ID = " + hardwareIdFilter1 + "; ";
            if (hardwareIdFilter2 != null) filters += "Hardware ID = " + hardwareIdFilter2 + "; ";
            if (deviceReportedNameFilter != null) filters += "Reported name = " + deviceReportedNameFilter + "; ";
            // The summary is written only when at least one filter was given.
            if (filters.Length != 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "Filters: " + filters);
                if (Log != null) Log("Filters: " + filters);

            }

            bool stat;
            uint supportiveErrorMesageSize;

            uint datatype;
            // One 1000-character buffer is reused for every string property, with its Capacity
            // passed as the size. A failed read can leave the previous property's text in it,
            // which is why every use sits behind a successful stat.
            System.Text.StringBuilder nameBuffer = new System.Text.StringBuilder(1000);
            uint nodeStatus;
            // Filled through an out argument on each pass, so the problem filter below always
            // reads this device's call result rather than a stale value.
            UInt32 problemCode;

            // Both hardwareIds and const_name are set on every pass that reaches the filters: to
            // the real value or to a placeholder of question marks.
            string hardwareIds = null;
            string const_name;

            // enumeratedDevices is both the index passed to SetupDiEnumDeviceInfo and the count
            // reported at the end.
            UInt32 enumeratedDevices = 0; // number of enumerated devices
            UInt32 listedDevices = 0; // number of listed devices

            SetupAPI.SP_DEVINFO_DATA DeviceInfoData = new SetupAPI.SP_DEVINFO_DATA();
            // cbSize must hold the structure's size before SetupDiEnumDeviceInfo is called, or the
            // call fails.
            DeviceInfoData.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(DeviceInfoData);

            // The loop ends when SetupDiEnumDeviceInfo returns false, which happens once the index
            // passes the last device. For example, with 3 devices, indexes 0, 1 and 2 succeed and
            // index 3 stops the loop.
            while (SetupAPI.SetupDiEnumDeviceInfo(devInfoHandle, enumeratedDevices, ref DeviceInfoData))
            {
                // Lines are gathered first and printed only after the filter decision at the end
                // of the pass.
                List<string> infotext = new List<string>();

                // The label uses the enumeration index, so the shown devices can have gaps in
                // their numbers when filters hide others.
                infotext.Add("info for device " + enumeratedDevices);

                // show device instance id
                if (SetupAPI.CM_Get_Device_IDW(DeviceInfoData.DevInst, nameBuffer, nameBuffer.Capacity, 0) != SetupAPI.CR_SUCCESS)
                {
                    // The index must still advance here, or the loop would ask for the same device
                    // forever. A skipped device is counted as enumerated, but no lines or events
                    // are produced for it.
                    enumeratedDevices++;
                    continue;
                }
                // nameBuffer is appended directly; string concatenation calls its ToString.
                infotext.Add("   device instance ID: " + nameBuffer);
                // This is the first event for each device, so a subscriber can treat
                // deviceInstanceID as the start of a new device's properties.
                if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.deviceInstanceID, nameBuffer.ToString());

                // show device descriptor
                stat = SetupAPI.SetupDiGetDeviceRegistryProperty(devInfoHandle, ref DeviceInfoData, SetupAPI.SPDRP_DEVICEDESC, out datatype, nameBuffer, nameBuffer.Capacity, out supportiveErrorMesageSize);
                // Read through the registry-property call rather than a property key, and shown
                // only in verbose mode.
                if (stat && verbose)
                {
                    infotext.Add("   DEVICEDESC: " + nameBuffer);
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.deviceDescriptor, nameBuffer.ToString());
                }

                // show DEVPKEY_NAME
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_NAME, out datatype, nameBuffer, nameBuffer.Capacity, out supportiveErrorMesageSize, 0);
                // The name is shown in every mode when the read succeeds.
                if (stat)
                {
                    infotext.Add("   Name: " + nameBuffer);
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.deviceName, nameBuffer.ToString());
                }

                // show DEVPKEY_Device_BusReportedDeviceDesc
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_Device_BusReportedDeviceDesc, out datatype, nameBuffer, nameBuffer.Capacity, out supportiveErrorMesageSize, 0);
                // The reported name is kept in const_name because the next reads overwrite
                // nameBuffer, and the name filter runs only after all reads.
                if (stat)
                {
                    const_name = nameBuffer.ToString();
                    infotext.Add("   Device reported name: " + nameBuffer);
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.BusReportedDeviceDesc, nameBuffer.ToString());
                }
                else
                {
                    // The placeholder lets the name filter run without a null check. With a filter
                    // set, such a device passes only if the filter text occurs in the question
                    // marks.
                    const_name = "?????";
                }

                // show DEVPKEY_Device_FriendlyName
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_Device_FriendlyName, out datatype, nameBuffer, nameBuffer.Capacity, out supportiveErrorMesageSize, 0);
                // Shown only in verbose mode.
                if (stat && verbose)
                {
                    infotext.Add("   FriendlyName: " + nameBuffer);
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.FriendlyName, nameBuffer.ToString());
                }

                // show DEVPKEY_Device_HardwareIds
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_Device_HardwareIds, out datatype, nameBuffer, nameBuffer.Capacity, out supportiveErrorMesageSize, 0);
                if (stat)
                {
                    // The full list, with null characters between the IDs, is kept for filtering.
                    // If the second read fails, the text in nameBuffer is used instead. The
                    // displayed line and the event use nameBuffer, not this list.
                    hardwareIds = ReadHardwareIds(devInfoHandle, ref DeviceInfoData, nameBuffer.Capacity) ?? nameBuffer.ToString();
                    infotext.Add("   HardwareIds: " + nameBuffer);
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.HardwareIds, nameBuffer.ToString());
                }
                else
                {
                    // The placeholder keeps the hardware ID filters from meeting a null string.
                    hardwareIds = "????";
                }


                // show DEVPKEY_Device_Driver
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_Device_Driver, out datatype, nameBuffer, nameBuffer.Capacity, out supportiveErrorMesageSize, 0);
                // The driver key and driver description are shown only in verbose mode.
                if (stat && verbose)
                {
                    infotext.Add("   Device driver: " + nameBuffer);
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.Driver, nameBuffer.ToString());
                }

                // show DEVPKEY_Device_DriverDesc
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_Device_DriverDesc, out datatype, nameBuffer, nameBuffer.Capacity, out supportiveErrorMesageSize, 0);
                if (stat && verbose)
                {
                    infotext.Add("   Driver desc: " + nameBuffer);
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.DriverDesc, nameBuffer.ToString());
                }

                // show DEVPKEY_Device_DriverProvider
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_Device_DriverProvider, out datatype, nameBuffer, nameBuffer.Capacity, out supportiveErrorMesageSize, 0);
                // The driver provider is shown in every mode.
                if (stat)
                {
                    infotext.Add("   Driver provider: " + nameBuffer);
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.DriverProvider, nameBuffer.ToString());
                }

                // show DEVPKEY_Device_DevNodeStatus && DEVPKEY_Device_ProblemCode
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_Device_DevNodeStatus, out datatype, out nodeStatus, 4, out supportiveErrorMesageSize, 0);
                // The status is read as 4 bytes straight into a uint. The hex form appears only in
                // verbose mode; the decoded bit names always appear. For example, 0x0000000A is
                // shown as "DRIVER_LOADED STARTED ".
                if (stat)
                {
                    if (verbose)
                    {
                        infotext.Add("   node status: 0x" + nodeStatus.ToString("X"));
                        if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.DevNodeStatusHex, "0x" + nodeStatus.ToString("X"));
                    }

                    infotext.Add("   node status: " + NodeStatus2String(nodeStatus));
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.DevNodeStatusString, NodeStatus2String(nodeStatus));
                }
                // Read the same way as the node status, as a 4-byte unsigned value.
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_Device_ProblemCode, out datatype, out problemCode, 4, out supportiveErrorMesageSize, 0);
                if (stat)
                {
                    if (verbose)
                    {
                        infotext.Add("   problem code: " + problemCode);
                        if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.ProblemCodeInt, problemCode.ToString());
                    }

                    // Zero means no problem, so no text line is added. The raw value still appears
                    // in verbose mode, for example "problem code: 0".
                    if (problemCode != 0)
                    {
                        infotext.Add("   problem code: " + ProblemCode2String(problemCode));
                        if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.ProblemCodeString, ProblemCode2String(problemCode));
                    }
                }


                // show DEVPKEY_Device_DeviceDesc
                stat = SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref DeviceInfoData, ref DEVPKEY_Device_DeviceDesc, out datatype, nameBuffer, nameBuffer.Capacity, out supportiveErrorMesageSize, 0);
                // Shown only in verbose mode.
                if (stat && verbose)
                {
                    infotext.Add("   Device Desc: " + nameBuffer);
                    if (NewPropertyString != null) NewPropertyString(enmDeviceProperies.DeviceDesc, nameBuffer.ToString());
                }

                // Incremented after all reads but before filtering, so the final enumerated count
                // includes hidden devices.
                enumeratedDevices++;

                //#####################
                // filter the devices
                bool showDevice = true;
                // Each check can only clear showDevice, so a device is shown only if it passes
                // every active filter.
                if (problemDevicesOnly && problemCode == 0) showDevice = false;  // if only problematic devices should be shown, hide the device
                if (hardwareIdFilter1 != null)
                {
                    // Contains is an ordinal, case-sensitive substring test over the whole ID
                    // list. A filter therefore matches if it occurs in any one of the device's
                    // hardware IDs.
                    if (!hardwareIds.Contains(hardwareIdFilter1)) showDevice = false; // if filter does not match on this device, hide the device
                }
                if (hardwareIdFilter2 != null)
                {
                    // Both hardware ID filters must match when both are given, so the second one
                    // narrows the first rather than widening it.
                    if (!hardwareIds.Contains(hardwareIdFilter2)) showDevice = false; // if filter does not match on this device, hide the device
                }
                if (deviceReportedNameFilter != null)
                {
                    // Tested against the bus-reported name, not the Name or FriendlyName
                    // properties.
                    if (!const_name.Contains(deviceReportedNameFilter)) showDevice = false; // if filter does not match on this device, hide the device
                }

                if (showDevice == true)
                {
                    // listedDevices counts only shown devices and becomes the return value.
                    listedDevices++;
                    foreach (string tt in infotext)
                    {
                        // Every gathered line goes to both the log and the Log event, in the order
                        // it was read.
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, CLASS_TYPE, CLASS_NAME, CLASS_NAME, tt);
                        if (Log != null) Log(tt);
                    }
                }
            }

            // Releases the set once the loop is done; the handle is not used after this.
            SetupAPI.SetupDiDestroyDeviceInfoList(devInfoHandle);

            // A blank line separates the device lines from the two counts.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "");
            if (Log != null) Log("");
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "enumerated devices: " + enumeratedDevices);
            if (Log != null) Log("enumerated devices: " + enumeratedDevices);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "listed devices: " + listedDevices);
            if (Log != null) Log("listed devices: " + listedDevices);

            // Returns the number of devices shown, not the number enumerated.
            return listedDevices;
        }

        /// <summary>
        /// Tests each of the 32 bits from lowest to highest and appends the name of every set bit
        /// followed by a space. The result keeps a trailing space, and a status of 0 gives an empty
        /// string.
        /// </summary>
        private string NodeStatus2String(UInt32 nodeStatus)
        {
            string sret = "";

            // send the information of the node status register
            if ((nodeStatus & 0x00000001) != 0x00) sret += "ROOT_ENUMERATED ";
            if ((nodeStatus & 0x00000002) != 0x00) sret += "DRIVER_LOADED ";
            if ((nodeStatus & 0x00000004) != 0x00) sret += "ENUM_LOADED ";
            if ((nodeStatus & 0x00000008) != 0x00) sret += "STARTED ";
            if ((nodeStatus & 0x00000010) != 0x00) sret += "MANUAL ";
            if ((nodeStatus & 0x00000020) != 0x00) sret += "NEED_TO_ENUM ";
            if ((nodeStatus & 0x00000040) != 0x00) sret += "NOT_FIRST_TIME ";
            if ((nodeStatus & 0x00000080) != 0x00) sret += "HARDWARE_ENUM ";
            if ((nodeStatus & 0x00000100) != 0x00) sret += "LIAR ";
            if ((nodeStatus & 0x00000200) != 0x00) sret += "HAS_MARK ";
            if ((nodeStatus & 0x00000400) != 0x00) sret += "HAS_PROBLEM ";
            if ((nodeStatus & 0x00000800) != 0x00) sret += "FILTERED ";
            if ((nodeStatus & 0x00001000) != 0x00) sret += "MOVED ";
            if ((nodeStatus & 0x00002000) != 0x00) sret += "DISABLEABLE ";
            if ((nodeStatus & 0x00004000) != 0x00) sret += "REMOVABLE ";
            if ((nodeStatus & 0x00008000) != 0x00) sret += "PRIVATE_PROBLEM ";
            if ((nodeStatus & 0x00010000) != 0x00) sret += "MF_PARENT ";
            if ((nodeStatus & 0x00020000) != 0x00) sret += "MF_CHILD ";
            if ((nodeStatus & 0x00040000) != 0x00) sret += "WILL_BE_REMOVED ";
            if ((nodeStatus & 0x00080000) != 0x00) sret += "NOT_FIRST_TIMEE ";
            if ((nodeStatus & 0x00100000) != 0x00) sret += "STOP_FREE_RES ";
            if ((nodeStatus & 0x00200000) != 0x00) sret += "REBAL_CANDIDATE ";
            if ((nodeStatus & 0x00400000) != 0x00) sret += "BAD_PARTIAL ";
            if ((nodeStatus & 0x00800000) != 0x00) sret += "NT_ENUMERATOR ";
            if ((nodeStatus & 0x01000000) != 0x00) sret += "NT_DRIVER ";
            if ((nodeStatus & 0x02000000) != 0x00) sret += "NEEDS_LOCKING ";
            if ((nodeStatus & 0x04000000) != 0x00) sret += "ARM_WAKEUP ";
            if ((nodeStatus & 0x08000000) != 0x00) sret += "APM_ENUMERATOR ";
            if ((nodeStatus & 0x10000000) != 0x00) sret += "APM_DRIVER ";
            if ((nodeStatus & 0x20000000) != 0x00) sret += "SILENT_INSTALL ";
            if ((nodeStatus & 0x40000000) != 0x00) sret += "NO_SHOW_IN_DM ";
            if ((nodeStatus & 0x80000000) != 0x00) sret += "BOOT_LOG_PROB ";

            return sret;
        }

        /// <summary>
        /// Reads the whole hardware ID list, keeping every ID of the multi-string, separated by
        /// null characters. Returns null when the read fails.
        /// </summary>
        private string ReadHardwareIds(IntPtr devInfoHandle, ref SetupAPI.SP_DEVINFO_DATA deviceInfoData, int bufferSize)
        {
            // The type and size outputs are filled by the call; only size is used afterwards.
            uint type;
            uint size;
            // Allocates bufferSize bytes, the same number the caller's StringBuilder has as
            // characters. This byte buffer can therefore hold half as many UTF-16 characters.
            byte[] buffer = new byte[bufferSize];
            // A failed read returns null, which tells the caller to fall back to its own buffer
            // text.
            if (!SetupAPI.SetupDiGetDevicePropertyW(devInfoHandle, ref deviceInfoData, ref DEVPKEY_Device_HardwareIds, out type, buffer, bufferSize, out size, 0)) return null;
            // Decodes only the bytes reported, capped at the buffer length. For example, size 40
            // yields 20 characters, including the null separators and the terminating nulls.
            return System.Text.Encoding.Unicode.GetString(buffer, 0, (int)Math.Min(size, (uint)bufferSize));
        }

        /// <summary>
        /// Maps a problem number to a short name. The caller calls this only for nonzero codes.
        /// </summary>
        private string ProblemCode2String(UInt32 problemCode)
        {
            // problem code values based on CfgMgr32.h

            switch (problemCode)
            {
                // Codes 1 through 52 each map to one name; for example, 22 returns "DISABLED".
                case 1:
                    return ("NOT_CONFIGURED");
                case 2:
                    return ("DEVLOADER_FAILED");
                case 3:
                    return ("OUT_OF_MEMORY");
                case 4:
                    return ("ENTRY_IS_WRONG_TYPE");
                case 5:
                    return ("LACKED_ARBITRATOR");
                case 6:
                    return ("BOOT_CONFIG_CONFLICT");
                case 7:
                    return ("FAILED_FILTER");
                case 8:
                    return ("DEVLOADER_NOT_FOUND");
                case 9:
                    return ("INVALID_DATA");
                case 10:
                    return ("FAILED_START");
                case 11:
                    return ("PROB_LIAR");
                case 12:
                    return ("NORMAL_CONFLICT");
                case 13:
                    return ("NOT_VERIFIED");
                case 14:
                    return ("NEED_RESTART");
                case 15:
                    return ("PROB_REENUMERATION");
                case 16:
                    return ("PARTIAL_LOG_CONF");
                case 17:
                    return ("UNKNOWN_RESOURCE");
                case 18:
                    return ("REINSTALL");
                case 19:
                    return ("REGISTRY");
                case 20:
                    return ("VXDLDR");
                case 21:
                    return ("WILL_BE_REMOVED");
                case 22:
                    return ("DISABLED");
                case 23:
                    return ("DEVLOADER_NOT_READY");
                case 24:
                    return ("DEVICE_NOT_THERE");
                case 25:
                    return ("MOVED");
                case 26:
                    return ("TOO_EARLY");
                case 27:
                    return ("NO_VALID_LOG_CONF");
                case 28:
                    return ("FAILED_INSTALL");
                case 29:
                    return ("HARDWARE_DISABLED");
                case 30:
                    return ("CANT_SHARE_IRQ");
                case 31:
                    return ("FAILED_ADD");
                case 32:
                    return ("DISABLED_SERVICE");
                case 33:
                    return ("TRANSLATION_FAILED");
                case 34:
                    return ("NO_SOFTCONFIG");
                case 35:
                    return ("BIOS_TABLE");
                case 36:
                    return ("RQ_TRANSLATION_FAILED");
                case 37:
                    return ("DRIVER_ENTRY");
                case 38:
                    return ("DRIVER_FAILED_PRIOR_UNLOAD");
                case 39:
                    return ("DRIVER_FAILED_LOAD");
                case 40:
                    return ("SERVICE_KEY_INVALID");
                case 41:
                    return ("LEGACY_SERVICE_NO_DEVICES");
                case 42:
                    return ("DUPLICATE_DEVICE");
                case 43:
                    return ("FAILED_POST_START");
                case 44:
                    return ("HALTED");
                case 45:
                    return ("PHANTOM");
                case 46:
                    return ("SYSTEM_SHUTDOWN");
                case 47:
                    return ("HELD_FOR_EJECT");
                case 48:
                    return ("DRIVER_BLOCKED");
                case 49:
                    return ("REGISTRY_TOO_LARGE");
                case 50:
                    return ("SETPROPERTIES_FAILED");
                case 51:
                    return ("WAITING_ON_DEPENDENCY");
                case 52:
                    return ("UNSIGNED_DRIVER");
                // Any code outside 1 to 52, including 0 if it were ever passed, returns this
                // generic text instead of failing.
                default:
                    return ("unknown problem code");

            }

        }


    }
}
