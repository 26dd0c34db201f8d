// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): a grid layout saved to and
// loaded from a stream (here the columns' order and widths, one line per column), and a cell's button look.
using System;
using System.IO;
using System.Text;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Which parts of a layout a save or load covers; the stand-in always covers columns.</summary>
    [Flags]
    public enum PropertyCategories { None = 0, Groups = 1, SortedColumns = 2, Bands = 4, ColumnFilters = 8, AppearanceCollection = 16, General = 32, All = -1 }

    public partial class UltraGridLayout
    {
        public void Save(Stream stream, PropertyCategories categories)
        {
            var writer = new StreamWriter(stream, Encoding.UTF8);
            for (int band = 0; band < Bands.Count; band++)
                foreach (UltraGridColumn column in Bands[band].Columns)
                    writer.WriteLine(string.Join("\t", band, column.Key, column.Header.VisiblePosition, column.Width, column.Hidden));
            writer.Flush();
        }

        public void Load(Stream stream, PropertyCategories categories)
        {
            var reader = new StreamReader(stream, Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 5 || !int.TryParse(parts[0], out int band) || band >= Bands.Count || !Bands[band].Columns.Exists(parts[1]))
                    continue;
                UltraGridColumn column = Bands[band].Columns[parts[1]];
                column.Header.VisiblePosition = int.Parse(parts[2]);
                column.Width = int.Parse(parts[3]);
                column.Hidden = bool.Parse(parts[4]);
            }
            Grid?.RefreshView();
        }
    }

    public partial class UltraGridCell
    {
        public Appearance ButtonAppearance { get; set; } = new Appearance();
    }
}
