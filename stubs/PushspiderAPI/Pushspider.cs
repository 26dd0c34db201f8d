// Stand-in for the Pushspider push rod counter API (ONE.Pushspider.Pushspider) as the Pushspider device of the
// camera COMM calls it. A device is not rebuilt: no Pushspider is attached here, so Connect finds none and the
// other calls fail as they do without a connection.
using System;

namespace ONE.Pushspider
{
    /// <summary>Thrown by a call that needs the connection when none is open.</summary>
    public class DeviceNotOpenException : Exception
    {
        public DeviceNotOpenException() : base("Pushspider not connected") { }
    }

    public class Pushspider
    {
        public void Connect()
        {
            throw new InvalidOperationException("No Pushspider device found");
        }

        public string GetID() => throw NotConnected();

        /// <summary>The counted distance in centimetres.</summary>
        public int GetDistance() => throw NotConnected();

        public void SetDistance(int distanceCm) => throw NotConnected();

        static Exception NotConnected() => new DeviceNotOpenException();
    }
}
