using System;
using System.Linq;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
  /// <summary>
  /// A device that can be used for testing ValvaRia during development etc.
  /// </summary>
  class Device_Dummy : DeviceBase
  {
    //
    // Fake values
    //
    double m_valDistanceMain = 0.0;
    double m_valDistanceSat = 0.0;
    double m_valDistanceTotalMain = 0.0;

    //
    // init and shutdown
    //
    internal override ReturnCodes PreInit_Instance()
    {
      // null does not need to do anything here, since it has no comm port
      return ReturnCodes.OK;  // success!
    }

    //
    // init and shutdown
    //
    internal override ReturnCodes Init_Instance()
    {
      // this line sets the flag to others know that the device is ready
      m_ConnectionFlag = true;
      return ReturnCodes.OK; 
    }

    /// <summary>
    /// shuts down the instance
    /// </summary>
    internal override void Shutdown_Instance()
    {
    }

    //
    // Function
    //

    /// <summary>
    /// checks a function, does it exist, is it writeable, etc
    /// </summary>
    internal override ReturnCodes CheckFunction_Instance(Functions functionID)
    {
      // all known function are immediatly accepted
      return ReturnCodes.OK;
    }

    /// <summary>
    /// executes a function
    /// </summary>
    internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
    {
      ReturnCodes retVal = ReturnCodes.OK;

      switch (functionID)
      {
        case Functions.cc_CfgWC_DistanceUnits:
          // i1 is cast straight to the distance unit enum; the unit is only changed through this
          // function, and every other function ID returns OK without doing anything.
          retVal = SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
          break;
      }
      return retVal;
    }


    //
    // Values
    //
    /// <summary>
    /// checks a value
    /// </summary>
    internal override ReturnCodes CheckValue_Instance(Values valueID)
    {
      // all known values are immediatly accepted
      return ReturnCodes.OK;
    }

    /// <summary>
    /// check setting a value
    /// </summary>
    internal override ReturnCodes CheckValueSet_Instance(Values valueID)
    {
      switch (valueID)
      {
        case Values.cc_Value_DistanceMain:
        // Only main and side distances pass this check, even though SetValue_Instance also stores
        // the total distance when asked directly.
        case Values.cc_Value_DistanceSide:
          return ReturnCodes.OK;
        default:
          return ReturnCodes.wCmd_Err_Unknown;
      }
    }

    /// <summary>
    /// gets a single value from the device
    /// </summary>
    /// <param name="IsValid">true, wenn ein gültiger Wert zurückgegeben wird</param>
    internal override double GetValue_Instance(Values valueID, out bool IsValid)
    {
      double value;

      IsValid = true;

      switch (valueID)
      {
        case Values.cc_Value_DistanceMain:
          value = m_valDistanceMain;
          // Stored distances are held in device units and converted to the application unit on
          // every read, so changing the unit later does not alter what is stored.
          AdjustDistanceToAppUnit(ref value);
          break;
        case Values.cc_Value_DistanceSide:
          value = m_valDistanceSat;
          AdjustDistanceToAppUnit(ref value);
          break;
        case Values.cc_Value_DistanceTotalMain:
          value = m_valDistanceTotalMain;
          AdjustDistanceToAppUnit(ref value);
          break;
        // Unknown values still report IsValid as true and return 0.0, so callers cannot tell them
        // apart from a real zero distance.
        default:
          value = 0.0;
          break;
      }
      return value;
    }

    /// <summary>
    /// gets single valu's unit
    /// </summary>
    internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
    {
      // Every value reports meters, whatever the chosen application distance unit is.
      return MeasuringUnits.Meters;
    }

    /// <summary>
    /// sets a value
    /// </summary>
    internal override ReturnCodes SetValue_Instance(Values valueID, double value)
    {
      switch (valueID)
      {
        case Values.cc_Value_DistanceMain:
          // Values arrive in the application's chosen unit and are converted back before storing,
          // so a read through GetValue_Instance returns the same number in the current unit.
          AdjustDistanceFromAppUnit(ref value);
          m_valDistanceMain = value;
          break;

        case Values.cc_Value_DistanceSide:
          AdjustDistanceFromAppUnit(ref value);
          m_valDistanceSat = value;
          break;

        // Unknown value IDs fall through without storing anything and still return OK.
        case Values.cc_Value_DistanceTotalMain:
          AdjustDistanceFromAppUnit(ref value);
          m_valDistanceTotalMain = value;
          break;
      }

      return ReturnCodes.OK;
    }


    //
    // Object
    //

    /// <summary>
    /// checks an objects properties
    /// </summary>
    internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
    {
      ObjectTableEntry ret = new ObjectTableEntry(objectID);

      // supported objects
      ret.Supported = true;

      // Every object reports full support for toggling, positioning, switching and formatting, so
      // the software can use all on-screen object features without real hardware.
      ret.CanToggleContent = true;
      ret.CanToggle = true;
      ret.CanPosition = true;
      ret.CanOnOff = true;
      ret.CanFormat = true;


      return ret;
    }

    /// <summary>
    /// queries a function feature
    /// </summary>
    /// <param name="functionID">the function ID</param>
    internal override int QueryFeature_Instance(Functions functionID, int i1)
    {
      switch (functionID)
      {
        case Functions.cc_Device_Get_Version:
          // Version and build numbers are fixed, so anything comparing them always sees these two
          // numbers.
          return 40; // current version of the DLL
        case Functions.cc_Device_Get_Buildversion:
          return 25; // current version of the DLL
        case Functions.cc_Device_Get_RecordingState:
          return 1; // true - forwarding of recording states likely to work
        default:
          // Any feature not listed reports 0, which callers read as unsupported.
          return 0;
      }
    }

    /// <summary>
    /// the background task
    /// can be called on a regular basis e.g. for checking some handshake signals, to update internally stored values
    /// if this initalizes a device, it should reset to 0
    /// </summary>
    internal override void BackgroundTask_Instance(int TickCount)
    {
      // nothing to be done for null
    }



  } // class
} // nx
