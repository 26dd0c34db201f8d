/*
 * Holds one detected candidate: a bounding rectangle, a candidate number, reference fields, a
 * correct flag and a name-to-value feature table. cHistogramAnalyser.Detection creates one per
 * accepted blob from the blob's region and adds its FormFactor feature. X, Y, Width and Height
 * read and write the stored rectangle directly.
 */
namespace TORLATIX.ScanEx.Base.CS;

public class cCandidate
{
    /// <summary>
    /// Rectangle is a struct held in this field, so the X, Y, Width and Height setters change the
    /// stored box in place; assigning through rect replaces it whole.
    /// </summary>
    private System.Drawing.Rectangle m_rect;
    private int m_candidateNR;
    private cFeatures m_features;
    private int m_refNr;
    private double m_refDistance;
    private bool m_correct;

    public System.Drawing.Rectangle rect
    {
        get { return m_rect; }
        set { m_rect = value; }
    }

    public int X
    {
        get { return m_rect.X; }
        set { m_rect.X = value; }
    }

    public int Y
    {
        get { return m_rect.Y; }
        set { m_rect.Y = value; }
    }

    public int Width
    {
        get { return m_rect.Width; }
        set { m_rect.Width = value; }
    }

    public int Height
    {
        get { return m_rect.Height; }
        set { m_rect.Height = value; }
    }

    public int candidateNR
    {
        get { return m_candidateNR; }
        set { m_candidateNR = value; }
    }

    public cFeatures Features
    {
        get { return m_features; }
    }

    /// <summary>
    /// Joins the box as "X;Y;Width;Height"; a box at (12, 40) of 20 by 18 gives "12;40;20;18".
    /// </summary>
    public string GetPosition
    {
        get
        {
            return
                m_rect.X.ToString() + ";" +
                m_rect.Y.ToString() + ";" +
                m_rect.Width.ToString() + ";" +
                m_rect.Height.ToString();
        }
    }

    public int refNr
    {
        get { return m_refNr; }
        set { m_refNr = value; }
    }

    public double refDistance
    {
        get { return m_refDistance; }
        set { m_refDistance = value; }
    }

    public bool correct
    {
        get { return m_correct; }
        set { m_correct = value; }
    }

    public cCandidate()
    {
        m_rect = new System.Drawing.Rectangle(0, 0, 0, 0);
        m_features = new cFeatures();
    }

    public cCandidate(System.Drawing.Rectangle position)
    {
        m_rect = position;
        m_features = new cFeatures();
    }

    /// <summary>
    /// Features is a Hashtable, so adding a name that is already present throws instead of
    /// overwriting the old value.
    /// </summary>
    public void AddFeature(string name, double value)
    {
        m_features.Add(name, value);
    }
}
