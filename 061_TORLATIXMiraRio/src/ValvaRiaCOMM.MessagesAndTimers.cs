/*
 * Defines the request and reply messages for a command channel, along with the per-instance logic
 * that picks the active distance counter, redraws live text on the on-screen display, and runs the
 * periodic background loop. Each message carries its command twice, once as text and once as the
 * OSDCommands enum, plus a uniqueID. The background handler turns its own timer off while it runs.
 * During a pass it calls every device's background task, looks up the devices for distances,
 * objects and text about once per second, and catches a cleared screen. It then works out travel
 * speeds, redraws manual and free-text objects, passes changed distances to the objects device,
 * and feeds distances to the recorder. The wrapper methods at the end expose the same functions
 * through plain int and window-handle parameters.
 */
using System;
using System.Timers;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO.Ports;

using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;

using TORLATIX.Tech;
using TORLATIX.Core;
using TORLATIX.Tech.Control;
using static TORLATIX.Core.clsLogging;

using TORLATIX.PhotoAssistant.Core;
namespace TORLATIX.MiraRio
{
  public partial class ValvaRiaCOMM : System.MarshalByRefObject, IControl
  {
    /// <summary>
    /// Static, so every instance shares one registry of IDevice factories keyed by string.
    /// </summary>
    static readonly Dictionary<string, Func<IDevice>> s_externalDeviceFactories = new Dictionary<string, Func<IDevice>>();

