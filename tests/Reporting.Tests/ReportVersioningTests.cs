using System;
using System.IO;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>The version mark the program leaves in a report folder after copying its layouts (ReportVersioning.CreateVersionFingerprint).</summary>
    [Collection("The program's folders")]
    public class ReportVersioningTests
    {
        /// <summary>The version mark is closed once it is made: the file can be written again at once.</summary>
        [Fact]
        public void VersionMarkIsClosedOnceMade()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxver-" + Guid.NewGuid().ToString("N"))).FullName;
            string version = TORLATIXCommon.Application.Version;
            try
            {
                TORLATIXCommon.Application.Version = "2.0";
                new ReportVersioning().CreateVersionFingerprint(folder);
            }
            finally
            {
                TORLATIXCommon.Application.Version = version;
            }

            string mark = Path.Combine(folder, "2.0.ver");
            File.WriteAllText(mark, "");
            Assert.Equal(new[] { mark }, Directory.GetFiles(folder, "*.ver"));
        }
    }
}
