/*
 * Drives a serially attached overlay device through a native DLL. Every text character and command
 * goes out as a single value with a control selector through WriteCar. A background poll reads
 * distance and inclination into cached fields, and the getters return those cached values.
 * m_locker serializes all DLL traffic between caller threads and the poll. The send helpers and
 * the poll share one error counter; after five errors a latch turns every later send and poll into
 * a no-op. PreInit_Instance must run before Init_Instance, because it sets the encoding, unit and
 * logging flags that later code reads.
 */
using System;
using System.Linq;
using System.Text;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using System.Threading;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.InteropServices;
using static TORLATIX.MiraRio.ValvaRiaCOMM;

namespace TORLATIX.MiraRio
{
    // The variable names and values are *copied* from the VISTA source files to ensure compatibility
    // Source: Devices_VISTA / VISTA_OSD_Control 
    internal class Device_HydroHV100 : DeviceBase
    {
        private const string CLASS_NAME = "Device_HydroHV100";
        private readonly Object m_locker = new Object();
        private HVComDllInterface m_HVComDllInterface = new HVComDllInterface();
        /// <summary>
        /// Width and height are reported only through QueryFeature_Instance. The offsets are added
        /// to caller coordinates in WriteTextXY, so a caller column of 1 becomes 0 leading spaces.
        /// </summary>
        private const int cScreenWidth = 37;
        private const int cScreenHeight = 18;
        private const int cScreenXOffset = -1; // 0
        private const int cScreenYOffset = -1; // 0

        //communication parameters
        private const int cTimeoutACK = 500;                     //Delay after sending data, throw error if no ACK received
        private const int cTimeoutResponse = 500;                //Delay after sending data, throw error if no response received   
        private const int cRetryCnt = 3;                         //Retry for cRetryCnt times if response not received.
        private const int cDistMainQueryTime = 250;   //ms time between query of distance
        private const int cFixDataQueryTime = 400;    //ms time between query of fix data xxxxx

        //control chars
        private const byte STX = 2;
        private const byte ETX = 3;
        private const byte EOT = 4;
        private const byte ACK = 6;
        private const byte NACK = 21;

        /// <summary>
        /// Convert indexes this table by character code (0–255) and sends the entry in place of the
        /// character. It must keep exactly 256 entries, because any code up to 255 is used as an
        /// index.
        /// </summary>
        private byte[] convertArray = new byte[256] //byte-array-filter/byte-conversion table
{
     (byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)13,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,
     (byte)32,(byte)33,(byte)34,(byte)32,(byte)36,(byte)37,(byte)38,(byte)39,(byte)40,(byte)41,(byte)42,(byte)43,(byte)44,(byte)45,(byte)46,(byte)47,(byte)48,(byte)49,(byte)50,(byte)51,(byte)52,(byte)53,(byte)54,(byte)55,(byte)56,(byte)57,(byte)58,(byte)59,(byte)60,(byte)61,(byte)62,(byte)63,
     (byte)32,(byte)65,(byte)66,(byte)67,(byte)68,(byte)69,(byte)70,(byte)71,(byte)72,(byte)73,(byte)74,(byte)75,(byte)76,(byte)77,(byte)78,(byte)79,(byte)80,(byte)81,(byte)82,(byte)83,(byte)84,(byte)85,(byte)86,(byte)87,(byte)88,(byte)89,(byte)90,(byte)32,(byte)32,(byte)32,(byte)94,(byte)95,
     (byte)32,(byte)97,(byte)98,(byte)99,(byte)100,(byte)101,(byte)102,(byte)103,(byte)104,(byte)105,(byte)106,(byte)107,(byte)108,(byte)109,(byte)110,(byte)111,(byte)112,(byte)113,(byte)114,(byte)115,(byte)116,(byte)117,(byte)118,(byte)119,(byte)120,(byte)121,(byte)122,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,
     (byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,
     (byte)32,(byte)32,(byte)32,(byte)163,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)178,(byte)32,(byte)32,(byte)181,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,
     (byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,
     (byte)224,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)231,(byte)232,(byte)233,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)249,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32,(byte)32
};