    /// <summary>
    /// Request to read one value. The command text and enum start preset to GetValue, so a sender
    /// fills only the value type and uniqueID.
    /// </summary>
    public class GetValueToServer
    {
      public string command = "GetValue";
      public string valueType;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.GetValue;
      public global::ValvaRia.VideoInterfaces.Values valueTypeInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply to GetValue. When isValid is false, the value field is not a usable reading.
    /// </summary>
    public class GetValueToClient
    {
      public string command = "GetValue";
      public string valueType;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.GetValue;
      public global::ValvaRia.VideoInterfaces.Values valueTypeInt;
      public double value;
      public bool isValid;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply to CheckValue. It reports the outcome as text and as a ReturnCodes enum.
    /// </summary>
    public class CheckValueToClient
    {
      public string command = "CheckValue";
      public string valueType;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.CheckValue;
      public global::ValvaRia.VideoInterfaces.Values valueTypeInt;
      public string returnCode;
      public global::ValvaRia.VideoInterfaces.ReturnCodes returnCodeInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Request to write newValue into the value named by valueType and valueTypeInt.
    /// </summary>
    public class SetValueToServer
    {
      public string command = "SetValue";
      public string valueType;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.SetValue;
      public global::ValvaRia.VideoInterfaces.Values valueTypeInt;
      public double newValue;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply to SetValue, with the return code in both text and enum form.
    /// </summary>
    public class SetValueToClient
    {
      public string command = "SetValue";
      public string valueType;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.SetValue;
      public global::ValvaRia.VideoInterfaces.Values valueTypeInt;
      public string returnCode;
      public global::ValvaRia.VideoInterfaces.ReturnCodes returnCodeInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply giving the measuring unit of a value, as text and as a MeasuringUnits enum.
    /// </summary>
    public class GetValueUnitToClient
    {
      public string command = "GetValueUnit";
      public string valueType;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.GetValueUnit;
      public global::ValvaRia.VideoInterfaces.Values valueTypeInt;
      public string valueUnit;
      public global::ValvaRia.VideoInterfaces.MeasuringUnits valueUnitInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Request whose fields i1, i2, i3 and s line up with the int, int, int, string arguments that
    /// ExecuteFunction takes elsewhere in this class.
    /// </summary>
    public class ExecuteFunctionToServer
    {
      public string command = "ExecuteFunction";
      public string function;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.ExecuteFunction;
      public global::ValvaRia.VideoInterfaces.Functions functionInt;
      public Int32 i1;
      public Int32 i2;
      public Int32 i3;
      public string s;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Request asking whether a function is available. It has no arguments apart from the function
    /// itself.
    /// </summary>
    public class CheckFunctionToServer
    {
      public string command = "CheckFunction";
      public string function;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.CheckFunction;
      public global::ValvaRia.VideoInterfaces.Functions functionInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Request with a single int argument, like the QueryFeature(function, int) call made in the
    /// background loop.
    /// </summary>
    public class QueryFeatureToServer
    {
      public string command = "QueryFeature";
      public string function;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.QueryFeature;
      public global::ValvaRia.VideoInterfaces.Functions functionInt;
      public Int32 i1;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply to QueryFeature. It repeats the argument i1 and returns the integer result in ret.
    /// </summary>
    public class QueryFeatureToClient
    {
      public string command = "QueryFeature";
      public string function;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.QueryFeature;
      public global::ValvaRia.VideoInterfaces.Functions functionInt;
      public Int32 i1;
      public Int32 ret;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply to ExecuteFunction, with the return code in text and enum form.
    /// </summary>
    public class ExecuteFunctionToClient
    {
      public string command = "ExecuteFunction";
      public string function;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.ExecuteFunction;
      public global::ValvaRia.VideoInterfaces.Functions functionInt;
      public string returnCode;
      public global::ValvaRia.VideoInterfaces.ReturnCodes returnCodeInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Request for the capabilities of one OSD object.
    /// </summary>
    public class CheckObjectToServer
    {
      public string command = "CheckObject";
      public string OSDObject;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.CheckObject;
      public global::ValvaRia.VideoInterfaces.OSDObjects OSDObjectInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Capability flags for one OSD object. The same flag names (CanOnOff and others) are read from
    /// CheckObject results when the distance markers are switched.
    /// </summary>
    public class CheckObjectToClient
    {
      public string command = "CheckObject";
      public string OSDObject;
      public ValvaRiaCOMM.OSDCommands commandInt = ValvaRiaCOMM.OSDCommands.CheckObject;
      public global::ValvaRia.VideoInterfaces.OSDObjects OSDObjectInt;
      public bool Supported;
      public bool CanToggle;
      public bool CanOnOff;
      public bool CanPosition;
      public bool CanFormat;
      public bool CanToggleContent;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Generic command without a payload. Unlike the typed messages above, command and commandInt
    /// are not preset, so the sender must set both.
    /// </summary>
    public class CommandToServer
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Generic reply that carries only a return code. The command fields are left for the sender to
    /// fill.
    /// </summary>
    public class ReturnCodeToClient
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public string returnCode;
      public global::ValvaRia.VideoInterfaces.ReturnCodes returnCodeInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Generic reply carrying one bool. The command fields must be set by the sender.
    /// </summary>
    public class BoolToClient
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public bool value;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Generic reply carrying one Int32.
    /// </summary>
    public class IntToClient
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public Int32 value;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Generic reply carrying one string.
    /// </summary>
    public class StringToClient
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public string value;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Generic reply carrying a list of strings. The list is null until assigned.
    /// </summary>
    public class StringListToClient
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public List<string> value;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply that names the incoming command (commandIn and commandInInt) which could not be
    /// handled.
    /// </summary>
    public class ReturnNotSupportedCommand
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public string commandIn;
      public ValvaRiaCOMM.OSDCommands commandInInt;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply listing the known device types as table entries.
    /// </summary>
    public class DeviceListToClient
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public List<XchgDeviceTableEntry> deviceList;
      public UInt32 uniqueID;
    }
    // currently configured devices
    public class ConfiguredDeviceList
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public List<XchgConfiguredDevice> configuredDeviceList;
      public UInt32 uniqueID;
    }
    // status for currently initialised devices
    public class InitialisedDeviceStatusList
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public List<XchgInitialisedDeviceStatus> deviceStatusList;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Configuration entries for one device, identified both by name and by the Devices enum.
    /// </summary>
    public class DeviceConfiguration
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public string DeviceID;
      public ValvaRiaCOMM.Devices DeviceIDint;
      public List<XchgDeviceConfiguration> configuration;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Configuration entries that are not tied to a device ID.
    /// </summary>
    public class CommonConfiguration
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public List<XchgDeviceConfiguration> configuration;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Object table for one device, identified both by name and by the Devices enum.
    /// </summary>
    public class DeviceObjectConfiguration
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public string DeviceID;
      public ValvaRiaCOMM.Devices DeviceIDint;
      public List<global::ValvaRia.VideoInterfaces.ObjectTableEntry> objects;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply listing the function assignments.
    /// </summary>
    public class FunctionAssignments
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public List<XchgFunctionAssignment> functions;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// Reply listing the value assignments.
    /// </summary>
    public class ValueAssignments
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public List<XchgValueAssignment> values;
      public UInt32 uniqueID;
    }
    /// <summary>
    /// One measurement result: validity flag, radius, spot count, scan state and scan time.
    /// </summary>
    public class PLSingleMeasurement
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public bool measurementValid;
      public double radius;
      public int NumSpots;
      public ValvaRiaCOMM.PLScanState ScanState;
      public double ScanTime;
      public UInt32 uniqueID;
    }

