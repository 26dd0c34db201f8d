/*
 * Checks that a V2 pipeline observation exposes its video reference, held as a DateTime, to the
 * serializer as HH:mm:ss with colons. The thread culture is switched to one whose time separator
 * is ".", and restored in finally.
 */
using System;
using System.Globalization;
using System.Threading;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>BEFDSS V2 entities as the exchange file gets them.</summary>
    public class BefdssExchangeTests
    {
        [Fact]
        public void VideoReferenceIsWrittenWithColonsWhateverTheMachinesTimeSeparator()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var dotted = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            dotted.DateTimeFormat.TimeSeparator = ".";
            Thread.CurrentThread.CurrentCulture = dotted;
            try
            {
                // The date part, 2020-05-01, does not appear; only the time of day 00:02:15 is
                // written.
                var observation = new DirectOpticalPipelineObservation_V2 { VideoRef = new DateTime(2020, 5, 1, 0, 2, 15) };
                Assert.Equal("00:02:15", observation.Xml_VideoRef);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
