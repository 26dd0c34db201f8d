/*
 * Drives a separate 3D simulator process through two mailslots. Commands go out through a
 * connection to the simulator's slot, and replies come back through a slot this code creates
 * locally. Every message begins with a two-byte command code, with the WC3DCommands value in the
 * low byte and zero in the high byte, followed by raw BitConverter bytes. Init must succeed first;
 * every other command checks the shared static m_MailsSlot and does nothing when it is null.
 * Update and GetSensorOrientation flush the inbox, send a request, poll up to 180 ms for a reply
 * with the same code, then drain whatever is left.
 */
using System;
using System.Text;
using TORLATIX.Core;
using TORLATIX.Core.Comm;
using ValvaRia.VideoInterfaces;


namespace TORLATIX.MiraRio
{
    static class ZaltaRex
    {
        // commands for mail slot
        enum WC3DCommands
        { 
            /// <summary>
            /// The value is written into byte 0 of each outgoing message. Replies are matched by
            /// the same value read from their first two bytes.
            /// </summary>
            none = 0,
            Init = 1,                   // create connection  
            Close = 2,
            SetStartDirection = 3,
            SetStartPosition = 4,
            GetPosition = 5,            // return dx,y and z as double
            StartMeasurement = 6,       // Arg1: double length counter value  
            StopMeasurement = 7,
            SetDevice = 8,
            SetObjectNames = 9,
            GetSensorOrientation = 10   // return sensorOrientationXY and Z as double
        }

        //---------------------------------
        // Members
        //---------------------------------

        const string c_MailSlotDataTo3DSimulator = "ValvaRiaMailSlotDataTo3DSimulator";
        /// <summary>
        /// This is the local slot created by Init to receive replies. The other name is the
        /// simulator's slot that commands are sent to.
        /// </summary>
        const string c_MailSlotDataFrom3DSimulator = "ValvaRiaMailSlotDataFrom3DSimulator";

        const string CLASS_NAME = "ZaltaRexInterface";
        const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.THREEDGS;

        const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;
        const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warning;
        const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Error;

        /// <summary>
        /// Null means no connection. The field is set by Init and cleared by Close or by a failed
        /// Init, and every command method tests it before sending.
        /// </summary>
        private static clsMailslot m_MailsSlot = null;
        static byte[] SndData = null;
        /// <summary>
        /// A single 200-byte receive buffer is reused by every read. A position reply needs at
        /// least 26 bytes: a 2-byte code plus three 8-byte doubles.
        /// </summary>
        static byte[] Data = new byte[200];
        static uint DataLen = 0;

        /// <summary>
        /// Uses a temporary connection on the local machine ("."), independent of m_MailsSlot.
        /// Returns true only when ConnectMailslot returns 0, and sends nothing.
        /// </summary>
        public static Boolean CheckAvailable()
        {
            clsMailslot Mailslot = new clsMailslot();
            Boolean bAvailable = (Mailslot.ConnectMailslot(c_MailSlotDataTo3DSimulator, ".") == 0);
            Mailslot.Close();
            return bAvailable;
        }

        /// <summary>
        /// When either slot step fails, the slot is closed and m_MailsSlot is cleared, so the other
        /// methods return OutOfRange.
        /// </summary>
        public static ReturnCodes Init(ValvaRiaCOMM.Devices device)
        {
            // Re-initializing closes the previous handle without sending the Close command.
            if (m_MailsSlot != null)
            {
                m_MailsSlot.Close();
            }
            m_MailsSlot = new clsMailslot();
            if (m_MailsSlot.CreateMailslot(c_MailSlotDataFrom3DSimulator) != 0)
            {
                m_MailsSlot.Close();
                m_MailsSlot = null;
                return ReturnCodes.OutOfRange;
            }
            if (m_MailsSlot.ConnectMailslot(c_MailSlotDataTo3DSimulator, ".") != 0)
            {
                m_MailsSlot.Close();
                m_MailsSlot = null;
                return ReturnCodes.OutOfRange;
            }
            //---
            SndData = new byte[2];
            // The Init command is two bytes with no payload and is sent before SetDevice. SendData
            // results are ignored, so NoError only means both slots opened.
            SndData[0] = (byte)WC3DCommands.Init;
            SndData[1] = 0x00;

            m_MailsSlot.SendData(SndData);
            //---

            SndData = new byte[2 + 4];
            SndData[0] = (byte)WC3DCommands.SetDevice;
            SndData[1] = 0x0;
            // The device value is cast to int and appended as 4 bytes in machine byte order,
            // giving a 6-byte message.
            byte[] bDevice = BitConverter.GetBytes((int)device);
            SndData[2] = bDevice[0];
            SndData[3] = bDevice[1];
            SndData[4] = bDevice[2];
            SndData[5] = bDevice[3];
            m_MailsSlot.SendData(SndData);
            return ReturnCodes.NoError;
        }


