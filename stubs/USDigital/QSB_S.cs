// Stand-in for US Digital's QSB-S quadrature encoder interface (USDigital.QSB_S) as the QSB-S distance device of
// the camera COMM calls it. A device is not rebuilt: Open opens the named serial port, which fails where no such
// port exists (as here), and the device reports the failed connection.
using System;
using System.IO.Ports;

namespace USDigital
{
    public enum QuadratureMode { X1 = 0, X2 = 1, X4 = 2 }
    public enum CounterMode { QUADRATURE = 0, STEP_DIRECTION = 1, UP_DOWN = 2 }

    public class QSB_S
    {
        readonly SerialPort m_Port;

        public QSB_S(string portName)
        {
            m_Port = new SerialPort(portName, 230400);
        }

        public void Open(string portName)
        {
            m_Port.PortName = portName;
            m_Port.Open();
        }

        public void Close() => m_Port.Close();

        public string Product => Connected("QSB-S");
        public string FirmwareVersion => Connected("");
        public string SerialNumber => Connected("");
        public void SetQuadratureMode(QuadratureMode mode) => Connected(mode);
        public void SetCounterMode(CounterMode mode) => Connected(mode);
        public void SetCount(uint count) => Connected(count);
        public uint GetCount() => Connected(0u);

        T Connected<T>(T value)
        {
            if (!m_Port.IsOpen)
                throw new InvalidOperationException("QSB-S not connected");
            return value;
        }
    }
}
