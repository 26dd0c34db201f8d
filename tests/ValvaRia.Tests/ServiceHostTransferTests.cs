using System;
using System.IO;
using TORLATIX.ServiceHost;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The service host's transfer: the host check that Open runs first, and an upload to a
    /// folder target.
    /// </summary>
    public class ServiceHostTransferTests
    {
        [Fact]
        public void ShareHostIsReachedByItsServerName()
        {
            Assert.True(ServiceHostTransfer.CheckHost(@"\\127.0.0.1\Projects", out string hostName, out string port));
            Assert.Equal(@"\127.0.0.1", hostName);
        }

        [Fact]
        public void SftpHostGivesItsHostName()
        {
            Assert.True(ServiceHostTransfer.CheckHost("sftp://files.example:22", out string hostName, out string port));
            Assert.Equal("files.example", hostName);
        }

        [Fact]
        public void UploadFileThatCannotBeCopiedReportsFailure()
        {
            // Open takes the target root as given; a folder below the working folder keeps the
            // path the same on every platform.
            string root = "vxhost-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(root, "Report.pdf"));
            string local = Path.Combine(Path.GetTempPath(), "vxhost-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(local, "report");
            try
            {
                using (var transfer = new ServiceHostTransfer(ServiceHostTransferType.Undefined))
                {
                    Assert.True(transfer.Open(root));

                    // The target name is taken by a folder, so the file cannot be copied there.
                    Assert.False(transfer.UploadFile(local, "Report.pdf"));
                }
            }
            finally
            {
                Directory.Delete(root, true);
                File.Delete(local);
            }
        }
    }
}
