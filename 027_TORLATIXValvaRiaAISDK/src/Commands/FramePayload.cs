/*
 * Frame carries an id, timestamp, data string and size array, and ProcessFramePayload pairs a
 * frame with a distance. Disposing either one only clears the frame's data and size references.
 */
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Commands
{
    [Serializable]
    public class Frame : IDisposable
    {
        public Frame(Guid _id)
        {
            id = _id.ToString();
        }

        public string id { get; set; }
        public long timestamp { get; set; }
        public string data { get; set; }
        public Array size { get; set; }


        public void Dispose()
        {
            data = null;
            size = null;
            
        }

        public override string ToString()
        {
            return $"{id}, t= {timestamp}";
        }
    }

    [Serializable]
    public class ProcessFramePayload : IDisposable
    {
        public Frame frame { get; set; }

        public float distance { get; set; }

        public void Dispose()
        {
            // Requires frame to be set, and ToString below does too.
            frame.Dispose();
        }

        public override string ToString()
        {
            return $"d={distance}, {frame.ToString()}";
        }
    }

}
