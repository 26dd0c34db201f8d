// Stand-in for the ODA (Teigha) drawing database and its file writer, which the ExportMap hands
// its layers, lines, markers and texts to. It keeps what it is handed and writes it as an ASCII
// DXF (AutoCAD R12 group codes: LAYER table, POLYLINE, LINE, CIRCLE, TEXT). No registry serves a
// DWG or DXB writer: WriteDwg and WriteDxb write nothing and say so.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// Each Add call appends its entity's group codes to one text buffer in call order. The layer names
/// of entities are not checked against the added layers. WriteDxf wraps the buffer with an AC1009
/// header in code page 1252 and the layer table, with CRLF line ends. Layer colours are limited to
/// the nine indexes of the colour table.
/// </summary>
public class OdDrawing
{
    private readonly List<string[]> mLayers = new List<string[]>();
    private readonly StringBuilder mEntities = new StringBuilder();

    /// <summary>Adds a layer; its colour is the nearest of the standard colours 1 to 9.</summary>
    public void AddLayer(string name, byte r, byte g, byte b)
    {
        mLayers.Add(new[] { name, NearestColorIndex(r, g, b).ToString(CultureInfo.InvariantCulture) });
    }

    public void AddPolyline(string layer, IList<double[]> points, double width)
    {
        Group(0, "POLYLINE").Group(8, layer).Group(66, "1").Group(10, 0.0).Group(20, 0.0).Group(30, 0.0);
        if (width > 0)
            Group(40, width).Group(41, width);
        foreach (double[] point in points)
            Group(0, "VERTEX").Group(8, layer).Group(10, point[0]).Group(20, point[1]).Group(30, point[2]);
        Group(0, "SEQEND").Group(8, layer);
    }

    public void AddLine(string layer, double[] from, double[] to)
    {
        Group(0, "LINE").Group(8, layer).Group(10, from[0]).Group(20, from[1]).Group(30, from[2])
            .Group(11, to[0]).Group(21, to[1]).Group(31, to[2]);
    }

    public void AddCircle(string layer, double[] center, double radius)
    {
        Group(0, "CIRCLE").Group(8, layer).Group(10, center[0]).Group(20, center[1]).Group(30, center[2]).Group(40, radius);
    }

    public void AddText(string layer, double[] position, double height, double angle, string text)
    {
        Group(0, "TEXT").Group(8, layer).Group(10, position[0]).Group(20, position[1]).Group(30, position[2])
            .Group(40, height).Group(1, text).Group(50, angle);
    }

    public void WriteDxf(string path)
    {
        var file = new StringBuilder();
        Append(file, 0, "SECTION"); Append(file, 2, "HEADER");
        Append(file, 9, "$ACADVER"); Append(file, 1, "AC1009");
        Append(file, 9, "$DWGCODEPAGE"); Append(file, 3, "ANSI_1252");
        Append(file, 0, "ENDSEC");
        Append(file, 0, "SECTION"); Append(file, 2, "TABLES");
        Append(file, 0, "TABLE"); Append(file, 2, "LAYER"); Append(file, 70, mLayers.Count.ToString(CultureInfo.InvariantCulture));
        foreach (string[] layer in mLayers)
        {
            Append(file, 0, "LAYER"); Append(file, 2, layer[0]); Append(file, 70, "0");
            Append(file, 62, layer[1]); Append(file, 6, "CONTINUOUS");
        }
        Append(file, 0, "ENDTAB"); Append(file, 0, "ENDSEC");
        Append(file, 0, "SECTION"); Append(file, 2, "ENTITIES");
        file.Append(mEntities);
        Append(file, 0, "ENDSEC"); Append(file, 0, "EOF");
        File.WriteAllText(path, file.ToString(), Encoding.GetEncoding(1252));
    }

    public void WriteDwg(string path)
    {
        throw NotWritten("DWG", path);
    }

    public void WriteDxb(string path)
    {
        throw NotWritten("DXB", path);
    }

    private static Exception NotWritten(string format, string path)
    {
        return new NotSupportedException(format + " is not written: the drawing engine is a stand-in that writes DXF only (" + path + ").");
    }

    /// <summary>
    /// Picks the entry with the smallest squared RGB distance. The strict less-than keeps the lower
    /// index on a tie.
    /// </summary>
    private static int NearestColorIndex(byte r, byte g, byte b)
    {
        int[][] colors = { null, new[] { 255, 0, 0 }, new[] { 255, 255, 0 }, new[] { 0, 255, 0 }, new[] { 0, 255, 255 },
            new[] { 0, 0, 255 }, new[] { 255, 0, 255 }, new[] { 255, 255, 255 }, new[] { 128, 128, 128 }, new[] { 192, 192, 192 } };
        int best = 7;
        int bestDistance = int.MaxValue;
        for (int index = 1; index < colors.Length; index++)
        {
            int dr = r - colors[index][0], dg = g - colors[index][1], db = b - colors[index][2];
            int distance = dr * dr + dg * dg + db * db;
            if (distance < bestDistance)
            {
                best = index;
                bestDistance = distance;
            }
        }
        return best;
    }

    private OdDrawing Group(int code, double value)
    {
        // Writes up to twelve decimals and always at least one, with a dot as the separator: 2
        // becomes "2.0" and 0.125 stays "0.125".
        return Group(code, value.ToString("0.0###########", CultureInfo.InvariantCulture));
    }

    private OdDrawing Group(int code, string value)
    {
        Append(mEntities, code, value);
        return this;
    }

    private static void Append(StringBuilder text, int code, string value)
    {
        text.Append(code.ToString(CultureInfo.InvariantCulture).PadLeft(3)).Append("\r\n").Append(value).Append("\r\n");
    }
}
