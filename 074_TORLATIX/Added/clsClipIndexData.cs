using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TORLATIX.Core;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// The distance index of a recorded clip: the ".idx" file beside the video that the recorder (clsVCR.WriteToIndexFile)
    /// fills while recording, one line "D;milliseconds;main distance;lateral distance" per distance update (metres).
    /// The video player and the sonar viewer turn a playing time into the distance the camera was at.
    /// </summary>
    public class clsClipIndexData
    {
        private const string CLASS_NAME = "clsClipIndexData";
        private const double INVALID = -999888;     // the COMM's INVALIDATE_VALUE: no distance at that time
        private const double FeetPerMeter = 1 / 0.3048;

        private readonly string m_IndexFile;

        /// <summary>The index file read (the clip's name with ".idx").</summary>
        public string IndexFileName => m_IndexFile;
        private readonly List<KeyValuePair<float, float>> m_Points = new List<KeyValuePair<float, float>>();   // seconds, distance

        public clsClipIndexData(string videoFile)
        {
            m_IndexFile = Path.ChangeExtension(videoFile, ".idx");
        }

        /// <summary>Reads the index in the given unit; false when the file is missing or holds no valid distance.</summary>
        public bool ReadDataForVideoPlayer(clsUC.enmMeasureUnit unit)
        {
            m_Points.Clear();
            try
            {
                if (!File.Exists(m_IndexFile)) return false;
                double factor = unit == clsUC.enmMeasureUnit.Feet ? FeetPerMeter : 1d;
                foreach (string line in File.ReadAllLines(m_IndexFile))
                {
                    string[] f = line.Split(';');
                    if (f.Length < 3 || f[0] != "D") continue;
                    double ms, dist;
                    if (!double.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out ms)) continue;
                    if (!double.TryParse(f[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dist) || dist == INVALID) continue;
                    m_Points.Add(new KeyValuePair<float, float>((float)(ms / 1000d), (float)(dist * factor)));
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.CLASS_MULTIMEDIA, CLASS_NAME, "ReadDataForVideoPlayer", m_IndexFile, ex);
                m_Points.Clear();
            }
            m_Points.Sort((a, b) => a.Key.CompareTo(b.Key));
            return m_Points.Count > 0;
        }

        /// <summary>The index read in the given unit (the sonar viewer's form of ReadDataForVideoPlayer).</summary>
        public bool ReadDataAndMakeContinuousDistances(clsUC.enmMeasureUnit unit) => ReadDataForVideoPlayer(unit);

        /// <summary>One point of the index as the scan explorer reads it: playing time (s), marker (0: none), distance (m).</summary>
        public struct sIndexRow
        {
            public float recTime;
            public int markerId;
            public float distance;
        }

        /// <summary>The index's points in time order, in metres (none when the index is missing or empty).</summary>
        public sIndexRow[] ReadDataV2()
        {
            ReadDataForVideoPlayer(clsUC.enmMeasureUnit.Meter);
            var rows = new sIndexRow[m_Points.Count];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = new sIndexRow { recTime = m_Points[i].Key, distance = m_Points[i].Value };
            return rows;
        }

        /// <summary>The distance at a playing time, interpolated between the index points (the first or last outside them).</summary>
        public float VideoTimeToDistance(float seconds)
        {
            if (m_Points.Count == 0) return 0f;
            if (seconds <= m_Points[0].Key) return m_Points[0].Value;
            for (int i = 1; i < m_Points.Count; i++)
            {
                if (seconds > m_Points[i].Key) continue;
                KeyValuePair<float, float> a = m_Points[i - 1], b = m_Points[i];
                if (b.Key == a.Key) return b.Value;
                return a.Value + (b.Value - a.Value) * (seconds - a.Key) / (b.Key - a.Key);
            }
            return m_Points[m_Points.Count - 1].Value;
        }
    }
}
