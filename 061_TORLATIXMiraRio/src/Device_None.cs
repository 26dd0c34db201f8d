/*
 * Implements a device with no hardware behind it. Initialisation succeeds and marks the connection
 * as up, while every function, value and write is reported as not supported. Reads return
 * ValvaRiaCOMM.ERR_RETVALUE marked invalid, and the background task does nothing.
 */
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    internal class Device_None : DeviceBase
    {
        // METHODS **************************************************************
        //
        internal override ReturnCodes PreInit_Instance()
        {
            return ReturnCodes.WCI_NoError;
        }






        //        ********************
        // 
        internal override ReturnCodes Init_Instance() // COMPORT
        {
            // The connection is reported as up at once, since there is no port to open and nothing
            // to poll.
            m_ConnectionFlag = true;

            return ReturnCodes.WCI_NoError;
        }

        //        ********************
        // 
        internal override void Shutdown_Instance()
        {
        }





        //        ********************
        // 
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            return ReturnCodes.WCI_NotSupported;
        }





        //        ********************
        // 
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            return ReturnCodes.WCI_NotSupported;
        }

        //        ********************
        // 
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            // No values exist, so every read, whatever the ID, returns the error value flagged
            // invalid.
            IsValid = false;
            return ValvaRiaCOMM.ERR_RETVALUE;
        }

        //        ********************
        // 
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Meter is returned for every ID, even though no value is supported.
            return MeasuringUnits.WCIUnit_GeneralMeter;
        }

        //        ********************
        // 
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            return ReturnCodes.WCI_NotSupported;
        }



        //        ********************
        // 
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }



        //        ********************
        // 
        internal override string GetDeviceID()
        {
            // Returns the base class field m_DeviceID unchanged.
            return m_DeviceID;
        }










        //        ********************
        // 
        internal override void BackgroundTask_Instance(int TickCount)
        {
        }
    }
}
