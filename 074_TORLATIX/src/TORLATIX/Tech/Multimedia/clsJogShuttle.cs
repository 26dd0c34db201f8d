using System;
using System.Runtime.InteropServices;
using System.Threading;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;

namespace TORLATIX.Tech.Multimedia
{
  /// <summary>
  /// Initializes the class and start recieving messages from the JogShuttle.
  ///
  /// </summary>
  public static class clsJogShuttle
  {
    #region Enums

    /********************************************************************
    * Enums
    *******************************************************************/
    public enum Controls : int
    {
      /// <summary>
      /// Sentinel outside the contiguous 0-based range below; the order of the following members
      /// fixes their numeric codes, so inserting or reordering entries changes which control a
      /// driver code maps to.
      /// </summary>
      mcs_bad_control = 0xFF,

      //--- VIDEO ctrl
      mcs_rewind_btn = 0,
      mcs_ffwd_btn,
      mcs_stop_btn,
      mcs_play_btn,
      mcs_record_btn,
      mcs_w1_btn,
      mcs_w2_btn,
      mcs_w3_btn,
      mcs_w4_btn,
      mcs_w5_btn,
      mcs_w6_btn,
      mcs_w7_btn,

      //--- Function buttons
      mcs_f1_btn,
      mcs_f2_btn,
      mcs_f3_btn,
      mcs_f4_btn,
      mcs_f5_btn,
      mcs_f6_btn,

      //--- Stick
      mcs_vstick_up,
      mcs_vstick_right,
      mcs_vstick_down,
      mcs_vstick_left,

      //--- postion control slider
      mcs_shuttle_mode,
      mcs_jog_mode,
      mcs_wheel_left,
      mcs_wheel_right,
      mcs_ring_left,
      mcs_ring_right,
      /// <summary>
      /// Not a control; its value is the count of the entries above it.
      /// </summary>
      num_mcs_controls
    }

    #endregion

    #region Events

    /********************************************************************
    * Events
    * siehe http://www.codeproject.com/KB/cs/EventsandDelegatesInCSharp.aspx
    * seit 2.01.12.06 statische Klasse, statt singleton
    *******************************************************************/

    // Jog Shuttle ist in dieser Version für Cam (ohne Video-Eingang) gedacht
    public enum VideoButtons
    {
      /// <summary>
      /// none is the "no mapping" value that ButtonCallback checks before raising an event, so it
      /// must stay distinct from every real button.
      /// </summary>
      none = 0,
      w1, w2, w3, w4, w5, w6, w7,
      rev, fwd, stop, play, record,
      stick_up, stick_right, stick_down, stick_left,
      // the names VX's video container gives the buttons in playback: the seven top keys jump to the start, to
      // 1/7 ... 6/7 of the clip and to its end; rev/fwd play backwards/forwards (and change speed), stop pauses,
      // play plays at normal speed, record takes a snapshot
      GotoStart = w1, GotoA = w2, GotoB = w3, GotoCenter = w4, GotoC = w5, GotoD = w6, GotoEnd = w7,
      Play_Reverse_SpeedUp = rev, Play_Forward_SpeedDown = fwd, Pause = stop, ReferencePlayback = play, Snapshot = record,
      Stick_Up = stick_up, Stick_Right = stick_right, Stick_Down = stick_down, Stick_Left = stick_left
    };
    public enum AppButtons
    {
      none = 0,
      f1, f2, f3, f4, f5, f6
    };
    // the delegate which all listeners must implement
    public delegate void VideoButtonEvent(VideoButtons button);
    public delegate void AppButtonEvent(AppButtons button);

    // delegate für die jog wheel
    public delegate void WheelEvent(int absValue, int direction);

    // delegate für das Ring  (das lila Rad in der Mitte des Jog-Shuttle)
    public delegate void RingEvent(int value);

    #endregion

    #region Eigenschaften

    /********************************************************************
    * Eigenschaften
    *******************************************************************/

    // useful for logging
    private const String CLASS_NAME = "JogShuttle";
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ctJogShuttle;

    private const clsLogging.enmMsgTypes MSG_INFO =
      clsLogging.enmMsgTypes.mtInfo;

    private static int m_cntWheelCallback = 0;

    private static int m_cntOpen = 0;
    private static bool m_IsOpen = false;

    // delegates für jog shuttle
    private static MCS3_API.MCS3_ButtonCallBack m_ButtonCallBack;
    private static MCS3_API.MCS3_WheelCallBack m_WheelCallBack;
    private static MCS3_API.MCS3_RingCallBack m_RingCallBack;

    // Events
    public static event VideoButtonEvent evVideoButton;
    public static event AppButtonEvent evAppButton;
    public static event WheelEvent evWheel;
    public static event RingEvent evRing;

