/*
 * Drives a serial-attached on-screen display and measurement unit by queuing framed telegrams on
 * cs. Each telegram is SOH, a command byte, an optional payload, then EOT. Host requests arriving
 * through ExecuteFunction_Instance and SetValue_Instance become queued telegrams. Text writes only
 * accumulate in m_ScreenData; BackgroundTask_Instance sends them 150 ms after the last write and
 * also polls with command 0x1F every 2000 ms. Replies go byte by byte through cs_evByteArrived,
 * which parses a reply to 0x1F into distance and inclination under m_locker, where
 * GetValue_Instance reads them. PreInit_Instance must set the Windows-1252 encoding, and
 * Init_Instance must create cs, before any sending path runs.
 */
using TORLATIX.Core;
using TORLATIX.PhotoAssistant.Core;
using TORLATIX.Tech;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Timers;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// The serial object cs, m_encoding, m_ConnectionFlag, m_Timeouts and m_DevDistanceUnit are not
    /// declared here and come from DeviceBase; cs stays null until Init_Instance succeeds in
    /// creating it.
    /// </summary>
    internal class Device_CuesProdata2000 : DeviceBase
    {
        private const string CLASS_NAME = "Device_CuesProdata2000";

        /// <summary>
        /// QueryFeature_Instance reports these as the OSD size of 40 columns by 9 rows; WriteTextXY
        /// does not enforce them.
        /// </summary>
        private const int cScreenWidth  = 40;
        private const int cScreenHeight = 9;

        /// <summary>
        /// cTimeoutResponse is passed only with the 0x1F data query, and every other telegram
        /// passes 0 in that slot; cRetryCnt goes to cs.Init.
        /// </summary>
        private const int cTimeoutResponse = 1500;
        private const int cRetryCnt        = 1;

        // data query time in ms for distance & inclination
        private const int cDataQueryTime = 2000;

        // ASCII start of heading
        private const byte SOH = 0x01;

        // ASCII end of transmission
        private const byte EOT = 0x04;

        /// <summary>
        /// Guards m_ConnectionFlag and the two measurement values, so GetValue_Instance never sees
        /// a half-parsed reply.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Post-incremented for each queued telegram and passed as the unique ID of that queue
        /// entry.
        /// </summary>
        private int             m_TelNo;
        /// <summary>
        /// Receiver state: 0 waits for SOH, 1 collects payload bytes until EOT; any other value is
        /// reset to 0.
        /// </summary>
        private int             m_RecState;
        /// <summary>
        /// Payload buffer for one reply; the parser drops the telegram once more than 50 bytes have
        /// been collected.
        /// </summary>
        private byte[]          m_RecData      = new byte[120];
        private int             m_RecDataIndex;
        /// <summary>
        /// Command ID of the telegram most recently sent; a reply is parsed as measurement data
        /// only when this is 0x1F.
        /// </summary>
        private int             m_LastTelIDSent;

        // measurement data
        private double m_valDistanceMain;      // distance in m
        /// <summary>
        /// Stored as a percent slope even when the device reports degrees, see the conversion in
        /// cs_evByteArrived.
        /// </summary>
        private double m_valInclinationL;      // inclination in %

        // measurement state flags
        private bool m_bStateDistMain;
        /// <summary>
        /// Together with m_bStateInclinationL these form the letter string sent with command 0x17;
        /// all start false, while m_bStateScreen starts true.
        /// </summary>
        private bool m_bStateDate;
        private bool m_bStateTime;
        private bool m_bStateInclinationL;

        // measurement request timing
        private Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// Tick count at which the next 0x1F poll is due; it starts at 0, so the first background
        /// tick with a positive TickCount sends a poll.
        /// </summary>
        private int m_GetDataTimer;

        // osd control
        private bool            m_bStateScreen = true;
        /// <summary>
        /// 360 is only the initial capacity; the builder grows if more text is written.
        /// </summary>
        private StringBuilder   m_ScreenData = new StringBuilder(40 * 9);
        /// <summary>
        /// 0 means no screen flush is pending; otherwise it holds the msTimer tick of the last OSD
        /// write, which BackgroundTask_Instance measures 150 ms from.
        /// </summary>
        private int             m_ScreenDataTime;
        /// <summary>
        /// Number of screen lines already in m_ScreenData, used to pad with empty lines up to the
        /// requested row.
        /// </summary>
        private int             m_ScreenLineCounter;


        /// <summary>
        /// Runs before Init_Instance; every payload string later goes through this encoding.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            // Windows-1252 is used for special characters like umlauts (√§,√∂,√º,...) and degrees (¬∞)
            m_encoding = Encoding.GetEncoding(1252);
            return ReturnCodes.cOk;
        }

        /// <summary>
        /// Closes any existing port via Shutdown so that a second init does not keep two open
        /// ports, then opens the port at 9600 baud, 8N1, without handshake.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            // reinit may happen after a restore
            if (null != cs)
            {
                Shutdown();
            }

            cs = new clsSerial();
            // ProData 2000 is using 9600, n, 8, 1 and handshake X on/off
            // but the physical interface is only using data and masse
            // so if we can't init as if under program control, we can
            // use the same serial lib as we use for datatronic devices
            if (!cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.One, Handshake.None, "ProData 2000", cRetryCnt))
            {
                // On failure the method returns before any handler is attached and before DEInit,
                // so no telegram is queued.
                return ReturnCodes.cOpenPortFailed;
            }
            // Handlers are attached before DEInit queues its telegrams, so their send events
            // already update m_LastTelIDSent.
            cs.evByteArrived    += cs_evByteArrived;
            cs.evTelegramSent   += cs_evTelegramSent;
            cs.evTimeout        += cs_evTimeout;

            // Queues the start-up telegrams that switch the OSD elements off; its result is not
            // checked.
            DEInit();

            return ReturnCodes.cOk;
        }

        /// <summary>
        /// Closes the port if there is one and clears cs, so a later Init_Instance starts from
        /// scratch.
        /// </summary>
        internal override void Shutdown_Instance()
        {
          if (null != cs)
            {
                cs.Close();
            }
            cs = null;
        }

        /// <summary>
        /// Accepts exactly the functions that ExecuteFunction_Instance has a case for; every other
        /// function is reported as unsupported.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.fnplClearOSD:
                case Functions.fnplWriteTextXY:
                case Functions.fnplWriteTextYTime:
                case Functions.fnthWriteCharset:
                case Functions.fnthWriteMask:
                case Functions.fnplDEInit:
                case Functions.fnplOSDObjectToggle:
                case Functions.fnplOSDObjectOnOff:
                case Functions.fnSetAppDistanceUnit:
                case Functions.fnplSetDateAndTime:
                case Functions.fnplOSDToggleContent:
                    return ReturnCodes.cOk;

                default:
                    return ReturnCodes.cFunctionNotSupported;
            }
        }

        /// <summary>
        /// Dispatches each supported function to its handler, casting the integer arguments to the
        /// enums each handler expects; unknown IDs fall through to cFunctionNotSupported.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, Int32 i1, Int32 i2, Int32 i3, String s)
        {
            switch (functionID)
            {
                case Functions.fnplClearOSD:
                    // A positive i3 selects the parameterless ClearScreen, and zero or negative
                    // selects the overload called with false.
                    return 0 < i3 ? ClearScreen() : ClearScreen(false);

                case Functions.fnplWriteTextXY:
                    return WriteTextXY(i1, i2, i3, s, true);

                case Functions.fnplWriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.fnthWriteMask:
                    // i1 is the mask type and i2, i3 are passed on after the string.
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case Functions.fnthWriteCharset:
                {
                    WriteCharset();
                    return ReturnCodes.cOk;
                }

                case Functions.fnplDEInit:
                    return DEInit();

                case Functions.fnplOSDObjectToggle:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.fnplOSDObjectOnOff:
                    return ObjectOnOff((OSDObjects)i1, i2 != 0);

                case Functions.fnplSetDateAndTime:
                    return SetDateAndTime();

                case Functions.fnSetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                case Functions.fnplOSDToggleContent:
                    return ToggleFieldContent((OSDObjects)i1);
            }

            return ReturnCodes.cFunctionNotSupported;
        }

        /// <summary>
        /// Both distance and inclination can be read, but CheckValueSet_Instance allows only
        /// distance to be written.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.fnplMainDistance:
                case Values.fnplInclinationL:
                    return ReturnCodes.cOk;
            }

            return ReturnCodes.cValueNotSupported;
        }

        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.fnplMainDistance:
                    return ReturnCodes.cOk;
            }

            return ReturnCodes.cValueNotSupported;
        }

        /// <summary>
        /// Returns the last parsed value, marked valid only while a reply has been seen since the
        /// last timeout.
        /// </summary>
        internal override Double GetValue_Instance(Values valueID, out Boolean IsValid)
        {
            Double result;

            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    // make values available
                    case Values.fnplMainDistance:
                        result = m_valDistanceMain;
                        break;
                    case Values.fnplInclinationL:
                        result = m_valInclinationL;
                        break;
                    default:
                        // Unknown value IDs get this sentinel together with IsValid false.
                        result = -999999.0;
                        IsValid = false;
                        break;
                }
            }

            return result;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // all supported values not need unit conversion or status display
            return MeasuringUnits.muNone;
        }

        /// <summary>
        /// Only the main distance can be set; it is forwarded as a non-satellite distance, so
        /// SetDistance's rejection branch is not taken from here.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, Double value)
        {
            switch (valueID)
            {
                case Values.fnplMainDistance:
                    return SetDistance(value, false);
                default:
                    break;
            }

            return ReturnCodes.cValueNotSupported;
        }

        /// <summary>
        /// Screen and the four system objects can be switched and toggled but not positioned; the
        /// five code fields only toggle their content; other objects keep the default entry from
        /// the constructor.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry result = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.OSD_Screen:
                case OSDObjects.OSD_Sys_Distumsp:
                case OSDObjects.OSD_Sys_Neigung_links:
                case OSDObjects.OSD_Sys_Datum:
                case OSDObjects.OSD_Sys_Uhrzeit:
                    result.Supported        = true;
                    result.CanToggle        = true;
                    result.CanOnOff         = true;
                    result.CanPosition      = false;
                    result.CanToggleContent = false;
                    result.CanFormat        = false;
                    break;

                case OSDObjects.OSD_Field_Code01:
                case OSDObjects.OSD_Field_Code02:
                case OSDObjects.OSD_Field_Code03:
                case OSDObjects.OSD_Field_Code04:
                case OSDObjects.OSD_Field_Code05:
                    result.Supported        = true;
                    result.CanToggle        = false;
                    result.CanOnOff         = false;
                    result.CanPosition      = false;
                    result.CanToggleContent = true;
                    result.CanFormat        = false;
                    break;

                default:
                    // use default result
                    break;
            }

            return result;
        }

        /// <summary>
        /// Any feature other than OSD width and height returns 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.fnplQueryOSDWidth:
                    return cScreenWidth;

                case Functions.fnplQueryOSDHeight:
                    return cScreenHeight;

                default:
                    return 0;
            }
        }


        /// <summary>
        /// The same four-byte telegram SOH 0x02 0x4C EOT is queued twelve times; its queue ID is
        /// 0x02, taken from its second byte.
        /// </summary>
        private ReturnCodes DEInit()
        {
            // deactivate all OSD elements, but stay in screen mode
            byte[] tmpTelegram = new byte[] { SOH,
                                              0x02 /*on/off*/, 0x4c /*keys off*/,
                                              EOT };

            // The bound is inclusive, so the loop runs for i = 0 to 11.
            for (int i = 0; i <= 11 ; i++)
            {
                cs.AddTelegramToQueue(tmpTelegram, 0, 0, tmpTelegram[1] /* ID */, m_TelNo++);
            }

            return ReturnCodes.cOk;
        }


        /// <summary>
        /// clears OSD screen memory
        /// </summary>
        /// <returns></returns>
        private ReturnCodes ClearScreen()
        {
            // delete screen content buffer
            m_ScreenData.Clear();
            // With the counter reset, the next WriteTextXY pads again from the top row; setting
            // m_ScreenDataTime means an empty 0x05 telegram, SOH 0x05 EOT, is sent 150 ms later if
            // nothing else is written.
            m_ScreenLineCounter = 0;

            // send telegram to device after 150 ms of silence on OSD writing functions
            m_ScreenDataTime = ValvaRiaCOMM.msTimer;

            return ReturnCodes.cOk;
        }


        /// <summary>
        /// writes text data
        /// supports 256 character only
        /// </summary>
        /// <param name="X">position in ignored</param>
        /// <param name="Y">line number</param>
        /// <param name="colormix">colors are not supported</param>
        /// <param name="Text">text to be written to screen</param>
        /// <param name="ConvertCharset">charset must be in 256 latin layout</param>
        /// <returns></returns>
        private ReturnCodes WriteTextXY(Int32 X, Int32 Y, Int32 colormix, String Text, Boolean ConvertCharset)
        {
            // CD software counts from 1 instead of 0
            Y -= 1;
            // Worked example after a clear: X=5, Y=3 become 4 and 2, so two "\0" line ends, four
            // spaces, the text and a closing "\0" are appended, and the counter ends at 3.
            X -= 1;

            // exchange empty lines by carriage return
            while (m_ScreenLineCounter < Y)
            {
                // Rows must be written in ascending order: a Y at or below the lines already
                // buffered adds no padding, and the text is simply appended as the next line.
                m_ScreenData.Append("\0");
                m_ScreenLineCounter++;
            }

            // add row indent as blank characters, if existing and not 1
            if (0 < X)
            {
                // These indent spaces, like spaces in the text, are turned into byte 127 when
                // BackgroundTask_Instance sends the buffer.
                m_ScreenData.Append(new string(' ', X));
            }

            m_ScreenData.Append(Text);

            // add carriage return
            m_ScreenData.Append("\0");

            // send telegram to device after 150 ms of silence on OSD writing functions
            m_ScreenDataTime = ValvaRiaCOMM.msTimer;

            // increase processed screen lines
            m_ScreenLineCounter++;

            return ReturnCodes.cOk;
        }

        /// <summary>
        /// Inverts the stored flag and hands it to ObjectOnOff; an unknown object gets false, and
        /// ObjectOnOff then returns cNoObject.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool bState;
            switch (obj)
            {
                case OSDObjects.OSD_Screen:
                    bState = !m_bStateScreen;
                    break;
                case OSDObjects.OSD_Sys_Distumsp:
                    bState = !m_bStateDistMain;
                    break;
                case OSDObjects.OSD_Sys_Neigung_links:
                    bState = !m_bStateInclinationL;
                    break;
                case OSDObjects.OSD_Sys_Datum:
                    bState = !m_bStateDate;
                    break;
                case OSDObjects.OSD_Sys_Uhrzeit:
                    bState = !m_bStateTime;
                    break;
                default:
                    bState = false;
                    break;
            }

            return ObjectOnOff(obj, bState);
        }

        /// <summary>
        /// Screen and main distance have their own on and off commands, while date, time and
        /// inclination share one 0x17 telegram that always carries the full set of enabled items.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            // ID 1, 2 or 7
            byte[]  telegram;
            bool    refresh = false;

            switch (obj)
            {
                case OSDObjects.OSD_Screen:
                    m_bStateScreen = bState;
                    // 0x0B switches the OSD screen on, the same command BackgroundTask_Instance
                    // sends after each screen download; 0x0C switches it off.
                    telegram = bState ? new byte[] { SOH, 0x0b, EOT } :
                                        new byte[] { SOH, 0x0c, EOT };
                    cs.AddTelegramToQueue(telegram, 0, 0, telegram[1] /* ID */, m_TelNo++);
                    break;

                case OSDObjects.OSD_Sys_Distumsp:
                    m_bStateDistMain = bState;
                    telegram = bState ? new byte[] { SOH, 0x1c, EOT } :
                                        new byte[] { SOH, 0x1b, EOT };
                    cs.AddTelegramToQueue(telegram, 0, 0, telegram[1] /* ID */, m_TelNo++);
                    break;

                case OSDObjects.OSD_Sys_Datum:
                    m_bStateDate = bState;
                    refresh      = true;
                    break;

                case OSDObjects.OSD_Sys_Uhrzeit:
                    m_bStateTime = bState;
                    refresh      = true;
                    break;

                case OSDObjects.OSD_Sys_Neigung_links:
                    m_bStateInclinationL = bState;
                    refresh              = true;
                    break;

                default:
                    return ReturnCodes.cNoObject;
            }

            if (refresh)
            {
                // Example: date and inclination on and time off give "DI", which is sent as SOH
                // 0x17 'D' 'I' EOT; with all three off the telegram is SOH 0x17 EOT.
                string content = (m_bStateDate            ? "D" : "") +
                                 (m_bStateTime            ? "T" : "") +
                                 (m_bStateInclinationL    ? "I" : "");

                byte[] header  = new byte[] { SOH, 0x17 };
                byte[] data    = m_encoding.GetBytes(content);
                byte[] footer  = new byte[] { EOT };

                // Header, payload and footer are copied one after another into a single array, the
                // same layout used by every telegram that has a payload.
                telegram = new byte[header.Length + data.Length + footer.Length];
                Buffer.BlockCopy(header, 0, telegram, 0                      , header.Length);
                Buffer.BlockCopy(data  , 0, telegram, header.Length          , data  .Length);
                Buffer.BlockCopy(footer, 0, telegram, header.Length + data.Length, footer.Length);
                cs.AddTelegramToQueue(telegram, 0, 0, 0x17 /* ID */, m_TelNo++);
            }

            return ReturnCodes.cOk;
        }

        /// <summary>
        /// Builds command 0x1E with a signed, five-digit payload; the request is only queued, so
        /// the reply is not checked.
        /// </summary>
        private ReturnCodes SetDistance(Double newDistance, bool isSatDistance)
        {
            // saatelliten-distance may not be controlled
            if (isSatDistance)
            {
                return ReturnCodes.cValueNotSupported;
            }

            // Scaled by ten before the unit adjustment, so the device gets tenths: 12.34 becomes
            // 123.4, and if the adjustment keeps that value, the cast truncates it to 123, sent as
            // "+00123".
            newDistance *= 10.0;

            AdjustDistanceFromAppUnit(ref newDistance);

            // Non-negative values get an explicit '+', and negative ones get '-' from the format,
            // so -0.5 becomes "-00005"; a value that truncates to 0 from the negative side gives
            // "00000" with no sign.
            string content = (newDistance < 0 ? "" : "+")
                             + ((int)(newDistance)).ToString("00000");

            byte[] header  = new byte[] { SOH, 0x1E };
            byte[] data    = m_encoding.GetBytes(content);
            byte[] footer  = new byte[] { EOT };

            byte[] telegram = new byte[header.Length + data.Length + footer.Length];
            Buffer.BlockCopy(header, 0, telegram, 0                      , header.Length);
            Buffer.BlockCopy(data  , 0, telegram, header.Length          , data  .Length);
            Buffer.BlockCopy(footer, 0, telegram, header.Length + data.Length, footer.Length);

            cs.AddTelegramToQueue(telegram, 0, 0, 0x1E /* ID */, m_TelNo++);

            return ReturnCodes.cOk;
        }

        /// <summary>
        /// Queues the date with command 0x18 and the time with 0x19, both taken from a single
        /// DateTime.Now read, then clears the screen buffer; the two sleeps block the caller for
        /// about two seconds.
        /// </summary>
        private ReturnCodes SetDateAndTime()
        {
            // SYSDATA Datum Datum
            // Datum einstellen auf das der Aufrufzeit folgendem Datum.
            // Die Zeichenkette enth√§lt in der ersten Datenstation ein Zeichen f√ºr die
            // Registerstellung 1, 2 .. 8, in den restlichen Datenstationen
            //        - eine Leerstation
            //        - Monat,in folgendem Format: Zwei Ziffern Jahr (19xx) /
            //          zwei Ziffern Monat / zwei Ziffern Tag
            //          Die einzelne Ziffern m√ºssen numerisch sein.
            //        - Leerstation
            //        - Tag
            //          die Dauer des Einstellens ist 200 ms

            DateTime    now     = DateTime.Now;
            // Year modulo 100 and "00" formatting give two digits each, yy/MM/dd; the time string
            // later holds only hours and minutes, so hour 9 and minute 7 give "09:07".
            string      content = (now.Year % 100).ToString("00") + "/" +
                                   now.Month        .ToString("00") + "/" +
                                   now.Day          .ToString("00");

            byte[] header  = new byte[] { SOH, 0x18 };
            byte[] data    = m_encoding.GetBytes(content);
            byte[] footer  = new byte[] { EOT };

            byte[] telegram = new byte[header.Length + data.Length + footer.Length];
            Buffer.BlockCopy(header, 0, telegram, 0                      , header.Length);
            Buffer.BlockCopy(data  , 0, telegram, header.Length          , data  .Length);
            Buffer.BlockCopy(footer, 0, telegram, header.Length + data.Length, footer.Length);

            cs.AddTelegramToQueue(telegram, 0, 0, 0x18 /* ID */, m_TelNo++);

            // Waits before queuing the time telegram, so the time sent is the one read before this
            // pause.
            Thread.Sleep(1000);

            // SYSDATA Zeit Zeit
            // Uhrzeit einstellen auf die der Aufrufzeit folgenden
            // Uhrzeit Die Zeichenkette enth√§lt in der ersten Datenstation ein Zeichen
            // f√ºr die Registerstellung 1, 2 .. 8 in den restlichen Datenstationen
            //        - eine Leerstation
            //        - Zeit in folgendem Format: Zwei Ziffern Stunde / Zwei Ziffern Minuten /
            //          zwei Ziffern Sekunden
            //          Die einzelne Ziffern m√ºssen numerisch sein.

            content  = now.Hour  .ToString("00") + ":" +
                       now.Minute.ToString("00");

            header   = new byte[] { SOH, 0x19 };
            data     = m_encoding.GetBytes(content);
            footer   = new byte[] { EOT };

            telegram = new byte[header.Length + data.Length + footer.Length];
            Buffer.BlockCopy(header, 0, telegram, 0                      , header.Length);
            Buffer.BlockCopy(data  , 0, telegram, header.Length          , data  .Length);
            Buffer.BlockCopy(footer, 0, telegram, header.Length + data.Length, footer.Length);

            cs.AddTelegramToQueue(telegram, 0, 0, 0x19 /* ID */, m_TelNo++);

            // wait a while for time to expire (as the ticker moves faster)
            Thread.Sleep(1000);
            // Resets the screen buffer and starts the 150 ms countdown, so BackgroundTask_Instance
            // then sends a screen download and a screen-on telegram.
            ClearScreen();

            return ReturnCodes.cOk;
        }

        /// <summary>
        /// Each supported field queues one fixed telegram; the fields cannot be switched on or off,
        /// only have their content toggled.
        /// </summary>
        private ReturnCodes ToggleFieldContent(OSDObjects field)
        {
            byte[]  telegram;

            switch (field)
            {
                case OSDObjects.OSD_Field_Code01:   // inclination left
                    telegram = new byte[] { SOH, 0x0e, EOT };
                    cs.AddTelegramToQueue(telegram, 0, 0, 0x0e /* ID */, m_TelNo++);
                    break;
                case OSDObjects.OSD_Field_Code02:   // date
                    // These four-byte forms use the 0x02 prefix like DEInit, but are queued under
                    // their last command byte, 0x55 or 0x44, instead of 0x02.
                    telegram = new byte[] { SOH, 0x02 /*on/off*/, 0x55 /*clr*/, EOT };
                    cs.AddTelegramToQueue(telegram, 0, 0, 0x55 /* ID */, m_TelNo++);
                    break;
                case OSDObjects.OSD_Field_Code03:   // time
                    telegram = new byte[] { SOH, 0x02 /*on/off*/, 0x44 /*alt*/, EOT };
                    cs.AddTelegramToQueue(telegram, 0, 0, 0x44 /* ID */, m_TelNo++);
                    break;
                case OSDObjects.OSD_Field_Code04:   // display slope
                    telegram = new byte[] { SOH, 0x07, EOT };
                    cs.AddTelegramToQueue(telegram, 0, 0, 0x07 /* ID */, m_TelNo++);
                    break;
                case OSDObjects.OSD_Field_Code05:   // pipe data
                    telegram = new byte[] { SOH, 0x09, EOT };
                    cs.AddTelegramToQueue(telegram, 0, 0, 0x09 /* ID */, m_TelNo++);
                    break;
                default:
                    return ReturnCodes.cNoObject;
            }

            return ReturnCodes.cOk;
        }

        internal override void BackgroundTask_Instance(Int32 TickCount)
        {
            // Screen text is sent only once 150 ms have passed since the last write, so several
            // WriteTextXY calls go out together in one 0x05 telegram; unchecked subtraction keeps
            // the difference right across tick wraparound.
            try
            {
                // screen data may not be send every time to prevent flickering
                if (0 != m_ScreenDataTime && unchecked(TickCount - m_ScreenDataTime) >= 150 )
                {
                    // download screen data
                    byte[] telegram = new byte[] { SOH, 0x05 };
                    // convert delivered string into byte array with Win-1252 codepage
                    byte[] data     = m_encoding.GetBytes(m_ScreenData.ToString());
                    // The device takes neither space nor bytes of 128 and up, so both are changed
                    // to 127 before the payload is framed.
                    byte[] footer   = new byte[] { EOT };

                    // whitespace (32 used by slash progam) is not accepted by Prodata 2000
                    // as logical zero so we must tell it directly
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (32 == data[i])
                        {
                            data[i] = 127;
                        }
                        // other special character are also not accepted by Prodata 2000
                        // so we are replacing it with 'block' character
                        else if (128 <= data[i])
                        {
                            data[i] = 127;
                        }
                    }

                    // Frame is SOH 0x05, the screen bytes with "\0" line ends, then EOT.
                    byte[] tempTelegram = new byte[telegram.Length + data.Length + footer.Length];
                    Buffer.BlockCopy(telegram, 0, tempTelegram, 0, telegram.Length);
                    Buffer.BlockCopy(data     , 0, tempTelegram, telegram.Length, data.Length);
                    Buffer.BlockCopy(footer   , 0, tempTelegram, telegram.Length + data.Length, footer.Length);

                    cs.AddTelegramToQueue(tempTelegram, 0, 0, 0x05 /* ID */, m_TelNo++);

                    // enable OSD screen
                    telegram = new byte[] { SOH, 0x0b /*on*/, EOT };
                    cs.AddTelegramToQueue(telegram, 0, 0, 0x0b /* ID */, m_TelNo++);

                    // delete screen content buffer
                    m_ScreenDataTime = 0;
                    // Clearing the time to 0 ends the pending state, so the same text is not sent
                    // again on the next tick.
                    m_ScreenData.Clear();
                    m_ScreenLineCounter = 0;
                }
                // Polls every 2000 ms; the deadline is set from the current tick, so a late tick
                // delays later polls rather than sending several to catch up.
                if ((unchecked(TickCount - m_GetDataTimer) > 0))
                {
                    // prepare next timer
                    m_GetDataTimer = TickCount + cDataQueryTime;

                    // query for distance and angle
                    byte[] telegram = new byte[] { SOH, 0x1F, EOT };
                    // The only telegram queued with a response timeout; if no reply arrives,
                    // cs_evTimeout clears the connection flag.
                    cs.AddTelegramToQueue(telegram, 0, cTimeoutResponse, 0x1F /* ID */, m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the background loop keeps running and
                // later ticks retry.
                clsLogging.WriteException(clsCore.enmClassTypes.cValvaRiaWrapper, CLASS_NAME,
                    "BackgroundTask", "", ex);
            }
            return;
        }

        /// <summary>
        /// Counts the timeout, marks the values invalid for GetValue_Instance, and resets the
        /// receiver so a partly received reply is dropped.
        /// </summary>
        private void cs_evTimeout()
        {
            // timeout occurred, count timeouts
            m_Timeouts++;

            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            // terminate state machine
            m_RecState = 0;

        }

        /// <summary>
        /// The ID stored here decides whether the next complete reply is treated as a 0x1F
        /// measurement.
        /// </summary>
        private void cs_evTelegramSent(Int32 TelegramID, Int32 UniqueID)
        {
            m_LastTelIDSent = TelegramID;
            m_ResponseTimer.Restart();
        }

        /// <summary>
        /// Two-state receiver: bytes before SOH are ignored; after SOH, payload bytes are buffered
        /// until EOT completes the telegram.
        /// </summary>
        private void cs_evByteArrived(Byte bin)
        {

            switch (m_RecState)
            {
                case 0:     //wait for characters to arrive
                    if (SOH == bin)
                    {
                        m_RecState     = 1;
                        // Restarting the index on each SOH drops any earlier, incomplete payload.
                        m_RecDataIndex = 0;     // clear
                    }
                    break;

                case 1:      //fill buffer until stop char (EOT or timeout) arrives
                    if (EOT == bin)
                    {
                        lock (m_locker)
                        {
                            // Any complete reply marks the response as found and the connection as
                            // valid, even when it is not parsed.
                            cs.ResponseFound   = true;
                            m_ConnectionFlag   = true;

                            // The payload is converted to the local decimal separator and padded
                            // to 16 characters, so the fixed slices below never run past its end:
                            // 7 characters of distance, a unit letter at index 7, 6 characters of
                            // inclination from index 9, and a 'D' at index 15 for degrees.
                            if (m_LastTelIDSent == 0x1F)
                            // Format: TT1.234 .+12.3 ∞+4.5
                            {
                                // convert dot to actual separator
                                string tmp = clsGbz.ReplaceDecSep(m_encoding.GetString(m_RecData, 0, m_RecDataIndex)).PadRight(16);

                                // distance unit part
                                if (!Double.TryParse(tmp.Substring(0 /* start */, 7 /* length */),
                                    out m_valDistanceMain))
                                {
                                    // A failed parse sets the distance to 0 and logs the string;
                                    // the unit letter and unit adjustment are then skipped.
                                    m_valDistanceMain = 0;
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cError, clsCore.enmClassTypes.cValvaRiaWrapper, CLASS_NAME,
                                    MethodInfo.GetCurrentMethod().Name, "can't parse data string: " + tmp);
                                }
                                else
                                {
                                    //distance p.9
                                    if (tmp.Substring(7,1) == "F")
                                    {
                                        // The unit letter sets the device unit; any letter other
                                        // than F or M leaves the previous unit in place.
                                        m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
                                    }
                                    else if (tmp.Substring(7,1) == "M")
                                    {
                                        m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                                    }
                                    // Converts from the device unit just read into the
                                    // application's distance unit.
                                    AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                }

                                // inclination part
                                if (!Double.TryParse(tmp.Substring(9 /* start */, 6 /* length */),
                                    out m_valInclinationL))
                                {
                                    // A failed parse sets the inclination to 0 and logs the
                                    // string.
                                    m_valInclinationL = 0;
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.cError, clsCore.enmClassTypes.cValvaRiaWrapper, CLASS_NAME,
                                    MethodInfo.GetCurrentMethod().Name, "can't parse data string: " + tmp);
                                }
                                else
                                {
                                    // convert angle in degrees to percent
                                    if (tmp.Substring(15, 1) == "D") // angle +12.3 ∞
                                    {
                                        // Degrees become a percent slope by tan(angle) × 100: 45°
                                        // gives 100, and 12.3° gives about 21.8.
                                        m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180)) * 100;
                                    }
                                }
                            }
                            m_RecState = 0;
                        }
                    }
                    // received byte is part of telegram?
                    else
                    {
                        // Stores the byte before checking the length, so the index can reach 51
                        // before the state resets.
                        m_RecData[m_RecDataIndex++] = bin;
                        // data overflow exceeding max length of telegrams
                        if (m_RecDataIndex > 50)
                        {
                            // Once more than 50 bytes have arrived with no EOT, the telegram is
                            // abandoned and the receiver waits for a new SOH.
                            m_RecState = 0;
                        }
                        break;
                    }
                    break;

                default:
                    // Any unexpected state value puts the receiver back to waiting for SOH.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