        /// <summary>
        /// Last polled distance in the device unit (meter, set in PreInit_Instance). The background
        /// poll writes it under m_locker; GetDistance reads it without the lock and converts it to
        /// the application unit.
        /// </summary>
        private double m_valDistanceMain = 0;
        /// <summary>
        /// Holds the polled inclination already divided by 10. It is returned as is, with no unit
        /// conversion.
        /// </summary>
        private double m_valInclinationL = 0;
        /// <summary>
        /// Latch set after the fifth counted error. It is private and only ever set to true here,
        /// so once set, all sends and polls stay stopped for the life of the instance.
        /// </summary>
        private bool m_CommStopped = false;
        /// <summary>
        /// Shared by the three send helpers and the poll. Only a successful poll resets it to 0, so
        /// send errors and poll errors add up toward the same limit of 5.
        /// </summary>
        private int m_ErrorCnt = 0;
        private Stopwatch m_ResponseTimer = new Stopwatch();
        private int m_TickCount = 0;
        /// <summary>
        /// Tick value after which the next poll may run. Starting at 0 lets the first tick above 0
        /// poll at once.
        /// </summary>
        private int m_GetDistMainTimer = 0;
        private bool m_Logging = false;
        private bool m_LoggingBK = false;
        /// <summary>
        /// When true, SetValue_Instance resets the device counter instead of sending the given
        /// distance.
        /// </summary>
        private bool m_ResetDistanceOnSet = false;

        //-----------------------------------------------------------------------
        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 is used by SetDistance to turn its digit string into bytes.
            m_encoding = Encoding.GetEncoding(1252);
            m_DevDistanceUnit = DistanceUnits.meter;

            //write logging
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            m_ResetDistanceOnSet = Settings.GetDeviceSettingBool(Settings.DevSettings.ResetDistanceOnSet, m_DeviceInfo.InternalName);