    /// <summary>
    /// Error report carrying a PLError code.
    /// </summary>
    public class PLClError
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public ValvaRiaCOMM.PLError error;
      public UInt32 uniqueID;
    }

    /// <summary>
    /// Four integer settings sent together in one message.
    /// </summary>
    public class PLConfigurationValues
    {
      public string command;
      public ValvaRiaCOMM.OSDCommands commandInt;
      public int contrast;
      public int threshold;
      public int filter;
      public int minSpotSize;
      public UInt32 uniqueID;
    }

    /// <summary>
    /// Device table row. The constructor fills DeviceID from the enum's ToString, so the text and
    /// enum forms always agree.
    /// </summary>
    public class XchgDeviceTableEntry
    {
      public string DeviceID;
      public ValvaRiaCOMM.Devices DeviceIDint;
      public string InternalName;
      public string DeviceName;
      public string Manufacturer;
      public bool IsSerialDevice;

      public XchgDeviceTableEntry(ValvaRiaCOMM.Devices DeviceID, string InternalName, string DeviceName, string Manufacturer, bool IsSerialDevice)
      {
        this.DeviceID = DeviceID.ToString();
        this.DeviceIDint = DeviceID;
        this.InternalName = InternalName;
        this.DeviceName = DeviceName;
        this.Manufacturer = Manufacturer;
        this.IsSerialDevice = IsSerialDevice;
      }
    }

    /// <summary>
    /// Pairs a configured device with its COM port number. The constructor keeps the text and enum
    /// IDs in step.
    /// </summary>
    public class XchgConfiguredDevice
    {
      public string DeviceID;
      public ValvaRiaCOMM.Devices DeviceIDint;
      public int ComPort;
      public XchgConfiguredDevice(ValvaRiaCOMM.Devices DeviceID, int ComPort)
      {
        this.DeviceID = DeviceID.ToString();
        this.DeviceIDint = DeviceID;
        this.ComPort = ComPort;
      }
    }

    /// <summary>
    /// Captured once when the type is initialised. Environment.TickCount is a signed millisecond
    /// count since system start that wraps after about 24.9 days.
    /// </summary>
    static int m_StartTicks = Environment.TickCount;

    /// <summary>
    /// Static reference shared across instances. It is null until something assigns it.
    /// </summary>
    internal static ValvaRiaCOMM LastInstance = null;