        public static void Close()
        {
            // Sends the Close command before releasing the handle. Calling this when not
            // initialized does nothing.
            if (m_MailsSlot != null)
            {
                SndData = new byte[2];
                SndData[0] = (byte)WC3DCommands.Close;
                SndData[1] = 0x00;
                m_MailsSlot.SendData(SndData);
                m_MailsSlot.Close();
                m_MailsSlot = null;
            }
        }

        /// <summary>
        /// The payload is the UTF-8 bytes of the string with no terminator or length field, so the
        /// receiver can only take its length from the message size. Nothing is reported when there
        /// is no connection.
        /// </summary>
        public static void SetObjectNames(String objectNames)
        {
            if (m_MailsSlot != null)
            {
                // convert unicode string to utf8
                int byteCount = Encoding.UTF8.GetByteCount(objectNames);
                // make data buffer
                SndData = new byte[2 + byteCount];
                SndData[0] = (byte)WC3DCommands.SetObjectNames;
                SndData[1] = 0x00;
                // The buffer was sized from byteCount for the whole string, so the bytes exactly
                // fill from offset 2 on. For example, "Abc" gives a 5-byte message.
                Encoding.UTF8.GetBytes(objectNames, 0, objectNames.Length, SndData, 2);
                // send data
                m_MailsSlot.SendData(SndData);  
            }
        }

        public static ReturnCodes SetStartPosition(double aX, double aY, double aZ)
        {
            if (m_MailsSlot != null)
            {
                // The message is 26 bytes: the 2-byte code followed by X, Y and Z at offsets 2, 10
                // and 18.
                SndData = new byte[2 + 8 * 3];
                SndData[0] = (byte)WC3DCommands.SetStartPosition;
                SndData[1] = 0x0;
                byte[] dXArray = BitConverter.GetBytes(aX);
                SndData[2] = dXArray[0];
                SndData[3] = dXArray[1];
                SndData[4] = dXArray[2];
                SndData[5] = dXArray[3];
                SndData[6] = dXArray[4];
                SndData[7] = dXArray[5];
                SndData[8] = dXArray[6];
                SndData[9] = dXArray[7];
                byte[] dYArray = BitConverter.GetBytes(aY);
                SndData[10] = dYArray[0];
                SndData[11] = dYArray[1];
                SndData[12] = dYArray[2];
                SndData[13] = dYArray[3];
                SndData[14] = dYArray[4];
                SndData[15] = dYArray[5];
                SndData[16] = dYArray[6];
                SndData[17] = dYArray[7];
                byte[] dZArray = BitConverter.GetBytes(aZ);
                SndData[18] = dZArray[0];
                SndData[19] = dZArray[1];
                SndData[20] = dZArray[2];
                SndData[21] = dZArray[3];
                SndData[22] = dZArray[4];
                SndData[23] = dZArray[5];
                SndData[24] = dZArray[6];
                SndData[25] = dZArray[7];
                m_MailsSlot.SendData(SndData);  
                return ReturnCodes.NoError;
            }
            return ReturnCodes.OutOfRange;
        }