            return ReturnCodes.API_SUCCESSFUL;
        }

        //-----------------------------------------------------------------------
        internal override ReturnCodes Init_Instance()
        {
            // The license code is given a trailing null character before it is passed to SetCode.
            string LicenseCode = Settings.GetDeviceSetting(Settings.DevSettings.LicenseCode, m_DeviceInfo.InternalName).ToString();
            LicenseCode = LicenseCode + "\0";

            // The port name is built from the configured number, e.g. Port 3 gives "COM3"; an
            // empty code is passed when opening. A result of 0 is treated as success.
            int returncode = m_HVComDllInterface.LibInitCom("COM" + m_DeviceInfo.Port.ToString(), "");

            Thread.Sleep(500);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "Init_Instance",  "LibInitCom Res: " + returncode.ToString());

            // Only a zero result continues to setting the code and raising the connection flag.
            // Any other result returns API_INITCOM_FAILED.
            if (returncode == 0)
            {
                m_HVComDllInterface.LibSetCode(LicenseCode);
                Thread.Sleep(500);
                DEInit();
                m_ConnectionFlag = true; //set at the end, otherwise buidThread() is started multiple times; Note the backgroundThread will automatically reset this flag
                return ReturnCodes.API_SUCCESSFUL;
            }

            return ReturnCodes.API_INITCOM_FAILED;
        }

        //-----------------------------------------------------------------------
        internal override void Shutdown_Instance()
        {
            // Closes the port through the DLL whether or not communication was latched as stopped.
            m_HVComDllInterface.LibCloseCom();
        }

        //-----------------------------------------------------------------------
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Must list the same functions that ExecuteFunction_Instance handles. Both switches
            // cover the same twelve IDs, so any new case has to be added to both.
            switch (functionID)          
            {
                case Functions.API_CLEARSCREEN:
                case Functions.API_WRITETEXTXY:
                case Functions.API_DELETETEXTXY:
                case Functions.API_WRITETEXTYTIME:
                case Functions.API_WRITECHARSET:
                case Functions.API_WRITEMASK:
                case Functions.API_TOGGLETEXTCOLOR:
                case Functions.API_TOGGLETEXTBACKCOLOR:
                case Functions.API_OBJTOGGLE:
                case Functions.API_DEINIT:
                case Functions.API_ADJUSTINCLINATION_ZERO:
                case Functions.API_SETDISTUNIT:
                    {
                        return ReturnCodes.API_SUCCESSFUL;
                    }
                default:
                    {
                        return ReturnCodes.API_FUNCTION_NOT_SUPPORTED;
                    }
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID,
     int i1, int i2, int i3, string s)
        {
            // The meaning of i1, i2, i3 and s depends on the function. For text calls they are
            // column, row, colour mix and text.
            switch (functionID)
            {
                case Functions.API_CLEARSCREEN:
                    {
                        // i3 selects the ClearScreen overload: a positive value takes the
                        // parameterless one, zero or negative passes false.
                        if (i3 > 0)
                        {
                            return ClearScreen();
                        }
                        return ClearScreen(false);
                    }

                case Functions.API_WRITETEXTXY:
                    {
                        return WriteTextXY(i1, i2, i3, s);
                    }

                case Functions.API_DELETETEXTXY:
                    {
                        return DeleteTextXY(i1, i2, i3);
                    }

                case Functions.API_WRITETEXTYTIME:
                    {
                        return WriteTextYTime(i1, i2, s);
                    }

                case Functions.API_WRITEMASK:
                    {
                        // i1 is cast to MaskTypes without a range check. An int with no named
                        // member becomes an unnamed enum value.
                        MaskTypes mType = (MaskTypes)i1;
                        return WriteMask(mType, s, i2, i3);
                    }

                case Functions.API_WRITECHARSET:
                    {
                        WriteCharset();
                        return ReturnCodes.API_SUCCESSFUL;
                    }

                case Functions.API_TOGGLETEXTCOLOR:
                    {
                        return ToggleTextColor();
                    }

                case Functions.API_TOGGLETEXTBACKCOLOR:
                    {
                        return ToggleTextBackColor();
                    }

                case Functions.API_DEINIT:
                    {
                        return DEInit();
                    }

                case Functions.API_ADJUSTINCLINATION_ZERO:
                    {
                        return AdjustInclinationZero();
                    }
                case Functions.API_OBJTOGGLE:
                    {
                        // i1 is cast to OSDObjects. Values that ObjectToggle does not handle come
                        // back as API_OBJECT_NOT_SUPPORTED.
                        return ObjectToggle((OSDObjects)i1);
                    }
                case Functions.API_SETDISTUNIT:
                    {
                        return SetAppDistanceUnit((DistanceUnits)i1);
                    }
                default:
                    {
                        return ReturnCodes.API_FUNCTION_NOT_SUPPORTED;
                    }
            }
        }

        //-----------------------------------------------------------------------
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // Distance and inclination can be read, but CheckValueSet_Instance allows writing only
            // distance, which matches SetValue_Instance.
            switch (valueID)
            {
                case Values.API_GETDISTANCE:
                case Values.API_GETINCLINATION:
                    {
                        return ReturnCodes.API_SUCCESSFUL;
                    }

                default:
                    {
                        return ReturnCodes.API_VALUE_NOT_SUPPORTED;
                    }
            }
        }

        //-----------------------------------------------------------------------
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.API_GETDISTANCE:                     //Main Distance
                    {
                        return ReturnCodes.API_SUCCESSFUL;
                    }

                default:
                    {
                        return ReturnCodes.API_VALUE_NOT_SUPPORTED;
                    }
            }
        }

        //-----------------------------------------------------------------------
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            IsValid = true;
            // Validity follows the connection flag. While disconnected, the last cached values are
            // still returned but marked invalid.
            IsValid = m_ConnectionFlag;

            switch (valueID)
            {
                case Values.API_GETDISTANCE:                     //Main Distance
                    {
                        return GetDistance();
                    }
                case Values.API_GETINCLINATION:
                    {
                        return m_valInclinationL;
                    }
                default:
                    {
                        // Unknown IDs return 0 and are marked invalid even while connected.
                        IsValid = false;
                        return 0;
                    }
            }
        }

        //-----------------------------------------------------------------------
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            return MeasuringUnits.IVR_DISTANCE;
        }


        //-----------------------------------------------------------------------
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.API_GETDISTANCE:                     //Main Distance
                    {
                        // In the reset branch the value argument is ignored, so any set call only
                        // sends the counter-reset command.
                        if (!m_ResetDistanceOnSet)
                        {
                            return SetDistance(value, false);
                        }
                        else
                        {
                            //Hack: just reset Distance Counter of this measuring instrument
                            SendBytesHV100((byte)117, 1); //ctrl 1-> 0117
                            // Blocks the caller for 500 ms after the command. The wait happens
                            // outside m_locker, so the poll can still run meanwhile.
                            Thread.Sleep(500);
                            return ReturnCodes.API_SUCCESSFUL;
                        }
                    }
                default:
                    {
                        return ReturnCodes.API_VALUE_NOT_SUPPORTED;
                    }
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(global::ValvaRia.VideoInterfaces.OSDObjects objectID)
        {
            // Objects outside the listed cases return the entry as constructed; no flags are set
            // for them here.
            ObjectTableEntry objTabEntry = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                // Pointers can only be toggled. The four gauges below can also toggle content.
                // These six objects are exactly the ones ObjectToggle sends a command for.
                case OSDObjects.API_OBJ_POINTER_HORIZONTAL:
                case OSDObjects.API_OBJ_POINTER_VERTICAL:
                    {
                        objTabEntry.Supported = true;
                        objTabEntry.CanToggle = true;
                        objTabEntry.CanOnOff = false;
                        objTabEntry.CanPosition = false;
                        objTabEntry.CanToggleContent = false;
                        objTabEntry.CanFormat = false;
                        break;
                    }

                case OSDObjects.API_OBJ_GAUGE_INCLINATION:
                case OSDObjects.API_OBJ_GAUGE_DISTANCE:
                case OSDObjects.API_OBJ_GAUGE_LOCATION:
                case OSDObjects.API_OBJ_GAUGE_COMPASS:
                    {
                        objTabEntry.Supported = true;
                        objTabEntry.CanToggle = true;
                        objTabEntry.CanOnOff = false;
                        objTabEntry.CanPosition = false;
                        objTabEntry.CanToggleContent = true;
                        objTabEntry.CanFormat = false;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return objTabEntry;
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {

            switch (functionID)
            {
                case Functions.API_QUERY_SCREEN_WIDTH:
                    {
                        return cScreenWidth;
                    }
                case Functions.API_QUERY_SCREEN_HEIGHT:
                    {
                        return cScreenHeight;
                    }
                // Any other feature query answers 0.
                default:
                    {
                        return 0;
                    }
            }
        }

        //------------------------------------------------------------------------        
        private ReturnCodes DEInit()
        {
            // Only writes a log entry when logging is on. Init_Instance also calls it, so a
            // successful init logs a DEInit entry.
            if(m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.API_Function, clsCore.enmClassTypes.DLLDeviceAPI,
                                        CLASS_NAME, "DEInit", "");
            }

            return ReturnCodes.API_SUCCESSFUL;
        }

        
        private ReturnCodes ClearScreen()
        {
            if(m_Logging == true)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.API_Function, clsCore.enmClassTypes.DLLDeviceAPI,
                                        CLASS_NAME, "ClearScreen", "");
            }
            // Blocks the calling thread for one second after the command and before returning
            // success. The result of the send is not passed back.
            SendBytesHV100((byte)115, 1); //ctrl == 1 // All characters deleted Overlay CTRL 1
            Thread.Sleep(1000);
            return ReturnCodes.API_SUCCESSFUL;
        }

        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset = true)
        {
            // Callers must pass X ≥ 1. X = 0 becomes -1, and new string(' ', -1) throws
            // ArgumentOutOfRangeException.
            X += cScreenXOffset;
            Y += cScreenYOffset;    // NOT USED

            // Position is set only horizontally, by leading spaces, and each line ends with a
            // carriage return. Example: X = 3 and Text "AB" give X = 2 and send "  AB\r".
            Text = new string(' ', X) + Text + "\r";

            int[] buffer;
            // Every character, including the padding spaces and the carriage return, goes through
            // the table lookup in Convert.
            buffer = Convert(Text, convertArray); //filter out forbidden values

            // Ctrl 0 carries text characters. Commands use ctrl 1 or 2, apart from the inclination
            // gauge toggle.
            SendBytesHV100(buffer, 0);

            return ReturnCodes.API_SUCCESSFUL;
        }

        /// <summary>
        /// Replaces, in place, every element of input that equals any element of filter. Each
        /// element is compared against the whole filter, so the cost is input length times filter
        /// length.
        /// </summary>
        private void Replace(ref byte[] input, byte[] filter, byte replacement)
        {
            for (int i = 0; i < input.Length; i++)
            {
                for (int j = 0; j < filter.Length; j++)
                {
                    if(input[i] ==  filter[j])
                    {
                        input[i] = replacement;
                    }
                }
            }
        }

        /// <summary>
        /// Codes 0–255 go through the table. Greek letters in 913–937 and 945–969 pass as their
        /// UTF-16 values, and anything else becomes 32. Example: 'α' (945) stays 945, '€' (8364)
        /// becomes 32. Results can exceed 255, which is why an int array is returned.
        /// </summary>
        private int[] Convert(string Text, byte[] filter)
        {
            int[] buffer = new int[Text.Length];

            for (int i=0; i < Text.Length; i++)
            {
                if(Text[i] <= 255)
                {
                    buffer[i] = filter[Text[i]];
                }
                else if(Text[i] >= 945 && Text[i] <= 969) //greek lowercase
                {
                    buffer[i] = Text[i];
                }
                else if(Text[i] >= 913 && Text[i] <= 937) //greek uppercase
                {
                    buffer[i] = Text[i];
                }
                else
                {
                    buffer[i] = 32; //space
                }
            }

            return buffer;
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Erases by writing Length spaces at the same column. This uses the same path and the
            // same X ≥ 1 precondition as WriteTextXY.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        private ReturnCodes ToggleTextColor()
        {
            // Each command call returns success regardless of whether the send failed or was
            // skipped because of the latch.
            SendBytesHV100((byte)112, 1); //ctrl == 1 // Color Overlay CTRL 1
            return ReturnCodes.API_SUCCESSFUL;
        }

        private ReturnCodes ToggleTextBackColor()
        {
            SendBytesHV100((byte)113, 1); //ctrl == 1 // Color Overlay CTRL 1
            return ReturnCodes.API_SUCCESSFUL;
        }

        private ReturnCodes AdjustInclinationZero()
        {
            // The same code value means a different command under a different ctrl. Here 114 with
            // ctrl 2 sets the inclination zero, while 114 with ctrl 1 toggles the distance
            // overlay.
            SendBytesHV100((byte)114, 2); //ctrl == 2 // Set inclination Zero Point CTRL 2
            return ReturnCodes.API_SUCCESSFUL;
        }

        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            // Each object maps to one code/ctrl pair. 116 and 117 appear twice, told apart only by
            // ctrl 1 or 2, so changing a ctrl value changes which command the device runs.
            switch (obj)
            {
                case OSDObjects.API_OBJ_POINTER_VERTICAL:
                    {
                        SendBytesHV100((byte)116, 2); //ctrl == 2 // Pointer Vertical (air bubble) Overlay CTRL 2
                    }
                    break;
                case OSDObjects.API_OBJ_POINTER_HORIZONTAL:
                    {
                        SendBytesHV100((byte)117, 2); //ctrl == 2 // Pointer Horizontal (measure direction) Overlay CTRL 2
                    }
                    break;

                case OSDObjects.API_OBJ_GAUGE_INCLINATION:
                    {
                        // This command goes out on ctrl 0, the same selector as text characters.
                        SendBytesHV100((byte)13, 0); //ctrl == 0 // inclination data  Overlay
                    }
                    break;
                case OSDObjects.API_OBJ_GAUGE_DISTANCE: //position counter
                    {
                        SendBytesHV100((byte)114, 1); //ctrl == 1 // Distance Data Overlay
                    }
                    break;
                case OSDObjects.API_OBJ_GAUGE_LOCATION: //co ordinates
                    {
                        SendBytesHV100((byte)116, 1); //ctrl == 1 // Toggle Fix Data
                    }
                    break;
                case OSDObjects.API_OBJ_GAUGE_COMPASS:
                    {
                        SendBytesHV100((byte)119, 1); //ctrl == 1 // Toggle Compass
                    }
                    break;
                default:
                    {
                        return ReturnCodes.API_OBJECT_NOT_SUPPORTED;
                    }
            }

            return ReturnCodes.API_SUCCESSFUL;
        }


        private double GetDistance()
        {
            // Copies the field first, so the in-place unit conversion never changes the cached
            // device value.
            double tmp = m_valDistanceMain;

            AdjustDistanceToAppUnit(ref tmp);
            return tmp;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            // Only the main distance is settable; the sat-distance flag is rejected before
            // anything is sent.
            if (isSatDistance)
            {
                return ReturnCodes.API_VALUE_NOT_SUPPORTED;
            }

            // Converts from the application unit to the device unit before formatting.
            AdjustDistanceFromAppUnit(ref newDistance);

            // Formats tenths as a rounded integer with at least four digits, then a carriage
            // return. Example: 12.34 m gives 123.4, which becomes "0123\r". Values of 1000 m or
            // more produce five or more digits, and negatives carry a leading minus sign.
            byte[] dist = m_encoding.GetBytes((newDistance * 10).ToString("0000") + "\r");
            // Order matters: the set-distance command on ctrl 1, a 500 ms pause, then the digit
            // bytes on ctrl 0.
            SendBytesHV100((byte)118, 1); //ctrl == 1 // Set Overlay Distance CTRL 1
            Thread.Sleep(500);
            SendBytesHV100(dist, 0); //cannot log
            return ReturnCodes.API_SUCCESSFUL;
        }


        //-------------------------------------------------------------------------
        //HELPER FUNCTIONS
        //-------------------------------------------------------------------------
        private void SendBytesHV100(byte bin, int ctrl)
        {
            // The latch is checked before taking the lock, so a stopped device returns at once
            // without waiting on the poll.
            if (this.m_CommStopped == true)
            {
                return;
            }
            // Serializes DLL access with the background poll and the other send overloads, so two
            // threads never call into the DLL together.
            lock (m_locker)
            {
                int tmp;
                tmp = (int)bin;
             
                int result = this.m_HVComDllInterface.LibWriteCar(tmp, ctrl);
                // A nonzero DLL result counts as an error. The fifth counted error latches the
                // stop and clears the connection flag.
                if (result != 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.err, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "SendStringHV100", "error");
                    m_ErrorCnt++;

                    if (m_ErrorCnt >= 5)
                    {
                        m_CommStopped = true;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "SendStringHV100", "Communication stopped; too many errors");
                        m_ConnectionFlag = false;
                    }
                }
            }
       
        }

        //-----------------------------------------------------------------
        private void SendBytesHV100(byte[] text, int ctrl)
        {
            if (this.m_CommStopped == true)
            {
                return;
            }

            lock (m_locker) 
            {
                // Characters go one call each. Errors below the limit do not stop the loop, so
                // later bytes are still sent. On the fifth error the loop breaks and the remaining
                // bytes are dropped.
                for(int i=0; i < text.Length; i++)
                {
                    int tmp = (int)text[i];
                    int result = this.m_HVComDllInterface.LibWriteCar(tmp, ctrl);
                    if (result != 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.err, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "SendStringHV100", "error:" + result.ToString());
                        m_ErrorCnt++;

                        if (m_ErrorCnt >= 5)
                        {
                            m_CommStopped = true;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "SendStringHV100", "Communication stopped; too many errors");
                            m_ConnectionFlag = false;
                            break;
                        }
                    }
                }
            }
        }

        //-----------------------------------------------------------------
        private void SendBytesHV100(int[] text, int ctrl)
        {
            if (this.m_CommStopped == true)
            {
                return;
            }

            lock (m_locker)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    int tmp = text[i];
                    int result = this.m_HVComDllInterface.LibWriteCar(tmp, ctrl);
                    if (result != 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.err, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "SendStringHV100", "error:" + result.ToString());
                        m_ErrorCnt++;

                        if (m_ErrorCnt >= 5)
                        {
                            m_CommStopped = true;
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "SendStringHV100", "Communication stopped; too many errors");
                            m_ConnectionFlag = false;
                            // Returns rather than breaks, so a latched stop skips the hex log
                            // below.
                            return;
                        }
                    }
                }
            }
            // Logging runs after the lock is released, so formatting the log does not delay the
            // poll.
            if(m_Logging == true)
            {
                LogHexData(text);
            }
        }

        //-----------------------------------------------------------------
        private void LogHexData(int[] ba)
        {
            int len = ba.Length;
            string hex = "";
            string res = "";

            for (int i = 0; i < len; i++)
            {
                if (char.IsControl((char)ba[i]))
                {
                    res += ".";
                }
                else
                {
                    res += ((char)ba[i]).ToString();
                }
                hex += ba[i].ToString("X") + "-";
            }
            string output = hex + " " + res;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "LogHexData", output);
        }

        //------------------------------------------------------------------------
        //WORKER THREAD UDF
        //------------------------------------------------------------------------
        internal override void BackgroundTask_Instance(Int32 TickCount)
        {
            //True is stopped. Done within  loop because the DLL driver could be active within VISTA MainThread with no
            //communication to device; that means IF the DLL is query within MainThread (VISTA) and WorkerThread
            //then a deadlock will occur.
            //
            //To be safe - simply lock all commands also in driver for direct hardware-access.
            if (m_CommStopped == true)
            {
                // Once latched, polling never runs again, so the connection flag also stays as it
                // was last set.
                return;
            }

            try
            {
                m_TickCount = TickCount;
                //Query distance and other infos
                if (m_TickCount > m_GetDistMainTimer)
                {
                    // Throttles polling to one call per 250 ticks. Example: tick 1000 polls and
                    // sets the next deadline to 1250; tick 1200 skips, and tick 1260 polls again.
                    m_GetDistMainTimer = m_TickCount + cDistMainQueryTime;

                    // Rechecked because a send on another thread may have latched the stop since
                    // the check at the top.
                    if (m_CommStopped == false)
                    {
                        float dist = 0;
                        float inc = 0;
                        short az = 0;
                        short clock = 0;

                        lock (m_locker)
                        {
                            m_ResponseTimer.Restart();

                            // The DLL fills all four ref values, but only the distance and the
                            // inclination are kept.
                            int res = m_HVComDllInterface.LibGetDPAH(ref dist, ref inc, ref az, ref clock);

                            if (res == 0)
                            {
                                m_valDistanceMain = dist;
                                // The raw inclination is scaled by one tenth; for example, 25
                                // becomes 2.5.
                                m_valInclinationL = inc / 10;
                                m_ConnectionFlag = true;
                                // A successful poll clears the shared error count, including
                                // errors counted by the send helpers, and raises the connection
                                // flag again.
                                m_ErrorCnt = 0;

                            } 
                            else
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.err, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "BackgroundTask_Instance", "error:" + res.ToString());

                                // Checked before the increment. Starting from 0, the fourth error
                                // without a success between clears the connection flag and the
                                // fifth latches the stop. Errors from the send helpers share the
                                // same counter.
                                if (m_ErrorCnt > 2)  
                                {
                                    m_ConnectionFlag = false;
                                }

                                m_ErrorCnt++;
                                if(m_ErrorCnt >= 5)
                                {
                                    m_CommStopped = true;
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "BackgroundTask_Instance", "Communication stopped; too many errors");
                                }
                            }
                        }    
                    }
                }
            } 
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so a failing tick does not end later
                // background calls.
                clsLogging.WriteException(clsCore.enmClassTypes.DLLDeviceAPI, CLASS_NAME, "BackgroundTask", "", e);
            }

        } //backgroundTask
        //---------------------------------------------------------------

        #region internal communication with HVCom.dll
        
        private class HVComDllInterface
        {
            [DllImport("HVCom.dll", EntryPoint = "InitCom")]
            static extern int InitCom(string comPort, string code);

            [DllImport("HVCom.dll", EntryPoint = "CloseCom")]
            static extern void CloseCom();

            [DllImport("HVCom.dll", EntryPoint = "getCode")]
            static extern int getCode(ref string code);

            [DllImport("HVCom.dll", EntryPoint = "SetCode")]
            static extern void SetCode(string code);

            /// <summary>
            /// Sends one value, either a character or a command code, together with the ctrl
            /// selector. Every write in this class goes through this entry point.
            /// </summary>
            [DllImport("HVCom.dll", EntryPoint = "WriteCar")]
            static extern int WriteCar(int car, int ctrl);

            /// <summary>
            /// Fills the four ref values in a single native call. The poll reads this under
            /// m_locker.
            /// </summary>
            [DllImport("HVCom.dll", EntryPoint = "GetDPAH")]
            static extern int GetDPAH(ref float distance, ref float pente, ref short azimut, ref short heure);

            public int LibInitCom(string comPort, string code)
            {
                return InitCom(comPort, code);
            }

            public void LibCloseCom()
            {
                CloseCom();
            }

            public int LibGetCode(ref string code)
            {
                return getCode(ref code);
            }

            public void LibSetCode(string code)
            {
                SetCode(code);
            }

            public int LibWriteCar(int car, int ctrl)
            {
                return WriteCar(car, ctrl);
            }

            public int LibGetDPAH(ref float distance, ref float pente, ref short azimut, ref short heure)
            {
                return GetDPAH(ref distance, ref pente, ref azimut, ref heure);
            }
        }
        #endregion
    } //class
} //namespace
