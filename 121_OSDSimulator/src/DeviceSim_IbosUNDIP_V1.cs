/*
 * Simulates an Ibos UNDIP_V1 device on a serial port by sending binary telegrams built from the
 * calling form's values. Init opens the port at 9600 baud, sets the form's device name and
 * pan/tilt mode, attaches the serial and watchdog handlers, and starts the tick stopwatch; Close
 * detaches them and shuts the port and thread. Each DoTick that finds its 500 ms deadline passed
 * calls the senders in a fixed order. Every frame-building sender fills a template that starts
 * with 0xAB and ends with 0x3E, whose second byte equals the frame length. It then patches the
 * value bytes, writes the checksum and queues the frame under the next telegram number.
 */
using TORLATIX.Core;
using TORLATIX.MiraRio;
using System;
using System.Diagnostics;
using System.Text;

namespace OSD_Simulator
{
  /// <summary>
  /// Receiver simulator.
  /// </summary>
  internal class DeviceSim_IbosUNDIP_V1 : IOSDSimulators
  {
    private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.INFORMATION;
    private const string CLASS_NAME = "DeviceSim_IbosUNDIP_V1";
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.miscellaneous;

    private readonly object m_locker = new object();
    private const int cTimeoutReceiver = 500;
    private const int cRetryCnt = 0;
    private clsSerial cs;
    private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding(1250);

    private bool m_ConnectionFlag = false;
    private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();

    private System.Diagnostics.Stopwatch m_TickTimer = new System.Diagnostics.Stopwatch();
    private WThread m_Thread = new WThread();
    private int m_TelNo = 0;
    private bool m_LoggingBK = false;
    private frmGenericOSD m_Caller = null;


    /// <summary>
    /// Constructor.
    /// </summary>
    public DeviceSim_IbosUNDIP_V1(frmGenericOSD caller)
      : base()
    {
      m_Caller = caller;
      cs = new clsSerial();
    }


    public bool LoggingBK
    {
      set { m_LoggingBK = value; }
    }

    public bool LogSerialData
    {
      set { cs.LogSerialData = value; }
    }

    /// <summary>
    /// Stopwatch time in ms after which DoTick sends the next batch; it starts at 0.
    /// </summary>
    private long m_GetDistMainTimer = 0;