    /// <summary>
    /// Shared by the button, wheel and ring callbacks only; public methods do not take it.
    /// </summary>
    static readonly Object m_callbackLocker = new();
    #endregion

    /********************************************************************
    * Eigenschaften
    *******************************************************************/
    public static bool IsOpen { get { return (m_IsOpen); } }

    // called to initialize and open the interface to the Jog Shuttle
    public static enmRetCodes Init()
    {
      try
      {
        // Init is reference counted: only the first caller connects and registers callbacks, later
        // callers just increment m_cntOpen. Each Init must be matched by one Close.
        if (m_cntOpen == 0)
        {
          MCS3_API.MCS_ConnectToMCS();
          // The returned version is not used; the call only touches the library after connecting.
          MCS3_API.MCS_GetDllVersion();
          clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "MCS connection opened");
          m_IsOpen = true;

          // 2012-08-20 MCS non-member methods to delegates
          m_ButtonCallBack = new MCS3_API.MCS3_ButtonCallBack(ButtonCallback);
          MCS3_API.MCS_SetButtonCommandCallback(m_ButtonCallBack);
          m_WheelCallBack = new MCS3_API.MCS3_WheelCallBack(WheelCallback);
          MCS3_API.MCS_SetHandleWheelCommandCallback(m_WheelCallBack);
          m_RingCallBack = new MCS3_API.MCS3_RingCallBack(RingCallback);
          MCS3_API.MCS_SetHandleRingCommandCallback(m_RingCallBack);

          // Turn on the REC led to tell the user we're up and ready.
          //--- Damit Absolute Counter funktioniert, muss dieser nach dem Button-Callback gesetzt/gelesen werden
          Thread.Sleep(50);
          ResetWheelCounter();
          SetRecLED(true);
        }
        else
          clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "MCS connection was already opened, cntOpen=" + m_cntOpen.ToString());
        // The count is incremented even when the device is not attached; only an exception in the
        // connect path skips it and returns CouldNotFindDriver.
        m_cntOpen++;

