using System;

namespace TORLATIX.Core
{
    #region unit converter
    /// <summary>
    /// Length and area conversions between millimetres and inch/feet, plus display strings.
    /// </summary>
    public class UCLib
    {
        const string CLASS_NAME = "clsUnitConversion";

        public const double INCH_TO_CM = 2.54;
        public const double INCH_TO_MM = 25.4;
        /// <summary>
        /// 25.4 squared. It converts square inches to square millimetres.
        /// </summary>
        public const double INCH2_TO_MM2 = 645.16;
        public const double FEET_TO_INCH = 12;
        public const double FEET2_TO_INCH2 = 144;

        /// <summary>
        /// Convert a value from mm to inch
        /// </summary>
        /// <param name="mm"></param>
        /// <returns></returns>
        public static double mmToInch(double mm)
        {
            return (mm / INCH_TO_MM);
        }
        /// <summary>
        /// Convert a value from inch to mm
        /// </summary>
        /// <param name="inch"></param>
        /// <returns></returns>
        public static double inchTomm(double inch)
        {
            return (inch * INCH_TO_MM);
        }
        /// <summary>
        /// Convert a value from mm to 1/100 inch and round the result
        /// </summary>
        /// <param name="mm"></param>
        /// <returns></returns>
        public static Int32 mmToInch100(Int32 mm)
        {
            // Rounds to the nearest 1/100 inch, halves to even. Example: 10 mm gives 39.37, which
            // becomes 39.
            return Convert.ToInt32((Convert.ToDouble(mm) / 25.4 * 100));
        }
        /// <summary>
        /// Convert a value from mm to feet
        /// </summary>
        /// <param name="mm"></param>
        /// <returns></returns>
        public static double mmToft(double mm)
        {
            return (mm / INCH_TO_MM / FEET_TO_INCH);
        }
        /// <summary>
        /// Example: 92903.04 mm² divided by 645.16 gives 144 in², which is 1 ft².
        /// </summary>
        public static double mm2Toft2(double mm2)
        {
            return (mm2 / INCH2_TO_MM2 / FEET2_TO_INCH2);
        }
        /// <summary>
        /// Convert a value from 1/100 inch to mm and round the result
        /// </summary>
        /// <param name="inch100"></param>
        /// <returns></returns>
        public static Int32 inch100Tomm(Int32 inch100)
        {
            // Example: 100 (1 inch) gives 25.4, which rounds to 25.
            return Convert.ToInt32((Convert.ToDouble(inch100) / 100 * 25.4));
        }
        /// <summary>
        /// Convert a value from feet to mm and round the result
        /// </summary>
        /// <param name="ft"></param>
        /// <returns></returns>
        public static Int32 ftTomm(double ft)
        {
            // Example: 1 ft gives 12 × 25.4 = 304.8, which rounds to 305.
            return Convert.ToInt32(ft * FEET_TO_INCH * INCH_TO_MM);
        }
        public static double ftTom(double ft)
        {
            return ft * FEET_TO_INCH * INCH_TO_MM / 1000;
        }
        public static double ftToinch(double ft)
        {
            return (ft * FEET_TO_INCH);
        }
        public static double inchToft(double inch)
        {
            return (inch / FEET_TO_INCH);
        }

        /// <summary>
        /// Convert value with unit (default 'm') to milli meter.
        /// </summary>
        /// <param name="val">Value</param>
        /// <param name="unit">unit. Supported are 'mm', 'cm', 'dm', 'in', 'inch' and 'ft'; default 'm'.</param>
        /// <returns>The converted milli meter value.</returns>
        public static Int32 toMM(double val, string unit)
        {
            // A missing unit means metres. Any unrecognized unit also falls through to the 1000
            // factor.
            if (string.IsNullOrWhiteSpace(unit))
                unit = "m";
            // Matching is case-insensitive and uses the invariant culture, so it does not depend
            // on the user's locale.
            unit = unit.ToLowerInvariant();

            var conv = 1000.0;
            if (unit == "mm")
                conv = 1.0;
            else if (unit == "cm")
                conv = 10.0;
            else if (unit == "dm")
                conv = 100.0;
            else if (unit == "in")
                conv = 254.0 / 10.0;	// 25.4
            else if (unit == "inch")
                conv = 254.0 / 10.0;    // 25.4
            else if (unit == "ft")
                conv = FEET_TO_INCH * INCH_TO_MM; // 12 * 25.4

            // The cast truncates toward zero instead of rounding: 1.2345 m gives 1234 and -0.0005
            // m gives 0.
            return (Int32)(val * conv);
        }

        #region unit conversion functions

        /// <summary>
        /// The values are only compared for equality, never combined as flags.
        /// </summary>
        [Flags()]
        public enum enmMeasureUnit
        {
            meter = 0,
            feet = 1
        }

