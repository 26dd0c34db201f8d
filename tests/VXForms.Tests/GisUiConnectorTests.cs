using System;
using System.Reflection;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.UI;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The GIS UI's connector (064), which wraps each subscriber to run it on the UI thread.</summary>
    public class GisUiConnectorTests
    {
        /// <summary>How many wrappers stay attached to the connector's own event, i.e. how often one VX message still calls them.</summary>
        private static int Attached(VxConnector connector, string eventName) =>
            ((Delegate)typeof(VxConnector).GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(connector))?.GetInvocationList().Length ?? 0;

        [Fact]
        public void EachRemoveDetachesItsOwnAdd()
        {
            var connector = new UIVxConnector("GisUiConnectorTests" + Guid.NewGuid());
            EventHandler handler = (s, e) => { };

            // The same handler added twice and removed twice.
            connector.ConnectionLost += handler;
            connector.ConnectionLost += handler;
            connector.ConnectionLost -= handler;
            Assert.Equal(1, Attached(connector, "ConnectionLost"));
            connector.ConnectionLost -= handler;
            Assert.Equal(0, Attached(connector, "ConnectionLost"));

            // The same handler on two events, removed from the first.
            connector.InitPhaseStarted += handler;
            connector.InitPhaseCompleted += handler;
            connector.InitPhaseStarted -= handler;
            Assert.Equal(0, Attached(connector, "InitPhaseStarted"));
            Assert.Equal(1, Attached(connector, "InitPhaseCompleted"));
        }
    }
}
