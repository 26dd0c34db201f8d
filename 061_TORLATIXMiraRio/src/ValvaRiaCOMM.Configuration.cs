/*
 * Builds and saves the device, function and OSD-object configuration of the partial class from
 * settings strings. At startup, BuildDataStructures reads the '|'-separated device list and clones
 * matching table entries. It then creates device instances and binds every function and value to
 * an attached and an alternate instance. Last, it reads the OSD object and manual object layouts,
 * and InitDevices later initializes the instances and places the OSD objects. The steps share the
 * active config set name and subset, the configured-device collection, the instance list and the
 * function and value tables, so the read steps must run in this order. The save methods write the
 * same string formats back under the active config set name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;

namespace TORLATIX.MiraRio
{
    public partial class ValvaRiaCOMM
    {
        #region device configuration
        /// <summary>
        /// Fills m_ActiveConfigSubSet, m_ActiveConfigSetName and m_ConfiguredDevices, and an empty
        /// argument falls back to the stored active setting. The set name is CONFIG_BASE_NAME +
        /// subset + "_" + set, so subset "2" with set "default" gives CONFIG_BASE_NAME +
        /// "2_default". Each device string is compared with every table entry, so a string that
        /// matches several entries adds each of them.
        /// </summary>
        private void ReadDeviceConfig(string configSetName, string configSubSetName)
        {
            if (configSubSetName.Length == 0)
            {
                m_ActiveConfigSubSet = (string)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ActiveConfigSubSet);
            }
            else
            {
                m_ActiveConfigSubSet = configSubSetName;
            }

            if (configSetName.Length == 0)
            {
                m_ActiveConfigSetName = CONFIG_BASE_NAME + m_ActiveConfigSubSet + "_" + (string)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ActiveConfigSet);
            }
            else
            {
                m_ActiveConfigSetName = CONFIG_BASE_NAME + m_ActiveConfigSubSet + "_" + configSetName;
            }

            // Items are "id;port;params" as written by SaveSelectedDevices, and an empty item
            // yields an empty ID.
            string[] deviceList = ((string)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DeviceList)).Split('|');

            m_ConfiguredDevices = new Collection<DeviceTableEntry>();

            for (int iDevice = 0; iDevice < deviceList.Length; iDevice++)
            {
                ParseDeviceConfig(deviceList[iDevice], out var deviceID, out var portNr, out var configParams);
                
                // get device info from internal table
                for (int iDeviceEntry = 0; iDeviceEntry < m_AllDeviceArr.Count; iDeviceEntry++)
                {
                    // ParseDeviceConfig has already turned a numeric ID into its enum name, so
                    // this compares names. Table entries whose DeviceID is 0 are matched by
                    // InternalName instead, which is the form SaveSelectedDevices writes for them.
                    if (deviceID == m_AllDeviceArr[iDeviceEntry].DeviceID.ToString()
                        || ((int)m_AllDeviceArr[iDeviceEntry].DeviceID == 0 && deviceID == m_AllDeviceArr[iDeviceEntry].InternalName))
                    {
                        // to prevent loading devices without a license
                        try
                        {
                            // use "no device" instead of licensed but not plugged in
                            DeviceTableEntry temp;
                            // An entry that is neither always licensed nor licensed is replaced by
                            // a clone of table entry 0, which still gets the configured port and
                            // parameters below.
                            if (!m_AllDeviceArr[iDeviceEntry].AlwaysLicensed && !m_AllDeviceArr[iDeviceEntry].Licensed)
                            {
                                temp = m_AllDeviceArr[0].Clone();
                            }
                            else
                            {
                                temp = m_AllDeviceArr[iDeviceEntry].Clone();
                            }

                            // set com port and config param
                            temp.Port = portNr;
                            // Port is -1 when the item had no port field or a non-numeric one.
                            temp.ConfigParams = configParams;

                            // add to list of configured devices
                            m_ConfiguredDevices.Add(temp);

                            clsLogging.WriteMsg(clsLogging.enmMsgTypes.Detail, clsCore.enmClassTypes.BusinessRules, CLASS_NAME, "ReadDeviceConfig", "Configured device: " + temp.sDebugString + ", " + temp.Port.ToString() + ", " + temp.ConfigParams);
                        }
                        catch (Exception ex)
                        {
                            // A failure skips only this match, and the loops go on with the next
                            // table entry and device string.
                            clsLogging.WriteException(clsCore.enmClassTypes.BusinessRules, CLASS_NAME, "ReadDeviceConfig", "cause: \"" + deviceList[iDevice] + "\"", ex);
                        }
                    }
                }
            }

            // Device list should never be empty
            if (m_ConfiguredDevices.Count == 0)
            {
                // With no match at all, a clone of table entry 0 is added, so m_ConfiguredDevices
                // is never empty when CreateConfiguredDevices runs.
                DeviceTableEntry temp = m_AllDeviceArr[0].Clone();
                m_ConfiguredDevices.Add(temp);
            }
        }

        /// <summary>
        /// Splits one "id;port;params" item. The outputs start as "", -1 and "", and each keeps its
        /// start value when its field is missing, so "7" gives port -1 and no params while "7;3;x"
        /// gives port 3 and params "x". A numeric ID is cast to Devices and turned into its name,
        /// and a non-numeric ID is kept as written. Fields after the third are ignored.
        /// </summary>
        private static void ParseDeviceConfig(string configStr, out string sDeviceID, out int portNr, out string sConfigParams)
        {
            sDeviceID = string.Empty;
            portNr = -1;
            sConfigParams = string.Empty;
            
            if (string.IsNullOrWhiteSpace(configStr))
            {
                return;
            }
            string[] parts = configStr.Split(';');
            
            sDeviceID = parts[0];
            if (int.TryParse(parts[0], out int deviceNumber))
                sDeviceID = ((Devices)deviceNumber).ToString();
            if (parts.Length < 2)
            {
                return;
            }
            
            if (!int.TryParse(parts[1], out portNr))
            {
                portNr = -1;
            }
            if (parts.Length < 3)
            {
                return;
            }
            
            sConfigParams = parts[2];
            return;
        }

        /// <summary>
        /// Rebuilds m_DeviceInstances in the order of m_ConfiguredDevices. Entries for which
        /// CreateDeviceInstance returns null are dropped, so after such an entry the instance
        /// indices no longer line up with the configured-device indices.
        /// </summary>
        private void CreateConfiguredDevices()
        {
            m_DeviceInstances = new List<DeviceBase>();

            foreach (DeviceTableEntry entry in m_ConfiguredDevices)
            {
                DeviceBase newDevice = CreateDeviceInstance(entry);

                if (newDevice != null)
                {
                    m_DeviceInstances.Add(newDevice);
                }
            }
        }

        /// <summary>
        /// Parses the active set's manual OSD objects into m_ManualObjects, one ';'-separated item
        /// per '|'-separated entry, and builds each entry's composite format string. It queries the
        /// OSD size and the position device first, so the function binding must already be done. An
        /// item with fewer than nine fields, or with a non-numeric x, y or value, throws inside the
        /// try and is logged and skipped while the rest still load. m_FreeTextObjects is only reset
        /// here.
        /// </summary>
        private void ReadManualObjectsConfig()
        {
            int osdWidth, osdHeight;
            int x, y, xd, yd;
            Values val;
            string txt;
            string dispFormat;
            int objMinLen;

            // Get colors who apply to all manual OSD objects
            m_ManualObjectForeColor = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ManualOSDObjectsForeColor);
            m_ManualObjectBackColor = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ManualOSDObjectsBackColor);
            m_ManualObjectBackTransparency = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ManualOSDObjectsBackTransparency);

            // active;width;xpos;ypos;value;formatting;min-field;pre-text;post-text
            string[] sa = ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ManualOSDObjects, m_ActiveConfigSetName)).Split('|');

            m_ManualObjects = new Collection<ManualObjectTableEntry>();
            m_FreeTextObjects = new Collection<FreeTextObject>();

            // The OSD width and height are needed to resolve edge-relative and centred positions
            // below.
            osdWidth = QueryFeature(Functions.GetSizeX);
            osdHeight = QueryFeature(Functions.GetSizeY);

            // get osd device id
            Devices osdDevice = GetDeviceID(Functions.SetObjectPosition);
            // The same flag governs the y conversion as well as x.
            bool offsetXPosition = osdDevice == Devices.OSDSoftware;

            for (int i = 0; i < sa.Length; i++)
            {
                try
                {
                    if (sa[i].Length > 0)
                    {
                        string[] sa1 = sa[i].Split(';');
                        int isActive = 1;
                        // TryParse writes 0 on failure, overwriting the preset 1, so a non-numeric
                        // flag gives an inactive entry. Any value above 0 counts as active.
                        int.TryParse(sa1[0], out isActive);
                        int width = 1000;
                        // Likewise, a non-numeric width becomes 0, not 1000.
                        int.TryParse(sa1[1], out width);

                        x = int.Parse(sa1[2]);
                        // The raw x stays in the entry, and xd holds the display position.
                        xd = x;

                        // Negative coordinates count from the right or bottom edge. For the
                        // software OSD, x = -5 on a 720-wide screen gives 720 - 5 + 1 = 716. For
                        // any other device the sign is dropped, so -5 gives 5.
                        if (x < 0)
                        {
                            xd = offsetXPosition ? osdWidth + x + 1 : x * -1;
                        }
                        y = int.Parse(sa1[3]);
                        yd = y;
                        
                        if (y < 0)
                        {
                            yd = offsetXPosition ? osdHeight + y + 1 : y * -1;
                        }
                        val = (Values)int.Parse(sa1[4]);
                        dispFormat = sa1[5];

                        // A missing or non-numeric minimum length means no field width.
                        if (int.TryParse(sa1[6], out objMinLen) == false)
                            objMinLen = 0;

                        string pre_text = sa1[7];
                        string post_text = sa1[8];

                        ManualObjectTableEntry manObj = new ManualObjectTableEntry(isActive > 0, width, x, y, xd, yd, val, dispFormat, objMinLen, pre_text, post_text);

                        // if dimension text is set to asterisk be replaced with the current measuring unit from config
                        if (post_text.Trim() == "*")
                        {
                            // A post text of just "*" is replaced by the unit string of the value.
                            // This happens after manObj is constructed, so the unit reaches the
                            // entry only through the DispFormat built below.
                            post_text = post_text.Replace("*", Utils.MeasuringUnitToStr(GetValueUnit(val)));
                        }

                        // defaults for display format
                        if (dispFormat.Length == 0)
                        {
                            int valueNumber = (int)val;
                            // Values numbered 1 to 5 and 21 to 22 get two decimals and, unless a
                            // width was configured, a minimum field width of 7.
                            if ((valueNumber >= 1 && valueNumber <= 5) || (valueNumber >= 21 && valueNumber <= 22))
                            {
                                dispFormat = "0.00";
                                objMinLen = objMinLen == 0 ? 7 : objMinLen;
                            }
                            else
                            {
                                switch (val)
                                {
                                    // FP_Text keeps an empty format, which gives "{0:}" with no
                                    // width.
                                    case Values.FP_Text:
                                        break;
                                    case Values.TimeOfDay:
                                        // TimeOfDay and the video values get the standard DateTime
                                        // "d" and TimeSpan "c" specifiers, matching the sample
                                        // arguments formatted below.
                                        dispFormat = "d";
                                        break;
                                    case Values.VideoSpeed:
                                    case Values.VideoMileage:
                                        dispFormat = "c";
                                        break;
                                    default:
                                        dispFormat = "0.00";
                                        break;
                                }
                            }
                        }

                        // For example, pre "v=", width 7, format "0.00" and post " km" give
                        // "v={0,7:0.00} km", which renders 1.5 as "   1.50".
                        manObj.DispFormat = pre_text + "{0" + (objMinLen != 0 ? "," + objMinLen.ToString() : "") + ":" + dispFormat + "}" + post_text;

                        // Formatting a sample argument tests the composite format. A malformed one
                        // throws here, and the entry is logged and not added.
                        switch (val)
                        {
                            case Values.TimeOfDay:
                                txt = string.Format(manObj.DispFormat, DateTime.Now);
                                break;
                            case Values.VideoSpeed:
                            case Values.VideoMileage:
                                txt = string.Format(manObj.DispFormat, TimeSpan.FromSeconds(1000));
                                break;
                            case Values.FP_Text:
                                // x = 999 centres the text. With width 720 and pre and post texts
                                // of 3 and 5 characters, the display x is 720/2 - 8/2 + 1 = 357.
                                if (x == 999)
                                {
                                    xd = Convert.ToInt32(osdWidth / 2.0 - (pre_text.Length + post_text.Length) / 2.0 + 1);
                                    manObj.XPosDsp = xd;
                                }
                                txt = "";
                                break;
                            default:
                                txt = string.Format(manObj.DispFormat, 0.0);
                                break;
                        }

                        m_ManualObjects.Add(manObj);
                    } // if (sa[i].Length > 0)
                }
                catch (Exception ex)
                {
                    // Only this item is lost, and later items are still read.
                    clsLogging.WriteException(clsCore.enmClassTypes.BusinessRules, CLASS_NAME, "ReadManualObjectsConfig", "Manual object: " + sa[i], ex);
                }
            } // for (i = 0; i < sa.Length; i++)
        }

        /// <summary>
        /// Loads the OSD object layouts for the device attached to OSD_Activate and for its
        /// alternate device into m_OSDObjects and m_OSDObjectsAlt. Each layout is stored in the
        /// active set under the device's numeric ID. This relies on BindFunctionsAndValues having
        /// set both devices, and when they are the same device the same string is read twice.
        /// </summary>
        private void ReadObjectsConfig()
        {
            int deviceID_OSD = (int)m_AllFunctionArr[(int)Functions.OSD_Activate].AttachedDevice.m_DeviceInfo.DeviceID;
            string[] sa = ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.OSDObjectsDevice, m_ActiveConfigSetName, deviceID_OSD)).Split('|');

            m_OSDObjects = new Collection<ObjectTableEntry>();

            ReadObjectsConfigCommon(sa, m_OSDObjects);

            int deviceIDAlt_OSD = (int)m_AllFunctionArr[(int)Functions.OSD_Activate].AlternateDevice.m_DeviceInfo.DeviceID;
            string[] sa_alt = ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.OSDObjectsDevice, m_ActiveConfigSetName, deviceIDAlt_OSD)).Split('|');

            m_OSDObjectsAlt = new Collection<ObjectTableEntry>();

            ReadObjectsConfigCommon(sa_alt, m_OSDObjectsAlt);
        }

        /// <summary>
        /// Appends one ObjectTableEntry to col for each non-empty "id;active;x;y" item. Only an
        /// active field of exactly 1 counts as active, which matches SaveDeviceConfig writing 1 or
        /// 0. A missing or bad x or y becomes 0 through TryParse. A non-numeric ID, or an item with
        /// fewer than four fields, throws and is logged, skipping just that item.
        /// </summary>
        private void ReadObjectsConfigCommon(string[] sa, Collection<ObjectTableEntry> col) {
            for (int i = 0; i < sa.Length; i++)
            {
                try
                {
                    if (sa[i].Length > 0)
                    {
                        string[] sa1 = sa[i].Split(';');
                        OSDObjects objectId = (OSDObjects)int.Parse(sa1[0]);
                        int isActive = 1;
                        int.TryParse(sa1[1], out isActive);
                        int x = 0;
                        int.TryParse(sa1[2], out x);
                        int y = 0;
                        int.TryParse(sa1[3], out y);

                        ObjectTableEntry ote = new ObjectTableEntry(objectId, isActive == 1, x, y);
                        col.Add(ote);
                    } // if (sa[i].Length > 0)
                }
                catch (Exception ex)
                {
                    clsLogging.WriteException(clsCore.enmClassTypes.BusinessRules, CLASS_NAME, "ReadObjectsConfigCommon", "OSD object: " + sa[i], ex);
                }
            } // for (i=0; i<sa.Length; i++)

        }

        /// <summary>
        /// Gives each function and value an attached and an alternate device instance in three
        /// passes. First every entry defaults to instance 0, then the active set's per-device lists
        /// override it, then children copy their parent's binding. The lists are stored under key
        /// iDevice + 1, so instance 0 reads key 1. When a number appears under two devices, the
        /// later device wins.
        /// </summary>
        private void BindFunctionsAndValues()
        {
            // ------- default settings: set 1st found device as standard device for all functions and values ---------
            if (m_DeviceInstances.Count > 0)
            {
                for (int i = 0; i < m_AllFunctionArr.Length; i++)
                {
                    if (m_AllFunctionArr[i] != null)
                    {
                        m_AllFunctionArr[i].AttachedDevice = m_DeviceInstances[0];
                        m_AllFunctionArr[i].AttachedDeviceIndex = 0;
                        m_AllFunctionArr[i].AlternateDevice = m_DeviceInstances[0];
                        m_AllFunctionArr[i].AlternateDeviceIndex = 0;
                    }
                }

                for (int i = 0; i < m_AllValueArr.Length; i++)
                {
                    if (m_AllValueArr[i] != null)
                    {
                        m_AllValueArr[i].AttachedDevice = m_DeviceInstances[0];
                        m_AllValueArr[i].AttachedDeviceIndex = 0;
                        m_AllValueArr[i].AlternateDevice = m_DeviceInstances[0];
                        m_AllValueArr[i].AlternateDeviceIndex = 0;
                    }
                }
            }

            // ------- overwrite default settings with configuration ---------
            for (int iDevice = 0; iDevice < m_DeviceInstances.Count; iDevice++)
            {
                string[] sa = ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.FunctionsDevice, m_ActiveConfigSetName, iDevice + 1)).Split('|');
                for (int iFunction = 0; iFunction < sa.Length; iFunction++)
                {
                    // Only numbers from 1 to LAST_Appended - 1 are used. For example, list "3|12|"
                    // under key 2 binds functions 3 and 12 to m_DeviceInstances[1], and the
                    // trailing empty item fails TryParse.
                    if (int.TryParse(sa[iFunction], out int iResult) && (iResult > 0) && (iResult < (int)Functions.LAST_Appended))
                    {
                        m_AllFunctionArr[iResult].AttachedDevice = m_DeviceInstances[iDevice];
                        m_AllFunctionArr[iResult].AttachedDeviceIndex = iDevice;
                    }
                }

                string[] saAlt = ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.FunctionsAltDevice, m_ActiveConfigSetName, iDevice + 1)).Split('|');
                for (int iFunctionAlt = 0; iFunctionAlt < saAlt.Length; iFunctionAlt++)
                {
                    if (int.TryParse(saAlt[iFunctionAlt], out int iResult) && (iResult > 0) && (iResult < (int)Functions.LAST_Appended))
                    {
                        m_AllFunctionArr[iResult].AlternateDevice = m_DeviceInstances[iDevice];
                        m_AllFunctionArr[iResult].AlternateDeviceIndex = iDevice;
                    }
                }

                string[] sa2 = ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ValuesDevice, m_ActiveConfigSetName, iDevice + 1)).Split('|');
                for (int iValue = 0; iValue < sa2.Length; iValue++)
                {
                    if (int.TryParse(sa2[iValue], out int iResult) && (iResult > 0) && (iResult < (int)Values.LAST_Appended))
                    {
                        m_AllValueArr[iResult].AttachedDevice = m_DeviceInstances[iDevice];
                        m_AllValueArr[iResult].AttachedDeviceIndex = iDevice;
                    }
                }

                string[] saAlt2 = ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ValuesAltDevice, m_ActiveConfigSetName, iDevice + 1)).Split('|');
                for (int iValueAlt = 0; iValueAlt < saAlt2.Length; iValueAlt++)
                {
                    if (int.TryParse(saAlt2[iValueAlt], out int iResult) && (iResult > 0) && (iResult < (int)Values.LAST_Appended))
                    {
                        m_AllValueArr[iResult].AlternateDevice = m_DeviceInstances[iDevice];
                        m_AllValueArr[iResult].AlternateDeviceIndex = iDevice;
                    }
                }
            }

            // ---------- take settings from parent function or value, if set -------------
            foreach (FunctionTableEntry f in m_AllFunctionArr)
            {
                // Propagation is one pass in array order, so a child copies whatever its parent
                // holds at that moment. A parent that itself inherits from a later entry has not
                // been updated yet.
                if (f.ParentFunction != Functions.NoFunctions)
                {
                    f.AttachedDevice = m_AllFunctionArr[(int)f.ParentFunction].AttachedDevice;
                    f.AttachedDeviceIndex = m_AllFunctionArr[(int)f.ParentFunction].AttachedDeviceIndex;
                    f.AlternateDevice = m_AllFunctionArr[(int)f.ParentFunction].AlternateDevice;
                    f.AlternateDeviceIndex = m_AllFunctionArr[(int)f.ParentFunction].AlternateDeviceIndex;
                }
            }

            foreach (ValueTableEntry v in m_AllValueArr)
            {
                if (v.ParentValue != Values.NoValues)
                {
                    v.AttachedDevice = m_AllValueArr[(int)v.ParentValue].AttachedDevice;
                    v.AttachedDeviceIndex = m_AllValueArr[(int)v.ParentValue].AttachedDeviceIndex;
                    v.AlternateDevice = m_AllValueArr[(int)v.ParentValue].AlternateDevice;
                    v.AlternateDeviceIndex = m_AllValueArr[(int)v.ParentValue].AlternateDeviceIndex;
                }
            }
        }

        /// <summary>
        /// Calls Init on each instance. One that does not return OK is swapped for a Device_None
        /// that keeps the failed device's ID and info. Every function and value that pointed at the
        /// failed object, compared by reference, is repointed to the new one, and the indices stay
        /// valid because it takes the same slot. The new instance's Init is not called. After all
        /// swaps the OSD objects are placed and PostInit runs, and then the inclination offset is
        /// read from the device bound to ParamLOffset.
        /// </summary>
        private void InitDevices()
        {
            for (int i = 0; i < m_DeviceInstances.Count; i++)
            {
                // call Init for every device
                DeviceBase device = m_DeviceInstances[i];
                if (device.Init() != ReturnCodes.OK)
                {
                    DeviceBase oldDevice = m_DeviceInstances[i];
                    string originalDeviceID = oldDevice.m_DeviceID;
                    m_DeviceInstances[i] = new Device_None();
                    m_DeviceInstances[i].m_DeviceID = originalDeviceID;
                    m_DeviceInstances[i].PreInit(device.m_DeviceInfo, this);

                    //also switch attached and alternate devices
                    foreach (FunctionTableEntry f in m_AllFunctionArr)
                    {
                        if (f.AttachedDevice == oldDevice)
                        {
                            f.AttachedDevice = m_DeviceInstances[i];
                        }
                        if (f.AlternateDevice == oldDevice)
                        {
                            f.AlternateDevice = m_DeviceInstances[i];
                        }
                    }

                    foreach (ValueTableEntry v in m_AllValueArr)
                    {
                        if (v.AttachedDevice == oldDevice)
                        {
                            v.AttachedDevice = m_DeviceInstances[i];
                        }
                        if (v.AlternateDevice == oldDevice)
                        {
                            v.AlternateDevice = m_DeviceInstances[i];
                        }
                    }
                }
            }

            // Runs after the swaps, so the functions it executes are bound to the final instances,
            // and before PostInit.
            InitOSDObjects(false);

            for (int i = 0; i < m_DeviceInstances.Count; i++)
            {
                m_DeviceInstances[i].PostInit();
            }

            m_InclinationLOffset = GetDeviceOfValue(Values.ParamLOffset).InclinationLOffset;
        }

        /// <summary>
        /// Sends the configured positions and active flags of m_OSDObjects to the device. It then
        /// either redraws the project bar or commits, activates object 1, and sets the header text
        /// if that function is supported. When the alternate device is a different instance, it
        /// gets the same treatment from m_OSDObjectsAlt. Negative positions are written back into
        /// the entries in converted form.
        /// </summary>
        private void InitOSDObjects(bool redrawProjectBar)
        {
            int osdWidth, osdHeight;
            Devices osdDeviceID;

            osdWidth = QueryFeature(Functions.GetSizeX);
            osdHeight = QueryFeature(Functions.GetSizeY);

            // get osd device id
            osdDeviceID = GetDeviceID(Functions.SetObjectPosition);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Detail, clsCore.enmClassTypes.BusinessRules, CLASS_NAME, "InitOSDObjects", "Screen size of device " + osdDeviceID.ToString() + ": " + osdWidth.ToString() + "x" + osdHeight.ToString());

            bool offsetXPosition = osdDeviceID == Devices.OSDSoftware;

            foreach (ObjectTableEntry i in m_OSDObjects)
            {
                if (CheckObject(i.ObjectID).Supported)
                {
                    // A position is sent only when both coordinates are non-zero; otherwise the
                    // object keeps its position and only its active flag is set.
                    if (i.InitXPos != 0 && i.InitYPos != 0)
                    {
                        if (i.InitXPos < 0)
                        {
                            // This uses the same edge-relative rule as for manual objects, and the
                            // result replaces the stored value.
                            i.InitXPos = offsetXPosition ? osdWidth + i.InitXPos + 1 : i.InitXPos * -1;
                        }
                        if (i.InitYPos < 0)
                        {
                            i.InitYPos = offsetXPosition ? osdHeight + i.InitYPos + 1 : i.InitYPos * -1;
                        }
                        ExecuteFunction(Functions.SetObjectPosition, (int)i.ObjectID, i.InitXPos, i.InitYPos, null);
                    }

                    ExecuteFunction(Functions.SetObjectActive, (int)i.ObjectID, i.InitIsActive ? 1 : 0, 0, null);
                }
            }

            // A project bar redraw is requested on reinitialisation, while the startup path
            // commits the changes instead.
            if (redrawProjectBar)
            {
                ExecuteFunction(Functions.ProjectBarUpdateGfx, 1, 0, 0, null);
            }
            else
            {
                ExecuteFunction(Functions.CommitChanges, 0, 0, 0, null);
            }

            // always activate project bar and header
            ExecuteFunction(Functions.SetObjectActive, 1, 1, 0, null);

            // The header text and alignment come from global settings, not from the active set.
            if (CheckFunction(Functions.HeaderSetText) == ReturnCodes.OK)
            {
                string store = (string)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.HeaderLineText);
                int headerLine = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.HeaderLineAlignment);
                ExecuteFunction(Functions.HeaderSetText, headerLine, 0 /* not used */, 0 /* not used */, store);
            }

        
            // The alternate device is configured only when it is a separate instance. Its
            // positions are sent only when both are positive, so negative ones are not converted
            // here.
            if (m_AllFunctionArr[(int)Functions.OSD_Activate].AttachedDevice != m_AllFunctionArr[(int)Functions.OSD_Activate].AlternateDevice)
            {
                foreach (ObjectTableEntry i in m_OSDObjectsAlt)
                {
                    if (CheckObjectAlt(i.ObjectID).Supported)
                    {
                        if (i.InitXPos > 0 && i.InitYPos > 0)
                        {
                            ExecuteFunctionAlt(Functions.SetObjectPosition, (int)i.ObjectID, i.InitXPos, i.InitYPos, null);
                        }
                        ExecuteFunctionAlt(Functions.SetObjectActive, (int)i.ObjectID, i.InitIsActive ? 1 : 0, 0, null);
                    }
                }

                ExecuteFunctionAlt(Functions.CommitChanges, 0, 0, 0, null);
                ExecuteFunctionAlt(Functions.SetObjectActive, 1, 1, 0, null);
            }
        }

        /// <summary>
        /// Rereads both object layouts from the active set and reapplies them with a project bar
        /// redraw. Device creation and binding are not repeated.
        /// </summary>
        internal void ReinitOSDObjects()
        {
            ReadObjectsConfig();
            ReadManualObjectsConfig();
            InitOSDObjects(true);
        }
        #endregion

        #region build data structures
        /// <summary>
        /// Empty names make ReadDeviceConfig fall back to the stored active set and subset.
        /// </summary>
        private void BuildDataStructures()
        {
            BuildDataStructures("", "");
        }

        /// <summary>
        /// Builds a configuration with a single software OSD entry under a fixed set name and
        /// subset "1", without reading the stored device list. The default binding therefore goes
        /// to that entry's instance, and then the fixed set's lists and object layouts are read.
        /// </summary>
        private void BuildDataStructuresSoftwareOSD()
        {
            SyncExternalDevicesToAllDeviceArr();

            m_ActiveConfigSubSet = "1";
            m_ActiveConfigSetName = "ConfigSet_1_SoftwareOSD";
            m_ConfiguredDevices = new Collection<DeviceTableEntry>();
            m_ConfiguredDevices.Add(new DeviceTableEntry(Devices.OSDSoftware, "SoftwareOSD", "Software OSD", "ValvaRia", Interfaces.none, true, true));

            CreateConfiguredDevices();
            BindFunctionsAndValues();
            ReadObjectsConfig();
            ReadManualObjectsConfig();
        }

        internal void BuildDataStructures(string configSetName, string configSubSetName)
        {
            // This runs first because ReadDeviceConfig looks devices up in m_AllDeviceArr.
            SyncExternalDevicesToAllDeviceArr();

            // read configuration
            ReadDeviceConfig(configSetName, configSubSetName);

            // create devices and internal functions/values
            CreateConfiguredDevices();

            // bind relationship between internal functions/values and devices
            BindFunctionsAndValues();

            // read object configuration
            ReadObjectsConfig();

            // read manual object configuration
            ReadManualObjectsConfig();
        }

        /// <summary>
        /// Switches to subset ConfigSubSetNo + 1, since the argument is zero-based, and reloads the
        /// bindings and layouts. It tries four set names in order and takes the first that exists.
        /// With ConfigSubSetNo 2 and active set "X", the order is subset 3 of X, subset 1 of X,
        /// subset 3 of default, then subset 1 of default. If none exists, nothing changes. Devices
        /// are not recreated, so the chosen set's lists bind to the existing instances.
        /// </summary>
        private void SetConfigSubSet(int ConfigSubSetNo)
        {
            string tempConfigSet;
            string tempConfigSubSet;
            bool initRequired = false;

            tempConfigSet = (string)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ActiveConfigSet);

            // try current subset configset combination
            tempConfigSubSet = CONFIG_BASE_NAME + (ConfigSubSetNo + 1).ToString() + "_" + tempConfigSet;
            // A set counts as existing when its Modified entry, which SaveConfig writes first, is
            // non-empty.
            if (((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.Modified, tempConfigSubSet)).Length > 0)
            {
                m_ActiveConfigSubSet = (ConfigSubSetNo + 1).ToString();
                m_ActiveConfigSetName = tempConfigSubSet;
                initRequired = true;
            }
            // try configset 1 and existing subset
            if (!initRequired)
            {
                tempConfigSubSet = CONFIG_BASE_NAME + 1.ToString() + "_" + tempConfigSet; ;
                if (((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.Modified, tempConfigSubSet)).Length > 0)
                {
                    m_ActiveConfigSubSet = 1.ToString();
                    m_ActiveConfigSetName = tempConfigSubSet;
                    initRequired = true;
                }
            }
            // try existing subset and default configset
            if (!initRequired)
            {
                tempConfigSubSet = CONFIG_BASE_NAME + (ConfigSubSetNo + 1).ToString() + "_default";
                if (((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.Modified, tempConfigSubSet)).Length > 0)
                {
                    m_ActiveConfigSubSet = (ConfigSubSetNo + 1).ToString();
                    m_ActiveConfigSetName = tempConfigSubSet;
                    initRequired = true;
                }
            }
            // try subset 1 and default configset
            if (!initRequired)
            {
                tempConfigSubSet = CONFIG_BASE_NAME + 1.ToString() + "_default";
                if (((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.Modified, tempConfigSubSet)).Length > 0)
                {
                    m_ActiveConfigSubSet = 1.ToString();
                    m_ActiveConfigSetName = tempConfigSubSet;
                    initRequired = true;
                }
            }

            // if no valid combination found, do not init
            if (!initRequired)
            {
                return;
            }

            // bind relationship between internal functions/values and devices
            BindFunctionsAndValues();

            // read object configuration
            ReadObjectsConfig();

            // read manual object configuration
            ReadManualObjectsConfig();

            // show the OSD objects: do NOT redraw project bar
            InitOSDObjects(false);
        }

        /// <summary>
        /// Reports whether the set exists, using the same name scheme and Modified test as
        /// SetConfigSubSet.
        /// </summary>
        internal bool CheckConfigSet(string configSetName, string configSubSetName)
        {
            string tempConfigSet = CONFIG_BASE_NAME + configSubSetName + "_" + configSetName;

            return ((string)Settings.GetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.Modified, tempConfigSet)).Length > 0;
        }

        /// <summary>
        /// Removes the settings section whose name is built as in CheckConfigSet.
        /// </summary>
        internal void DeleteConfigSet(string configSetName, string configSubSetName)
        {
            string tempConfigSet = CONFIG_BASE_NAME + configSubSetName + "_" + configSetName;

            Settings.DeleteValvaRiaCOMMSection(tempConfigSet);
        }

        /// <summary>
        /// Writes the dialog's assignments into the active set. The Modified timestamp goes first,
        /// and it is what makes the set visible to CheckConfigSet and SetConfigSubSet. Each array
        /// element is stored under key index + 1, the same keys BindFunctionsAndValues reads, so
        /// element 0 belongs to instance 0. OSD layouts are stored under the device ID of the
        /// instance at the index the dialog chose.
        /// </summary>
        internal void SaveConfig(TORLATIX.MiraRio.UI.dlgDeviceConfigEx f)
        {
            // mark this configset as user modified
            Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.Modified, System.DateTime.Now.ToString(), m_ActiveConfigSetName);

            for (int iDevice = 0; iDevice < f.FunctionsToDevices.Length; iDevice++)
            {
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.FunctionsDevice, f.FunctionsToDevices[iDevice], m_ActiveConfigSetName, iDevice + 1);
            }

            for (int iDevice = 0; iDevice < f.ValuesToDevices.Length; iDevice++)
            {
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ValuesDevice, f.ValuesToDevices[iDevice], m_ActiveConfigSetName, iDevice + 1);
            }

            for (int iDevice = 0; iDevice < f.FunctionsToAltDevices.Length; iDevice++)
            {
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.FunctionsAltDevice, f.FunctionsToAltDevices[iDevice], m_ActiveConfigSetName, iDevice + 1);
            }

            for (int iDevice = 0; iDevice < f.ValuesToAltDevices.Length; iDevice++)
            {
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ValuesAltDevice, f.ValuesToAltDevices[iDevice], m_ActiveConfigSetName, iDevice + 1);
            }

            Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ManualOSDObjects, f.ManualObjects, m_ActiveConfigSetName);

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ForceWriteOverride, clsCore.enmClassTypes.BusinessRules, CLASS_NAME, "SaveConfig", "for standard device " + m_DeviceInstances[f.OSDObjectsDeviceIndex].m_DeviceInfo.DeviceID.ToString());
            int deviceIDStd = (int)m_DeviceInstances[f.OSDObjectsDeviceIndex].m_DeviceInfo.DeviceID;
            Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.OSDObjectsDevice, f.OSDObjects, m_ActiveConfigSetName, deviceIDStd);

            // The alternate layout is written only when the dialog supplied a non-empty string.
            if (f.OSDObjectsAlt.Length > 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ForceWriteOverride, clsCore.enmClassTypes.BusinessRules, CLASS_NAME, "SaveConfig", "for alternate device " + m_DeviceInstances[f.OSDObjectsAltDeviceIndex].m_DeviceInfo.DeviceID.ToString());
                int deviceIDAlt = (int)m_DeviceInstances[f.OSDObjectsAltDeviceIndex].m_DeviceInfo.DeviceID;
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.OSDObjectsDevice, f.OSDObjectsAlt, m_ActiveConfigSetName, deviceIDAlt);
            }
        }

        /// <summary>
        /// Used by settings dialog for E2W2/E3 
        /// </summary>
        internal void SaveConfig(TORLATIX.MiraRio.UI.dlgSettings f)
        {
            // mark this configset as user modified
            Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.Modified, System.DateTime.Now.ToString(), m_ActiveConfigSetName);

            // Works like the other overload but stores no OSD object layouts.
            for (int iDevice = 0; iDevice < f.FunctionsToDevices.Length; iDevice++)
            {
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.FunctionsDevice, f.FunctionsToDevices[iDevice], m_ActiveConfigSetName, iDevice + 1);
            }

            for (int iDevice = 0; iDevice < f.ValuesToDevices.Length; iDevice++)
            {
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ValuesDevice, f.ValuesToDevices[iDevice], m_ActiveConfigSetName, iDevice + 1);
            }

            for (int iDevice = 0; iDevice < f.FunctionsToAltDevices.Length; iDevice++)
            {
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.FunctionsAltDevice, f.FunctionsToAltDevices[iDevice], m_ActiveConfigSetName, iDevice + 1);
            }

            for (int iDevice = 0; iDevice < f.ValuesToAltDevices.Length; iDevice++)
            {
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ValuesAltDevice, f.ValuesToAltDevices[iDevice], m_ActiveConfigSetName, iDevice + 1);
            }

            Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ManualOSDObjects, f.ManualObjects, m_ActiveConfigSetName);
        }

        /// <summary>
        /// Stores the device list in the "id;port;params" form that ParseDeviceConfig reads, joined
        /// with '|'. Entries with DeviceID 0 are written by InternalName and others by number, so
        /// device 4 on port 2 with no parameters gives "4;2;".
        /// </summary>
        private void SaveSelectedDevices(Settings.ValvaRiaCOMMSettings setting, DeviceTableEntry[] deviceList)
        {
            string temp = string.Join("|", deviceList.Select(dev => string.Join(";", (int)dev.DeviceID == 0 ? dev.InternalName : ((int)dev.DeviceID).ToString(), dev.Port, dev.ConfigParams)));
            
            Settings.SetValvaRiaCOMMSetting(setting, temp, "", 0);

            // For the device list, unless DontResetFVAssignments is set, assignments are cleared
            // only when every entry after the first is NoDevice. The first entry is not examined.
            if (setting == Settings.ValvaRiaCOMMSettings.DeviceList && !(bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DontResetFVAssignments, "", 0))
            {
                // only delete function and values assignment, if the device list is completely reset
                // that means: only one element, which is NoDevice

                bool deviceListIsEmpty = true;
                for (int i = 1; i < deviceList.Length; i++)
                {
                    if (deviceList[i].DeviceID != Devices.NoDevice)
                    {
                        deviceListIsEmpty = false;
                    }
                }

                if (deviceListIsEmpty)
                {
                    // This clears keys i + 1 for i from 1, that is keys 2 to n, and leaves key 1
                    // with the first instance's lists. For three entries, keys 2 and 3 are
                    // cleared.
                    for (int i = 1; i < deviceList.Length; i++)
                    {
                        Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.FunctionsDevice, "", m_ActiveConfigSetName, i + 1);
                        Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ValuesDevice, "", m_ActiveConfigSetName, i + 1);
                        Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.FunctionsAltDevice, "", m_ActiveConfigSetName, i + 1);
                        Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.ValuesAltDevice, "", m_ActiveConfigSetName, i + 1);
                    }
                }
            }
        }
        
        /// <summary>
        /// Stores the dialog's OSD layout under the ID of the OSD_Activate device in use, which is
        /// the alternate device when UseAlternateFunctions is set and the attached one otherwise.
        /// </summary>
        private void SaveDeviceConfig(TORLATIX.MiraRio.UI.dlgDeviceConfig f)
        {
            int deviceID;
            if (!this.UseAlternateFunctions)
            {
                deviceID = (int)m_AllFunctionArr[(int)Functions.OSD_Activate].AttachedDevice.m_DeviceInfo.DeviceID;
            }
            else
            {
                deviceID = (int)m_AllFunctionArr[(int)Functions.OSD_Activate].AlternateDevice.m_DeviceInfo.DeviceID;
            }

            Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.OSDObjectsDevice, f.OSDObjects, m_ActiveConfigSetName, deviceID);
        }
                
        /// <summary>
        /// Serialises the objects as "id;active;x;y;|" items, such as "3;1;-10;5;|". The trailing
        /// ';' and '|' leave an empty field and an empty item, which ReadObjectsConfigCommon
        /// ignores. Nothing is written for NoDevice.
        /// </summary>
        internal void SaveDeviceConfig(ObjectTableEntry[] OSDObjects, Devices deviceID)
        {
            string saveStr = "";
            int intDevice = (int)deviceID;

            if (deviceID != Devices.NoDevice)
            {
                for (int i = 0; i < OSDObjects.Length; i++)
                {
                    saveStr = saveStr + ((int)OSDObjects[i].ObjectID).ToString() + ";" + (OSDObjects[i].InitIsActive ? "1" : "0")
                                        + ";" + OSDObjects[i].InitXPos.ToString() + ";" + OSDObjects[i].InitYPos.ToString() + ";|";
                }
                Settings.SetValvaRiaCOMMSettingCS(Settings.ConfigSetSettings.OSDObjectsDevice, saveStr, m_ActiveConfigSetName, intDevice);
            }
        }

        #endregion

        #region OSD content build-up, independent from implementation
        /// <summary>
        /// Shows a message that points to VideoPostProcess and returns EOSD_INVALID_PARAM without
        /// using data.
        /// </summary>
        public static ReturnCodes PostProcessVideo(PostOSDData data)
        {
            MessageBox.Show("PostProcessVideo is obsolete. Use class VideoPostProcess instead.");
            return ReturnCodes.EOSD_INVALID_PARAM;
        }
        #endregion
    }
}
