/*
 * Wraps a polled joystick device and turns changes in its button mask, six axes and POV reading
 * into events. Init must run first: it creates the device, records the axis and button counts, and
 * takes a first position snapshot that serves as the baseline. Each DoTick call reads the device
 * again, compares the result with the stored mask and snapshot, raises an event for each
 * difference and then stores the new value. GetButtons and GetAxisPos return only these stored
 * values, so they change only when DoTick runs.
 */
using System;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    internal partial class clsCameraJoystick
    {
        #region CONSTANTS

        private const string CLASS_NAME = "clsCameraJoystick";

        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.mdlGlobalComm;

        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.msgINFORMATION;

        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.msgWARNING;

        /// <summary>
        /// Each named axis maps to one field of the stored snapshot in GetAxisPos and DoTick;
        /// GetAxisPos returns 0 for none or any value outside 1–6.
        /// </summary>
        public enum enmAxes
        {
            none = 0,
            X = 1,
            Y = 2, 
            Z = 3,
            U = 4,
            R = 5,
            V = 6,
        }

        #endregion

        #region DELEGATES
 
        public delegate void JoystickButtonActionHandler(int button, bool state);

        public event JoystickButtonActionHandler JoystickButtonAction;
 
        public delegate void JoystickAxesActionHandler(enmAxes axes, double value);

        public event JoystickAxesActionHandler JoystickAxesAction;

        public delegate void JoystickPOVActionHandler(int value);

        public event JoystickPOVActionHandler JoystickPOVAction;

        #endregion

        #region VARIABLES

        /// <summary>
        /// Created in Init; Close and DoTick dereference it, so calling either before Init throws
        /// NullReferenceException.
        /// </summary>
        private Tech.Multimedia.clsJoystick m_Joystick;
		private int m_NumAxes;
		private int m_NumButtons;
		/// <summary>
		/// Last button mask seen by DoTick. It starts at 0, so buttons already held at the first
		/// tick are reported as pressed then.
		/// </summary>
		private UInt32 m_ButtonsState;
        /// <summary>
        /// Last axis snapshot. Init fills it, and DoTick updates each field only after that field's
        /// event has fired.
        /// </summary>
        private Tech.Multimedia.clsJoystick.AxesData m_Axes;

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Does no setup; the device is created and opened in Init.
        /// </summary>
        public clsCameraJoystick()
        {
            return;
        }

        public ReturnCodes  Init()
        {
            m_Joystick = new Tech.Multimedia.clsJoystick();

            // The return code is checked only after the counts and first positions below are read,
            // so those fields are set even when the device reports a failure.
            var retCode = m_Joystick.Init();

            m_NumAxes = m_Joystick.NumAxes;
            m_NumButtons = m_Joystick.NumButtons;
            m_Joystick.GetPositions(ref m_Axes, 0);

			if (retCode != enmRetCodes.retCodeOK)
			{		
                // Any code other than OK from the device is reported as an invalid configuration.
                return ReturnCodes.retCodeConfigurationInvalid;
			}

            return ReturnCodes.retCodeOK;
        }

        public void Close()
        {
            m_Joystick.Close();
        }

        /// <summary>
        /// Bit n of the mask is button n+1, using DoTick's numbering. The value is as of the last
        /// DoTick.
        /// </summary>
        public UInt32 GetButtons()
        {
            return m_ButtonsState;
        }

        public double GetAxisPos(enmAxes axis)
        {
            switch (axis) 
            {
                case enmAxes.X:
                    return m_Axes.Xpos;
                case enmAxes.Y:
                    // Y, Z, R and V are sign-inverted here, while X and U are returned as stored;
                    // for example, a raw Ypos of 100 returns -100.
                    return -m_Axes.Ypos;
                case enmAxes.Z:
                    return -m_Axes.Zpos;
                case enmAxes.U:
                    return m_Axes.Upos;
                case enmAxes.R:
                    return -m_Axes.Rpos;
                case enmAxes.V:
                    return -m_Axes.Vpos;
            }
            return 0;
        }
        
        public void DoTick()
        {
            // Buttons and positions are both read before any event is raised, so all events of one
            // tick come from the same poll.
            UInt32 State = m_Joystick.GetButtons();
            
            var positions = new Tech.Multimedia.clsJoystick.AxesData();
            m_Joystick.GetPositions(ref positions, 0xFF);

			if (m_ButtonsState != State)
			{
                // The byte-wide checks skip eight bit tests when nothing in that group changed.
                // Example: old 0x0005 and new 0x0104 raise (1, false) and (9, true); bit 0x04,
                // button 3, is set in both and raises nothing.
                if ((m_ButtonsState & 0xFF) != (State & 0xFF))
                {
                    if ((m_ButtonsState & 0x01) != (State & 0x01))
                    {
                        JoystickButtonAction?.Invoke(1, (State & 0x01) != 0);
                    }
                    if ((m_ButtonsState & 0x02) != (State & 0x02))
                    {
                        JoystickButtonAction?.Invoke(2, (State & 0x02) != 0);
                    }
                    if ((m_ButtonsState & 0x04) != (State & 0x04))
                    {
                        JoystickButtonAction?.Invoke(3, (State & 0x04) != 0);
                    }
                    if ((m_ButtonsState & 0x08) != (State & 0x08))
                    {
                        JoystickButtonAction?.Invoke(4, (State & 0x08) != 0);
                    }
                    if ((m_ButtonsState & 0x10) != (State & 0x10))
                    {
                        JoystickButtonAction?.Invoke(5, (State & 0x10) != 0);
                    }
                    if ((m_ButtonsState & 0x20) != (State & 0x20))
                    {
                        JoystickButtonAction?.Invoke(6, (State & 0x20) != 0);
                    }
                    if ((m_ButtonsState & 0x40) != (State & 0x40))
                    {
                        JoystickButtonAction?.Invoke(7, (State & 0x40) != 0);
                    }
                    if ((m_ButtonsState & 0x80) != (State & 0x80))
                    {
                        JoystickButtonAction?.Invoke(8, (State & 0x80) != 0);
                    }
                }

                if ((m_ButtonsState & 0xFF00) != (State & 0xFF00))
                {
                    if ((m_ButtonsState & 0x100) != (State & 0x100))
                    {
                        JoystickButtonAction?.Invoke(9, (State & 0x100) != 0);
                    }
                    if ((m_ButtonsState & 0x200) != (State & 0x200))
                    {
                        JoystickButtonAction?.Invoke(10, (State & 0x200) != 0);
                    }
                    if ((m_ButtonsState & 0x400) != (State & 0x400))
                    {
                        JoystickButtonAction?.Invoke(11, (State & 0x400) != 0);
                    }
                    if ((m_ButtonsState & 0x800) != (State & 0x800))
                    {
                        JoystickButtonAction?.Invoke(12, (State & 0x800) != 0);
                    }
                    if ((m_ButtonsState & 0x1000) != (State & 0x1000))
                    {
                        JoystickButtonAction?.Invoke(13, (State & 0x1000) != 0);
                    }
                    if ((m_ButtonsState & 0x2000) != (State & 0x2000))
                    {
                        JoystickButtonAction?.Invoke(14, (State & 0x2000) != 0);
                    }
                    if ((m_ButtonsState & 0x4000) != (State & 0x4000))
                    {
                        JoystickButtonAction?.Invoke(15, (State & 0x4000) != 0);
                    }
                    if ((m_ButtonsState & 0x8000) != (State & 0x8000))
                    {
                        JoystickButtonAction?.Invoke(16, (State & 0x8000) != 0);
                    }
                }

                // Stored after the events, so a handler that calls GetButtons still sees the
                // previous mask. Bits above 0xFFFF update the mask but raise no event.
                m_ButtonsState = State;
			}

            // Y, Z and R events carry the negated reading, but m_Axes keeps the raw value.
            // GetAxisPos negates the same axes, so events and queries agree in sign. The V axis is
            // treated the same way.
            if (m_Axes.Xpos != positions.Xpos) { JoystickAxesAction?.Invoke(enmAxes.X, positions.Xpos); m_Axes.Xpos = positions.Xpos; }
            // Each field is stored after its event, so a handler that calls GetAxisPos gets the
            // previous position for that axis.
            if (m_Axes.Ypos != positions.Ypos) { JoystickAxesAction?.Invoke(enmAxes.Y, -positions.Ypos); m_Axes.Ypos = positions.Ypos; }
            if (m_Axes.Zpos != positions.Zpos) { JoystickAxesAction?.Invoke(enmAxes.Z, -positions.Zpos); m_Axes.Zpos = positions.Zpos; }
            if (m_Axes.Upos != positions.Upos) { JoystickAxesAction?.Invoke(enmAxes.U, positions.Upos); m_Axes.Upos = positions.Upos; }
            if (m_Axes.Rpos != positions.Rpos) { JoystickAxesAction?.Invoke(enmAxes.R, -positions.Rpos); m_Axes.Rpos = positions.Rpos; }
            if (m_Axes.Vpos != positions.Vpos) { JoystickAxesAction?.Invoke(enmAxes.V, -positions.Vpos); m_Axes.Vpos = positions.Vpos; }
            // POV is passed through without any sign change and has no query method; only this
            // event exposes it.
            if (m_Axes.POV != positions.POV) { JoystickPOVAction?.Invoke(positions.POV); m_Axes.POV = positions.POV; }
        }

        #endregion
    }
}
