using System.Linq;
using System.Reflection;
using System.Text;
using TORLATIX.MiraRio;
using ValvaRia.VideoInterfaces;
using Xunit;

namespace MiraRio.Tests
{
    /// <summary>Serial drivers fed the bytes of whole telegrams, as their port would hand them over.</summary>
    public class DeviceTelegramTests
    {
        static void Feed(DeviceBase dev, params byte[] bytes)
        {
            MethodInfo arrived = dev.GetType().GetMethod("cs_evByteArrived", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (byte b in bytes)
                arrived.Invoke(dev, new object[] { b });
        }

        /// <summary>An IJXreel frame: STX, LEN, DST, SRC, CMD 0x06, the comma-separated fields and a closing byte, checksum.</summary>
        static byte[] ReelFrame(string distanceField, bool goodChecksum)
        {
            byte[] data = Encoding.ASCII.GetBytes("1,2,3,4,5,6," + distanceField + ",8,9,10\r");
            byte[] head = { 0x02, (byte)(data.Length + 4), 0x01, 0x02, 0x06 };
            int sum = head[2] + head[3] + head[4] + data.Sum(b => b);
            return head.Concat(data).Concat(new[] { (byte)((sum + (goodChecksum ? 0 : 1)) & 0xFF) }).ToArray();
        }

        [Fact]
        public void ReelCounterKeepsItsDistanceOnBadFramesAndSetsItInFeet()
        {
            var reel = new Device_IJXreel { cs = new clsSerial() };
            reel.m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            reel.m_AppDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            bool valid;

            Feed(reel, ReelFrame("12.5", true));
            Assert.Equal(12.5, reel.GetValue_Instance(Values.MainDistance, out valid), 6);
            Assert.True(valid);

            // a frame whose checksum does not match, and one whose distance field cannot be read
            Feed(reel, ReelFrame("99.0", false));
            Feed(reel, ReelFrame("--", true));
            Assert.Equal(12.5, reel.GetValue_Instance(Values.MainDistance, out valid), 6);

            // in feet: 12.5 m read, then 100 ft set
            reel.m_AppDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
            Feed(reel, ReelFrame("12.5", true));
            reel.SetValue_Instance(Values.MainDistance, 100);
            Assert.Equal(100, reel.GetValue_Instance(Values.MainDistance, out valid), 6);
        }

        [Fact]
        public void IbosR550LegacyCalculationDecodesPressureAndNegativeTilt()
        {
            var r550 = new Device_IbosR550 { cs = new clsSerial() };
            typeof(Device_IbosR550).GetField("m_DelphiValueCalculation", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(r550, true);
            bool valid;

            // CMD 0xB0 with 7-bit groups: pressure 200 (2.00 bar), tilt 0x3FFF (-0.1 degrees), rotation 900 (0 degrees)
            Feed(r550, 0xB0, 72, 1, 127, 127, 4, 7, 0xFF);

            Assert.Equal(2.0, r550.GetValue_Instance(Values.vlPressure, out valid), 6);
            Assert.True(valid);
            Assert.Equal(-0.1, r550.GetValue_Instance(Values.vlTiltPosition, out valid), 6);
            Assert.Equal(0.0, r550.GetValue_Instance(Values.vlRotatePosition, out valid), 6);
        }
    }
}