        /// <summary>
        /// Metric values under 1 m become cm (or mm if forceMM); feet values under 1 ft become
        /// inches. bigUnits always forces m or ft. The sign is ignored for the threshold.
        /// </summary>
        public static string LenStr(float lengthMM, enmMeasureUnit unit, bool bigUnits, bool withUnit, bool forceMM)
        {
            string resString = "";

            if (unit == enmMeasureUnit.meter)
            {
                if (Math.Abs(lengthMM) < 1000 && !bigUnits)
                {
                    if (forceMM)
                    {
                        // Unformatted, so the digits follow float's default ToString.
                        resString = lengthMM.ToString().Replace(".", GbzLib.DECSEP);
                        if (withUnit) resString += "mm";
                    }
                    else
                    {
                        // Example: 523 mm gives "52.3" plus "cm". The '.' is then replaced by the
                        // application's decimal separator.
                        resString = ((float)lengthMM / 10f).ToString("0.0").Replace(".", GbzLib.DECSEP);
                        if (withUnit) resString += "cm";
                    }
                }
                else
                {
                    // Example: 1500 mm gives "1.50m". Also used for negative lengths of 1 m or
                    // more.
                    resString = ((float)lengthMM / 1000f).ToString("0.00").Replace(".", GbzLib.DECSEP);
                    if (withUnit) resString += "m";
                }
            }
            else
            {
                float resFv = Convert.ToSingle(mmToft(lengthMM));
                if (Math.Abs(resFv) < 1 && !bigUnits)
                {
                    // Example: 200 mm is 0.656 ft, shown as "7.87" with '' as the inch mark.
                    resString = ((float)(resFv * 12)).ToString("0.00").Replace(".", GbzLib.DECSEP);
                    if (withUnit) resString += "''";
                }
                else
                {
                    resString = resFv.ToString("0.00").Replace(".", GbzLib.DECSEP);
                    if (withUnit) resString += "'";
                }
            }
            return resString;
        }
        public static string LenStr(float lengthMM, enmMeasureUnit unit)
        {
            return LenStr(lengthMM, unit, false, true, false);
        }
        public static string AreaStr(float areaMM2, enmMeasureUnit unit)
        {
            float resSvFv;
            if (unit == enmMeasureUnit.meter)
            {
                // The threshold of 100000 mm² is 1000 cm². Example: 50000 mm² gives "500.0 cm²".
                // Unlike LenStr, the sign is not removed, so every negative area is shown in cm².
                if (areaMM2 < 100000)
                {
                    resSvFv = areaMM2 / 100f;
                    return resSvFv.ToString("0.0").Replace(".", GbzLib.DECSEP) + " cm²";
                }
                else
                {
                    resSvFv = areaMM2 / 1000000f;
                    return resSvFv.ToString("0.00").Replace(".", GbzLib.DECSEP) + " m²";
                }
            }
            else
            {
                float resFv = Convert.ToSingle(mm2Toft2(areaMM2));
                // Areas under 1 ft² are shown in square inches. Example: 0.5 ft² gives "72.0
                // inch²".
                if (resFv < 1)
                {
                    return (resFv * UCLib.FEET2_TO_INCH2).ToString("0.0").Replace(".", GbzLib.DECSEP) + " inch²";
                }
                else
                {
                    return (resFv).ToString("0.00").Replace(".", GbzLib.DECSEP) + " ft²";
                }
            }
        }
        #endregion unit conversion functions
    }
    #endregion unit converter

    #region Inter-process communication
    /// <summary>
    /// Interprocess server class.
    /// </summary>
    public class InterprocessServer
    {
        public delegate void NewMessageHandler(string message);

        /// <summary>
        /// Raised on a new worker thread for each message, never on the UI thread. Handlers must
        /// marshal to the UI themselves.
        /// </summary>
        public event NewMessageHandler NewClientMessage;
        /// <summary>
        /// ServerLoop sets this when it leaves, and Stop waits on it.
        /// </summary>
        private System.Threading.EventWaitHandle m_TerminateHandle = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
        private string m_PipeName = "";
        private const int m_BufferSize = 4096;

        private bool m_ServerIsWaitingForConnection;
        private bool m_Running;
        private System.Threading.Thread m_RunningThread;
        private System.IO.Pipes.NamedPipeServerStream m_WaitingPipe;

        /// <summary>
        /// Gets or sets the name of the pipe the server is listening on
        /// </summary>
        public String PipeName
        {
            get { return m_PipeName; }
            set { m_PipeName = value; }
        }

        /// <summary>
        /// Creates an instance of the server
        /// </summary>
        /// <param name="uniqueName">The name of this instance of the app. Will be used as the pipe name</param>
        public InterprocessServer(string uniqueName)
        {
            m_PipeName = uniqueName;
        }

