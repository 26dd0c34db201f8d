/*
 * Represents a distance window from StartDistance to EndDistance that collects point defects and
 * sums their S and O scores whenever a total is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    internal class ScoringSegment
    {
        public decimal StartDistance
        {
            get;
            set;
        }

        public decimal EndDistance
        {
            get;
            set;
        }

        /// <summary>
        /// The sum is recomputed on each read and is 0 while the segment holds no defects.
        /// </summary>
        public decimal TotalScoreS
        {
            get
            {
                return _defects.Sum(t => t.ScoreS);
            }
        }

        public decimal TotalScoreO
        {
            get
            {
                return _defects.Sum(t => t.ScoreO);
            }
        }

        public void AddDefect(decimal position, Guid key, string opCode, decimal scoreS, decimal scoreO)
        {
            // A key already in the segment is ignored, so adding the same defect twice does not
            // double the totals.
            if (_defects.Any(t => t.DefectKey == key)) return;
            _defects.Add(new PointDefect()
            {
                Position = position,
                DefectKey = key,
                OpCode = opCode,
                ScoreS = scoreS,
                ScoreO = scoreO
            });
        }

        readonly List<PointDefect> _defects = new List<PointDefect>();
    }
}