    /// <summary>
    /// Chooses the active distance counter from the inspection object, then its matching OSD
    /// object. It copies both to every device, optionally shows only the matching marker, tells the
    /// hardware counter, and raises events.
    /// </summary>
    private void SetInspectionObject()
    {
      // Section and Manhole use the main counter unless m_XchgMainLatDistance swaps them to the
      // satellite counter. Lateral starts from the opposite choice, and
      // m_DontChangeDistCounterForLaterals makes it follow the Section rule instead. For example,
      // Lateral with the swap flag off and the lateral flag off gives DistanceSatMarker. Any other
      // inspection object leaves m_CurrentDistance unchanged.
      switch (m_InspectionObject)
      {
        case ValvaRiaCOMM.InspectionObjects.Section:
          if (m_XchgMainLatDistance)
          {
            this.m_CurrentDistance = Values.DistanceSatMarker;
          }
          else
          {
            this.m_CurrentDistance = Values.DistanceMainMarker;
          }
          break;
        case ValvaRiaCOMM.InspectionObjects.Lateral:
          if (m_XchgMainLatDistance)
          {
            if (m_DontChangeDistCounterForLaterals)
            {
              this.m_CurrentDistance = Values.DistanceSatMarker;
            }
            else
            {
              this.m_CurrentDistance = Values.DistanceMainMarker;
            }
          }
          else
          {
            if (m_DontChangeDistCounterForLaterals)
            {
              this.m_CurrentDistance = Values.DistanceMainMarker;
            }
            else
            {
              this.m_CurrentDistance = Values.DistanceSatMarker;
            }
          }
          break;
        case ValvaRiaCOMM.InspectionObjects.Manhole:
          if (m_XchgMainLatDistance)
          {
            this.m_CurrentDistance = Values.DistanceSatMarker;
          }
          else
          {
            this.m_CurrentDistance = Values.DistanceMainMarker;
          }
          break;
      }
      // Every value other than DistanceSatMarker maps to the main marker object.
      if (this.m_CurrentDistance == Values.DistanceSatMarker)
      {
        this.m_CurrentDistanceObject = OSDObjects.DistanceSatelliteMarker;
      }
      else
      {
        this.m_CurrentDistanceObject = OSDObjects.DistanceMainMarker;
      }
      // Pushes the choice into each device instance, so devices read the same counter as this
      // class.
      foreach (DeviceBase dev in m_DeviceInstances)
      {
        dev.m_CurrentDistance = this.m_CurrentDistance;
        dev.m_CurrentDistanceObject = this.m_CurrentDistanceObject;
      }
      // Switching happens only when both markers support on/off. The unused marker is turned off
      // (i2 = 0) before the current one is turned on (i2 = 1).
      if (m_AutoSwitchOSDDistanceObject)
      {
        if (CheckObject(OSDObjects.DistanceMainMarker).CanOnOff &&
            CheckObject(OSDObjects.DistanceSatelliteMarker).CanOnOff)
        {
          if (this.m_CurrentDistance == Values.DistanceMainMarker)
          {
            this.ExecuteFunction(Functions.SetObjectState, (int)OSDObjects.DistanceSatelliteMarker, 0, 0, null);
            this.ExecuteFunction(Functions.SetObjectState, (int)OSDObjects.DistanceMainMarker, 1, 0, null);
          }
          else if (this.m_CurrentDistance == Values.DistanceSatMarker)
          {
            this.ExecuteFunction(Functions.SetObjectState, (int)OSDObjects.DistanceMainMarker, 0, 0, null);
            this.ExecuteFunction(Functions.SetObjectState, (int)OSDObjects.DistanceSatelliteMarker, 1, 0, null);
          }
        }
      }
      // Runs only when the device reports SetCounterObject as available. It passes the main or
      // satellite counter ID as i1.
      if (this.CheckFunction(Functions.SetCounterObject) == ReturnCodes.OK)
      {
        if (this.m_CurrentDistance == Values.DistanceMainMarker)
        {
          this.ExecuteFunction(Functions.SetCounterObject, (int)clsValvaRiaCOMM.CounterObject.Main, 0, 0, null);
        }
        else if (this.m_CurrentDistance == Values.DistanceSatMarker)
        {
          this.ExecuteFunction(Functions.SetCounterObject, (int)clsValvaRiaCOMM.CounterObject.Satellite, 0, 0, null);
        }
      }
      // Raises two events in this order: the chosen counter as an int, then the swap flag as 1 or
      // 0.
      if (this.SomethingHappened != null)
      {
        this.SomethingHappened(EventTypes.CurrentDistanceSet, (int)this.m_CurrentDistance);
        this.SomethingHappened(EventTypes.XchgMainLatDist, this.m_XchgMainLatDistance ? 1 : 0);
      }
    }

