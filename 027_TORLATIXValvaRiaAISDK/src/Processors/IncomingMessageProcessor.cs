/*
 * Turns JSON messages from an AI engine into frame and scan results for the connector. Processs
 * reads the command name and then does one of three things: publishes lifecycle events, clears the
 * context's Processing flag, or passes the raw message to ProcessFrame or ProcessContours. Those
 * two deserialize the message, build a FrameContext and publish it through the connector's context
 * events. ProcessWebScan handles whole-job results for each engine and stores a post-processed
 * ScanResultContext on the job context. Detections are turned into results by GetResults and
 * GetAttributes, which map codes through the meta catalog, turn named parameters into typed
 * Parameter objects and snap diameters to a fixed list.
 */
using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Events;
using TORLATIX.ValvaRia.AI.SDK.MetaCatalog;
using TORLATIX.ValvaRia.AI.SDK.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TORLATIX.ValvaRia.AI.SDK.Processors
{
    public class IncomingMessageProcessor
    {
        /// <summary>
        /// Built from the same connector in the constructor; it runs on live frames and on web-scan
        /// results before they are published or stored.
        /// </summary>
        private PostProcessor _postProcessor;
        private AIConnector _connector;
        private DateTime _lastReceivedFrameTime = DateTime.MinValue;
        /// <summary>
        /// Sizes that GetDiameter snaps a reported diameter to. They are kept in ascending order,
        /// so on an exact tie the strict comparison in GetDiameter keeps the smaller size.
        /// </summary>
        private readonly List<double> _preDefinedDiameters = new List<double>()
        {
            0.075,
            0.1,
            0.125,
            0.150,
            0.2,
            0.225,
            0.3,
            0.375,
            0.45,
            0.525,
            0.6,
            0.75,
            0.825,
            0.9,
            1.05,
            1.2,
            1.35,
            1.5,
            1.75,
            2.0
        };         


        public IncomingMessageProcessor(AIConnector connector)
        {
            _postProcessor = new PostProcessor(connector);
            _connector = connector;
        }

        /// <summary>
        /// The message must be a JSON object with a command field. Any command not listed in the
        /// switch is ignored without error.
        /// </summary>
        public void Processs(string message)
        {
            // Parsing into a dynamic object lets the command and payload fields be read by name
            // without a model class.
            dynamic json = JObject.Parse(message);

            switch (json.command.Value as string)
            {
                case "ready":
                    // The ready command carries the engine version in payload.version, which goes
                    // out with the started event.
                    _connector.Context.Events.PublishStarted(json.payload.version.Value);
                    break;
                case "alive":
                    // A heartbeat raises the same started event with an empty version and records
                    // when it arrived in LastReceivedHeartbeat.
                    _connector.Context.Events.PublishStarted(String.Empty);
                    _connector.Context.LastReceivedHeartbeat = DateTime.Now;
                    break;
                case "stopped":
                    _connector.Context.Events.PublishStopped();
                    break;
                case "frame_processed":
                    // The raw string is passed on, not the parsed object, because ProcessFrame
                    // deserializes it again into a typed FrameResponse.
                    ProcessFrame(message);
                    break;
                case "codes_processed":
                    // A codes_processed message only ends processing; it publishes no frame.
                    _connector.Context.Processing = false;
                    break;
                case "contours_processed":
                    ProcessContours(message);
                    // Processing is cleared only after the contour frame has been built and, if it
                    // is not empty, published.
                    _connector.Context.Processing = false;
                    break;
                case "error":
                    ProcessError(json);
                    break;
            }
        }

        /// <summary>
        /// Picks the parser by engine. For any other engine value, ctx.Results is left unchanged.
        /// </summary>
        public void ProcessWebScan(WebScanJobContext ctx, string results)
        {
            switch (ctx.AIEngine)
            {
                case Models.AI_ENGINE.VALVARIA:
                    ProcessValvaRiaWebScan(ctx, results);
                    break;
                case Models.AI_ENGINE.VAPAR:
                    ProcessVaparWebScan(ctx,results);
                    break;
            }
        }

        private void ProcessVaparWebScan(WebScanJobContext ctx, string message)
        {
            var json = JObject.Parse(message);
            // VAPAR results are keyed by the job key, and the "Frame Data" entry holds the frame
            // array. That array is turned back into text and parsed again as a JArray.
            var json2 = json[ctx.Job.JobKey]["Frame Data"].ToString();
            var frames = JArray.Parse(json2);
            var ctxScan = new ScanResultContext();
            ctxScan.Results = new List<FrameResult>();
            
            // The loop runs from last to first, but the order does not matter because the list is
            // sorted by distance afterwards. Frames with an empty chainage are dropped.
            for(int i = frames.Count -1; i >= 0; i--)
            {
                var chainage = frames[i]["chainage"].ToString();
                if (!string.IsNullOrEmpty(chainage))
                {
                    var r = new FrameResult();
                    r.Attributes = new Models.Attributes();
                    // Every kept VAPAR frame is marked valid and given a new id. Its standard code
                    // is used as it is, without any catalog mapping.
                    r.Attributes.Valid = true;
                    r.Id = Guid.NewGuid();

                    // The time reference is read with TimeSpan.Parse, so "00:01:30" becomes 90
                    // seconds.
                    r.Attributes.Time = TimeSpan.Parse(frames[i]["time_reference"].ToString());
                    r.Attributes.Obs_code = frames[i]["standard_code"].ToString();
                    r.Attributes.ObsDescription = frames[i]["standard_description"].ToString();
                    // A chainage of "12.5m" becomes 12.5. The decimal is parsed with the invariant
                    // culture, so a point is always the decimal separator.
                    r.Attributes.Distance = (float)Convert.ToDecimal(chainage.Replace("m", ""), CultureInfo.InvariantCulture);
                    ctxScan.Results.Add(r);
                }
            }

            // Sorts in ascending order of distance, so chainages "12.5m", "3m" and "7.25m" end up
            // ordered 3, 7.25, 12.5.
            ctxScan.Results.Sort((FrameResult r1, FrameResult r2) =>
            {
                return r1.Attributes.Distance.CompareTo(r2.Attributes.Distance);
            });

            // Post-processing runs before the results are attached, so the job context only ever
            // receives processed results.
            _postProcessor.Process(ctxScan);
            ctx.Results = ctxScan;
        }

        private void ProcessValvaRiaWebScan(WebScanJobContext ctx,string message)
        {
            var json = JObject.Parse(message);
            // The results array is serialized back to text and then deserialized into
            // DetectionResult objects for GetResults.
            var json2 = json["results"].ToString();
            var frames = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DetectionResult>>(json2);

            var ctxScan = new ScanResultContext();
            ctxScan.Results = GetResults(frames);
            _postProcessor.Process(ctxScan);
            ctx.Results = ctxScan;
        }

        /// <summary>
        /// Each named polygon becomes a result whose Obs_class is the polygon name. These
        /// attributes never go through the catalog, and they are neither post-processed nor given
        /// parameters.
        /// </summary>
        private void ProcessContours(string message)
        {
            var fullFrame = Newtonsoft.Json.JsonConvert.DeserializeObject<ContourResponse>(message);
            var frame = new FrameContext(FrameContext.FrameType.CONTOUR);

            frame.Results = new List<FrameResult>();            
            // The payload timestamp is in milliseconds.
            frame.Timestamp = TimeSpan.FromMilliseconds(fullFrame.Payload.Timestamp);
            frame.Id = Guid.Parse(fullFrame.Payload.ID);
            
            foreach (var poly in fullFrame.Payload.Polygons)
            {
                var frameResult = new FrameResult();
                frameResult.Attributes = new Models.Attributes();
                frameResult.Attributes.Obs_class = poly.Name;
                GetPolygons(poly.Contours, frameResult);
                frame.Results.Add(frameResult);
            }

            // A contour frame with no polygons is not published.
            if (frame.Results.Count > 0)
            {
                _connector.Context.Events.PublishFrameProcessed(frame);
            }
        }

        /// <summary>
        /// The only call in this class uses the default, so the frames built here are of type FULL.
        /// </summary>
        private void ProcessFrame(string message,bool isCodeFrame = false)
        {
            var fullFrame = Newtonsoft.Json.JsonConvert.DeserializeObject<FrameResponse>(message);
            var frameType = FrameContext.FrameType.FULL;
            if (isCodeFrame)
            {
                frameType = FrameContext.FrameType.CODE;
            }
            var frame = new FrameContext(frameType);
            frame.Id = Guid.Parse(fullFrame.Payload.ID);
            frame.Timestamp = TimeSpan.FromMilliseconds(fullFrame.Payload.Timestamp);

            // Each frame overwrites AverageProcessedTimeInMS with its own processing time; no
            // averaging happens here.
            _connector.CurrentConfig.AverageProcessedTimeInMS = fullFrame.Payload.ProcessingTime;

            frame.BrokerProcessedTime = TimeSpan.FromMilliseconds(fullFrame.Payload.ProcessingTime);
            frame.Results = GetResults(fullFrame.Payload.Results);
            // A frame with no detections is neither post-processed nor published.
            if(frame.Results.Count > 0)
            {
                // The frame's distance is taken from its first result.
                frame.Distance = frame.Results[0].Attributes.Distance;
                _postProcessor.Process(frame);
                _connector.Context.Events.PublishFrameProcessed(frame);
            }
        }

        private Attributes GetAttributes(DetectionResult detection_result)
        {
            var atts = new Attributes();

            atts.Obs_class = detection_result.ObsClass;
            atts.Obs_code = detection_result.ObsCode;

            // These checks test the engine's raw code, before the catalog converts it.
            if (atts.Obs_code == "W")
            {
                atts.Obs_class = "water level";
                atts.IsWaterLevel = true;
            }

            if(atts.Obs_code == "MHF")
            {
                atts.IsEndCode = true;
            }

            // The lookup uses the raw engine code in the configured catalog. If the code is not
            // found, the detection is marked invalid and both code and class are cleared, which
            // also wipes "water level". The IsWaterLevel and IsEndCode flags stay set.
            var catItem = MetaCatalogGateway.ConvertMetaCode(_connector.CurrentConfig.CatalogName, detection_result.ObsCode);
            if (catItem != null)
            {
                atts.Obs_code = catItem.Code.TargetCode;
                atts.AtJoint = catItem.AtJoint;
                atts.Valid = true;
            }
            else
            {
                atts.Valid = false;
                atts.Obs_code = String.Empty;
                atts.Obs_class = String.Empty;
            }

            atts.Distance = detection_result.Distance;
            atts.Time = TimeSpan.FromMilliseconds(detection_result.Time);

            // Only valid detections get a Parameters dictionary, because the steps below need
            // catItem, which is null for invalid ones.
            if (atts.Valid)
            {
                atts.Parameters = new Dictionary<PARAMETER_TYPE, IParameter>();

                if (!string.IsNullOrEmpty(detection_result.ContinuousID))
                {
                    var p1 = new Parameter<string>(PARAMETER_TYPE.CONTINUOUS_START_ID);
                    p1.Set(detection_result.ContinuousID);
                    atts.Parameters.Add(PARAMETER_TYPE.CONTINUOUS_START_ID, p1);
                }
                if (!string.IsNullOrEmpty(detection_result.ContinuousType))
                {
                    var p1 = new Parameter<string>(PARAMETER_TYPE.CONTINUOUS_TYPE);
                    p1.Set(detection_result.ContinuousType);
                    atts.Parameters.Add(PARAMETER_TYPE.CONTINUOUS_TYPE, p1);
                }

                // The bend direction comes from the catalog's source code, not its target code: ER
                // gives 3, ED 6, EU 12 and EL 9. A value of -1 means no bend clock is added.
                var bend_clock = -1;
                switch (catItem.Code.Code.ToUpper())
                {
                    case "ER":
                        bend_clock = 3;
                        break;
                    case "ED":
                        bend_clock = 6;
                        break;
                    case "EU":
                        bend_clock = 12;
                        break;
                    case "EL":
                        bend_clock = 9;
                        break;
                }
                if(bend_clock > -1)
                {
                    var bc = new Parameter<int>(PARAMETER_TYPE.BEND_CLOCK);
                    bc.Set(bend_clock);
                    atts.Parameters.Add(PARAMETER_TYPE.BEND_CLOCK, bc);
                }
                

                // Keys not named in the switch are skipped. Each recognized key adds one typed
                // entry, and Dictionary.Add throws if the same parameter type is added twice.
                foreach (var p in detection_result.Parameters)
                {
                    switch (p.Key)
                    {
                        case "diameter":
                            // In this switch, continue moves on to the next parameter, so diameter
                            // is dropped when the catalog code does not allow quantification.
                            if (!catItem.Code.AllowQuantification) continue;
                            var p2 = new Parameter<double>(PARAMETER_TYPE.DIAMETER);
                            // The raw diameter is snapped to the nearest predefined size, so 0.16
                            // is stored as 0.15.
                            p2.Set(GetDiameter(Convert.ToDouble(p.Value)));
                            atts.Parameters.Add(PARAMETER_TYPE.DIAMETER, p2);
                            break;
                        case "level":
                            var p3 = new Parameter<int>(PARAMETER_TYPE.LEVEL);
                            p3.Set(Convert.ToInt32(p.Value));
                            atts.Parameters.Add(PARAMETER_TYPE.LEVEL, p3);
                            break;
                        case "clock":
                        case "clock_from":
                        case "clock_to":

                            // When the code allows both clock ends, only clock_from and clock_to
                            // are kept and a single clock is ignored. When it allows only the
                            // start, only clock is kept. When it allows neither, all three keys
                            // are dropped.
                            if (catItem.Code.AllowClockFrom && catItem.Code.AllowClockTo)
                            {
                                if (p.Key == "clock_from")
                                {
                                    var p4 = new Parameter<int>(PARAMETER_TYPE.CLOCK_FROM);
                                    p4.Set(Convert.ToInt32(p.Value));
                                    atts.Parameters.Add(PARAMETER_TYPE.CLOCK_FROM, p4);
                                }
                                if (p.Key == "clock_to")
                                {
                                    var p4 = new Parameter<int>(PARAMETER_TYPE.CLOCK_TO);
                                    p4.Set(Convert.ToInt32(p.Value));
                                    atts.Parameters.Add(PARAMETER_TYPE.CLOCK_TO, p4);
                                }
                            }
                            else if(catItem.Code.AllowClockFrom)
                            {
                                if (p.Key == "clock")
                                {
                                    var p4 = new Parameter<int>(PARAMETER_TYPE.CLOCK);
                                    p4.Set(Convert.ToInt32(p.Value));
                                    atts.Parameters.Add(PARAMETER_TYPE.CLOCK, p4);
                                }
                            }
                            
                            break;
                        case "area_loss":
                            // Area loss, like diameter, is kept only when the catalog code allows
                            // quantification.
                            if (!catItem.Code.AllowQuantification) continue;
                            var p5 = new Parameter<int>(PARAMETER_TYPE.AREALOSS);
                            p5.Set(Convert.ToInt32(p.Value));
                            atts.Parameters.Add(PARAMETER_TYPE.AREALOSS, p5);
                            break;
                        case "angle":
                            var p6 = new Parameter<float>(PARAMETER_TYPE.BEND_ANGLE);
                            p6.Set(Convert.ToSingle(p.Value));
                            atts.Parameters.Add(PARAMETER_TYPE.BEND_ANGLE, p6);
                            break;
                        case "percentage" :
                            var p7 = new Parameter<float>(PARAMETER_TYPE.DEFORMATION_PERCENTAGE);
                            p7.Set(Convert.ToSingle(p.Value));
                            atts.Parameters.Add(PARAMETER_TYPE.DEFORMATION_PERCENTAGE, p7);
                            break;

                        default:
                            continue;
                    }
                }
            }

            return atts;
        }

        /// <summary>
        /// Returns the predefined size closest to the input. Because minDistance starts very large,
        /// the first entry is always taken first. Inputs below the list give 0.075 and inputs above
        /// it give 2.0.
        /// </summary>
        private double GetDiameter(double diameter)
        {
            int minIdx = 0;
            double minDistance = int.MaxValue;
            for (int i = 0; i < this._preDefinedDiameters.Count; i++)
            {
                double distance = Math.Abs(diameter - this._preDefinedDiameters[i]);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    minIdx = i;
                }
            }
            return this._preDefinedDiameters[minIdx];
        }

        /// <summary>
        /// When contours is null, Polygons is left unset. Each point uses its first two values as x
        /// and y, and any further values are ignored.
        /// </summary>
        private void GetPolygons(List<List<List<float>>> contours, FrameResult frameResult)
        {
            if (contours == null) return;
            frameResult.Polygons = new List<Polygon>();
            foreach (var contour in contours)
            {
                var polygon = new Polygon();
                foreach (var point in contour)
                {
                    polygon.AddPoint(point[0], point[1]);
                }
                frameResult.Polygons.Add(polygon);
            }
        }

        /// <summary>
        /// Expects payload.detection_results to be a JSON string, not an array, and deserializes it
        /// before building the results.
        /// </summary>
        private List<FrameResult> GetFrameResults(dynamic incomingMessage)
        {
            var detection_results = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DetectionResult>>((string)incomingMessage.payload.detection_results.Value);
            return GetResults(detection_results);
        }

        /// <summary>
        /// Produces one result per detection, in input order, and keeps invalid detections as well.
        /// </summary>
        private List<FrameResult> GetResults(List<DetectionResult> results)
        {
            var frameResults = new List<FrameResult>();

            foreach (var result in results)
            {
                var frameResult = new FrameResult();
                frameResult.Attributes = GetAttributes(result);
                GetPolygons(result.Contours, frameResult);
                frameResults.Add(frameResult);
            }

            return frameResults;
        }

        /// <summary>
        /// The error code and description are copied from the payload and published. The Processing
        /// flag is not changed here.
        /// </summary>
        private void ProcessError(dynamic incomingMessage)
        {
            Error e = new Error();
            e.Code = incomingMessage.payload.code;
            e.Description = incomingMessage.payload.description;

            _connector.Context.Events.PublishError(e);

        }
    }
}
