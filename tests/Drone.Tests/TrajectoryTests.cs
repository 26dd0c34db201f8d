using System;
using System.IO;
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia.Drone.Import;
using TORLATIX.ValvaRia.Drone.Import.Flyability;
using Xunit;

namespace DroneTests
{
    /// <summary>
    /// The drone importer measures a flight's section from its trajectory: the trajectory points
    /// closest to the tagged start and stop (shifted by the video offset) give the section's
    /// length in the project's unit, and each point between them its distance from the start.
    /// </summary>
    public class TrajectoryTests
    {
        private static ImportContext NewFlight(string trajectory, double start, double stop, double videoOffset, LengthUnit projectUnit)
        {
            string file = Path.Combine(Path.GetTempPath(), "vxdrone-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, trajectory);
            var header = new ImportContext.Header { SectionName = "F7", VideoOffset = videoOffset, VieoFileExtension = ".mp4" };
            header.TrajectoryFile.Add(file);
            return new ImportContext(header, 1) { StartInspectionTimeFrame = start, EndInspectionTimeFrame = stop, TargetUnit = projectUnit };
        }

        [Fact]
        public void SectionLengthAndDistancesComeFromTheTaggedPointsInTheProjectUnit()
        {
            // Centimetres, 3 m a second east; the tags at 0.8 s and 2.8 s of video with a 0.2 s offset
            // are the points at 1 s and 3 s.
            var flight = NewFlight("time pos_x[cm] pos_y[cm] pos_z[cm]\n0 0 0 -100\n1 300 0 -100\n2 600 0 -100\n3 900 0 -100\n4 1200 0 -100\n",
                0.8, 2.8, 0.2, LengthUnit.Meter);

            TrajectoryParser.Result result = new TrajectoryParser().Parse(flight);

            Assert.Equal(6.0, result.Inspectionlength, 6);
            Assert.Equal(1.0, result.Start.Time);
            Assert.Equal(3.0, result.End.Time);
            Assert.Equal(new[] { 0.0, 0.0, 3.0, 6.0, 0.0 }, result.Indexes.ConvertAll(i => Math.Round(i.Distance, 6)));
            Assert.Equal(-1.0, result.Indexes[2].Depth, 6);
            Assert.Equal(3.0, result.FindClosestDistance(2.1), 6);
        }

        [Fact]
        public void FlightWithoutTrajectoryHasNoLength()
        {
            var header = new ImportContext.Header { SectionName = "F8", VieoFileExtension = ".mp4" };
            var flight = new ImportContext(header, 2) { StartInspectionTimeFrame = 1, EndInspectionTimeFrame = 2 };

            TrajectoryParser.Result result = new TrajectoryParser().Parse(flight);

            Assert.Empty(result.Indexes);
            Assert.Equal(0.0, result.Inspectionlength);
        }
    }
}