    /// <summary>
    /// Redraws each active manual OSD text object whose value changed or went stale. It throttles
    /// per entry with msTimer timestamps and clears any leftover characters when the new text is
    /// shorter.
    /// </summary>
    internal void UpdateManualOSDObjects(bool bScreenCleared)
    {
      int curr = msTimer;
      foreach (ManualObjectTableEntry entry in m_ManualObjects)
      {
        try
        {
          // An entry is looked at no sooner than 200 ms after its last draw unless the screen was
          // cleared. Because LastUpdate moves only on a redraw, an unchanged value is read on
          // every pass once those 200 ms have passed.
          if ((curr >= entry.LastUpdate + 200 || bScreenCleared) && entry.IsActive)
          {
            double currentValue;
            bool bValid;
            currentValue = GetValue(entry.ValueID, out bValid);

            // Redraws on a changed value, after 1500 ms, or after a clear. For example, with
            // LastUpdate 10000 and an unchanged value, the entry is read from 10200 on but redrawn
            // only at 11500 or later.
            if (currentValue != entry.LastValue || curr >= entry.LastUpdate + 1500 || bScreenCleared)
            {
              // Display-String zusammenbauen
              string dispString;
              // CurrentDate holds an OLE Automation date. CurrentTime and RecordingTime hold
              // seconds shown as a TimeSpan. Counter and FreeCounter show only the prefix and
              // postfix. JointCounter ignores currentValue and formats m_valJointCounter.
              switch (entry.ValueID)
              {
                case Values.CurrentDate:
                  dispString = string.Format(entry.DispFormat, DateTime.FromOADate(currentValue));
                  break;
                case Values.CurrentTime:
                  dispString = string.Format(entry.DispFormat, TimeSpan.FromSeconds(currentValue));
                  break;
                case Values.RecordingTime:
                  dispString = string.Format(entry.DispFormat, TimeSpan.FromSeconds(currentValue));
                  break;
                case Values.Counter:
                  dispString = entry.Prefix + entry.Postfix;
                  break;
                case Values.FreeCounter:
                  dispString = entry.Prefix + entry.Postfix;
                  break;
                case Values.JointCounter:
                  dispString = "J" + ((int)m_valJointCounter).ToString();
                  // A fractional part above 0.2 shows a range to the next joint. For example, 12.3
                  // gives "J12~J13", while 12.1 gives "J12" plus four spaces.
                  if (m_valJointCounter - Math.Truncate(m_valJointCounter) > 0.2)
                  {
                    dispString += "~J" + ((int)(m_valJointCounter + 1)).ToString();
                  }
                  else
                  {
                    // because the display may not be cleared if the values are not valid
                    dispString += "    ";
                  }
                  break;
                default:
                  dispString = string.Format(entry.DispFormat, currentValue);
                  break;
              }

              // Wenn der Ausgabestring kürzer sein sollte als der bisherige, bisherigen "Rest" löschen (durch Leerzeichen)
              if (UseOtherDeviceForManualObjects)
              {
                // When another device draws the manual objects, the routing is the reverse of the
                // current mode: alternate mode uses the standard functions and vice versa. The
                // colour argument here is 0.
                if (UseAlternateFunctions)
                {
                  // If the new text is shorter than the last one, Write gets the leftover width as
                  // i3, starting just after the new text. For example, with DispLength 8 and a new
                  // length 5, it writes 3 at x + 5.
                  if (dispString.Length < entry.DispLength)
                  {
                    ExecuteFunctionStd(Functions.Write, entry.XPosDsp + dispString.Length, entry.YPosDsp, entry.DispLength - dispString.Length, null);
                  }
                  ExecuteFunctionStd(Functions.WriteFColBCol, entry.XPosDsp, entry.YPosDsp, 0, dispString);
                }
                else
                {
                  if (dispString.Length < entry.DispLength)
                  {
                    ExecuteFunctionAlt(Functions.Write, entry.XPosDsp + dispString.Length, entry.YPosDsp, entry.DispLength - dispString.Length, null);
                  }
                  ExecuteFunctionAlt(Functions.WriteFColBCol, entry.XPosDsp, entry.YPosDsp, 0, dispString);
                }
              }
              else
              {
                if (dispString.Length < entry.DispLength)
                {
                  ExecuteFunction(Functions.Write, entry.XPosDsp + dispString.Length, entry.YPosDsp, entry.DispLength - dispString.Length, null);
                }
                // The colours are packed into one int with the foreground in the high byte. For
                // example, foreground 15 and background 0 give 15 << 8 | 0 = 3840.
                ExecuteFunction(Functions.WriteFColBCol, entry.XPosDsp, entry.YPosDsp, m_ManualObjectForeColor << 8 | m_ManualObjectBackColor, dispString);
              }
              // Stores the drawn width, so the next shorter string knows how much to blank.
              entry.DispLength = dispString.Length;
              entry.LastUpdate = curr;
              entry.LastValue = currentValue;
            }
          }
        }
        catch (Exception ex)
        {
          // A failure is logged per entry, and the loop goes on with the next entry.
          clsLogging.WriteException(clsCore.enmClassTypes.MiraRio, CLASS_NAME, "UpdateManualOSDObjects", "Updating manual object " + entry.ValueID.ToString(), ex);
        }
      }
    }

    /// <summary>
    /// Raises SomethingHappened only when a handler is attached; otherwise the event is dropped.
    /// </summary>
    internal void ExecuteEvent(ValvaRiaCOMM.EventTypes evt, int value)
    {
      if (SomethingHappened != null)
      {
        SomethingHappened(evt, value);
      }
    }

    /// <summary>
    /// Messages are forwarded to DisplayMessage only when VXDisplay is true. Other messages are
    /// ignored, as are messages sent while no handler is attached.
    /// </summary>
    internal void SendDisplayMessageToApp(object sender, enmMsgTypes msgType, string text, bool VXDisplay)
    {
      if (VXDisplay)
      {
        if (DisplayMessage != null)
        {
          DisplayMessage(sender, msgType, text, VXDisplay);
        }
      }
    }

