/*
 * Holds a renaming pattern with tabs and newlines stripped, plus a jagged array of parameter rows,
 * and keeps PatternDisplayFormat in step with both. Setting either Pattern or PatternParameters
 * recomputes the display text, so the two may be set in any order. The display text equals Pattern
 * unless Pattern contains INS_InspectionDir:0 and a parameter row exists for that marker's
 * position; then the marker is extended with that row, as INS_InspectionDir:0:p1:p2.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.MediaRenaming
{
    public class PatternModel
    {
        private const string InspectionSegmentPattern = "INS_InspectionDir:";
        public const char OpeningBrace = '{';
        public const char ClosingBrace = '}';

        private string pattern;
        private string patternDisplayFormat;
        /// <summary>
        /// One row of parameters per pattern position; SetPatternFormat and
        /// Parser.GetVariableParameters both pick a row by that position.
        /// </summary>
        private string[][] patternParameters;

        public PatternModel()
        {
        }

        public PatternModel(string pattern)
        {
            this.Pattern = pattern;
        }

        public string Pattern
        {
            get
            {
                return this.pattern;
            }
            set
            {
                this.pattern = this.PreparePattern(value);
                this.SetPatternFormat();
            }
        }

        public string[][] PatternParameters
        {
            get
            {
                return this.patternParameters;
            }

            set
            {
                this.patternParameters = value;
                this.SetPatternFormat();
            }
        }

        public string PatternDisplayFormat
        {
            get
            {
                return this.patternDisplayFormat;
            }
        }

        private void SetPatternFormat()
        {
            // The interpolation yields INS_InspectionDir:\d{1}?, which matches the marker followed
            // by exactly one digit; the lazy ? does not change a fixed count.
            Regex regex = new Regex($@"{InspectionSegmentPattern}\d{{1}}?");
            if (this.Pattern == null)
            {
                this.patternDisplayFormat = null;
                return;
            }

            Match match = regex.Match(this.Pattern);

            if (!match.Success)
            {
                this.patternDisplayFormat = Pattern;
                return;
            }

            char insCharNumber = match.Value.Last();
            string insNumber = insCharNumber.ToString();

            string currentInsDirPath;

            // Only digit 0, which Parser maps to FieldValueSource.Custom, gets parameters; any
            // other digit leaves the text unchanged.
            if (insNumber != 0.ToString())
            {
                this.patternDisplayFormat = Pattern;
                return;
            }

            int index = 0;
            int insIndex = 0;

            // Counts brace-delimited chunks before the marker, searching from index + 1 so a brace
            // at index starts a chunk instead of ending it. For AB{X}{INS_InspectionDir:0} the
            // chunks are AB, X and {INS_InspectionDir:0, so insIndex is 2, the segment index
            // Parser gives that marker.
            while (index < this.Pattern.Length)
            {
                int inspectionDirIndex = this.Pattern.IndexOfAny(new char[] { OpeningBrace, ClosingBrace }, index + 1);

                int patternLenght = inspectionDirIndex - index;
                currentInsDirPath = this.Pattern.Substring(index, patternLenght);
                
                if (currentInsDirPath.Contains(InspectionSegmentPattern))
                {
                    break;
                }

                insIndex++;
                index = inspectionDirIndex + 1;
            }

            // insIndex may lie outside PatternParameters, so it is range-checked here,
            // like Parser.GetVariableParameters.
            var currentInsDirParameter = this.PatternParameters == null || insIndex >= this.PatternParameters.Length ? null : this.PatternParameters[insIndex];
            if (currentInsDirParameter == null)
            {
                this.patternDisplayFormat = Pattern;
                return;
            }

            var inspectionDirPartToReplace = new StringBuilder($@"{InspectionSegmentPattern}{insCharNumber}");
            foreach (var insParam in currentInsDirParameter)
            {
                inspectionDirPartToReplace.Append($":{insParam}");
            }

            // Regex.Replace rewrites every match in Pattern, not only the one found above.
            this.patternDisplayFormat = regex.Replace(this.Pattern, inspectionDirPartToReplace.ToString());
        }

        private string PreparePattern(string pattern)
        {
            return pattern.Replace("\n", string.Empty).Replace("\t", string.Empty);
        }
    }
}
