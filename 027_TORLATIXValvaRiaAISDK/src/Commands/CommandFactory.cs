/*
 * Builds the command objects and payloads sent to the AI broker. A video frame becomes a
 * process_frame command carrying a resized image. A configuration becomes four setup commands,
 * sent in a fixed order. Helper methods build the distance-detection and pipe payloads that the
 * setup sequence uses.
 */
namespace TORLATIX.ValvaRia.AI.SDK.Commands
{
    using TORLATIX.ValvaRia.AI.SDK.Context;
    using TORLATIX.ValvaRia.AI.SDK.Helpers;

    using Newtonsoft.Json;

    using System.Collections.Generic;

    using System;
    using TORLATIX.ValvaRia.AI.SDK.Models;
    using System.Drawing;
    using TORLATIX.ValvaRia.AI.SDK.WebScanner.Model;

    public class CommandFactory
    {
        public CommandFactory()
        {
        }

        public Command CreateStopCommand()
        {

            return new StopCommand();
        }

        /// <summary>
        /// Each call gives the frame a new Guid, so two calls for the same video frame produce two
        /// distinct frames.
        /// </summary>
        public Command CreateCommand(VideoFrame frame)
        {

            var command = new ProcessFramePayload();
            command.distance = frame.Distance;
            // The timestamp is truncated to whole milliseconds; 1.5 s becomes 1500. The size is
            // given as {240, 320}, height before width, which matches the 320 × 240 resize below.
            command.frame = new Frame(Guid.NewGuid())
            {
                timestamp = (long)frame.Time.TotalMilliseconds,
                size = new int[] { 240, 320 }

            };
            
            // The resized bitmap is disposed once it has been encoded to base64. The original
            // frame.Frame is left alone.
            using (var resizedBitMap = ImageHelper.Resize2(frame.Frame, new Size(320, 240)))
            {
                command.frame.data = ImageHelper.ImageToBase64(resizedBitMap);
            }
            return new ProcessFrameCommand(command);
        }

        /// <summary>
        /// A null ROI list leaves the matching payload field unset. Otherwise each ROI becomes a
        /// list of two [x, y] pairs.
        /// </summary>
        public DistanceDetectionPayload GetDistanceDetectionPayload(bool distanceFilter, bool distanceDetection, bool automaticDistanceDetection,List<ROI> fractionalROI, List<ROI> integerROI)
        {
            DistanceDetectionPayload payload = new DistanceDetectionPayload();
            payload.Enabled = distanceDetection;
            payload.FilterEnabled = distanceFilter;
            payload.AutomaticDetection = automaticDistanceDetection;
            if (fractionalROI != null)
            {
                payload.fractional_rois = new List<List<double[]>>();
                foreach(var roi in fractionalROI)
                {
                    payload.fractional_rois.Add(roi.ToList());
                }
            }
            if (integerROI != null)
            {
                payload.integer_rois = new List<List<double[]>>();
                foreach (var roi in integerROI)
                {
                    payload.integer_rois.Add(roi.ToList());
                }
            }
            return payload;
        }

        public PipePayload GetPipePayload(double diameter)
        {
            PipePayload payload = new PipePayload();
            payload.circle = new Circle();

            payload.circle.diameter = diameter;

            return payload;
        }

        /// <summary>
        /// Returns mode, distance detection, pipe and observation commands in that order. The
        /// distance-detection command always has every flag off and no ROIs. The config's Mode,
        /// DistanceDetectionEnabled and ROI lists are not read here; only PipeDiameter and the two
        /// intervals are.
        /// </summary>
        public List<Command> CreateCommand(ConfigurationContext configCtx)
        {
            List<Command> commands = new List<Command>();

            ModeCommand mode = new ModeCommand(new ModePayload() { mode = "live"});

            commands.Add(mode);

            DistanceDetectionCommand dd = new DistanceDetectionCommand(GetDistanceDetectionPayload(false,false,false, null, null));
            commands.Add(dd);

            PipeCommand pipe = new PipeCommand(GetPipePayload(configCtx.PipeDiameter));
            commands.Add(pipe);

            ObservationDetectionCommand observation = new ObservationDetectionCommand(new ObservationDetection()
            {
                area_loss_interval = configCtx.AreaLossInterval,
                water_level_interval = configCtx.WaterLevelInterval
            });

            commands.Add(observation);

           

            return commands;
        }
    }
}
