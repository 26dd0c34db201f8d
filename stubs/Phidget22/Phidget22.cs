// Stand-in for the Phidget22 encoder channel (Encoder, EncoderIOMode, the error and position-change events) as
// the Phidget encoder device of the camera COMM calls it. A device is not rebuilt: no Phidget board is attached
// here, so Open times out with a PhidgetException, as the library does when no matching channel attaches.
using System;

namespace Phidget22
{
    public enum EncoderIOMode
    {
        PushPull = 1,
        LineDriver2K2 = 2,
        LineDriver10K = 3,
        OpenCollector2K2 = 4,
        OpenCollector10K = 5,
    }

    public class PhidgetException : Exception
    {
        public PhidgetException(string description) : base(description) { Description = description; }
        public string Description { get; }
    }

    public class Encoder
    {
        public event Events.ErrorEventHandler Error;
        public event Events.EncoderPositionChangeEventHandler PositionChange;

        bool m_Open;

        /// <summary>Waits up to timeout ms for a channel to attach; none does here.</summary>
        public void Open(int timeout)
        {
            throw new PhidgetException("Timed Out: no Phidget encoder attached");
        }

        public void Close()
        {
            m_Open = false;
        }

        public string DeviceName => Attached("DeviceName");
        public string DeviceFirmwareUpgradeString => Attached("DeviceFirmwareUpgradeString");
        public int DeviceVersion => Attached(0);
        public int DeviceSerialNumber => Attached(0);
        public bool Enabled { get { return Attached(false); } set { Attached(value); } }
        public EncoderIOMode IOMode { get { return Attached(EncoderIOMode.PushPull); } set { Attached(value); } }
        public long Position { get { return Attached(0L); } set { Attached(value); } }

        T Attached<T>(T value)
        {
            if (!m_Open)
                throw new PhidgetException("Device not Attached");
            return value;
        }
    }
}

namespace Phidget22.Events
{
    public class ErrorEventArgs : EventArgs
    {
        public string Description { get; set; }
    }

    public class EncoderPositionChangeEventArgs : EventArgs
    {
        public int PositionChange { get; set; }
    }

    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
    public delegate void EncoderPositionChangeEventHandler(object sender, EncoderPositionChangeEventArgs e);
}