    /// <summary>
    /// A free-text item with a position and text. Colour starts at 15; the other numeric fields
    /// start at 0 and visible starts as false.
    /// </summary>
    class PTFreeTextObject
    {
      public string text = null;
      public int xPos;
      public int yPos;
      public int color;
      public int displayTime;
      public int showTime;
      public bool visible;
      public int lastUpdateTime = 0;
      public PTFreeTextObject(int x, int y, string s)
      {
        xPos = x;
        yPos = y;
        text = s;
        color = 15;
      }
    }
    #region Time functions
    /// <summary>
    /// Lets a Forms timer drive the same loop. Elapsed does not read its sender or event arguments,
    /// so nulls are enough.
    /// </summary>
    private void m_BackgroundTimer_Tick(object sender, EventArgs e)
    {
      m_BackgroundTimer_Elapsed(null, null);
    }

    /// <summary>
    /// pos records the last step reached, so an exception log shows where the pass failed.
    /// </summary>
    private void m_BackgroundTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      int pos = 0;
      int currTick = msTimer;

      // A second entry only logs an error and still runs. Disabling the timer here and re-enabling
      // it at the end keeps passes from stacking up; because the catch below handles exceptions,
      // the re-enable is still reached.
      lock (m_BackgroundLocker)
      {
        if (m_AlreadyInBackgroundTimer != 0)
        {
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERROR, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "m_BackgroundTimer_Elapsed", "Already in " + m_AlreadyInBackgroundTimer.ToString());
        }
        m_AlreadyInBackgroundTimer++;
        m_BackgroundTimer.Enabled = false;
      }
      try
      {
        pos = 1;
        // call-back of devices
        foreach (DeviceBase devb in m_DeviceInstances)
        {
          devb.BackgroundTask(currTick);
        }
        pos = 2;

        // retrieve device every second or so
        if (unchecked(currTick - m_LastDeviceCheckTime) > 0)
        {
          m_LastDeviceCheckTime = currTick + 1000;

          m_DeviceOfDistMain = GetDeviceOfValue(Values.DistanceMainMarker);
          m_DeviceOfDistSat = GetDeviceOfValue(Values.DistanceSatMarker);

          // The objects and text devices come from the function table, taken from the alternate or
          // the attached slot to match the current mode.
          if (UseAlternateFunctions)
          {
            m_DeviceOfObjects = m_AllFunctionArr[(int)Functions.QueryOSDObject].AlternateDevice;
            m_DeviceOfOSDText = m_AllFunctionArr[(int)Functions.WriteFColBCol].AlternateDevice;
          }
          else
          {
            m_DeviceOfObjects = m_AllFunctionArr[(int)Functions.QueryOSDObject].AttachedDevice;
            m_DeviceOfOSDText = m_AllFunctionArr[(int)Functions.WriteFColBCol].AttachedDevice;
          }

          // dont use extra dist
          if (m_DeviceOfDistMain.CheckValue(Values.DistanceMainMarker) != ReturnCodes.OK || m_DeviceOfObjects.CheckValue(Values.DistanceMainMarker) != ReturnCodes.OK || m_DeviceOfObjects == m_DeviceOfDistMain)
          {
            m_DeviceOfDistMain = null;
          }
          // dont use extra dist
          if (m_DeviceOfDistSat.CheckValue(Values.DistanceSatMarker) != ReturnCodes.OK || m_DeviceOfObjects.CheckValue(Values.DistanceSatMarker) != ReturnCodes.OK || m_DeviceOfObjects == m_DeviceOfDistSat)
          {
            m_DeviceOfDistSat = null;
          }

          // Manual objects are refreshed only when the feature query returns nonzero.
          m_bFTManualObjects = (QueryFeature(Functions.ManualTextObject, 0) != 0);
          ReportDevicesActiveChange();
        }
        pos = 3;

        // check the screen was cleared
        bool bScreenCleared = false;
        // The flag is read and then reset, so one clear causes exactly one redraw pass.
        if (m_DeviceOfObjects.m_ScreenCleared)
        {
          if (m_bLogFunctionExecute) { clsLogging.WriteForcedMsg(enmMsgTypes.Event, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "m_BackgroundTimer_Elapsed", "CLS detected"); }
          bScreenCleared = true;
          m_DeviceOfObjects.m_ScreenCleared = false;
        }
        pos = 4;

        // distance manager nach tacho
        if (unchecked(currTick - m_LastSpeedCalculateTime) > 1000)
        {
          bool bValid;
          double currValue = GetValue(Values.DistanceMainMarker, out bValid);
          // distance differenz to much too last values, invalidate values
          if (Math.Abs(currValue - m_DistMainStart) > 1.5)
          {
            m_DistMainStart = currValue;
            for (int i = 0; i < m_DistMainSpeedA.Length; i++) { m_DistMainSpeedA[i] = 0; }
          }
          // Converts the distance change per millisecond to per minute. For example, 0.5 over 1200
          // ms gives 0.5 / 1200 * 1000 * 60 = 25.
          double speed = (currValue - m_DistMainStart) / (currTick - m_LastSpeedCalculateTime) * 1000 * 60; // [m/min]
          m_DistMainStart = currValue;

          currValue = GetValue(Values.DistanceSatMarker, out bValid);
          double speedsat = (currValue - m_DistSatStart) / (currTick - m_LastSpeedCalculateTime) * 1000 * 60; // [m/min]
          m_DistSatStart = currValue;

          // A ring buffer of recent main speeds. The average always divides by the full length, so
          // zeroed slots pull it down. For example, four slots holding 20, 0, 0, 0 average to 5.
          m_DistMainSpeedA[m_DistMainSpeedAIndex++] = speed;
          if (m_DistMainSpeedAIndex >= m_DistMainSpeedA.Length)
          {
            m_DistMainSpeedAIndex = 0;
          }
          m_DistMainSpeedASum = 0;
          for (int i = 0; i < m_DistMainSpeedA.Length; i++)
          {
            m_DistMainSpeedASum += m_DistMainSpeedA[i];
          }
          m_DistMainSpeedCurr = m_DistMainSpeedASum / (m_DistMainSpeedA.Length);
          m_DistMainSpeedLast = speed;

          // moving average
          m_DistSatSpeedCurr = clsMath.Clamp((m_DistSatSpeedLast + speedsat) / 2, -999, 999);
          // The satellite speed uses no jump reset. It is the mean of the current and previous
          // samples, clamped to plus or minus 999.
          m_DistSatSpeedLast = speedsat;
          m_LastSpeedCalculateTime = currTick;
        }

        pos = 5;
        if (m_bFTManualObjects) { UpdateManualOSDObjects(bScreenCleared); }

        pos = 6;
        // Handle freetext objects
        if (bScreenCleared)
        {
          // Iterates backwards so that RemoveAt does not shift entries that are still to be
          // visited. Items flagged removeAfterCLS are dropped after a clear; the rest are redrawn
          // with the manual object colours.
          for (int i = m_FreeTextObjects.Count - 1; i >= 0; i--)
          {
            if (m_FreeTextObjects.ElementAt(i).removeAfterCLS)
            {
              m_FreeTextObjects.RemoveAt(i);
            }
            else
            {
              ExecuteFunction(Functions.WriteFColBCol, m_FreeTextObjects.ElementAt(i).XPos, m_FreeTextObjects.ElementAt(i).YPos, m_ManualObjectForeColor << 8 | m_ManualObjectBackColor, m_FreeTextObjects.ElementAt(i).text);
            }
          }
        }
        pos = 7;
        if (m_ptFreetextObjects.Count > 0) { UpdateFrtObjects(bScreenCleared); }

        pos = 8;
        //set distance
        if (m_DeviceOfDistMain != null)
        {
          bool bValid;
          double distValue = GetValue(Values.DistanceMainMarker, out bValid);
          if (distValue != m_LastDistMain)
          {
            m_LastDistMain = distValue;
            m_DeviceOfObjects.SetValue(Values.DistanceMainMarker, distValue);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugMsg, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "m_BackgroundTimer_Elapsed", "SetDistance main: " + distValue.ToString());
          }
        }
        pos = 9;
        if (m_DeviceOfDistSat != null)
        {
          bool bValid;
          double distValue = GetValue(Values.DistanceSatMarker, out bValid);
          if (distValue != m_LastDistSat)
          {
            m_LastDistSat = distValue;
            m_DeviceOfObjects.SetValue(Values.DistanceSatMarker, distValue);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugMsg, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "m_BackgroundTimer_Elapsed", "SetDistance sat: " + distValue.ToString());
          }
        }
        pos = BackgroundTimerIntervalMin;
        // get distance for video recorder
        if (this.vcr != null && currTick > this.m_LastDistanceToVCRTime)
        {
          this.m_LastDistanceToVCRTime = currTick + this.m_BackgroundTimerIntervalMainDistanceReadingDelay;
          double dblMainDist;
          bool distValueValid;
          dblMainDist = GetValue(Values.CurrentDistance, out distValueValid);
          if (distValueValid)
          {
            this.vcr.OSDDistance = dblMainDist;
            double wcLat, wcMain;
            bool lvalid, mvalid;
            wcLat = GetValue(Values.WCLatDist, out lvalid);
            wcMain = GetValue(Values.WCMainDist, out mvalid);
            // When either ValvaRia distance is invalid, the index file still gets an entry, with
            // both values set to INVALIDATE_VALUE, so the time slot stays filled.
            if (lvalid && mvalid)
            {
              this.vcr.WriteToIndexFile(wcLat, wcMain);
            }
            else
            {
              this.vcr.WriteToIndexFile((double)INVALIDATE_VALUE, (double)INVALIDATE_VALUE);
            }
          }
        }
        pos = 11;

      }
      catch (Exception ex)
      {
        // Exceptions from any step are logged with pos and do not stop the timer.
        clsLogging.WriteException(clsCore.enmClassTypes.MiraRio, CLASS_NAME, "m_BackgroundTimer_Elapsed", "pos=" + pos.ToString(), ex);
      }

