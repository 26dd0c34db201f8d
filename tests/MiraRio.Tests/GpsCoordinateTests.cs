using TORLATIX.MiraRio;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>The GPS device's position from an NMEA sentence's ddmm.mmmm coordinates (clsNMEAUtils, as Device_GPSUniversal decodes $GPGGA).</summary>
    public class GpsCoordinateTests
    {
        [Fact]
        public void NmeaDegreesAndMinutesBecomeDecimalDegreesAndMapTexts()
        {
            // $GPGGA,...,4807.038,N,01131.000,E,... : 48° 7.038' N, 11° 31' E
            Assert.Equal(48.1173, clsNMEAUtils.GPSKoordToDouble(4807.038), 4);
            Assert.Equal(11.516667, clsNMEAUtils.GPSKoordToDouble(1131.000), 6);
            Assert.Equal("48.117300", clsNMEAUtils.xxKoordToStringOSM(4807.038));
            Assert.Equal("48° 7' 2.28''", clsNMEAUtils.xxKoordToStringGoogle(4807.038));
        }
    }
}
