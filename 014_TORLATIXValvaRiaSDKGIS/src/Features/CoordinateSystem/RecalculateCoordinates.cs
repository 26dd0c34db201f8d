/*
 * Builds a message from an EPSG code and a WKT string and hands it to the connector's
 * recalculate-coordinates send, reporting the outcome in a result object.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Features.CoordinateSystem
{
    internal class RecalculateCoordinates
    {
        internal static RecalculateCoordinatesResult Recalculate(VxConnector vxConnector, string epsg, string wkt)
        {
            var recalculateMessage = PrepareRecalculateMessage(epsg, wkt);

            if(recalculateMessage == null)
                return new RecalculateCoordinatesResult() { DataValid = false };

            vxConnector.SendRecalculateCoordinatesMessage(recalculateMessage);
            // DataValid only reports that the message was handed to the connector, not any reply
            // coming back from it.
            return new RecalculateCoordinatesResult() { DataValid = true };
        }

        /// <summary>
        /// Prepares the recalculation message.
        /// </summary>
        private static RecalculateCoordinatesMessage PrepareRecalculateMessage(string epsg, string wkt)
        {
            return new RecalculateCoordinatesMessage { EPSG = epsg, WKT = wkt };
        }
    }
}
