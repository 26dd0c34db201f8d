/*
 * Holds the six affine coefficients of a raster world file and moves them between memory and the
 * sidecar text file that sits beside an image. The sidecar path comes from the image path by
 * swapping the image extension for its world-file counterpart, and reading, saving and deleting
 * all use that same derivation. On disk the values sit one per line in the order A, D, B, E, C, F.
 * The integer indexer uses exactly that order, so ReadWorldData fills coefficients by line number
 * and SaveWorldFile writes them back in the same sequence. A fresh instance has every coefficient
 * at zero, which IsValid reports as invalid.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.GIS
{
    public class WorldFile
    {
        /// <summary>
        /// Raw coefficients; the named properties below are plain aliases over them, so writing
        /// either form changes the same value.
        /// </summary>
        public double A, B, C, D, E, F;

        public static string[] SupportedImageFileExtensions
        {
            get
            {
                // A new array is built on each access, so changes made by one caller don't reach
                // others; these five are the extensions GetWorldFileExtension maps to a specific
                // sidecar extension.
                return new string[] { ".gif", ".jpg", ".jp2", ".png", ".tif" };
            }
        }

        public double ScaleX
        {
            get { return A; }
            set { A = value; }
        }

        public double RotationX
        {
            get { return B; }
            set { B = value; }
        }

        public double TopLeftX
        {
            get { return C; }
            set { C = value; }
        }

        public double RotationY
        {
            get { return D; }
            set { D = value; }
        }

        public double ScaleY
        {
            get { return E; }
            set { E = value; }
        }

        public double TopLeftY
        {
            get { return F; }
            set { F = value; }
        }

        public bool IsValid
        {
            get
            {
                // Only the two scale terms are checked, so rotation and origin may be zero; a
                // missing sidecar leaves both scales at 0, so this is false.
                return this.ScaleX != 0 && this.ScaleY != 0;
            }
        }

        public double this[int index]
        {
            get
            {
                // The index follows the file's line order, not the field order: 1 is D and 2 is B.
                // Outside 0..5 the getter returns 0 and the setter does nothing.
                switch (index)
                {
                    case 0:
                        return this.A;
                    case 1:
                        return this.D;
                    case 2:
                        return this.B;
                    case 3:
                        return this.E;
                    case 4:
                        return this.C;
                    case 5:
                        return this.F;
                    default:
                        return 0;
                }
            }
            set
            {
                switch (index)
                {
                    case 0:
                        this.A = value;
                        break;

                    case 1:
                        this.D = value;
                        break;

                    case 2:
                        this.B = value;
                        break;

                    case 3:
                        this.E = value;
                        break;

                    case 4:
                        this.C = value;
                        break;

                    case 5:
                        this.F = value;
                        break;
                }
            }
        }

        public static WorldFile ReadWorldData(string imagePath)
        {
            WorldFile wf = new WorldFile();

            string filePath = GetWorldFilePath(imagePath);
            // A missing sidecar is not an error: the all-zero instance comes back and IsValid is
            // false.
            if (!File.Exists(filePath))
            {
                return wf;
            }

            string[] lines = File.ReadAllLines(filePath);
            // Only the first six lines are used; a line that fails to parse leaves its coefficient
            // at 0 while the rest still load, e.g. a blank third line leaves B at 0.
            for (int i = 0; i < lines.Length && i < 6; i++)
            {
                double v;
                // Invariant culture means a decimal point is expected whatever the machine locale
                // is.
                if (double.TryParse(lines[i], NumberStyles.Any, CultureInfo.InvariantCulture, out v))
                {
                    wf[i] = v;
                }
            }

            return wf;
        }

        public static void SaveWorldFile(string imagePath, WorldFile data)
        {
            // StreamWriter overwrites any existing sidecar; the write order matches the indexer,
            // so ReadWorldData restores the same values.
            using (StreamWriter sw = new StreamWriter(GetWorldFilePath(imagePath)))
            {
                sw.WriteLine(data.A.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(data.D.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(data.B.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(data.E.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(data.C.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine(data.F.ToString(CultureInfo.InvariantCulture));
            }
        }

        public static string GetWorldFilePath(string imageFilePath)
        {
            FileInfo fi = new FileInfo(imageFilePath);
            string rootFileName = Path.GetFileNameWithoutExtension(imageFilePath);
            // Example: a path ending in city.JPG gives the extension .JPG, which maps to .jgw,
            // yielding city.jgw in the same directory.
            string extension = GetWorldFileExtension(fi.Extension);
            string worldFilePath = Path.Combine(fi.DirectoryName, rootFileName + extension);
            return worldFilePath;
        }

        public static void RemoveWorldFile(string imageFilePath)
        {
            string worldFilePath = GetWorldFilePath(imageFilePath);
            // Deletion is skipped when no sidecar exists, so calling this for an image without one
            // does nothing.
            if (File.Exists(worldFilePath))
            {
                File.Delete(worldFilePath);
            }
        }

        public static string GetWorldFileExtension(string extension)
        {
            // Lowercasing makes the match case-insensitive; any extension not listed, including
            // .tiff or .jpeg, falls back to .wld.
            switch (extension.ToLower())
            {
                case ".gif":
                    return ".gfw";

                case ".jpg":
                    return ".jgw";

                case ".jp2":
                    return ".j2w";

                case ".png":
                    return ".pgw";

                case ".tif":
                    return ".tfw";

                default:
                    return ".wld";
            }
        }
    }
}
