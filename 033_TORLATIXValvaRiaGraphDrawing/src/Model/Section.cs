/*
 * Describes a pipe section between two nodes as a length, a cross-section and an ordered list of
 * segments. When asked, SetLength stores the length and size and rebuilds Segments from scratch by
 * cutting the length into pipes through AddPipe. AddPipe and AddBend append segments with a
 * running index held in m_SegmentCount, which SetLength resets together with the list.
 * FromDistance and ToDistance of each segment are offsets from the start of the section.
 */
namespace TORLATIX.ValvaRia.GraphDrawing.Model;
using System;
using System.Collections.Generic;

public class Section
{
        public Guid Key;

        // Note: Use Segments if your iterate to get the length of the entire section!
        public List<Segment> Segments { get; } = new List<Segment>();

        public string Name;

        public Guid InspectionId { get; set; }

        public bool IsInspectionCompleted { get; set; }

        public bool IsInspectionCombined { get; set; }

        public bool IsInspectionAbandoned { get; set; }

        public bool HasInclinationMeasurement { get; set; }

        public Guid CatalogId { get; set; }

        public Guid TemplateId { get; set; }

        public bool IsOldInspection { get; set; }

        public Node FromNode;
        public Node ToNode;
        public Guid? FromNodeKey;
        public Guid? ToNodeKey;
        public Guid? SectionRefForLateral;
        public bool? FromNodeIsStart;
        public bool? FlowDirIsDownstream;
        public bool INSP_UnknownLength;

        /// <summary>
        /// Holds the next segment index and must stay in step with Segments, so segments are added
        /// only through AddPipe and AddBend.
        /// </summary>
        private int m_SegmentCount;
        private float m_Length;

        public Section()
        {
            FromNodeKey = null;
            ToNodeKey = null;
            SectionRefForLateral = null;
        }

        public float Length
        {
            get
            {
                // A length of zero or below, including the unset default, reads as 0.01, so the
                // section never reports zero length.
                return (m_Length <= 0 ? 0.01f : m_Length);
            }
        }

        public float Width { get; set; }

        public float Height { get; set; }

        public void SetLength(float length, float pipeLength = 0, float width = 0, float height = 0, bool createPipes = true)
        {
            float currentLength = 0;

            m_Length = length;

            Width = width;

            // A height of zero or less falls back to the width: width 0.3 with height 0 gives
            // height 0.3.
            Height = (height <= 0 ? width : height);

	        // When createPipes is false or pipeLength is zero, only the length and size change and
	        // the existing segments are kept.
	        if (createPipes && !pipeLength.Equals(0f))
            {
                // Clear segments
                this.Segments.Clear();
                m_SegmentCount = 0;

                // We have to add multiple pipes to the section
                while (length > 0)
                {
                    // A remainder above 1.5 pipes is cut into a full pipe; a remainder between 1
                    // and 1.5 pipes is split into two equal halves; a rest up to one pipe ends it.
                    // Length 10, pipe 4: 4, then 3 and 3, with no tiny end piece. Length 5: 2.5 twice.
                    if (length <= pipeLength || length > pipeLength * 1.5f)
                    {
                        float pipePart = Math.Min(length, pipeLength);

                        // Each pipe gets the section's Width and Height and starts where the
                        // previous one ended. For length 10 and pipe 4 the segments span 0-4, 4-7
                        // and 7-10.
                        AddPipe(currentLength, pipePart, Width, Height);

                        currentLength += pipePart;
                        length -= pipePart;
                    }
                    else
                    {
                        float halfLength = length / 2;

                        AddPipe(currentLength, halfLength, Width, Height);

                        currentLength += halfLength;
                        length -= halfLength;
                    }
                }


            }
        }

        public void AddPipe(float startDistance, float length, float width = 0, float height = 0)
        {
            Segment lobj = new Segment
            {
                Index = m_SegmentCount,
                Length = length,
                Degree = 0,
                ClockPosition = 0,
                Width = width,
                Height = height,
                FromDistance = startDistance,
                ToDistance = startDistance + length
            };

            this.Segments.Add(lobj);
            m_SegmentCount++;
        }

        /// <summary>
        /// A bend is a zero-length segment at one distance that carries an angle and a clock
        /// position; it takes the next index just as a pipe does.
        /// </summary>
        public void AddBend(float startDistance, float degree, float clockPosition)
        {
            Segment lobj = new Segment
            {
                Index = m_SegmentCount,
                Length = 0f,
                Degree = degree,
                ClockPosition = clockPosition,
                Width = 0f,
                Height = 0f,
                FromDistance = startDistance,
                ToDistance = startDistance
            };

            this.Segments.Add(lobj);
            m_SegmentCount++;
        }

        /// <summary>
        /// Index follows insertion order across pipes and bends. Degree and ClockPosition are zero
        /// for pipes, and Width and Height are zero for bends.
        /// </summary>
        public class Segment
        {
            public int Index;
            public float Degree;
            public float ClockPosition;
            public float Length;
            public float Width;
            public float Height;
            public float FromDistance;
            public float ToDistance;

            public override string ToString()
            {
                return string.Format("Segment[{0}]: {1}-{2}m", this.Index, this.FromDistance, this.ToDistance);
            }
        }
}