        if (MCS3_API.MCS_HaveMCS())
          clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "USB device connected");
        else
          clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtWarning, CLASS_TYPE, CLASS_NAME, "Init", "USB device not connected");
      }
      catch (Exception ex)
      {
        // vermutlich ist MCS3VBWrapper.dll nicht vorhanden
        clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Init", "MCS3VBWrapper.dll or mcs3udrv.dll not found", ex);
        // Any exception here, including a missing native library at the first P/Invoke call, is
        // reported as CouldNotFindDriver rather than rethrown.
        return enmRetCodes.CouldNotFindDriver;
      }
      return enmRetCodes.Ok;
    }

    // We call this when we close the application.
    public static void Close()
    {
      try
      {
        // Only the last matching Close, when the count is exactly 1, turns off the light and
        // closes the driver connection; earlier Close calls only decrement the count.
        if (m_cntOpen == 1)
        {
          SetRecLED(false);
          MCS3_API.MCS_CloseMCSConnection();
          clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Close", "MCS connection closed");
          m_IsOpen = false;
        }
        else
          clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Close", "MCS connection not closed; cntOpen=" + m_cntOpen.ToString());

        // The count never goes below zero, so an extra Close without a matching Init has no effect
        // beyond logging.
        if (m_cntOpen > 0) m_cntOpen--;
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Close", "", ex);
      }
    }

    // We call this when closing this application (nicht Monitor), sonst kann Monitor nicht mehr zugreifen
    public static void CloseAll()
    {
      try
      {
        // Closes the connection regardless of how many Init calls are outstanding and resets the
        // count to zero, so a later Init connects again from scratch.
        SetRecLED(false);
        m_cntOpen = 0;
        m_IsOpen = false;
        MCS3_API.MCS_CloseMCSConnection();
        clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "CloseAll", "MCS connection closed");
      }
      catch { }
    }

    // See if there is a Jog Shuttle attached to the PC.
    // returns true if it's there; otherwise false.
    public static bool HaveMCS()
    {
      return MCS3_API.MCS_HaveMCS();
    }

    // Turns the rec (record) led on the jog-shuttle on or off.
    public static void SetRecLED(bool turnOn)
    {
      MCS3_API.MCS_SetRecLED(turnOn);
    }

    // This function returns the last change in value of the jog wheel.
    // If the wheel value was increased by 2, this function will return 2, if it was decreased by 1, you will
    // get a -1.  If the wheel has not been touched since the last time you called this function, it returns 0.
    // This might be called three times if the wheel is moving around quickly.  The user may have turned the wheen
    // left by 5 and right by 4 ticks.  We get back 3 callbacks with values -3, -1 and -1.
    public static int GetRelativeWheelValue()
    {
      return MCS3_API.MCS_GetRelativeWheelValue();
    }

    // This function returns the value of the wheel in the range provided to us in the callback
    // @param resetCounter - true to reset the value of the wheel to 0.
    public static int GetAbsoluteWheelValue(bool resetCounter)
    {
      return MCS3_API.MCS_GetAbsoluteWheelValue(resetCounter);
    }

    // Called to reset the wheel counter to 0
    public static void ResetWheelCounter()
    {
      MCS3_API.MCS_ClearAbsoluteWheel();
    }

    // This function returns the value of the ring control in the purple center of the knob
    // range is -50 to +50
    public static int GetRingValue()
    {
      return MCS3_API.MCS_GetRingValue();
    }

    // Get the last control used.
    public static clsJogShuttle.Controls LastActiveControl(ref bool inUse)
    {
      // The driver value is cast without range checking, so an unknown code yields a Controls
      // value that matches no named member.
      int ctrlVal;
      ctrlVal = MCS3_API.MCS_LastActiveControl(ref inUse);
      return (clsJogShuttle.Controls)ctrlVal;
    }

    #region Private Methods

    /********************************************************************
    * callbacks
    * Ereignisse werden an die Applikation gemeldet
    * mit value is das Ereignis näher bezeichnet (Wheel Value oder Tastencode)
    *******************************************************************/
    // Called with ISR priority 2 milliseconds after a button state change.
    private static void ButtonCallback(byte control, int value)
    {
      try
      {
        // All three driver callbacks share one lock, so button, wheel and ring events are raised
        // one at a time and never overlap in the listeners.
        lock (m_callbackLocker)
        {
          // The control byte is cast directly to Controls; codes with no case, such as the mode,
          // wheel and ring entries or mcs_bad_control, leave both buttons at none and raise no
          // event.
          Controls ctrl = (Controls)control;
          VideoButtons videoButton = VideoButtons.none;
          AppButtons appButton = AppButtons.none;

          // Gemeldet werden nur die Tastendrücke
          if (value != 0)
          {
            // Tasten auf 'createEvent' von Application mappen
            switch (ctrl)
            {
              // application buttons
              case Controls.mcs_f1_btn:
                appButton = AppButtons.f1;
                break;
              case Controls.mcs_f2_btn:
                appButton = AppButtons.f2;
                break;
              case Controls.mcs_f3_btn:
                appButton = AppButtons.f3;
                break;
              case Controls.mcs_f4_btn:
                appButton = AppButtons.f4;
                break;
              case Controls.mcs_f5_btn:
                appButton = AppButtons.f5;
                break;
              case Controls.mcs_f6_btn:
                appButton = AppButtons.f6;
                break;

              // default video buttons
              case Controls.mcs_w1_btn:
                videoButton = VideoButtons.w1;
                break;
              case Controls.mcs_w2_btn:
                videoButton = VideoButtons.w2;
                break;
              case Controls.mcs_w3_btn:
                videoButton = VideoButtons.w3;
                break;
              case Controls.mcs_w4_btn:
                videoButton = VideoButtons.w4;
                break;
              case Controls.mcs_w5_btn:
                videoButton = VideoButtons.w5;
                break;
              case Controls.mcs_w6_btn:
                videoButton = VideoButtons.w6;
                break;
              case Controls.mcs_w7_btn:
                videoButton = VideoButtons.w7;
                break;
              case Controls.mcs_rewind_btn:
                videoButton = VideoButtons.rev;
                break;
              case Controls.mcs_ffwd_btn:
                videoButton = VideoButtons.fwd;
                break;
              case Controls.mcs_stop_btn:
                videoButton = VideoButtons.stop;
                break;
              case Controls.mcs_play_btn:
                videoButton = VideoButtons.play;
                break;
              case Controls.mcs_record_btn:
                videoButton = VideoButtons.record;
                break;
              case Controls.mcs_vstick_up:
                videoButton = VideoButtons.stick_up;
                break;
              case Controls.mcs_vstick_right:
                videoButton = VideoButtons.stick_right;
                break;
              case Controls.mcs_vstick_down:
                videoButton = VideoButtons.stick_down;
                break;
              case Controls.mcs_vstick_left:
                videoButton = VideoButtons.stick_left;
                break;
            }
            // At most one of the two events fires for a press, because each control maps to either
            // a video button or an application button but not both.
            if (evVideoButton is not null && videoButton != VideoButtons.none)
              evVideoButton(videoButton);
            if (evAppButton is not null && appButton != AppButtons.none)
              evAppButton(appButton);
          }
        }
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ButtonCallback", "", ex);
      }
    }

    // Called with ISR priority 4 milliseconds after a change in wheel position.
    private static void WheelCallback(int value)
    {
      try
      {
        lock (m_callbackLocker)
        {
          // Counts every wheel callback since the class was loaded; it is never reset.
          m_cntWheelCallback++;
          // Direction is read from the driver during the callback; per EMCSWheelDirection it is
          // -1, 0 or 1.
          int intDirection = MCS3_API.MCS_GetLastWheelDirection(); // von "wheel_left/right/stopped"

          if (evWheel is not null) evWheel(value, intDirection);
          // The pause runs while the shared lock is held, so button and ring callbacks arriving in
          // that time wait at least 10 ms.
          System.Threading.Thread.Sleep(10);
        }
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "WheelCallback", "", ex);
      }
    }

    private static void RingCallback(int value)
    {
      try
      {
        lock (m_callbackLocker)
        {
          if (evRing is not null) evRing(value);
        }
      }
      catch (Exception ex)
      {
        clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "RingCallback", "", ex);
      }
    }

    #endregion

    // über dll-Import wird die MCS3VBWrapper.dll geladen (in csharp aufgerufen)
    static class MCS3_API
    {
      public enum EMCSWheelDirection
      {
        wheel_reverse = -1,
        wheel_stopped = 0,
        wheel_forward = 1
      }


      // Returns the version of the C91 and Visual Basic interface as two bytes
      // (major, minor) that the Mcs library was built with.
      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_GetDllVersion();

      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_ConnectToMCS();

      [DllImport("MCS3VBWrapper.dll")]
      public static extern void MCS_CloseMCSConnection();

      [DllImport("MCS3VBWrapper.dll")]
      public static extern bool MCS_HaveMCS();

      // Tell the driver if we want the REC (record) led turned on
      [DllImport("MCS3VBWrapper.dll")]
      public static extern bool MCS_SetRecLED(bool isOn);

      // Get the last control that was used.  Controls are defined in the
      // enumeration Controls above.
      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_LastActiveControl(ref bool outInUse);

      // Return if a control is active or not.
      [DllImport("MCS3VBWrapper.dll")]
      public static extern bool MCS_IsControlActive(int inControl);

      // return if the state of a control has changed.
      // Once you call this function the "hasChanged" flag gets cleared.
      [DllImport("MCS3VBWrapper.dll")]
      public static extern bool MCS_HasControlChanged(int inControl);

      // This returns the value of the relative wheel position in ticks.
      // This will be 0 unless the wheel has moved.  If the driver was not running
      // when the wheel was moved, the value is lost.  You must first call the function
      // MCS_IsWheeldInMotion to find out if the wheel is currently moving.
      // You do not need to first call MCS_HadMCS to use this function
      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_GetRelativeWheelValue();

      // This function returns the value of the wheel in the range provided to us in the callback
      // @param clearAfterRead - true if you want to reset the value of the wheel to 0.
      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_GetAbsoluteWheelValue(Boolean inClearAfterRead);

      // Called to reset the wheel counter to 0
      [DllImport("MCS3VBWrapper.dll")]
      public static extern void MCS_ClearAbsoluteWheel();

      // This function returns the value of the ring control in the purple center of the knob
      // +50 to -50
      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_GetRingValue();

      // Is the wheel currently in motion?
      [DllImport("MCS3VBWrapper.dll")]
      public static extern bool MCS_IsWheelInMotion();

      // Is the ring currently in motion?
      [DllImport("MCS3VBWrapper.dll")]
      public static extern bool MCS_IsRingInMotion();

      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_GetLastWheelDirection();

      /// <summary>
      /// These delegate signatures must match what the native library calls; changing a parameter
      /// type breaks the marshalling of callback arguments.
      /// </summary>
      public delegate void MCS3_RingCallBack(int value);
      public delegate void MCS3_WheelCallBack(int value);
      public delegate void MCS3_ButtonCallBack(byte control, int value);

      // When you call this function you must specify a callback function that can be called
      // from the driver.  This callback function is provided to the driver so it can notify
      // the parent application that the value of the ring control has changed.
      //  (Crashes when Monitor is terminated - cause unknown)
      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_SetHandleRingCommandCallback(MCS3_RingCallBack fkt);

      // When you call this function you must specify a callback function that can be called
      // from the driver.  This callback function is provided to the driver so it can notify
      // the parent application that the value of the jog wheel has changed.
      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_SetHandleWheelCommandCallback(MCS3_WheelCallBack fkt);

      // When you call this function you must specify a callback function that can be called
      // from the driver.  This callback function is provided to the driver so it can notify
      // the parent application that the value of the button has changed.
      [DllImport("MCS3VBWrapper.dll")]
      public static extern int MCS_SetButtonCommandCallback(MCS3_ButtonCallBack fkt);

    };
  };
};
