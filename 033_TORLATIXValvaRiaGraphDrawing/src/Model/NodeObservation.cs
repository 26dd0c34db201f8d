/*
 * Holds one node observation and parses its continuous-defect codes. SetContinuousDefect splits a
 * code such as "A12" into its letters and its number. CompareTo orders observations by that
 * number, and isStartObs pairs a start code with an end code.
 */
namespace TORLATIX.ValvaRia.GraphDrawing.Model;
using System;
using System.Text.RegularExpressions;

public class NodeObservation : IComparable<NodeObservation>
{
    public Guid Id { get; set; }

    public int SortOrder { get; set; }

    public string OpCode { get; set; }

    public int? ClockPosition1 { get; set; }

    public int? ClockPosition2 { get; set; }

    public double? Depth { get; set; }

    public int ContinuousDefectNr { get; set; }

    public string ContinuousDefectCode { get; set; }

    public int? ContinuousDefectCode2 { get; set; }

    public string ContinuousDefect { get; set; }

    public bool IsContinuousDefect { get; set; }

    public int X { get; set; }

    public int Y { get; set; }

    public decimal? ShapeWktX { get; set; }

    public decimal? ShapeWktY { get; set; }



    /// <summary>
    /// The pattern is unanchored, so the first run of lowercase letters anywhere in the input
    /// matches: "1b" gives code "b" with no number.
    /// </summary>
    private static readonly Regex _continuousDefectExpression =
	    new Regex(@"(?<cdcode>([a-z]+))(?<cdnum>\d+)?");
    public NodeObservation()
    {

    }

    public int CompareTo(NodeObservation other)
    {
	    return this.ContinuousDefectNr.CompareTo(other.ContinuousDefectNr);
    }

    public void SetContinuousDefect(string cdCode1, string cdCode2)
    {
	    // cdCode1 must not be null. "A12" gives code "a" and number 12, and "B" gives number -1.
	    // "12" has no letters, so it fails, clears only IsContinuousDefect and keeps the earlier
	    // code values.
	    Match m = _continuousDefectExpression.Match(cdCode1.ToLowerInvariant());
	    if (!m.Success)
	    {
		    IsContinuousDefect = false;
		    return;
	    }

	    IsContinuousDefect = true;
	    ContinuousDefectNr = (m.Groups["cdnum"].Success ? int.Parse(m.Groups["cdnum"].Value) : -1);
	    ContinuousDefectCode = m.Groups["cdcode"].Value;

	    int tmp;
	    // A non-numeric cdCode2 leaves ContinuousDefectCode2 as it was.
	    if (int.TryParse(cdCode2, out tmp))
	    {
		    ContinuousDefectCode2 = tmp;
	    }
    }

    /// <summary>
    /// Returns true only when this code2 is 1 and the other's code2 is 9; a missing value on either
    /// side gives false.
    /// </summary>
    public bool isStartObs(NodeObservation other)
    {
	    return
		    ((this.ContinuousDefectCode2 != null && other.ContinuousDefectCode2 != null) &&
		     (this.ContinuousDefectCode2 == 1 && other.ContinuousDefectCode2 == 9));
    }

    public override string ToString()
    {
	    return string.Format("{0} at {1} oclock at {2}m [{3}{4}]",
		    this.SortOrder.ToString(), this.ClockPosition1, this.Depth, this.ContinuousDefectCode, this.ContinuousDefectNr);
    }
}
