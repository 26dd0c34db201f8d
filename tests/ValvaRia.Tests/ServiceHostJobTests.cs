/*
 * Checks the text form of service host jobs and the parsing of merger connection settings. The
 * first test writes a timed job holding one merger parameter set, with a SQLite source and a SQL
 * Server target, and reads it back field by field. The second test feeds SetParams raw strings and
 * checks the connection it fills.
 */
using System;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ServiceHost;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The service host's jobs travel as text between VX, the job editor and the host: a merger
    /// job written by Serialize comes back from DeSerialize with its connections and options.
    /// </summary>
    public class ServiceHostJobTests
    {
        [Fact]
        public void MergerJobTravelsAsTextWithItsConnections()
        {
            var merger = new MergerJobParams
            {
                PrimaryKey = Guid.NewGuid(),
                Name = "Merge North",
                SrcUserInfo = new ServiceConnectionInfo { DatabaseType = DatabaseType.SQLite, ServerOrPath = "/data/North/DB", DatabaseName = "North.db3" },
                DstUserInfo = new ServiceConnectionInfo { DatabaseType = DatabaseType.SqlServer, ServerOrPath = "127.0.0.1", DatabaseName = "Target", UserName = "vx", Authentication = AuthenticationType.SQL },
                SimulationMode = true,
                MergeStatus = 3,
                UserOptions = "keep-history",
            };
            // The merger parameters travel inside the job's JobParams list, so the round trip has
            // to keep their concrete type.
            var job = new ServiceHostJob { PrimaryKey = Guid.NewGuid(), Name = "Nightly", Type = ServiceHostJobType.Timed, Priority = 2 };
            job.JobParams.Add(merger);

            ServiceHostJob back = ServiceHostJob.DeSerialize(ServiceHostJob.Serialize(job));

            Assert.Equal(job.PrimaryKey, back.PrimaryKey);
            Assert.Equal("Nightly", back.Name);
            Assert.Equal(ServiceHostJobType.Timed, back.Type);
            Assert.Equal(2, back.Priority);
            // Assert.Single and IsType fail unless exactly one parameter set came back and it is
            // still a MergerJobParams.
            var m = Assert.IsType<MergerJobParams>(Assert.Single(back.JobParams));
            Assert.Equal("Merge North", m.Name);
            Assert.Equal(DatabaseType.SQLite, m.SrcUserInfo.DatabaseType);
            Assert.Equal("North.db3", m.SrcUserInfo.DatabaseName);
            Assert.Equal(DatabaseType.SqlServer, m.DstUserInfo.DatabaseType);
            Assert.Equal("127.0.0.1", m.DstUserInfo.ServerOrPath);
            Assert.Equal(AuthenticationType.SQL, m.DstUserInfo.Authentication);
            // SrcMetaInfo was never set, and the round trip keeps it null rather than filling in a
            // default.
            Assert.Null(m.SrcMetaInfo);
            Assert.True(m.SimulationMode);
            Assert.Equal(3, m.MergeStatus);
            Assert.Equal("keep-history", m.UserOptions);
        }

        [Fact]
        public void MergerSettingsTextMarksUnsetValuesAndMapsTheSignInCode()
        {
            var info = new ServiceConnectionInfo { DatabaseType = DatabaseType.SQLite, Authentication = AuthenticationType.Windows };

            // Values are trimmed, so " mssql " gives MSSQLSERVER, " srv1 " gives srv1 and " vx "
            // gives vx. A value starting with ';' leaves its field null, as with the service and
            // the password, and sign-in code "1" gives SQL authentication.
            MergerJobParams.SetParams(" mssql ", " srv1 ", ";no service", "Target", "1", " vx ", ";", info);

            Assert.Equal(DatabaseType.MSSQLSERVER, info.DatabaseType);
            Assert.Equal("srv1", info.ServerOrPath);
            Assert.Null(info.Service);
            Assert.Equal("Target", info.DatabaseName);
            Assert.Equal(AuthenticationType.SQL, info.Authentication);
            Assert.Equal("vx", info.UserName);
            Assert.Null(info.Password);

            // An unknown engine and sign-in code leave what the connection had.
            MergerJobParams.SetParams("access", "x", "", "", "9", "", ";", info);
            Assert.Equal(DatabaseType.MSSQLSERVER, info.DatabaseType);
            Assert.Equal(AuthenticationType.SQL, info.Authentication);
        }
    }
}