      // show alive
      if (m_bLogAliveMessages && (currTick - m_SystemTimerAliveLastLog) > 1980)
      {
        clsLogging.WriteForcedMsg(enmMsgTypes.Event, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "m_BackgroundTimer_Elapsed", String.Format("System timer alive {0}, {1}", m_SystemTimerAliveCnt, (currTick - m_SystemTimerAliveLastLog)));
        m_SystemTimerAliveCnt++;
        m_SystemTimerAliveLastLog = currTick;
      }

      // Undoes the guard taken at entry and restarts the timer for the next pass.
      lock (m_BackgroundLocker)
      {
        m_AlreadyInBackgroundTimer--;
        m_BackgroundTimer.Enabled = true;
      }
    }

    /// <summary>
    /// Logs a running counter and the milliseconds since the previous tick, so the timing of the
    /// Forms timer shows in the log.
    /// </summary>
    private void m_FormsAliveTimer_Tick(object sender, EventArgs e)
    {
      int currTick = msTimer;
      clsLogging.WriteForcedMsg(enmMsgTypes.Event, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "m_FormsAliveTimer_Tick", String.Format("Forms timer alive {0}, {1}", m_FormsTimerAliveCnt, (currTick - m_FormsTimerAliveLastLog)));
      m_FormsTimerAliveCnt++;
      m_FormsTimerAliveLastLog = currTick;
    }
    #endregion //Time functions