        public static ReturnCodes SetStartDirection(double aX, double aY)
        {
            if (m_MailsSlot != null)
            {
                // The message is 18 bytes: the 2-byte code, then X at offset 2 and Y at offset 10.
                SndData = new byte[2 + 8 * 2];
                SndData[0] = (byte)WC3DCommands.SetStartDirection;
                SndData[1] = 0x0;
                byte[] dXArray = BitConverter.GetBytes(aX);
                SndData[2] = dXArray[0];
                SndData[3] = dXArray[1];
                SndData[4] = dXArray[2];
                SndData[5] = dXArray[3];
                SndData[6] = dXArray[4];
                SndData[7] = dXArray[5];
                SndData[8] = dXArray[6];
                SndData[9] = dXArray[7];
                byte[] dYArray = BitConverter.GetBytes(aY);
                SndData[10] = dYArray[0];
                SndData[11] = dYArray[1];
                SndData[12] = dYArray[2];
                SndData[13] = dYArray[3];
                SndData[14] = dYArray[4];
                SndData[15] = dYArray[5];
                SndData[16] = dYArray[6];
                SndData[17] = dYArray[7];
                m_MailsSlot.SendData(SndData);
                return ReturnCodes.NoError;
            }
            return ReturnCodes.OutOfRange;
        }

        public static ReturnCodes StartMeasurement(double aLengthCounterValue)
        {
            if (m_MailsSlot != null)
            {
                // The message is 10 bytes, with the length counter double at offset 2.
                SndData = new byte[2 + 8];
                SndData[0] = (byte)WC3DCommands.StartMeasurement;
                SndData[1] = 0x0;
                byte[] dArray = BitConverter.GetBytes(aLengthCounterValue);
                SndData[2] = dArray[0];
                SndData[3] = dArray[1];
                SndData[4] = dArray[2];
                SndData[5] = dArray[3];
                SndData[6] = dArray[4];
                SndData[7] = dArray[5];
                SndData[8] = dArray[6];
                SndData[9] = dArray[7];
                m_MailsSlot.SendData(SndData);
                return ReturnCodes.NoError;
            }
            return ReturnCodes.OutOfRange;
        }

        /// <summary>
        /// The outputs stay 0 when there is no connection. On TimeOut they hold the -1 set by
        /// WaitForPosition.
        /// </summary>
        public static ReturnCodes Update(double distance, out double aX, out double aY, out double aZ)
        {
            aX = 0.0;
            aY = 0.0;
            aZ = 0.0;
            if (m_MailsSlot != null)
            {
                // Flushing before the request keeps an older GetPosition reply from being taken as
                // the answer to this one.
                ClearInQueue();
                SndData = new byte[2 + 8];
                SndData[0] = (byte)WC3DCommands.GetPosition;
                SndData[1] = 0x0;
                byte[] dArray = BitConverter.GetBytes(distance);
                SndData[2] = dArray[0];
                SndData[3] = dArray[1];
                SndData[4] = dArray[2];
                SndData[5] = dArray[3];
                SndData[6] = dArray[4];
                SndData[7] = dArray[5];
                SndData[8] = dArray[6];
                SndData[9] = dArray[7];
                m_MailsSlot.SendData(SndData);
                if (WaitForPosition(out aX, out aY, out aZ))
                {
                    return ReturnCodes.NoError;
                }

                return ReturnCodes.TimeOut;

            }

            return ReturnCodes.OutOfRange;
        }

        public static ReturnCodes StopMeasurement()
        {
            if (m_MailsSlot != null)
            {
                SndData = new byte[2];
                SndData[0] = (byte)WC3DCommands.StopMeasurement;
                SndData[1] = 0x0;
                m_MailsSlot.SendData(SndData);
                return ReturnCodes.NoError;
            }
            return ReturnCodes.OutOfRange;
        }

        /// <summary>
        /// Unlike the other commands, this returns TimeOut rather than OutOfRange when not
        /// initialized, with both outputs left at 0.
        /// </summary>
        public static ReturnCodes GetSensorOrientation(out double aXY, out double aZ)
        {
            aXY = 0.0;
            aZ = 0.0;
            if (m_MailsSlot != null)
            {
                ClearInQueue();
                SndData = new byte[2];
                SndData[0] = (byte)WC3DCommands.GetSensorOrientation;
                SndData[1] = 0x0;
                m_MailsSlot.SendData(SndData);
                if (WaitForSensorOrientation(out aXY, out aZ))
                {
                    return ReturnCodes.NoError;
                }
                return ReturnCodes.TimeOut;

            }

            return ReturnCodes.TimeOut;
        }


