/*
 * Holds one feature's probability curve, a list of (feature value, probability) points, and the
 * curve's weight in the combined score. GetProbability maps a feature value onto the curve,
 * clamping values outside it. The constructor that takes points also computes an optimal threshold
 * over the points' X values.
 */
using System.Collections;
using System.Drawing;

namespace TORLATIX.ScanEx.Base.CS;

public class cFeatureProbability
{
    private ArrayList m_points;
    public ArrayList Points => m_points;

    private int m_weight;
    public int Weight => m_weight;

    private double m_optThreshold;
    public double OptThreshold => m_optThreshold;

    /// <summary>
    /// An empty curve with weight 1; GetProbability then returns 1.0 for any value.
    /// </summary>
    public cFeatureProbability()
    {
        m_points = new ArrayList();
        m_weight = 1;
        m_optThreshold = 0;
    }

    public cFeatureProbability(ArrayList points, int weight)
    {
        m_points = points;
        m_weight = weight;
        m_optThreshold = CalcOptimumThreshold();
    }

    /// <summary>
    /// Splits the points at each index and keeps the X where the summed (1 − Y) up to that point
    /// plus the summed Y after it is smallest. Points (1, 0.2), (2, 0.6) and (3, 0.9) give sums
    /// 2.3, 2.1 and 1.3, so 3 is returned. No points gives 0.
    /// </summary>
    private double CalcOptimumThreshold()
    {
        double threshold = 0;
        double min = double.MaxValue;
        double falseHit = 0;
        double correctHit = 0;

        foreach (PointF point in m_points)
        {
            correctHit += point.Y;
        }
        for (int n = 0; n < m_points.Count; n++)
        {
            PointF nPoint = (PointF)m_points[n];
            falseHit += 1.0 - nPoint.Y;
            correctHit -= nPoint.Y;
            if (falseHit + correctHit < min)
            {
                min = falseHit + correctHit;
                threshold = nPoint.X;
            }
        }
        return threshold;
    }
    public double GetProbability(double featurevalue)
    {
        if (m_points.Count > 1)
        {
            double m = 0, t = 0;
            // Values below the first X take the first Y, and values at or above the last X take
            // the last Y, so the points are treated as ascending in X.
            if (featurevalue < ((PointF)m_points[0]).X)
                return ((PointF)m_points[0]).Y;
            if (featurevalue >= ((PointF)m_points[m_points.Count - 1]).X)
                return ((PointF)m_points[m_points.Count - 1]).Y;

            // Interpolates on the segment whose end is the first point with a larger X. A value
            // equal to the last X already returned the last point's Y above.
            for (int n = 1; n < m_points.Count; n++)
                if (featurevalue < ((PointF)m_points[n]).X)
                {
                    clsMath.LinearRegression(ref m, ref t, new PointF[] { (PointF)m_points[n - 1], (PointF)m_points[n] });
                    return m * featurevalue + t;
                }
        }
        return 1.0;
    }
    /// <summary>
    /// Writes the X;Y pairs joined by semicolons with the trailing semicolon removed; an empty
    /// curve gives an empty string.
    /// </summary>
    public override string ToString()
    {
        string line = "";
        if (m_points.Count > 0)
        {
            for (int n = 0; n < m_points.Count; n++)
            {
                line = line +
                ((PointF)m_points[n]).X.ToString() + ";" +
                ((PointF)m_points[n]).Y.ToString() + ";";
            }
            line = line.Remove(line.Length - 1, 1);
        }

        return line;
    }
}
