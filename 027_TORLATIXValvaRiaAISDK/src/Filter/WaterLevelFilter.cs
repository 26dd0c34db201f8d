/*
 * Decides whether a frame's water-level detection should be published as an update. Process finds
 * the first result flagged as a water level that has parameters and reads its LEVEL parameter. It
 * publishes the result through the connector's event hub when it is the first nonzero reading.
 * Otherwise it publishes only when the reading differs from the last accepted one by at least the
 * configured level interval and, if set, the distance threshold. The last accepted level and
 * distance are static, so every filter instance shares them until Reset clears them.
 */
using TORLATIX.ValvaRia.AI.SDK.Context;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.AI.SDK.Filter
{
    public class WaterLevelFilter
    {
        /// <summary>
        /// Zero means no level has been accepted yet; Process treats that as the first-reading
        /// case.
        /// </summary>
        private static int _lastWaterLevel;
        private static float _lastDistance;
        private AIConnector _connector;

        public static void Reset()
        {
            _lastWaterLevel = 0;
            _lastDistance = 0;
        }

        public WaterLevelFilter(AIConnector connector)
        {
            _connector = connector;
        }

        double Round(double source, double modulus)
        {
            return Math.Round(source / modulus) * modulus;
        }

        public void Process(FrameContext frameCtx)
        {
            // Does nothing unless automatic water-level detection is enabled in the current
            // configuration.
            if (!_connector.CurrentConfig.AutomaticWaterLevelDetection)
            {
                return;
            }

            foreach (var waterLevelCandidate in frameCtx.Results)
            {
                if (waterLevelCandidate.Attributes.IsWaterLevel)
                {
                    if (waterLevelCandidate.Attributes.Parameters != null)
                    {
                        // Every path below leaves the loop, so only the first water-level
                        // candidate that has parameters is ever considered.
                        int newWaterLevel = (int)waterLevelCandidate.Attributes.Parameters[Models.PARAMETER_TYPE.LEVEL].Value();
                        if (newWaterLevel == 0)
                        {
                            // A zero level is ignored and ends the scan without publishing.
                            break;
                        }
                        if (_lastWaterLevel == 0)
                        {
                            _lastWaterLevel = newWaterLevel;
                            // The distance is stored with the level so later readings are compared
                            // against the position of the last accepted one.
                            _lastDistance = frameCtx.Distance;
                            _connector.Context.Events.PublishWaterLevelUpdate(waterLevelCandidate);
                            break;
                        }

                        // check if waterLevel is different enough from last water level
                        if (!CheckWaterLevel(newWaterLevel))
                        {
                            break;
                        }

                        // check if distance is different enough from last distance
                        if (!CheckDistance(frameCtx.Distance))
                        {
                            break;
                        }

                        _lastWaterLevel = newWaterLevel;
                        _lastDistance = frameCtx.Distance;
                        _connector.Context.Events.PublishWaterLevelUpdate(waterLevelCandidate);
                        break;
                    }
                }
            }
        }

        private bool CheckWaterLevel(int waterLevel)
        {
            // Example: with a last level of 40 and an interval of 5, a new level of 44 fails,
            // while 45 or 35 passes.
            return Math.Abs(waterLevel - _lastWaterLevel) >= _connector.Context.CurrentConfig.WaterLevelInterval;
        }

        private bool CheckDistance(float distance)
        {
            // A threshold of zero turns the distance check off, so only the level interval
            // applies.
            if (_connector.CurrentConfig.WaterLevelDistanceThreshold == 0)
            {
                return true;
            }
            return Math.Abs(distance - _lastDistance) >= (float)_connector.CurrentConfig.WaterLevelDistanceThreshold;
        }
    }
}
