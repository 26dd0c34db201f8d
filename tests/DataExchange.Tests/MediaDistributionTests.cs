/*
 * Checks that a media distribution run hands its light viewer request to whatever handler is
 * registered on the static OnDispatcher event, and that it returns false when none is.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MediaDistribution;
using Xunit;

namespace DataExchange.Tests
{
    public class MediaDistributionTests
    {
        // VX registers its light viewer builder on MediaDistribution.OnDispatcher (CallBackDispatcher.Init) and
        // expects the run as sender and exactly one UserDatabase argument.
        [Fact]
        public void DistributeLightViewer_HandsTheRunAndItsUserDatabaseToTheRegisteredDispatcher()
        {
            var run = new MediaDistribution(null, null);
            object seenSender = null;
            object[] seenArgs = null;
            // The handler accepts only a type starting with DISTRIBUTE_LIGHT_VIEWER with exactly
            // one argument, and records the sender and arguments it was given.
            TORLATIX.Core.Core_OnDispatcher handler = (sender, type, mode, args) =>
            {
                if (!type.StartsWith("DISTRIBUTE_LIGHT_VIEWER") || args.Length != 1)
                    return false;
                seenSender = sender;
                seenArgs = args;
                return true;
            };
            // With no handler registered, the call returns false.
            Assert.False(run.DistributeLightViewer(null));

            MediaDistribution.OnDispatcher += handler;
            try
            {
                UserDatabase userDatabase = null;
                Assert.True(run.DistributeLightViewer(userDatabase));
                Assert.Same(run, seenSender);
                Assert.Single(seenArgs);
            }
            finally
            {
                // The event is static, so the handler is removed even when an assertion fails,
                // keeping it out of other tests.
                MediaDistribution.OnDispatcher -= handler;
            }
        }
    }
}
