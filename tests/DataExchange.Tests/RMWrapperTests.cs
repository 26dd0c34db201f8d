/*
 * Builds an input parameter with status created and an empty file list, then runs the wrapper's
 * execution phase. It captures the message raised through ProcessExecuted and parses it back into
 * parameter values. With no file to import, the reported status is done and success is false.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.RM;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The batch import job (resource manager): its execution phase reported back as XML parameters.</summary>
    public class RMWrapperTests
    {
        [Fact]
        public void AnExecutionThatImportsNoFileIsReportedDoneWithoutSuccess()
        {
            var input = new RMParameter();
            input.SetValue("status", "created");
            input.SetValue("files", new List<string>().ToXml());
            var wrapper = new RMWrapper();
            object executed = null;
            // The message is read right after ExecuteProcess returns, so the event must be raised
            // during that call.
            wrapper.ProcessExecuted += (sender, message) => executed = message;

            wrapper.ExecuteProcess(input.Entry.ToXml());

            // The captured message is XML, parsed back into parameter values.
            var result = new RMParameter().Values((string)executed);
            Assert.Equal("done", result.GetValue("status"));
            Assert.Equal("false", result.GetValue("success"));
        }
    }
}