    public bool Init(int COMPort)
    {
      // On failure false is returned with nothing attached or started, and DoTick then never
      // sends, because the tick stopwatch stays at 0.
      if (cs.Init(COMPort, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim Ibos UNDIP_V1", 0))
      {
        // Erfolg -> Variablen initialisieren                        
      }
      else
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFORMATION, clsCore.enmClassTypes.miscellaneous, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
        return false;
      }

      m_Caller.m_VersionInfo = "Ibos UNDIP_V1";
      m_Caller.PanTiltMode = 1;

      cs.evByteArrived += cs_evByteArrived;
      cs.evTelegramSent += cs_evTelegramSent;
      cs.evTimeout += cs_evTimeout;

      m_Thread.evTimeout += m_Thread_evTimeout;
      m_Thread.Start();

      m_TickTimer.Start();

      return true;
    }

    public int LastActivityTime
    {
      get
      {
        lock (m_locker)
        {
          return 0;
        }
      }
    }


    public void Close()
    {
      // EventHandler features
      cs.evByteArrived -= cs_evByteArrived;
      cs.evTelegramSent -= cs_evTelegramSent;
      cs.evTimeout -= cs_evTimeout;
      cs.Close();

      // close watchdog thread
      m_Thread.evTimeout -= m_Thread_evTimeout;
      m_Thread.Close();
    }


    #region data transmit



    public string InclinationUnit
    {
      get { return "°"; }
    }



    private const int cSendDataTimer = 500;

    public void DoTick()
    {
      long t = m_TickTimer.ElapsedMilliseconds;
      if (t > m_GetDistMainTimer)
      {
        // The deadline is counted from the current time, so a late tick delays the next batch
        // instead of sending a burst.
        m_GetDistMainTimer = t + cSendDataTimer;
        SendDistance();
        SendLateralDistance();
        SendInclinationL();
        SendPanAndRotation();
        SendPressure();
      }
    }


    private void SendDistance()
    {
      int d = System.Convert.ToInt32(m_Caller.valDistanceMain * 100);
      byte[] b = new byte[]
      {
        0xAB, 0x0C,
        0x46, 0x7A, 0x32,
        0x00, 0x00, 0x00, 0x00,
        0x00, 0x00,
        0x3E
      };
      // Least significant byte first: 12.34 gives 1234 = 0x04D2, stored as D2 04 00 00. A negative
      // value goes out as its two's complement bytes, because >> keeps the sign.
      b[5] = (byte)(d & 0xFF); d >>= 8;
      b[6] = (byte)(d & 0xFF); d >>= 8;
      b[7] = (byte)(d & 0xFF); d >>= 8;
      b[8] = (byte)(d & 0xFF);
      // The checksum lands in b[10], and b[9] stays 0x00.
      CalculateCheckSum(b);
      cs.AddTelegramToQueue(b, 0, 0, 0xFF, m_TelNo++);
    }



    private void SendLateralDistance()
    {

    }



    private void SendInclinationL()
    {
      int val;
      byte[] b = new byte[]
      {
        0xAB, 0x12,
        0x65, 0x7B, 0x32,
        0x01, 0x00,
		0x02, 0x00,
		0x32, 0x00,
        0x00, 0x00,
        0x17, 0x34,
        0x03,
        0xF0,
        0x3E
      };
      // Inclinations and temperature are each sent as a signed 16-bit value in tenths, low byte
      // first; -1.5 becomes -15 and is stored as F1 FF.
      val = System.Convert.ToInt32(m_Caller.m_valInclinationL * 10);     // 0.1°
      b[5] = (byte)(val & 0xFF); val >>= 8;
      b[6] = (byte)(val & 0xFF);

      val = System.Convert.ToInt32(m_Caller.m_valInclinationT * 10);     // 0.1°
      b[7] = (byte)(val & 0xFF); val >>= 8;
      b[8] = (byte)(val & 0xFF);

      val = System.Convert.ToInt32(m_Caller.m_valTemperature * 10);     // 0.1°
      b[9] = (byte)(val & 0xFF); val >>= 8;
      b[10] = (byte)(val & 0xFF);

      // Only the low byte of pressure divided by ten is sent, so 1000 gives 0x64, and values above
      // 255 after division wrap.
      val = System.Convert.ToInt32(m_Caller.m_valPressure / 10);
      b[13] = (byte)(val & 0xFF);
      // The checksum overwrites the template's 0xF0 at b[16]; the fixed bytes 0x17, 0x34 and 0x03
      // are included in the sum.
      CalculateCheckSum(b);
      cs.AddTelegramToQueue(b, 0, 0, 0xFF, m_TelNo++);
    }



    private void SendPanAndRotation()
    {
      int val;
      byte[] b = new byte[]
      {
        0xAB, 0x0F,
        0x1E, 0x76, 0x32,
        0x00, 0x00, 0x00, 0x00,
        0x44, 0x01,
        0x00, 0x00,
        0xC5,
        0x3E
      };
      // Pan and rotation are not scaled. Each goes out as a signed 16-bit value, low byte first,
      // in b[5..6] and b[7..8], while b[9..10] keep the template's 0x44 0x01.
      val = System.Convert.ToInt32(m_Caller.m_valPan);        
      b[5] = (byte)(val & 0xFF); val >>= 8;
      b[6] = (byte)(val & 0xFF);
      val = System.Convert.ToInt32(m_Caller.m_valRotation);
      b[7] = (byte)(val & 0xFF); val >>= 8;
      b[8] = (byte)(val & 0xFF);
      // The checksum replaces the template's 0xC5 at b[13].
      CalculateCheckSum(b);
      cs.AddTelegramToQueue(b, 0, 0, 0xFF, m_TelNo++);
    }



    private void SendPressure()
    {
      int val;
      byte[] b = new byte[]
      {
        0xAB, 0x08,
        0x78, 0x74, 0x32,
        0x00,
        0x00,
        0x3E
      };

      // Pressure is offset by 200 before dividing by ten, and only the low byte is kept: 1000
      // gives 120 (0x78). The checksum then goes into b[6]: AB+08+74+32+78+78... summed as
      // 171+8+120+116+50+120 = 585, which is sent as 0x49.
      val = System.Convert.ToInt32((m_Caller.m_valPressure+200) / 10);
      b[5] = (byte)(val & 0xFF);
      
      CalculateCheckSum(b);
      cs.AddTelegramToQueue(b, 0, 0, 0xFF, m_TelNo++);
    }



    private void CalculateCheckSum(byte[] data)
    {
      byte sum = 0;
      // Every byte before the last two is summed, including the 0xAB start and the length byte,
      // wrapping modulo 256. The result is stored in the second-to-last byte, so the 0x3E end byte
      // stays last.
      for (int i = 0; i < data.Length - 2; i++)
      {
        sum += data[i];
      }
      data[data.Length - 2] = sum;
    }



    #endregion data transmit



    #region security related



    private void m_Thread_evTimeout()
    {
      // The counter is incremented outside the lock; m_locker guards only the connection flag.
      m_Caller.m_Timeouts++;
      lock (m_locker)
      {
        m_ConnectionFlag = false;
      }
    }

    private void cs_evTimeout()
    {
      m_Caller.m_Timeouts++;
      lock (m_locker)
      {
        m_ConnectionFlag = false;
      }
    }

    private void cs_evTelegramSent(int TelegramID, int UniqueID)
    {
      // Nothing to do here
    }

    private void cs_evByteArrived(byte bin)
    {
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MONITOR_SERIAL, clsCore.enmClassTypes.miscellaneous, CLASS_NAME, "cs_evByteArrived", "in: " + bin.ToString("X"));
    }



    #endregion security related




  }
}
