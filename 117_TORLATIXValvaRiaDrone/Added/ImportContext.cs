using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core.Units;

namespace TORLATIX.ValvaRia.Drone.Import
{
    /// <summary>
    /// One section to import: a start/stop inspection pair of a flight with the flight's header
    /// data, the tagged pictures between them and the project's length unit.
    /// </summary>
    public class ImportContext
    {
        /// <summary>Flight data read from the .efly file.</summary>
        public class Header
        {
            public double VideoOffset { get; set; }
            public string SectionName { get; set; }
            public string StartMHName { get; set; }
            public string EndMHName { get; set; }
            public string MissionName { get; set; }
            public DateTime InspectionTime { get; set; }
            public List<string> TrajectoryFile { get; set; } = new List<string>();
            public List<string> VideoFiles { get; set; } = new List<string>();
            public string VieoFileExtension { get; set; }

            /// <summary>Name of the section's video in the project's Video\Sec folder.</summary>
            public string VideoFileDestination { get; set; }

            /// <summary>Name of the video's index file beside it.</summary>
            public string IndexFileDestination { get; set; }

            public Header Copy()
            {
                return (Header)MemberwiseClone();
            }
        }

        /// <summary>A point of interest: its tags, its time in the video and its picture.</summary>
        public class Poi
        {
            public string Name { get; set; }
            public string Comment { get; set; }
            public double Time { get; set; } = -1;
            public string Filename { get; set; }
            public string Path { get; set; }
            public List<Tags> Tags { get; } = new List<Tags>();
        }

        /// <summary>
        /// The header is copied, so the manhole names set for this section do not change the
        /// flight's header; index numbers the sections of one flight.
        /// </summary>
        public ImportContext(Header header, int index)
        {
            HeaderData = header.Copy();
            Index = index;
            HeaderData.VideoFileDestination = HeaderData.SectionName + "_" + index + HeaderData.VieoFileExtension;
            HeaderData.IndexFileDestination = System.IO.Path.ChangeExtension(HeaderData.VideoFileDestination, ".idx");
        }

        public Header HeaderData { get; }
        public int Index { get; }
        public double StartInspectionTimeFrame { get; set; } = double.NaN;
        public double EndInspectionTimeFrame { get; set; } = double.NaN;
        public LengthUnit TargetUnit { get; set; } = LengthUnit.Meter;
        public Dictionary<string, Poi> POIs { get; } = new Dictionary<string, Poi>();

        /// <summary>Every video and trajectory file of the flight exists.</summary>
        public bool IsValid()
        {
            return HeaderData.VideoFiles.Count > 0 && HeaderData.VideoFiles.All(File.Exists) && HeaderData.TrajectoryFile.All(File.Exists);
        }

        /// <summary>Both the start and the stop of the inspection were tagged, the stop not before the start.</summary>
        public bool HasStartEnd()
        {
            return !double.IsNaN(StartInspectionTimeFrame) && !double.IsNaN(EndInspectionTimeFrame) && EndInspectionTimeFrame >= StartInspectionTimeFrame;
        }
    }
}
