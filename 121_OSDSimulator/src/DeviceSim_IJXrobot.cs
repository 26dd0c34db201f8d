/*
 * Simulates an IJXrobot device on a serial port. It sends one text measurement telegram, built
 * from values on the calling form, wrapped in a binary frame. Init opens the port, sets the form's
 * device name and pan/tilt mode, attaches the serial and watchdog handlers, and starts the tick
 * stopwatch; Close detaches those handlers and shuts the port and thread. Once Init has succeeded,
 * each DoTick call that finds its 200 ms deadline passed makes SendDistance build, checksum and
 * queue a frame. Received bytes are only logged, and either timeout source increments the form's
 * timeout counter.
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
  internal class DeviceSim_IJXrobot : IOSDSimulators
  {
    private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.INFORMATION;
    private const string CLASS_NAME = "DeviceSim_IJXrobot";
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.miscellaneous;

    /// <summary>global OSDLock, die fuer konsistente Messdaten sorgt.<br></br>muss ebenso beim Versenden gesperrt sein.</summary>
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
    public DeviceSim_IJXrobot(frmGenericOSD caller)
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
    /// Stopwatch time in ms after which DoTick sends again; at 0 the first send waits until more
    /// than 1 ms has elapsed.
    /// </summary>
    private long m_GetDistMainTimer = 0;


    public bool Init(int COMPort)
    {
      // This opens the port at 115200 baud, 8 data bits, no parity, one stop bit and no handshake.
      // On failure nothing is attached or started, and DoTick never sends, because the unstarted
      // stopwatch stays at 0.
      if (cs.Init(COMPort, 115200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, System.IO.Ports.Handshake.None, "sim IJXrobot", 0))
      {
      }
      else
      {
        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFORMATION, clsCore.enmClassTypes.miscellaneous, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed.");
        return false;
      }

      m_Caller.m_VersionInfo = "IJXrobot";
      m_Caller.PanTiltMode = 2;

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

    private const int cSendDataTimer = 200;

    public void DoTick()
    {
      long t = m_TickTimer.ElapsedMilliseconds;
      if (t > m_GetDistMainTimer)
      {
        // The next deadline is counted from the current time, not the old deadline, so late ticks
        // never cause catch-up sends. For example, a tick at 205 ms allows the next send after 405
        // ms.
        m_GetDistMainTimer = t + cSendDataTimer;
        SendDistance();
      }
    }


    private void SendDistance()
    {
      // Replace turns a comma decimal separator from the current culture into a dot, and the
      // appended comma separates this field from the next; a tilt of 12.3 gives "12.3,".
      string sPan = m_Caller.m_valTilt.ToString("0.0").Replace(',', '.') + ",";     // This protocoll is inverted
      string sRot = m_Caller.m_valRotation.ToString("0.0").Replace(',', '.') + ",";
      // The reading has 21 comma-separated fields, and only the two built above vary; with tilt
      // 12.3 and rotation -4.0 it is 83 characters long.
      string reading = "" + "20.0,300.0,50,222,0,0,111,333,0,0,"+sPan+sRot+"0.0,0.0,0.0,1.0,2.0,3.0,0.2,123.0,200.0";

      
      byte[] b = new byte[]
      {
        0x02, 
        0x00,
        0x06,
        0x05,
        0x01
      };

      
      // data block
      byte[] dataArr = m_encoding.GetBytes(reading);

      byte[] lastBytes = new byte[]
      {
      0x00,
      0xFF
      };

      // length of the data fragment
      b[1] = (byte)(dataArr.Length + 5);

      // b[1], set just above, is the data length plus 5, which equals the total frame length minus
      // two. The 83-byte reading gives 88 and a 90-byte frame. The byte cast keeps only the low 8
      // bits, so readings longer than 250 bytes wrap.
      byte[] result = new byte[b.Length + dataArr.Length + lastBytes.Length];
      System.Buffer.BlockCopy(b, 0, result, 0, b.Length);
      System.Buffer.BlockCopy(dataArr, 0, result, b.Length, dataArr.Length);
      System.Buffer.BlockCopy(lastBytes, 0, result, b.Length + dataArr.Length, lastBytes.Length);
      CalculateCheckSum(result);
      cs.AddTelegramToQueue(result, 0, 0, 0xFF, m_TelNo++);
    }


    private void CalculateCheckSum(byte[] data)
    {
      byte sum = 0;
      // The sum runs from index 2 up to the two trailer bytes, so the start byte and the length
      // byte are left out, and byte addition wraps modulo 256. The result replaces the trailer's
      // 0xFF, while the 0x00 before it stays as it is.
      for (int i = 2; i < data.Length - 2; i++)
      {
        sum += data[i];
      }
      data[data.Length - 1] = sum;
    }



    #endregion data transmit



    #region security related



    private void m_Thread_evTimeout()
    {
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
