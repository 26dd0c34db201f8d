/*
 * Tracks the smallest and largest values passed to Add.
 */
namespace TORLATIX.ScanEx.Base.CS;

public class cDoubleMinMax
{
    private double m_Min;
    private double m_Max;
    private string m_name;

    public double Min => m_Min;
    public double Max => m_Max;

    public cDoubleMinMax(string name)
    {
        m_name = name;
        // Both bounds start at 0, so Min never rises above 0 and Max never drops below 0, whatever
        // values are added.
        m_Min = 0;
        m_Max = 0;
    }

    public void Add(double value)
    {
        if (value < m_Min) m_Min = value;
        if (value > m_Max) m_Max = value;
    }
}