    #region CPP - interface
    public void CppIfStopwatchStart()
    {
    }
    public void CppIfStopwatchGetTime()
    {
    }

    /// <summary>
    /// Returns the input, a fixed value (4 or ReturnCodes.Unknown) or the sum of the two inputs.
    /// </summary>
    public bool CppIfTestBool(bool bb)
    {
      return bb;
    }

    public int CppIfTestInt32()
    {
      return 4;
    }

    public int CppIfTestAddInt32(int i1, int i2)
    {
      return i1 + i2;
    }

    public ReturnCodes CppIfTestRetcode()
    {
      return ReturnCodes.Unknown;
    }

    /// <summary>
    /// Casts i0 to Functions without a range check, logs the call, then passes all arguments
    /// through to ExecuteFunction.
    /// </summary>
    public ReturnCodes CppIfExecuteFunctionX(int i0, int i1, int i2, int i3, string s)
    {
      clsLogging.WriteForcedMsg(enmMsgTypes.Event, clsCore.enmClassTypes.MiraRio, CLASS_NAME, "ExecuteFunction", String.Format("function: {0}, i1: {1}, i2: {2}, i3: {3}, string: '{4}'", (Functions)i0, i1, i2, i3, s));
      return this.ExecuteFunction((Functions)i0, i1, i2, i3, s);
    }

    /// <summary>
    /// Wraps a raw window handle given as an int so it can serve as the owner of the dialog. The
    /// other dialog wrappers below do the same.
    /// </summary>
    public DialogResult CppIfDeviceSelectionDlgHwnd(int hwnd)
    {
      return DeviceSelectionDlg(new clsIWin32Window(new IntPtr(hwnd)));
    }

    public DialogResult CppIfSettingsDlgHwnd(int hwnd)
    {
      return SettingsDlg(new clsIWin32Window(new IntPtr(hwnd)));
    }

    public DialogResult CppIfSwitchObjectsDlgHwnd(int hwnd)
    {
      return SwitchObjectsDlg(new clsIWin32Window(new IntPtr(hwnd)));
    }

    public DialogResult CppIfSetDistanceDlgHwnd(int hwnd, Values defaultDistance)
    {
      return SetDistanceDlg(new clsIWin32Window(new IntPtr(hwnd)), defaultDistance);
    }
    #endregion //CPP - interface
  }
}
