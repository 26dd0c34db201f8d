/*
 * Converts detected rectangles from pixel positions to millimetre positions and tests whether two
 * of them match. The Y axis wraps modulo the image height, so both Equals overloads also try
 * matches one full wrap apart. cScanImageObject holds an array of images together with its offset,
 * border and type values.
 */
using System;
using System.Drawing;

internal class cLateral
{
    private int m_positionMM;
    private int m_bordersize;
    private double m_startangle;
    private Rectangle m_position;
    private bool m_valid;
    private double m_PixelPerMM;
    private int m_imageheight;
    private cCandidate m_candidate;

    public int positionMM { get { return m_positionMM; } }
    public Rectangle position { get { return m_position; } }
    public int X { get { return m_position.X; } }
    public int Y { get { return m_position.Y; } }
    public int Width { get { return m_position.Width; } }
    public int Height { get { return m_position.Height; } }
    public Point center { get { return new Point(X + position.Width / 2, Y + position.Height / 2); } }
    public bool valid { get { return m_valid; } set { m_valid = value; } }
    public double PixelPerMM { get { return m_PixelPerMM; } }
    public cCandidate candidate { get { return m_candidate; } }
    public int imageHeight { get { return m_imageheight; } }

    public cLateral()
    {
        // The default lateral is invalid and keeps a null candidate, so GetMMpos relies on valid
        // staying false.
        m_position = new Rectangle(-1, -1, -1, -1);
        m_valid = false;
        m_PixelPerMM = 1.0;
    }
    public cLateral(Rectangle position, double pixelperMM, double distMMbegin, double startangle, int bordersize, int imageheight)
    {
        m_startangle = startangle;
        m_bordersize = bordersize;
        // Truncated millimetre offset, e.g. distMMbegin 100, X 250, pixelperMM 2.5 gives 100 + 100
        // = 200.
        m_positionMM = (int)(distMMbegin + position.X / pixelperMM);
        m_position = position;
        m_valid = true;
        m_PixelPerMM = pixelperMM;
        m_imageheight = imageheight;
        // An empty candidate lets GetMMpos read a candidate number and features for
        // rectangle-built laterals.
        m_candidate = new cCandidate();
    }
    public cLateral(cCandidate candidate, double pixelperMM, double distMMbegin, double startangle, int bordersize, int imageheight)
    {
        m_startangle = startangle;
        m_bordersize = bordersize;
        m_positionMM = (int)(distMMbegin + candidate.rect.X / pixelperMM);
        m_position = candidate.rect;
        m_valid = true;
        m_PixelPerMM = pixelperMM;
        m_imageheight = imageheight;
        m_candidate = candidate;
    }
    public override string ToString()
    {
        return String.Format("Lateral;{0};{1};{2};{3}", new object[4] { m_position.X, m_position.Y, m_position.Width, m_position.Height });
    }

    public string GetMMpos()
    {
        if (valid)
        {
            Rectangle r = CalcMMPosition();
            // Semicolon-separated millimetre rectangle, followed by the candidate number and its
            // feature names and values.
            return String.Format("Lateral;{0};{1};{2};{3};{4};{5}", new object[6] { r.X, r.Y, r.Width, r.Height, m_candidate.candidateNR, m_candidate.Features.GetNamesAndValues() });
        }
        else
        {
            return "";
        }
    }

    public Rectangle CalcMMPosition()
    {
        // Y is shifted by bordersize percent of the image height (integer division) and by
        // startangle times the height, wrapped modulo the height, then flipped and scaled.
        // Example: height 1000, bordersize 10, startangle 0.25, Y 100, 2 px/mm: 100 + 100 + 250 =
        // 450, 1000 - 450 = 550, 550 / 2 = 275.
        return new Rectangle(m_positionMM, (int)(((m_imageheight - (Y + m_imageheight * m_bordersize / 100 + m_startangle * m_imageheight) % m_imageheight)) / m_PixelPerMM), (int)(Width / m_PixelPerMM), (int)(Height / m_PixelPerMM));
    }
    public bool Equals(cLateral lateral, int tolerance)
    {
        Rectangle p1 = CalcMMPosition();
        Rectangle p2 = lateral.CalcMMPosition();
        // Image height in millimetres, the wrap distance used to compare positions across the
        // seam.
        int h = (int)(m_imageheight / m_PixelPerMM);
        // Strict bounds, so the difference must be smaller than tolerance; a tolerance of 0 never
        // matches.
        if (p2.X > p1.X - tolerance && p2.X < p1.X + tolerance)
        {
            // Matches directly, with p2 one wrap above, or with p2 one wrap below.
            if ((p2.Y > p1.Y - tolerance && p2.Y < p1.Y + tolerance) || (p2.Y > p1.Y + h - tolerance && p2.Y < p1.Y + h + tolerance) || (p2.Y + h > p1.Y - tolerance && p2.Y + h < p1.Y + tolerance)) return true;
        }
        return false;
    }
    public bool Equals(cLateral lateral)
    {
        Rectangle p1 = CalcMMPosition();
        Rectangle p2 = lateral.CalcMMPosition();
        int h = (int)(m_imageheight / m_PixelPerMM);
        // Each rectangle must overlap p1 by more than 10 percent of p1's size.
        double p = 0.1;
        // p2 must start before 90 percent of p1's width and end after 10 percent of it.
        if (p2.X < p1.X + (1.0 - p) * p1.Width && p2.X + p2.Width > p1.X + p * p1.Width)
        {
            // Y is treated as a top edge with the rectangle extending downward to Y minus Height;
            // the same 10 percent overlap is tried unshifted and shifted by h either way.
            if ((p2.Y >= p1.Y - (1.0 - p) * p1.Height && p2.Y - p2.Height <= p1.Y - p * p1.Height) || (p2.Y >= p1.Y - (1.0 - p) * p1.Height + h && p2.Y - p2.Height <= p1.Y - p * p1.Height + h) || (p2.Y + h >= p1.Y - (1.0 - p) * p1.Height && p2.Y - p2.Height + h <= p1.Y - p * p1.Height)) return true;
        }
        return false;
    }
}
/// <summary>
/// Summary description for cScanImageObject.
/// </summary>
public class cScanImageObject
{
    public clsBMP[] m_images;
    public double m_distMMbegin;
    public int m_borderarea;
    public int m_type;
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="images">Bildarray für eine Vorder- bzw. Rückseite</param>
    /// <param name="distMMbegin">Abstand zum Anfang</param>
    /// <param name="type">Typ (0=oben, 8=unten, 4=stehend)</param>
    public cScanImageObject(clsBMP[] images, double distMMbegin, int borderarea, int type)
    {
        // Each element goes through new clsBMP, so the array holds new objects instead of the
        // caller's references.
        m_images = new clsBMP[images.Length];
        for (int i = 0; i < images.Length; i++)
            m_images[i] = new clsBMP(images[i]);
        m_distMMbegin = distMMbegin;
        m_borderarea = borderarea;
        m_type = type;
    }
}
