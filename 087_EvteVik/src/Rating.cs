/*
 * Summarizes a set of conditions for one inspection as per-grade totals of equivalent point
 * defects on two scales, ST and OM, alongside nullable per-grade scores and quick-rating strings.
 * The constructor fills only the counts; scores and quick ratings stay null until CalculateFields,
 * which is empty here and virtual, is overridden to set them. QuickRatingFor and
 * OccurrencesSymbolFor turn a list of grade totals into a four-character rating, and
 * STGradeScoreFor reads a score by grade number.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
public class Rating
{

    public string RatingID;

    public string InspectionID;

    public decimal? STGradeScore1;
    public decimal? STGradeScore2;
    public decimal? STGradeScore3;
    public decimal? STGradeScore4;
    public decimal? STGradeScore5;
    public string STQuickRating;

    public decimal? OMGradeScore1;
    public decimal? OMGradeScore2;
    public decimal? OMGradeScore3;
    public decimal? OMGradeScore4;
    public decimal? OMGradeScore5;
    public string OMQuickRating;

    /// <summary>
    /// Counts conditions, while the grade counts below sum defects, so a single condition can add
    /// more than one.
    /// </summary>
    public int ConditionCount;

    public int STGradeCount1;
    public int STGradeCount2;
    public int STGradeCount3;
    public int STGradeCount4;
    public int STGradeCount5;

    public int OMGradeCount1;
    public int OMGradeCount2;
    public int OMGradeCount3;
    public int OMGradeCount4;
    public int OMGradeCount5;

    /// <summary>
    /// Each grade total sums EquivalentPointDefects over conditions with that grade, so grades 4, 4
    /// and 2 with 3, 1 and 1 defects give STGradeCount4 = 4 and STGradeCount2 = 1. Conditions
    /// graded outside 1 to 5 count only toward ConditionCount, and the sequence is enumerated
    /// eleven times, re-running any lazy query each time.
    /// </summary>
    public Rating(IEnumerable<Condition> conditions)
    {
        if (conditions != null)
        {
            this.ConditionCount = conditions.Count();
            this.STGradeCount1 = conditions.Where((cond) => cond.STGrade == 1).Select((cond) => cond.EquivalentPointDefects()).Sum();
            this.STGradeCount2 = conditions.Where((cond) => cond.STGrade == 2).Select((cond) => cond.EquivalentPointDefects()).Sum();
            this.STGradeCount3 = conditions.Where((cond) => cond.STGrade == 3).Select((cond) => cond.EquivalentPointDefects()).Sum();
            this.STGradeCount4 = conditions.Where((cond) => cond.STGrade == 4).Select((cond) => cond.EquivalentPointDefects()).Sum();
            this.STGradeCount5 = conditions.Where((cond) => cond.STGrade == 5).Select((cond) => cond.EquivalentPointDefects()).Sum();
            this.OMGradeCount1 = conditions.Where((cond) => cond.OMGrade == 1).Select((cond) => cond.EquivalentPointDefects()).Sum();
            this.OMGradeCount2 = conditions.Where((cond) => cond.OMGrade == 2).Select((cond) => cond.EquivalentPointDefects()).Sum();
            this.OMGradeCount3 = conditions.Where((cond) => cond.OMGrade == 3).Select((cond) => cond.EquivalentPointDefects()).Sum();
            this.OMGradeCount4 = conditions.Where((cond) => cond.OMGrade == 4).Select((cond) => cond.EquivalentPointDefects()).Sum();
            this.OMGradeCount5 = conditions.Where((cond) => cond.OMGrade == 5).Select((cond) => cond.EquivalentPointDefects()).Sum();
        }
        else
        {
            // A null input yields all zeros, the same as int defaults.
            this.ConditionCount = 0;
            this.STGradeCount1 = 0;
            this.STGradeCount2 = 0;
            this.STGradeCount3 = 0;
            this.STGradeCount4 = 0;
            this.STGradeCount5 = 0;
            this.OMGradeCount1 = 0;
            this.OMGradeCount2 = 0;
            this.OMGradeCount3 = 0;
            this.OMGradeCount4 = 0;
            this.OMGradeCount5 = 0;
        }
    }

    public virtual void CalculateFields() {}

    /// <summary>
    /// Index i holds the total for grade i+1; scanning down, the first nonzero slot gives the top
    /// grade and the next gives the second, with 0 meaning not found because stored values are at
    /// least 1. Example: [0,2,0,12,0] gives top 4 with 12 and second 2 with 2, so "4A22"; all zeros
    /// or an empty list give "0000", one nonzero grade gives e.g. "3100".
    /// </summary>
    protected static string QuickRatingFor(List<int> gradeCounts)
    {
        int largestIndex = 0;
        int secondLargestIndex = 0;
        for (int i = gradeCounts.Count - 1; i >= 0; i--)
        {
            if (gradeCounts[i] > 0)
            {
                if (largestIndex == 0)
                {
                    largestIndex = i + 1;
                }
                else
                {
                    secondLargestIndex = i + 1;
                    break;
                }
            }
        }
        if (largestIndex == 0)
        {
            return "0000";
        }
        else if (secondLargestIndex == 0)
        {
            return string.Format("{0}{1}00", largestIndex, Rating.OccurrencesSymbolFor(gradeCounts[largestIndex - 1]));
        }
        else
        {
            return string.Format("{0}{1}{2}{3}", largestIndex, Rating.OccurrencesSymbolFor(gradeCounts[largestIndex - 1]), secondLargestIndex, Rating.OccurrencesSymbolFor(gradeCounts[secondLargestIndex - 1]));
        }
    }

    /// <summary>
    /// Negative counts throw; 0-9 become the digit character itself, 10-134 become A to Y in steps
    /// of five, and 135 or more become Z.
    /// </summary>
    protected static char OccurrencesSymbolFor(int occurrences)
    {
        if (occurrences < 0)
        {
            throw new ArgumentException(string.Format("Invalid occurrences: {0}", occurrences));
        }
        else if (occurrences < 10)
        {
            return (char)(occurrences + 48);
        }
        else if (occurrences < 135)
        {
            // Floor of count over five plus 63: 10 and 14 give 'A', 15 gives 'B', 47 gives 'H',
            // 134 gives 'Y'.
            return (char)(63 + Math.Floor((decimal)occurrences / 5));
        }
        else
        {
            return 'Z';
        }

    }

    /// <summary>
    /// Grades 1 to 5 return the stored score, with null read as 0; any other grade returns 0 as
    /// well.
    /// </summary>
    public decimal STGradeScoreFor(int grade)
    {
        if (grade == 5)
        {
            return this.STGradeScore5.GetValueOrDefault();
        }
        else if (grade == 4)
        {
            return this.STGradeScore4.GetValueOrDefault();
        }
        else if (grade == 3)
        {
            return this.STGradeScore3.GetValueOrDefault();
        }
        else if (grade == 2)
        {
            return this.STGradeScore2.GetValueOrDefault();
        }
        else if (grade == 1)
        {
            return this.STGradeScore1.GetValueOrDefault();
        }
        else
        {
            return 0.0m;
        }
    }
}
}
