// Device stand-in for the Marine Electronics pipe sonar over Ethernet (SonarMarineETH, its SDK and driver are not in
// the sources), as the sonar view (ctlSonar) and its control panel call it. No sonar is here: FindSonarUnit finds
// none and no sweep data arrives; the settings the panel sets are kept, and a sweep read from a file is drawn. The scan files the viewer
// reads are written and read in this build's own plain layout (header fields, then the sweep lines), not the sonar's.
// Compiled into TORLATIX.MiraRio.
using System;
using System.Drawing;
using System.IO;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// The settings are plain properties that nothing sends to a device. CalculatePalette fills the
    /// 256-entry palette and raises PaletteRecalc. DisplaySweepDataBMP paints a sweep into the
    /// clsBMP's bitmap through that palette. SaveScanDataToFile and LoadScanDataFromFile write and
    /// read the header fields in one fixed order, followed by a line count and length-prefixed
    /// lines.
    /// </summary>
    public class SonarMarineETH
    {
        public struct SonarDataHeader
        {
            public double Range;
            public bool ScanIsClockwise;
            public int CentreAngle;
            public int SectorAngle;
            public float RollAngle;
            public float PitchAngle;
            public float Distance;
            public int DistanceUnit;
            public DateTime ScanTimeStamp;
            public int PaletteThreshold;
            public int PaletteMaxValue;
            public int PaletteColourStep;
            public bool PaletteGrey;
            public bool DrawScale;
            public int BlankingRadius;
        }

        public struct SensorData
        {
            public double Roll;
            public double Pitch;
        }

        public delegate void NewDataAvailableEvent(byte[][] scanData, int validScanLines, bool scanIsClockwise);
        public delegate void PaletteRecalcEvent();

        public event NewDataAvailableEvent NewDataAvailable;
        public event PaletteRecalcEvent PaletteRecalc;

        private readonly ValvaRiaCOMM m_wc;

        public SonarMarineETH(ValvaRiaCOMM wc)
        {
            m_wc = wc;
        }

        public int ImageSize { get; set; } = 512;
        public double Range { get; set; } = 1;
        public int Samples { get; set; } = 250;
        public int PulseWidth { get; set; }
        public int TxPower { get; set; }
        public int BkDistInterval { get; set; }
        public int BkTimeInterval { get; set; }
        public int SectorAngle { get; set; } = 360;
        public int CentreAngle { get; set; }
        public bool SectorMode { get; set; }
        public bool AutoRollCorrection { get; set; }
        public bool RecordingMode { get; set; }
        public bool DataProcessed { get; set; } = true;
        public bool LogCommandExecution { get; set; }
        public bool LogBackgroundScan { get; set; }
        public bool MarkFirstScanLine { get; set; }
        public int PaletteThreshold { get; set; }
        public int PaletteMaxValue { get; set; } = 255;
        public int PaletteColourStep { get; set; } = 1;
        public bool PaletteGrey { get; set; }
        public bool DrawScale { get; set; } = true;
        public int BlankingRadius { get; set; }
        public Color[] Palette { get; private set; } = new Color[256];
        public bool UWUPresent => false;
        public bool Is1512Unit => false;
        public double Distance => 0;
        public MeasuringUnits DistanceUnit => MeasuringUnits.Meter;
        public DateTime LastScanTimeStamp { get; private set; }

        public bool FindSonarUnit() => false;
        public void Disconnect() { }
        public void PrepareSweep() { }
        public void StartStopBackgroundSweep(bool start) { }
        public void SaveSettings() { }
        public SensorData GetSensorData() => new SensorData();

        /// <summary>Grey ramp (or colour steps) from the threshold to the maximum value.</summary>
        public void CalculatePalette()
        {
            for (int i = 0; i < Palette.Length; i++)
            {
                // Indexes below the threshold are black, and the rest rise linearly to white at
                // the maximum. For example, a threshold of 50 and a maximum of 150 make index 100
                // give 50·255/100 = 127, and index 150 or above give 255. PaletteColourStep and
                // PaletteGrey do not change the result.
                int v = i < PaletteThreshold ? 0 : Math.Min(255, (i - PaletteThreshold) * 255 / Math.Max(1, PaletteMaxValue - PaletteThreshold));
                Palette[i] = Color.FromArgb(v, v, v);
            }
            PaletteRecalc?.Invoke();
        }

        /// <summary>
        /// Draws the sweep around the picture's centre: the lines spread over the sector (clockwise from its start, turned
        /// by the roll), each line's samples from the centre out to scale times the half size, in the palette's colours.
        /// </summary>
        public void DisplaySweepDataBMP(byte[][] sweepData, float range, int centreAngle, int sectorAngle, float rollAngle, float pitchAngle,
            float distance, string distanceUnit, Image target, TORLATIX.Core.clsBMP bmp, float scale)
        {
            Bitmap picture = bmp.bitmap;
            int size = Math.Min(picture.Width, picture.Height);
            float radius = size / 2f * scale;
            var argb = new int[picture.Width * picture.Height];
            for (int y = 0; y < picture.Height; y++)
                for (int x = 0; x < picture.Width; x++)
                {
                    double dx = x - picture.Width / 2.0, dy = picture.Height / 2.0 - y, r = Math.Sqrt(dx * dx + dy * dy);
                    double degrees = (Math.Atan2(dx, dy) * 180 / Math.PI - rollAngle - (centreAngle - sectorAngle / 2.0) + 720) % 360;
                    int line = (int)(degrees / Math.Max(1, sectorAngle) * sweepData.Length);
                    byte[] samples = line < sweepData.Length ? sweepData[line] : null;
                    int sample = samples == null ? -1 : (int)(r / radius * samples.Length);
                    Color colour = sample >= 0 && sample < samples.Length && r >= BlankingRadius ? Palette[samples[sample]] : Color.Black;
                    argb[y * picture.Width + x] = colour.ToArgb();
                }
            System.Drawing.Imaging.BitmapData data = picture.LockBits(new Rectangle(0, 0, picture.Width, picture.Height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(argb, 0, data.Scan0, argb.Length);
            }
            finally
            {
                picture.UnlockBits(data);
            }
            if (DrawScale)
                using (Graphics g = Graphics.FromImage(picture))
                using (var font = new Font(FontFamily.GenericSansSerif, 10))
                {
                    g.DrawEllipse(Pens.Gray, size / 2f - radius, size / 2f - radius, 2 * radius, 2 * radius);
                    g.DrawString(range + " m  " + distance + distanceUnit, font, Brushes.White, 4, 4);
                }
        }

        public static void SaveScanDataToFile(string fileName, SonarDataHeader h, byte[][] data)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(fileName)))
            {
                w.Write(h.Range); w.Write(h.ScanIsClockwise); w.Write(h.CentreAngle); w.Write(h.SectorAngle);
                w.Write(h.RollAngle); w.Write(h.PitchAngle); w.Write(h.Distance); w.Write(h.DistanceUnit);
                w.Write(h.ScanTimeStamp.Ticks); w.Write(h.PaletteThreshold); w.Write(h.PaletteMaxValue);
                w.Write(h.PaletteColourStep); w.Write(h.PaletteGrey); w.Write(h.DrawScale); w.Write(h.BlankingRadius);
                w.Write(data?.Length ?? 0);
                if (data != null)
                    foreach (byte[] line in data) { w.Write(line?.Length ?? 0); if (line != null) w.Write(line); }
            }
        }

        public static bool LoadScanDataFromFile(string fileName, out SonarDataHeader h, out byte[][] data)
        {
            h = default(SonarDataHeader);
            data = null;
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(fileName)))
                {
                    // Fields must be read in exactly SaveScanDataToFile's order. A short or
                    // foreign file throws in here and returns false, and the fields already read
                    // stay in h.
                    h.Range = r.ReadDouble(); h.ScanIsClockwise = r.ReadBoolean(); h.CentreAngle = r.ReadInt32(); h.SectorAngle = r.ReadInt32();
                    h.RollAngle = r.ReadSingle(); h.PitchAngle = r.ReadSingle(); h.Distance = r.ReadSingle(); h.DistanceUnit = r.ReadInt32();
                    h.ScanTimeStamp = new DateTime(r.ReadInt64()); h.PaletteThreshold = r.ReadInt32(); h.PaletteMaxValue = r.ReadInt32();
                    h.PaletteColourStep = r.ReadInt32(); h.PaletteGrey = r.ReadBoolean(); h.DrawScale = r.ReadBoolean(); h.BlankingRadius = r.ReadInt32();
                    data = new byte[r.ReadInt32()][];
                    for (int i = 0; i < data.Length; i++) data[i] = r.ReadBytes(r.ReadInt32());
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
