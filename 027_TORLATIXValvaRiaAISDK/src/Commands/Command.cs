/*
 * Defines the commands sent to the AI broker, each pairing a fixed command name with an optional
 * payload object. Each subclass sets its own name in its constructor and stores the payload it is
 * given. StopCommand and AliveCommand carry no payload.
 */
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Commands
{
    [Serializable]
    public class BatchSizePayload
    {
        public BatchSizePayload(int batchSize)
        {
            this.size = batchSize;
        }
        public int size { get; set; }

        public override string ToString()
        {
            return $"batch size = {this.size}";
        }
    }
    [Serializable]
    public class Command : IDisposable
    {
        
       
        public string command { get; set; }
        public object payload { get; set; }

        public override string ToString()
        {
            // Commands without a payload, such as stop and is_alive, report "no payload" rather
            // than an empty string.
            if(payload != null)
            {
                return payload.ToString();
            }

            return "no payload";
        }

        /// <summary>
        /// Holds no resources, so disposing does nothing.
        /// </summary>
        public void Dispose()
        {
           
        }
    }

    [Serializable]
    public class ProcessFrameCommand : Command
    {
        public ProcessFrameCommand(ProcessFramePayload framePayload)
        {
            this.command = "process_frame";
            this.payload = framePayload;
        }
    }

    [Serializable]
    public class ModeCommand : Command
    {
        public ModeCommand(ModePayload modePayload)
        {
            this.command = "set_mode";
            this.payload = modePayload;
        }
    }

    [Serializable]
    public class DistanceDetectionCommand : Command
    {
        public DistanceDetectionCommand(DistanceDetectionPayload distanceDetectionPayload)
        {
            this.command = "set_distance_detection";
            this.payload = distanceDetectionPayload;
        }
    }

    [Serializable]
    public class PipeCommand : Command
    {
        public PipeCommand(PipePayload pipePayload)
        {
            this.command = "set_pipe";
            this.payload = pipePayload;
        }
    }

    [Serializable]
    public class ObservationDetectionCommand : Command
    {
        /// <summary>
        /// Takes an ObservationDetection object directly as its payload.
        /// </summary>
        public ObservationDetectionCommand(ObservationDetection observationDetectionPayload)
        {
            this.command = "set_observation_detection";
            this.payload = observationDetectionPayload;
        }
    }

    [Serializable]
    public class StopCommand : Command
    {
        public StopCommand()
        {
            this.command = "stop";
            this.payload = null;
        }
    }

    [Serializable]
    public class AliveCommand : Command
    {
        public AliveCommand()
        {
            this.command = "is_alive";
            this.payload = null;
        }
    }
}
