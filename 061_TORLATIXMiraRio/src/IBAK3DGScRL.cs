/*
 * Replays recorded positioning data and declares native entry points into Latras_VB.dll.
 * Simulate3DGS loads a semicolon-separated file of per-step increments into Sample3DGS records.
 * Each getNextSample call adds the next increment to running totals for time, distance and X/Y/Z.
 * SetStartPosition seeds the coordinates, and StartMeasurement resets time and the sample index
 * and seeds distance, so both should be called before sampling.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using TORLATIX.Core.Comm;
using System.Runtime.InteropServices;


namespace TORLATIX.MiraRio
{
    //------------------------------------------------
    // Lib for simulation of 3DGSw
    //------------------------------------------------
    class Sample3DGS
    {
        /// <summary>
        /// All five fields are increments that getNextSample adds to running totals, not absolute
        /// readings.
        /// </summary>
        public int deltaTime;
        public double deltaDistance;
        public double deltaX;
        public double deltaY;
        public double deltaZ;

        public Sample3DGS(int _deltaTime, double _deltaDistance,
                       double _deltaX, double _deltaY, double _deltaZ)
        {
            deltaTime = _deltaTime;
            deltaDistance = _deltaDistance;
            deltaX = _deltaX;
            deltaY = _deltaY;
            deltaZ = _deltaZ;
        }
    }

    class Simulate3DGS
    {
        private const string CLASS_NAME = "IBAK3DGSwc";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.THREEDGS;

        private double m_lastX;
        private double m_lastY;
        private double m_lastZ;
        private double m_lastDistance;
        private int m_lastTime;
        private int m_nextSample;
        private List<Sample3DGS> m_samples = new List<Sample3DGS>();

        /// <summary>
        /// The first two lines are skipped as a header. Each remaining line goes through
        /// clsGbz.ReplaceDecSep and is split on ';'. Columns 0 to 4 are time, distance, X, Y and Z,
        /// and further columns are ignored. A line with too few columns or a non-numeric value is
        /// logged and skipped, so later lines still load.
        /// </summary>
        public Simulate3DGS(StreamReader simulateFile)
        {
            simulateFile.ReadLine(); // skip first lines
            simulateFile.ReadLine();
            int fileLineNr = 2;
            while (!simulateFile.EndOfStream)
            {
                string[] values = clsGbz.ReplaceDecSep(simulateFile.ReadLine()).Split(';');
                try
                {
                    fileLineNr++;
                    m_samples.Add(new Sample3DGS(Int32.Parse(values[0]),
                                          Double.Parse(values[1]), Double.Parse(values[2]),
                                          Double.Parse(values[3]), Double.Parse(values[4])));
                }
                catch (Exception e)
                {
                    clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "GetSimulationValues", "error in simulation file. Line " + Convert.ToString(fileLineNr), e);
                }
            }
        }

        // for start position
        // and new start position in start diretory is changing

        public void SetStartPosition(double aX, double aY, double aZ)
        {
            m_lastX = aX;
            m_lastY = aY;
            m_lastZ = aZ;
        }

        /// <summary>
        /// The value is only read, despite being passed by ref. The coordinates are not reset here,
        /// so the position comes from SetStartPosition or from the previous replay's totals.
        /// </summary>
        public void StartMeasurement(ref double aLengthCounterValue)
        {
            m_lastDistance = aLengthCounterValue;
            m_lastTime = 0;
            m_nextSample = 0;
        }

        // simulate get Position

        public void getNextSample(out int time, out double distance,
                              out double aX, out double aY, out double aZ)
        {

            // Once every sample has been used, each further call returns the last totals
            // unchanged. For example, with start X 10 and samples with deltaX 1 and 2, successive
            // calls return 11, 13, 13 and so on.
            if (m_nextSample < m_samples.Count)
            {
                Sample3DGS s = m_samples[m_nextSample];
                m_lastTime += s.deltaTime;
                m_lastDistance += s.deltaDistance;
                m_lastX += s.deltaX;
                m_lastY += s.deltaY;
                m_lastZ += s.deltaZ;
                m_nextSample++;
            }

            time = m_lastTime;
            distance = m_lastDistance;
            aX = m_lastX;
            aY = m_lastY;
            aZ = m_lastZ;
        }
    }


    //------------------------------------------------
    // Lib for access to Latras DLLs
    //------------------------------------------------

    class RauschLatrasAPI
    {
        /// <summary>
        /// Each declaration binds by name to an export of Latras_VB.dll with default marshalling.
        /// Only SetObject sets CharSet.Unicode, so its string is passed as UTF-16.
        /// </summary>
        [DllImport("Latras_VB.dll")]
        public static extern int Start_Latras();

        [DllImport("Latras_VB.dll")]
        public static extern void End_Latras();

        [DllImport("Latras_VB.dll")]
        public static extern void StartMeasure(double CoordX, double CoordY, double CoordZ, double Distance,
                                               double Yaw, double Pitch);

        [DllImport("Latras_VB.dll")]
        public static extern void StopMeasure();

        [DllImport("Latras_VB.dll")]
        public static extern void GetCoordinates(out double CoordX, out double CoordY, out double CoordZ,
                                                 ref double Distance);

        [DllImport("Latras_VB.dll")]
        public static extern int GetStatus();

        [DllImport("Latras_VB.dll", CharSet = CharSet.Unicode)]
        public static extern void SetObject(string name);

        [DllImport("Latras_VB.dll")]
        public static extern void ShowWindow(int visible);
    }
}