        //---------------------------------
        // Private Methods
        //---------------------------------

        private static Boolean WaitForPosition(out Double x, out Double y, out Double z)
        {
            // Polls with CheckMailslot, where a nonzero size means a message is waiting. Each
            // waiting message is read into Data, and any whose code is not GetPosition is
            // discarded. The loop ends on a match or after 180 ms by Environment.TickCount;
            // subtracting the start value still gives elapsed time when TickCount wraps. A nonzero
            // CheckMailslot result returns false at once, skipping the drain, with outputs left at
            // -1.
            uint size, total;
            int timeStart = Environment.TickCount;
            Boolean bResult = false;
            x = y = z = -1;
            while ((Environment.TickCount - timeStart < 180) && (bResult == false))
            {
                if (m_MailsSlot.CheckMailslot(out size, out total) != 0)
                {
                    return false;
                }
                if (size > 0)
                {
                    if (m_MailsSlot.ReadData(ref Data, out DataLen) == 0)
                    {
                        // The code is read little-endian from the first two bytes. For example,
                        // bytes 05 00 give 5, which is GetPosition.
                        int cmd = Data[0] + Data[1] * 256;
                        if (cmd == (int)WC3DCommands.GetPosition)
                        {
                            // The three doubles are read in machine byte order at offsets 2, 10
                            // and 18, matching the 26-byte layout.
                            x = BitConverter.ToDouble(Data, 2);
                            y = BitConverter.ToDouble(Data, 2 + 8);
                            z = BitConverter.ToDouble(Data, 2 + 16);
                            bResult = true;
                        }
                    }
                }
            }
            // clear queue
            do
            {
                // Any messages still queued after the wait are read and logged as unexpected,
                // including extras that arrived after the match. CheckMailslot's return value is
                // not tested here; only size controls the loop.
                m_MailsSlot.CheckMailslot(out size, out total);
                if (size > 0)
                {
                    clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "WaitForPosition",
                                "removing unecpected message from queue");
                    m_MailsSlot.ReadData(ref Data, out DataLen);
                }
            } while (size > 0);

            return bResult;
        }

        /// <summary>
        /// Follows the same poll-then-drain pattern as WaitForPosition, matching
        /// GetSensorOrientation replies. The reply carries two doubles at offsets 2 and 10. Its
        /// drain warnings are logged under the name "WaitForPosition".
        /// </summary>
        private static Boolean WaitForSensorOrientation(out Double xy, out Double z)
        {
            uint size, total;
            int timeStart = Environment.TickCount;
            Boolean bResult = false;
            xy = z = -1;
            while ((Environment.TickCount - timeStart < 180) && (bResult == false))
            {
                if (m_MailsSlot.CheckMailslot(out size, out total) != 0)
                {
                    return false;
                }
                if (size > 0)
                {
                    if (m_MailsSlot.ReadData(ref Data, out DataLen) == 0)
                    {
                        int cmd = Data[0] + Data[1] * 256;
                        if (cmd == (int)WC3DCommands.GetSensorOrientation)
                        {
                            xy = BitConverter.ToDouble(Data, 2);
                            z = BitConverter.ToDouble(Data, 2 + 8);
                            bResult = true;
                        }
                    }
                }
            }
            // clear queue
            do
            {
                m_MailsSlot.CheckMailslot(out size, out total);
                if (size > 0)
                {
                    clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "WaitForPosition",
                                "removing unecpected message from queue");
                    m_MailsSlot.ReadData(ref Data, out DataLen);
                }
            } while (size > 0);

            return bResult;
        }

        /// <summary>
        /// Reads and discards each pending message, logging a warning for each, until CheckMailslot
        /// reports size 0. It needs a non-null m_MailsSlot, which both callers check before calling
        /// it.
        /// </summary>
        private static void ClearInQueue()
        {
            uint size, total;
            // clear queue
            do
            {
                m_MailsSlot.CheckMailslot(out size, out total);
                if (size > 0)
                {
                    clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "ClearInQueue",
                                "removing unecpected message from queue");
                    m_MailsSlot.ReadData(ref Data, out DataLen);
                }
            } while (size > 0);
        }
    }
}
