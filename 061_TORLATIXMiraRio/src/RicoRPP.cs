/*
 * Drives a remote scanning unit over a TCP socket with single-character commands, logs distance
 * against time while recording, and then copies the resulting images into an output folder. Init
 * loads the host and folder settings and starts a self-rearming background timer; then Connect,
 * StartRecord, StopRecord or CancelRecord, ProcessData and CopyScanData are used in that order,
 * and Close ends it all. Each timer tick reads distance and inclination from the ValvaRiaCOMM
 * object and, while recording, appends rows to the index file. All state shared between the timer
 * thread and callers is guarded by timerLocker. When NoRPPCommunication is set, the socket is
 * skipped and every command reports success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows;
using System.Timers;
using TORLATIX.Core;
using IBAKCONTROLPANELLib;
using MiveZaLib;
using USB4WrapperNS;
using PushspiderApi;
using ValvaRia.VideoInterfaces;


namespace TORLATIX.MiraRio
{
    class RicoRPP
    {
        #region enums
        /// <summary>
        /// Messages raised through UIMessage. This class raises only CopyDataPercentCompleted.
        /// </summary>
        public enum enmUIMessages
        {
            none,
            CopyDataPercentCompleted,           // v1 = percent completed
        }
        #endregion

        #region delegates
        /// <summary>
        /// The meaning of v1 and v2 depends on the message. CopyScanData passes a percentage in v1
        /// and 0 in v2.
        /// </summary>
        public delegate void UIMessageEvent(enmUIMessages message, double v1, double v2);
        #endregion

        #region variables
        private const string CLASS_NAME = "RicoRPP";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.RicoRPP;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;

        /// <summary>
        /// Source of the distance counter and inclination readings. StartRecord also writes the
        /// start distance into it.
        /// </summary>
        private ValvaRiaCOMM m_wc;

        /// <summary>
        /// Base name of the image set in the remote base folder. The picture count is read from
        /// this name plus ".txt", and each image is this name plus a three-digit index plus ".bmp".
        /// </summary>
        private const string cCORR_BWWRAP = "corr_bwwarp";
        /// <summary>
        /// Subfolder created under the output folder to receive the copied images and thumbnails.
        /// </summary>
        private const string cSIDESCAN = "SIDESCAN";

        private TcpClient m_TcpClient;
        private NetworkStream m_TcpStream;
        /// <summary>
        /// Shared receive buffer for ClearPendingData and WaitForData. A single Read takes at most
        /// 256 bytes of a reply.
        /// </summary>
        private Byte[] m_inData = new Byte[256];
        /// <summary>
        /// Set by Connect in both real and simulation mode. SendCommand returns false at once while
        /// this is false.
        /// </summary>
        private bool m_Connected;

        /// <summary>
        /// Pairs of (distance, inclination), one for each index row written by the timer.
        /// StartRecord replaces the list for every new scan.
        /// </summary>
        private List<Tuple<double,double>> m_InclinationList;

        /// <summary>
        /// Opened by OpenIndexFile and written by the timer and StopRecord. Every access is made
        /// under timerLocker.
        /// </summary>
        private StreamWriter m_IndexFile;

        /// <summary>
        /// Latest distance reading. StartRecord's wait loop sets it first, and after that each
        /// timer tick updates it, recording or not.
        /// </summary>
        private double m_LastDistance;
        /// <summary>
        /// Distance when the index file was opened. It is the upper bound for image naming and the
        /// header's DISTANCE_END.
        /// </summary>
        private double m_StartDistance;
        /// <summary>
        /// Assigned only in StopRecord when RemoteSimulatedDistance is above 0. CopyScanData and
        /// the header use it, times 1000, as the lower bound.
        /// </summary>
        private double m_EndDistance;
        /// <summary>
        /// Timestamp in seconds at StartRecord. It is subtracted from later timestamps so index
        /// times start at 0.
        /// </summary>
        private double m_StartTimestamp;
        private double m_LastInclination;
        /// <summary>
        /// State for CalculateSpeed, which computes a speed only on every fifth call. A value of 0
        /// here means no baseline sample exists yet.
        /// </summary>
        private double Speed_LastIndexTime;
        private double Speed_LastDistance;
        private int Speed_Counter;
        /// <summary>
        /// The change in distance times 100, divided by seconds. StopRecord divides centimetre
        /// steps by it, so it is treated as hundredths of a distance unit per second.
        /// </summary>
        private double m_LastSpeed;

        /// <summary>
        /// Values captured at the last index row written. StopRecord extrapolates the simulated
        /// movement from them.
        /// </summary>
        private double m_LastIndexDistance;
        private double m_LastIndexTimeStamp;
        private double m_LastIndexSpeed;

        /// <summary>
        /// Init sets the interval to 500 ms with AutoReset false. The handler re-enables the timer
        /// in its finally block, so ticks never overlap.
        /// </summary>
        private System.Timers.Timer m_BackgroundTimer = new System.Timers.Timer(100.0);
        private object timerLocker = new object();
        /// <summary>
        /// Set by Close. Each tick checks it inside the lock before doing anything, so a tick still
        /// queued after Close returns without re-arming the timer.
        /// </summary>
        private System.Threading.ManualResetEvent timerDead = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// Index file written in the remote base folder and later copied next to the images.
        /// </summary>
        private const string m_RemoteIndexFile = "cdat.txt";
        private string m_RemoteHost;
        private int m_RemotePort;
        private string m_RemoteBaseDir;
        private string m_RemoteProfileDir;
        /// <summary>
        /// Absolute folders: a UNC path built from the host and the relative folder, or local paths
        /// in simulation mode.
        /// </summary>
        private string m_RemoteAbsBaseDir;
        private string m_RemoteAbsProfileDir;

        private bool m_LowQualityThumbnails;
        private bool m_CreateANSIHeaderFile;
        /// <summary>
        /// Simulation mode. Connect succeeds without a socket, SendCommand returns true without
        /// sending, and Disconnect only clears m_Connected.
        /// </summary>
        private bool m_NoCommunication;

        public string RemoteProfile;
        /// <summary>
        /// Sent as "6" or "0" with the 'e' command. It also sets the header's STARTHOUR to 6 or 12.
        /// </summary>
        public bool RemoteCutAtBottom;
        private const int cMinResolution = 64;
        private const int cMaxResolution = 1024;
        private int m_RemoteResolution;
        /// <summary>
        /// Every assignment, including loading from settings, passes through clsMath.Clamp with
        /// cMinResolution and cMaxResolution as the bounds.
        /// </summary>
        public int RemoteResolution { get { return m_RemoteResolution; } set { m_RemoteResolution = clsMath.Clamp(value, cMinResolution, cMaxResolution); } }
        public bool RemoteInclination;
        /// <summary>
        /// Centimetres of extra movement that StopRecord writes as simulated rows. A value of 0 or
        /// below turns this off.
        /// </summary>
        public int RemoteSimulatedDistance;

        /// <summary>
        /// Written to the first index line divided by 1000 (300 becomes "0.300"). It also sets the
        /// millimetres per pixel for image naming and the header DIAMETER.
        /// </summary>
        public double UserDiameter;
        /// <summary>
        /// Loaded into the distance counter at StartRecord.
        /// </summary>
        public double UserDistance;

        public event UIMessageEvent UIMessage;
        private bool m_IsRecording;
        #endregion

        #region properties
        public bool IsRecording { get { return m_IsRecording; } }
        public double StartDistance { get { return m_StartDistance; } }
        /// <summary>
        /// Returns the live list only when inclination is enabled, the list holds at least two
        /// entries and not all inclinations are equal. For example, [(1.0,2.0),(0.9,2.0)] gives
        /// null, and adding (0.8,2.5) makes it return the list.
        /// </summary>
        public List<Tuple<double, double>> InclinationList
        {
            get
            {
                // CDAT expects Inclination data only if Inclination is enabled
                // AND if at least 2 items have different Inclination values.
                if (RemoteInclination && (m_InclinationList != null) && (m_InclinationList.Count >= 2))
                {
                    double firstInclination = m_InclinationList[0].Item2;
                    foreach(Tuple<double, double> info in m_InclinationList)
                    {
                        if(info.Item2 != firstInclination)
                            return m_InclinationList;
                    }
                }
                return null;
            }
        }
        #endregion
        

        #region constructor/destructor
        public RicoRPP(ValvaRiaCOMM wc)
        {
            m_wc = wc;
        }

        ~RicoRPP()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Deb, CLASS_TYPE, CLASS_NAME, "~RicoRPP", "");
        }
        #endregion


        #region public functions
        /// <summary>
        /// Must run before Connect, because it sets the host, port and folders. It does not load
        /// the user settings; LoadSettings does that. The timer is enabled once here, and every
        /// tick re-arms it.
        /// </summary>
        public ReturnCodes Init()
        {
            // Load settings
            LoadRemoteSettings();

            // Init timer
            m_BackgroundTimer.Interval = 500;
            m_BackgroundTimer.Elapsed += m_BackgroundTimer_Elapsed;
            m_BackgroundTimer.AutoReset = false;
            m_BackgroundTimer.Enabled = true;

            return ReturnCodes.Success;
        }

        /// <summary>
        /// Cancels any recording and disconnects, ignoring any exception from that. Then, under the
        /// timer lock, it sets timerDead before stopping and unhooking the timer, so a tick waiting
        /// on the lock sees the event and does not re-enable the timer.
        /// </summary>
        public void Close()
        {
            try
            {
                if (m_IsRecording)
                {
                    CancelRecord();
                }
                Disconnect();
            }
            catch
            {
            }

            lock (timerLocker)
            {
                timerDead.Set();
                m_BackgroundTimer.Stop();
                m_BackgroundTimer.Elapsed -= m_BackgroundTimer_Elapsed;
            }
        }

        /// <summary>
        /// Waits at most 5 seconds for the asynchronous connect. On timeout it closes the client
        /// and returns EcommTCPIPTimeout. An exception from EndConnect returns
        /// EcommCantCreateComPort. The wait handle is closed in every case. NoDelay makes the
        /// one-byte commands go out without Nagle batching.
        /// </summary>
        public ReturnCodes Connect()
        {
            if(m_NoCommunication)
            {
                m_Connected = true;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "Connect", "NO COMMUNICATION. Simulation mode is active");
                return ReturnCodes.Success;
            }

            m_TcpClient = new TcpClient();
            var result = m_TcpClient.BeginConnect(m_RemoteHost, m_RemotePort, null, null);
            var success = result.AsyncWaitHandle;
            try
            {
                if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5)))
                {
                    m_TcpClient.Close();
                    return ReturnCodes.EcommTCPIPTimeout;
                }
                else
                {
                    m_TcpClient.EndConnect(result);
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Connect", "", e);
                return ReturnCodes.EcommCantCreateComPort;
            }
            finally
            {
                success.Close();
            }

            m_Connected = true;
            m_TcpClient.NoDelay = true;
            m_TcpStream = m_TcpClient.GetStream();
            return ReturnCodes.Success;
        }

        /// <summary>
        /// Clears m_Connected first, so SendCommand stops sending even if closing fails. Nulling
        /// both fields makes the next Connect build a fresh client.
        /// </summary>
        public void Disconnect()
        {
            m_Connected = false;
            if(m_NoCommunication)
                return;

            try
            {
                if (m_TcpStream != null)
                {
                    m_TcpStream.Close();
                }
                m_TcpStream = null;
                if (m_TcpClient != null)
                {
                    m_TcpClient.Close();
                }
                m_TcpClient = null;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Disconnect", "", e);
            }
        }

        /// <summary>
        /// Runs setup commands v, s, e, f and g, opens the index file, then sends 'a'. The ret flag
        /// marks the first failure and skips every later step. Any failure calls CancelRecord and
        /// returns false. m_IsRecording is set only after every step succeeds, so the timer writes
        /// no rows before then.
        /// </summary>
        public bool StartRecord()
        {
            int indexTime = 0;
            string str;
            bool ret = false;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "StartRecord", "---- Starting scan ----");

            // start inclination list
            m_InclinationList = new List<Tuple<double, double>>(10);

            // Set start distance
            m_wc.SetValue(Values.DistanceCounter, UserDistance);

            // reset speed calc
            Speed_LastIndexTime = 0;

            // Wait a bit so distance is returned
            int start = ValvaRiaCOMM.msTimer;
            // Polls every 50 ms for up to 2000 ms, under the lock so the timer cannot change
            // m_LastDistance in between. It stops early once the counter reads back UserDistance.
            // If it never does, the last reading is kept. indexTime keeps that reading's
            // millisecond timestamp.
            while((ValvaRiaCOMM.msTimer - start) < 2000)
            {
                lock (timerLocker)
                {
                    m_LastDistance = m_wc.GetValueTimestamp(Values.DistanceCounter, out indexTime, out _);
                    if(m_LastDistance == UserDistance)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "StartRecord", "---- got new distance ----");
                        break;
                    }
                }
                Thread.Sleep(50);
            }

            // v: set measurement data
            if (!SendCommand('v', null, -1))
            {
                ret = true;
            }

            // s: set profile
            str = RemoteProfile;
            if (!ret && !SendCommand('s', str, -1))
            {
                ret = true;
            }

            // e: scan to end/bottom
            str = RemoteCutAtBottom ? "6" : "0";
            if (!ret && !SendCommand('e', str, -1))
            {
                ret = true;
            }

            // f: set resolution
            str = RemoteResolution.ToString();
            if (!ret && !SendCommand('f', str, -1))
            {
                ret = true;
            }

            // g: pull through
            str = "0";
            if (!ret && !SendCommand('g', str, -1))
            {
                ret = true;
            }

            // Open data file
            if (!ret && !OpenIndexFile(indexTime / 1000.0))
            {
                ret = true;
            }

            // a: record
            if (!ret && !SendCommand('a', null, -1))
            {
                ret = true;
            }

            if (ret)
            {
                CancelRecord();
                return false;
            }

            m_IsRecording = true;

            return true;
        }

        /// <summary>
        /// Clears the recording flag first, so the timer stops adding rows. With simulation on and
        /// a known speed, it writes rows in 5 cm steps. For example, with 100 cm, speed 10, last
        /// time 50 s and distance 12.000, it writes 19 rows (i = 5 to 95), ending at time 59.5
        /// minus the start and distance 11.050. Then it closes the file and sends 'd', waiting up
        /// to 1000 ms.
        /// </summary>
        public bool StopRecord()
        {
            m_IsRecording = false;

            if (RemoteSimulatedDistance > 0)
            {
                if (m_LastIndexSpeed == 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "StopRecord", "Last known speed is 0. No crawler movement can be simulated");
                    m_EndDistance = m_LastDistance;
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "StopRecord", "Simulating crawler movment");
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "StopRecord", "distance = " + m_LastIndexDistance.ToString("0.000") + ", speed = " + m_LastIndexSpeed.ToString("0.0") + ", movement = " + (RemoteSimulatedDistance * 0.01).ToString());

                    lock (timerLocker)
                    {
                        // Simulate the remaining movement in steps of 5cm
                        for (int i = 5; i < RemoteSimulatedDistance; i += 5)
                        {
                            double t = m_LastIndexTimeStamp + (i / m_LastIndexSpeed);
                            double d = m_LastIndexDistance - (i * 0.01);
                            WriteIndexFile((t - m_StartTimestamp), d, m_LastInclination);
                            m_EndDistance = d;
                        }
                    }
                }
            }

            // close index file
            CloseIndexFile();

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "StopRecord", "Ending index file at distance:" + m_EndDistance.ToString("0.000"));
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "StopRecord", "Recorded distance:" + (m_StartDistance - m_EndDistance).ToString("0.000"));

            // d: stop recording
            if (!SendCommand('d', null, 1000))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Like StopRecord without the simulated rows. The start-up failure path in StartRecord
        /// also uses it.
        /// </summary>
        public bool CancelRecord()
        {
            m_IsRecording = false;

            // close index file
            CloseIndexFile();

            // d: stop recording
            if (!SendCommand('d', null, 1000))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends 'h' and waits up to 120000 ms for any reply. It returns false when not connected,
        /// on timeout or on a send error.
        /// </summary>
        public bool ProcessData()
        {
            int st = ValvaRiaCOMM.msTimer;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "ProcessData", "processing data");

            // h: pull through and process data
            if (!SendCommand('h', null, 120000))
            {
                return false;
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "ProcessData", "data processed. time = " + (ValvaRiaCOMM.msTimer - st).ToString());
            return true;
        }

        /// <summary>
        /// False when the distance never changed from the start value, compared with exact
        /// equality.
        /// </summary>
        public bool CheckScanData()
        {
            if (m_StartDistance == m_LastDistance)
                return false;

            return true;
        }

        /// <summary>
        /// Writes the header into outFolder, then rebuilds the SIDESCAN subfolder. It copies the
        /// index file and each numbered image under a name that encodes the distance range, with a
        /// thumbnail for each. It returns false on any exception, when the picture count is not
        /// positive, or when the old folder is still there after 21 delete attempts.
        /// </summary>
        public bool CopyScanData(string outFolder)
        {
            try
            {
                int st = ValvaRiaCOMM.msTimer;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "CopyScanData", "Data folder: " + outFolder);

                CreateScanExplorerHeaderFile(outFolder, "Header_RPP.txt");
                outFolder = System.IO.Path.Combine(outFolder, cSIDESCAN);

                // Delete dest folder if it already exists and wait a bit
                int loops = 0;
                while (Directory.Exists(outFolder))
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "CopyScanData", "Deleting dest folder");
                    Directory.Delete(outFolder, true);
                    Thread.Sleep(100);
                    loops++;
                    if (loops > 20)
                        return false;
                }
                if (!Directory.Exists(outFolder))
                {
                    Directory.CreateDirectory(outFolder);
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "CopyScanData", "------  outFolder already exists !!!!!!!");
                }

                // Copy index file
                File.Copy(Path.Combine(m_RemoteAbsBaseDir, m_RemoteIndexFile), Path.Combine(outFolder, m_RemoteIndexFile), true);

                // Copy images
                int d1 = (int)(m_EndDistance * 1000.0);
                int d2 = (int)(m_StartDistance * 1000.0);

                int nImages = GetNumPic(Path.Combine(m_RemoteAbsBaseDir, cCORR_BWWRAP + ".txt"));
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "CopyScanData", "Copying scan files. Count: " + nImages.ToString());

                if (nImages <= 0) return false;

                for (int n = 0; n < nImages; n++)
                {
                    // Reports progress at images 0, 4, 8 and so on, as n*100/nImages. The last
                    // report is below 100.
                    if(((n % 4) == 0) && (UIMessage != null))
                        UIMessage(enmUIMessages.CopyDataPercentCompleted, ((double)n * 100.0) / nImages, 0);

                    string srcFile = Path.Combine(m_RemoteAbsBaseDir, cCORR_BWWRAP + n.ToString("000") + ".bmp");
                    // The image is kept open until Dispose, because its size and pixels are needed
                    // for naming and the thumbnail.
                    var image = Image.FromFile(srcFile);
                    int cols = image.Width;
                    int rows = image.Height;

                    // Each image after the first starts one unit past the previous end. Its span
                    // is its width times the millimetres per pixel for its height. For example,
                    // diameter 300, height 512 and width 1000 give 1840.8, so d1 11050 becomes d2
                    // 12890, and the next d1 is 12891.
                    if (n > 0) d1 = d2 + 1;
                    d2 = (int)(d1 + cols * GetMMPerPixel(UserDiameter, rows));

                    // Name pattern SS, a 4-digit index, 6-digit start, 6-digit end and 4-digit
                    // width, for example SS0000_011050_012890_1000.bmp. File.Copy without
                    // overwrite relies on the freshly created folder.
                    string dstFile = Path.Combine(outFolder, "SS" + n.ToString("0000") + "_" + d1.ToString("000000") + "_" + d2.ToString("000000") + "_" + cols.ToString("0000") + ".bmp");
                    File.Copy(srcFile, dstFile);

                    // Create thumbnail
                    CreateThumbnail(Path.Combine(outFolder, "tnSS" + n.ToString("0000") + "_" + d1.ToString("000000") + "_" + d2.ToString("000000") + "_" + cols.ToString("0000") + ".bmp"), image);
                    image.Dispose();
                }

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "CopyScanData", "data copied. time = " + (ValvaRiaCOMM.msTimer - st).ToString());
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "CopyScanData", "", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the same 'd' letter as the stop commands, with the default 500 ms wait.
        /// </summary>
        public void ShowOverview()
        {
            // d: stop recording
            SendCommand('d', null, -1);
        }

        public void ShowLiveVideo()
        {
            // c: Show live video
            SendCommand('c', null, -1);
        }

        /// <summary>
        /// Lists *.rppcal files in the profile folder. It returns an empty array if the folder
        /// cannot be read.
        /// </summary>
        public FileInfo[] GetProfiles()
        {
            FileInfo[] ret;
            try
            {
                DirectoryInfo d = new DirectoryInfo(m_RemoteAbsProfileDir);
                ret = d.GetFiles("*.rppcal");
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "GetProfiles", "", e);
                return new FileInfo[0];
            }

            return ret;
        }

        public void LoadSettings()
        {
            LoadUserSettings();
        }

        public void SaveSettings()
        {
            SaveUserSettings();
        }

        public void OpenRemoteFolder()
        {
            string d = m_RemoteAbsBaseDir;
            System.Diagnostics.Process.Start("explorer", d);
        }

        /// <summary>
        /// Reads all three values under the lock, so they come from the same timer tick.
        /// </summary>
        public void GetData(out double distance, out double speed, out double inclination)
        {
            try
            {
                lock (timerLocker)
                {
                    distance = m_LastDistance;
                    speed = m_LastSpeed;
                    inclination = m_LastInclination;
                }
            }
            catch (Exception e)
            {
                distance = 0;
                speed = 0;
                inclination = 0;
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "GetData", "", e);
            }

        }
        #endregion

        #region private functions
        /// <summary>
        /// Sends the letter alone when data is null. Otherwise it sends the letter, the data and a
        /// trailing NUL; 'f' with "512" becomes f,5,1,2,0. Stale bytes are drained first so an old
        /// reply is not taken as the answer. A timeout of 0 skips waiting, and a negative one means
        /// 500 ms. Any received bytes count as success; the reply text is only logged.
        /// </summary>
        private bool SendCommand(char cmd, string data, int timeout)
        {
            if (!m_Connected) return false;
            if (m_NoCommunication) return true;
            try
            {
                byte[] outData;
                if (data == null)
                    outData = Encoding.ASCII.GetBytes(cmd.ToString());
                else
                    outData = Encoding.ASCII.GetBytes(cmd.ToString() + data + '\0');

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "SendCommand", "sending: "+cmd.ToString());

                ClearPendingData();
                m_TcpStream.Write(outData, 0, outData.Length);
                if (timeout == 0)
                {
                    return true;
                }
                if (timeout < 0)
                {
                    timeout = 500;
                }
                return WaitForData(timeout);
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SendCommand", "", e);
                return false;
            }
        }

        /// <summary>
        /// Empties whatever the socket has already buffered, in reads of up to 256 bytes.
        /// </summary>
        private void ClearPendingData()
        {
            while (m_TcpStream.DataAvailable)
            {
                m_TcpStream.Read(m_inData, 0, m_inData.Length);
            }
        }
        /// <summary>
        /// Polls DataAvailable in a loop with no sleep until data arrives or the timeout passes.
        /// The first read ends the wait, and its text is logged with NUL characters trimmed.
        /// </summary>
        private bool WaitForData(int timeout)
        {
            string s = "";
            bool done = false;
            int start = ValvaRiaCOMM.msTimer;
            while ((ValvaRiaCOMM.msTimer - start) < timeout)
            {
                if (m_TcpStream.DataAvailable)
                {
                    Int32 nBytes = m_TcpStream.Read(m_inData, 0, m_inData.Length);
                    s = Encoding.ASCII.GetString(m_inData, 0, nBytes).Trim('\0');
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "WaitForData", "received: "+s);
                    done = true; 
                    break;
                }
            }
            if(!done)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "WaitForData", "timeout waiting for data");
            return done;
        }

        /// <summary>
        /// Missing keys fall back to the defaults shown. Resolution goes through the property
        /// setter and so is clamped.
        /// </summary>
        private void LoadUserSettings()
        {
            clsConfiguration cfg = new clsConfiguration("RPP");

            RemoteProfile = cfg.GetString("Settings", "Profile", "default");
            RemoteCutAtBottom = cfg.GetBool("Settings", "CutAtBottom", false);
            RemoteResolution = cfg.GetInt("Settings", "Resolution", 512);
            RemoteInclination = cfg.GetBool("Settings", "Inclination", false);
            RemoteSimulatedDistance = cfg.GetInt("Settings", "SimulatedDistance", 100); // cm

            m_LowQualityThumbnails = cfg.GetBool("Settings", "LowQualityThumbnails", false);
            if (m_LowQualityThumbnails)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "LoadUserSettings", "Creating low quality thumbnails");
            }

            m_CreateANSIHeaderFile = cfg.GetBool("Settings", "CreateANSIHeaderFile", false);
        }

        /// <summary>
        /// Stores only the five user fields. The thumbnail-quality and ANSI-header flags are read
        /// but never written back.
        /// </summary>
        private void SaveUserSettings()
        {
            clsConfiguration cfg = new clsConfiguration("RPP");

            cfg.Set("Settings", "Profile", RemoteProfile);
            cfg.Set("Settings", "CutAtBottom", RemoteCutAtBottom);
            cfg.Set("Settings", "Resolution", RemoteResolution);
            cfg.Set("Settings", "Inclination", RemoteInclination);
            cfg.Set("Settings", "SimulatedDistance", RemoteSimulatedDistance);
        }

        /// <summary>
        /// Simulation mode takes local folders from the NoRemote section and uses them as absolute
        /// paths. Otherwise the relative folders are put under a UNC path; the defaults give
        /// \\rpp\sv-eco-data.
        /// </summary>
        private void LoadRemoteSettings()
        {
            clsConfiguration cfg = new clsConfiguration("RPP");

            m_RemoteHost = cfg.GetString("Remote", "Host", "rpp");
            m_RemotePort = cfg.GetInt("Remote", "Port", 9876);
            m_RemoteBaseDir = cfg.GetString("Remote", "BaseDir", "sv-eco-data");
            m_RemoteProfileDir = cfg.GetString("Remote", "ProfileDir", "sv-eco-data\\calibrations");

            m_NoCommunication = cfg.GetBool("NoRemote", "NoRPPCommunication", false);
            if (m_NoCommunication)
            {
                m_RemoteBaseDir = cfg.GetString("NoRemote", "BaseDir", @"C:\rpp");
                m_RemoteProfileDir = cfg.GetString("NoRemote", "ProfileDir", @"C:\rpp\calibrations");
                m_RemoteAbsBaseDir = m_RemoteBaseDir;
                m_RemoteAbsProfileDir = m_RemoteProfileDir;
            }
            else
            {
                m_RemoteAbsBaseDir = "\\\\" + m_RemoteHost + "\\" + m_RemoteBaseDir;
                m_RemoteAbsProfileDir = "\\\\" + m_RemoteHost + "\\" + m_RemoteProfileDir;
            }
        }

        /// <summary>
        /// Creates or overwrites the index file. Line one is the diameter divided by 1000, and the
        /// first row is time 0 at the current distance. Both happen under the lock, so the timer
        /// cannot write in between. On error the writer is dropped and false is returned, which
        /// makes StartRecord cancel.
        /// </summary>
        private bool OpenIndexFile(double startTimestamp)
        {
            try
            {
                string Filename = Path.Combine(m_RemoteAbsBaseDir, m_RemoteIndexFile);

                lock (timerLocker)
                {
                    m_IndexFile = new StreamWriter(Filename);
                    // The comma is replaced so cultures that use a comma as the decimal separator
                    // still write a dot.
                    m_IndexFile.WriteLine((UserDiameter / 1000.0).ToString("0.000").Replace(",", "."));

                    m_StartDistance = m_LastDistance;
                    m_StartTimestamp = startTimestamp;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "OpenIndexFile", "Starting index file at distance: " + m_LastDistance.ToString());
                    WriteIndexFile(0.0, m_LastDistance, m_LastInclination);
                }
                return true;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "OpenIndexFile", "", e);
                m_IndexFile = null;
                return false;
            }
        }

        /// <summary>
        /// Safe to call when no file is open. The field ends up null whether or not Close throws.
        /// </summary>
        private void CloseIndexFile()
        {
            try
            {
                lock (timerLocker)
                {
                    if (m_IndexFile != null)
                    {
                        m_IndexFile.Close();
                    }
                    m_IndexFile = null;
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "CloseIndexFile", "", e);
                m_IndexFile = null;
            }
        }

        /// <summary>
        /// Replaces any existing header file. It fills the HEADER section with mostly empty fields
        /// plus the date, time and distance range, and the RINGCONFIG section with diameter, start
        /// hour and sample height.
        /// </summary>
        private void CreateScanExplorerHeaderFile(string path, string filename)
        {
            clsConfiguration cfg = new clsConfiguration(path, "", filename);
            if (System.IO.File.Exists(cfg.DocumentFullName))
            {
                System.IO.File.Delete(cfg.DocumentFullName);
            }
            cfg.DontEmbedStringsInQuotationMarks = true;
            if (m_CreateANSIHeaderFile)
            {
                cfg.CreateANSIFile = true;
            }

            cfg.Set("HEADER", "SCANAPPLICATION", "RPP");
            cfg.Set("HEADER", "LANGUAGE", "");
            cfg.Set("HEADER", "DEFAULT_DATA_PATH", "");
            cfg.Set("HEADER", "SECTION_NO", "");
            cfg.Set("HEADER", "SECTION_NAME", "");
            cfg.Set("HEADER", "SECTION_STARTNODE", "");
            cfg.Set("HEADER", "SECTION_ENDNODE", "");
            cfg.Set("HEADER", "SECTION_FLOW", "");
            cfg.Set("HEADER", "SECTION_LENGTH", "");
            cfg.Set("HEADER", "SECTION_ALTSTART", "");
            cfg.Set("HEADER", "SECTION_ALTEND", "");
            cfg.Set("HEADER", "INSPECTION_NO", "");
            cfg.Set("HEADER", "INSPECTION_NAME", "");
            cfg.Set("HEADER", "INSPECTION_WEATHER", "");
            cfg.Set("HEADER", "INSPECTION_OPERATOR", "");
            cfg.Set("HEADER", "INSPECTION_CLEANED", "");
            cfg.Set("HEADER", "INSPECTION_CATALOGUE", "");
            cfg.Set("HEADER", "INSPECTION_DIRECTION", "");
            cfg.Set("HEADER", "CONTRACTOR_NAME", "");
            cfg.Set("HEADER", "CONTRACTOR_STREET", "");
            cfg.Set("HEADER", "CONTRACTOR_CITY", "");
            cfg.Set("HEADER", "CONTRACTOR_TEL", "");
            cfg.Set("HEADER", "CONTRACTOR_FAX", "");
            cfg.Set("HEADER", "CONTRACTOR_EMAIL", "");
            cfg.Set("HEADER", "OBSERVATION_NO", "");
            cfg.Set("HEADER", "UNIT", "");
            // The escaped separators give a literal slash and colon whatever the culture's
            // separators are.
            cfg.Set("HEADER", "OBSERVATION_DATE", DateTime.Now.ToString("MM\\/dd\\/yy"));
            cfg.Set("HEADER", "OBSERVATION_TIME", DateTime.Now.TimeOfDay.ToString("hh\\:mm\\:ss"));
            // The start is taken from the end distance and the end from the start distance,
            // matching the ascending ranges in the image names.
            cfg.Set("HEADER", "DISTANCE_START", (int)(m_EndDistance * 1000.0));
            cfg.Set("HEADER", "DISTANCE_END", (int)(m_StartDistance * 1000.0));
            cfg.Set("HEADER", "VIDEO_FILE", "");

            cfg.Set("RINGCONFIG", "DIAMETER", UserDiameter.ToString("0"));
            cfg.Set("RINGCONFIG", "UNFOLDDIR", "-1");
            cfg.Set("RINGCONFIG", "STARTHOUR", RemoteCutAtBottom ? "6" : "12");
            cfg.Set("RINGCONFIG", "SAMPLEHEIGHT", m_RemoteResolution.ToString());
        }

        /// <summary>
        /// Reads only the first line and parses the text after its first '='; "x = 12" gives 12. A
        /// missing file, a missing '=' or a non-number logs the error and returns -1, which makes
        /// CopyScanData return false.
        /// </summary>
        private int GetNumPic(string fileName)
        {
            try
            {
                using (StreamReader infoFile = new StreamReader(fileName))
                {
                    string line = infoFile.ReadLine();
                    string[] tokens = line.Split('=');
                    return int.Parse(tokens[1].Trim());
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "GetNumPic", "", e);
                return -1;
            }
        }

        /// <summary>
        /// Circumference over the number of pixels around it. CopyScanData passes the image height
        /// as the resolution.
        /// </summary>
        private double GetMMPerPixel(double diameter, double resolution)
        {
            return (diameter * Math.PI / resolution);
        }

        /// <summary>
        /// Scales the image to a height of 100, keeping its aspect ratio. A 1000x512 image becomes
        /// 195x100. The width is at least 1. The interpolation mode follows the
        /// LowQualityThumbnails setting.
        /// </summary>
        private void CreateThumbnail(string dstFileName, System.Drawing.Image image)
        {
            const int tnH = 100;

            double factor = ((double)tnH) / image.Height;
            int tnW = (int)(image.Width * factor);
            if (tnW == 0)
                tnW = 1;
            Bitmap tnImage = new Bitmap(tnW, tnH);
            Graphics g = Graphics.FromImage(tnImage);
            g.InterpolationMode = m_LowQualityThumbnails ? System.Drawing.Drawing2D.InterpolationMode.Low : System.Drawing.Drawing2D.InterpolationMode.High;
            g.DrawImage(image, 0, 0, tnW, tnH);
            tnImage.Save(dstFileName, System.Drawing.Imaging.ImageFormat.Bmp);

            g.Dispose();
            tnImage.Dispose();
        }

        /// <summary>
        /// Every step runs under the lock. It reads the distance with its millisecond timestamp and
        /// the inclination, and updates the speed. While recording, it writes an index row only
        /// when the distance changed. The last values are updated even when not recording. The
        /// finally block re-arms the timer even after an exception.
        /// </summary>
        private void m_BackgroundTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (timerLocker)
            {
                if (timerDead.WaitOne(0))
                {
                    return;
                }

                try
                {
                    // Read distance, speed and inclination
                    double distance = m_wc.GetValueTimestamp(Values.DistanceCounter, out int timestamp, out _);
                    double inclination = m_wc.GetValue(Values.MultisensorInclination, out _);

                    double timeStamp = timestamp / 1000.0;

                    CalculateSpeed(timeStamp, distance);

                    // Write index file if recording and if distance changed
                    if (m_IsRecording && (m_IndexFile != null) && (distance != m_LastDistance))
                    {
                        WriteIndexFile(timeStamp - m_StartTimestamp, distance, inclination);

                        m_LastIndexDistance = distance;
                        m_LastIndexTimeStamp = timeStamp;
                        m_LastIndexSpeed = m_LastSpeed;

                        m_InclinationList.Add(new Tuple<double, double>(distance, inclination));
                        // Grows the capacity in steps of 10 once the list is full.
                        if(m_InclinationList.Count == m_InclinationList.Capacity)
                            m_InclinationList.Capacity += 10;
                    }

                    m_LastDistance = distance;
                    m_LastInclination = inclination;
                }
                finally
                {
                    m_BackgroundTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Reads one byte with a 1 ms receive timeout and logs how many arrived. Any exception is
        /// logged and not rethrown.
        /// </summary>
        private void checkConnected()
        {
            try
            {
                Byte[] inData = new Byte[1];
                m_TcpClient.ReceiveTimeout = 1;
                int j = m_TcpStream.Read(inData, 0, 1);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Inf, CLASS_TYPE, CLASS_NAME, "checkConnected", "inBytes = " + j.ToString());
            }
            catch (System.IO.IOException x)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "checkConnected", "", x);
            }
            catch (System.ObjectDisposedException o)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "checkConnected", "", o);
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "checkConnected", "", e);
            }
        }

        /// <summary>
        /// Writes one row of time and distance, each with three decimals and a dot, for example
        /// "12.500 11.950". It returns false after logging, including when no file is open.
        /// </summary>
        private bool WriteIndexFile(double indexTime, double distance, double inclination)
        {
            try
            {
                m_IndexFile.WriteLine(indexTime.ToString("0.000").Replace(",", ".") + " " + distance.ToString("0.000").Replace(",", "."));
                return true;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "WriteIndexFile", "", e);
                return false;
            }
        }

        /// <summary>
        /// Acts only on every fifth call, comparing with the sample stored five calls before.
        /// Distance 12.0 at 10.0 s and 11.9 at 12.5 s give |0.1*100/2.5| = 4. When the baseline
        /// time is 0, that call only stores the new sample.
        /// </summary>
        private void CalculateSpeed(double indexTime, double distance)
        {
            Speed_Counter++;
            if (Speed_Counter == 5)
            {
                if (Speed_LastIndexTime > 0)
                {
                    m_LastSpeed = Math.Abs(((Speed_LastDistance - distance) * 100.0) / (indexTime - Speed_LastIndexTime));
                }
                Speed_LastIndexTime = indexTime;
                Speed_LastDistance = distance;
                Speed_Counter = 0;
            }
        }
        #endregion
    }
}
