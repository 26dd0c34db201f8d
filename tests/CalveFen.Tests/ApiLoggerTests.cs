/*
 * Checks that a logger made through WCv2ApiLoggerProvider writes into the NLog configuration held
 * by LoggerConfiguration. Warnings are kept, critical entries come out as Error, and each message
 * gets the [ADDIN] prefix and its category. Trace is dropped.
 */
using System.Linq;
using CalveFen.Api.Common;
using Microsoft.Extensions.Logging;
using NLog;
using NLog.Targets;
using TORLATIX.Core.Logs;
using Xunit;

namespace CalveFen.Tests
{
    public class ApiLoggerTests
    {
        [Fact]
        public void ApiLogOutputGoesToTheProgramLogAsAddInEntries()
        {
            var logger = new LoggerFactory(new[] { new WCv2ApiLoggerProvider() }).CreateLogger("DatabaseService");
            var memory = new MemoryTarget("calvefen-test") { Layout = "${level}|${message}" };
            LoggerConfiguration.Configuration.AddRuleForAllLevels(memory);
            // Assigning the configuration back to LogManager makes NLog apply the memory rule that
            // was just added.
            LogManager.Configuration = LoggerConfiguration.Configuration;

            logger.LogWarning("Schema {Name} is old", "WCUSER");
            logger.LogCritical("Server stopped");
            logger.LogTrace("not written at the Info level");

            Assert.Equal(new[] { "Warn|[ADDIN] DatabaseService: Schema WCUSER is old", "Error|[ADDIN] DatabaseService: Server stopped" },
                memory.Logs.ToArray());
        }
    }
}