        /// <summary>
        /// Starts the server if it's not running
        /// </summary>
        public void Run()
        {
            // A second Run while running is ignored, so only one ServerLoop thread exists per
            // instance.
            if (m_Running)
                return;

            m_Running = true;
            m_RunningThread = new System.Threading.Thread(ServerLoop);
            m_RunningThread.Start();
        }

        /// <summary>
        /// Stops the server if it's running
        /// </summary>
        public void Stop()
        {
            if (!m_Running)
                return;

            // Clearing the flag makes ServerLoop leave its loop on its next pass.
            m_Running = false;
            Core.DoEvents();

            // wait for a signal that the ServerLoop thread has exited
            m_TerminateHandle.WaitOne();

            //Create a dummy pipe client and push an empty message in so the server thread closes
            System.IO.Pipes.NamedPipeClientStream pipeClient = new System.IO.Pipes.NamedPipeClientStream(".", m_PipeName,
                System.IO.Pipes.PipeDirection.Out, System.IO.Pipes.PipeOptions.Asynchronous);
            try
            { if (!pipeClient.IsConnected) pipeClient.Connect(1); }
            catch
            {
                if (m_ServerIsWaitingForConnection && m_WaitingPipe != null)
                    m_WaitingPipe.Dispose();
                return;
            }
            var sw = new System.IO.StreamWriter(pipeClient);
            sw.Write("");
            sw.Flush();
            pipeClient.Close();
            pipeClient.Dispose();
            pipeClient = null;
        }

        //Runs as a seperate thread - sets up pipes and processes incoming messages from new clients
        private void ServerLoop()
        {
            // A new pipe instance is created only when the previous one has a connected client.
            // This keeps exactly one instance waiting at a time.
            while (m_Running)
            {
                if (!m_ServerIsWaitingForConnection)
                    ProcessNextClient();
                System.Threading.Thread.Sleep(1); //Stop CPU thrashing
            }

            // signal the Stop routine that ServerLoop has exited
            m_TerminateHandle.Set();
        }

        //Sets up the pipe server
        private void ProcessNextClient()
        {
            try
            {
                // Byte mode (each client's stream is read to its end, so no message boundaries are
                // needed; a message-mode pipe does not exist on Unix), inbound only, at most 254
                // concurrent instances. Creation failures are swallowed and retried on the next loop pass.
                System.IO.Pipes.NamedPipeServerStream pipeServer = new System.IO.Pipes.NamedPipeServerStream(PipeName,
                    System.IO.Pipes.PipeDirection.In, 254, System.IO.Pipes.PipeTransmissionMode.Byte,
                    System.IO.Pipes.PipeOptions.Asynchronous);
                m_WaitingPipe = pipeServer;
                m_ServerIsWaitingForConnection = true;
                pipeServer.BeginWaitForConnection(new AsyncCallback(ClientConnecting), pipeServer);
            }
            catch { }
        }

        //Async callback for when clients start connecting to the pipe
        private void ClientConnecting(IAsyncResult result)
        {
            System.IO.Pipes.NamedPipeServerStream pipeServer = (System.IO.Pipes.NamedPipeServerStream)result.AsyncState;
            try
            {
                pipeServer.EndWaitForConnection(result);
                // Clearing the flag after the connection completes lets ServerLoop create the next
                // waiting instance while this client is read.
                m_ServerIsWaitingForConnection = false;
                var sendToThread = new System.Threading.Thread(ProcessClientThread);
                sendToThread.Start(pipeServer);
            }
            catch
            {
                m_ServerIsWaitingForConnection = false;
                pipeServer.Dispose();
            }
        }

        //New thread for processing messages from a client
        private void ProcessClientThread(Object o)
        {
            var pipeServer = (System.IO.Pipes.NamedPipeServerStream)o;

            // Reads until the client closes its end. An empty write therefore arrives as an empty
            // string.
            string msg = ReadStream(pipeServer);

            pipeServer.Close();
            pipeServer.Dispose();

            // Send Message to interested client apps
            if (NewClientMessage != null)
            {
                var sendToThread = new System.Threading.Thread(SendNewClientMessage);
                sendToThread.Start(msg);
            }
        }

        //Raises the NewClientMessage event
        private void SendNewClientMessage(Object msg)
        {
            if (NewClientMessage != null)
            {
                NewClientMessage((string)msg);
            }
        }

        //Utility method for reading data from the pipe
        private static string ReadStream(System.IO.Pipes.NamedPipeServerStream pipeServer)
        {
            // The default StreamReader decodes UTF-8. Clients must write with a compatible
            // encoding.
            System.IO.StreamReader sr = new System.IO.StreamReader(pipeServer);
            return sr.ReadToEnd();
        }
    }

    #endregion Inter-process communication
}
