/*
 * Holds the IMQHandler passed in at construction and a logger shared by all instances and tagged
 * with the MQ component.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core.Logs;
using TatukGIS.NDK;

namespace TORLATIX.ValvaRia.DataExchange.MQMessaging
{
    public class RecalculateCoordinatesMessageHandler
    {
        private readonly IMQHandler _mqHandler;

        public RecalculateCoordinatesMessageHandler(IMQHandler mqHandler)
        {
            _mqHandler = mqHandler;
        }
        private static readonly ILogger _logger = Logger.Get<RecalculateCoordinatesMessageHandler>(VXComponent.MQ);
    }
}
