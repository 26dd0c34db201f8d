/*
 * Simulates an Ibos R550 device on a serial port at 9600 baud. Each time DoTick finds its 500 ms
 * deadline passed, it sends three telegrams built from the calling form's values. Each telegram
 * starts with a command byte that has the high bit set, carries values split into 7-bit groups
 * least significant first, and ends with 0xFF. Because every data byte is masked with 0x7F, only
 * the first and last byte can exceed 0x7F, and no checksum is added. Init must succeed before
 * DoTick sends, because it starts the tick stopwatch; it also attaches the serial and watchdog
 * handlers that Close detaches.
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
  internal class DeviceSim_Ibos_R550 : IOSDSimulators
  {
    private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.INFORMATION;
    private const string CLASS_NAME = "DeviceSim_NED_TNN500";
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.miscellaneous;

    /// <summary>global OSDLock, die fuer konsistente Messdaten sorgt.<br></br>muss ebenso beim Versenden gesperrt sein.</summary>
    private readonly object m_locker = new object();
    private const int cTimeoutReceiver = 500;
    private const int cRetryCnt = 0;
    private const byte STX = 0x02;
    private const byte ETX = 0x03;
    private const byte EOT = 0x04;
    private const byte ACK = 0x06;
    private const byte NACK = 0x15;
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
    public DeviceSim_Ibos_R550(frmGenericOSD caller)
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
    /// Stopwatch time in ms after which DoTick sends the next three telegrams; it starts at 0.
    /// </summary>
    private long m_GetDistMainTimer = 0;


    public bool Init(int COMPort)
    {
      // On failure false is returned with nothing attached or started, and DoTick never sends,
      // because the tick stopwatch stays at 0.
      if (cs.Init(COMPort, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim Ibos R550", 0))
      {
        // Erfolg -> Variablen initialisieren                        
      }
      else
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFORMATION, clsCore.enmClassTypes.miscellaneous, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
        return false;
      }

      m_Caller.m_VersionInfo = "Ibos R550";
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
        // Counting the deadline from the current time means a late tick postpones the next batch
        // rather than triggering extra sends.
        m_GetDistMainTimer = t + cSendDataTimer;

        SendDistance();         // Depth sounder
        SendInclinationL();     // longitudinal and transversal inclination
        SendPanAndRotation();   // pan and revolve
      }
    }

    private void SendDistance()
    {
      // The distance is sent in hundredths, rounded by Convert.ToInt32. Three 7-bit groups hold 21
      // bits, so values up to 2097151 hundredths fit and any higher bits are dropped.
      int d = System.Convert.ToInt32(m_Caller.valDistanceMain * 100);
      byte[] b = new byte[]
      {
        0xE0,
        0x00,
        0x00,
        0x00,
        0xFF
      };
      // Lowest group first: 1234 (12.34) gives 0x52, then 0x09, then 0x00.
      b[1] = (byte)(d & 0x7F);
      d >>= 7;
      b[2] = (byte)(d & 0x7F);
      d >>= 7;
      b[3] = (byte)(d & 0x7F);
      cs.AddTelegramToQueue(b, 0, 0, 0xE0, m_TelNo++);
    }



    private void SendInclinationL()
    {
      int val;
      byte[] b = new byte[]
      {
        0xD0,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0xFF
      };

      // Each inclination fills two 7-bit groups, a 14-bit field in tenths. A negative value comes
      // out as its 14-bit two's complement, because >> keeps the sign: -1.5 gives -15, sent as
      // 0x71 0x7F.
      val = System.Convert.ToInt32(m_Caller.m_valInclinationL * 10);     // 0.1°
      b[1] = (byte)(val & 0x7F);
      val >>= 7;
      b[2] = (byte)(val & 0x7F);

      val = System.Convert.ToInt32(m_Caller.m_valInclinationT * 10);     // 0.1°
      b[3] = (byte)(val & 0x7F);
      val >>= 7;
      b[4] = (byte)(val & 0x7F);

      val = System.Convert.ToInt32(m_Caller.m_valTemperature * 10);     // 0.1°
      // Negative temperatures are clamped to 0 before encoding, so this field never carries a
      // negative value. For example, 21.5 gives 215, sent as 0x57 0x01.
      if (val < 0)
      {
        val = 0;
      }
      b[5] = (byte)(val & 0x7F);
      val >>= 7;
      b[6] = (byte)(val & 0x7F);
      
      cs.AddTelegramToQueue(b, 0, 0, 0xD0, m_TelNo++);
    }



    private void SendPanAndRotation()
    {
      int val;
      byte[] b = new byte[]
      {
        0xB0,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0xFF
      };

      // The first field carries pressure divided by ten, so 1000 gives 100, sent as 0x64 0x00.
      val = System.Convert.ToInt32(m_Caller.m_valPressure / 10);
      b[1] = (byte)(val & 0x7F);
      val >>= 7;
      b[2] = (byte)(val & 0x7F);

      // Pan is sent in tenths, as the same 14-bit two's complement used for the inclinations.
      val = System.Convert.ToInt32(m_Caller.m_valPan * 10);        
      b[3] = (byte)(val & 0x7F);
      val >>= 7;
      b[4] = (byte)(val & 0x7F);


      // Rotation is shifted by 90 before scaling, so -90 maps to 0; a rotation of 0 gives 900,
      // sent as 0x04 0x07.
      val = System.Convert.ToInt32((m_Caller.m_valRotation + 90)*10);       // 0.1°
      b[5] = (byte)(val & 0x7F);
      val >>= 7;
      b[6] = (byte)(val & 0x7F);

      cs.AddTelegramToQueue(b, 0, 0, 0xB0, m_TelNo++);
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
      // Each incoming byte is logged in hex on its own; nothing here parses or answers it.
      clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MONITOR_SERIAL, clsCore.enmClassTypes.miscellaneous, CLASS_NAME, "cs_evByteArrived", "in: " + bin.ToString("X"));
    }



    #endregion security related



  }
}
