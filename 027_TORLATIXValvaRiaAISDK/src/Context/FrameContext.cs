/*
 * Carries one frame through processing: the input bitmap, timestamp, distance, the broker's
 * results, its processing time and statistics. Identity rests on a Guid made in the constructor.
 * Disposing the context frees its bitmap.
 */
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Context
{
    using System.Collections.Generic;
    using System.Drawing;
    using TORLATIX.ValvaRia.AI.SDK.Models;
    [Serializable]
    public class FrameContext : IDisposable
    {
        public enum FrameType
        {
            CODE,
            FULL,
            CONTOUR
        }
        public FrameContext(FrameType type)
        {
            this.Id = Guid.NewGuid();
            this.Results = null;
            Type = type;
        }

        /// <summary>
        /// Sets InputImage to null after disposing it, so a second call finds null and does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if(InputImage != null)
            {
                InputImage.Dispose();
                InputImage = null;
            }
            InputImage = null;
        }

        public bool HasResults
        {
            get
            {
                // False for both a null list and an empty one. Results starts as null until
                // results are assigned.
                return this.Results != null && this.Results.Count > 0;
            }
        }
        public Guid Id { get; set; }
        public Bitmap InputImage { get; set; }
        public TimeSpan Timestamp { get; set; }
        public float Distance { get; set; }
        public List<FrameResult> Results { get; set; }
        public FrameType Type { get; set; }
        public TimeSpan BrokerProcessedTime { get; set; }
        public Dictionary<string, double> Statistics { get; set; } = new Dictionary<string, double>();

        /// <summary>
        /// Equality depends only on Id. Two contexts are equal only when one's Id was copied from
        /// the other, since each constructor makes a new Guid.
        /// </summary>
        public override bool Equals(object obj)
        {
            FrameContext frame = obj as FrameContext;
            return (frame != null && frame.Id == this.Id);
        }

        public override string ToString()
        {
            string msg;
            if (HasResults)
            {
                msg = $"{Id}, d={Distance}, process time = {BrokerProcessedTime.TotalMilliseconds} ms";
            }
            else
            {
                msg = $"{Id}, d={Distance},  (no results)";
            }

            return msg;
        }
    }
}
