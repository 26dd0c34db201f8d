/*
 * Splits a PatternModel's pattern into an ordered list of segments: literal text,
 * {Name,Max:Format} variables, and braced parts containing InspectionDir. Parse walks the string
 * left to right; each step classifies the character at the current index, consumes one segment and
 * returns the index after it. A counter of steps is passed along so InspectionDir segments can
 * take their row from PatternParameters. Syntax errors, such as a stray '}', a missing '}', a
 * nested '{' or too many delimiters, raise exceptions instead of being skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TORLATIX.ValvaRia.MediaRenaming.PatternParsing
{
    public class Parser
    {
        //delimiter of format string in variables
        public const char FormatStringDelimiter = ':';

        public const char OpeningBrace = '{';
        public const char ClosingBrace = '}';
        public const char MaxLengthDelimiter = ',';
        public const string InspectionSegmentPattern = "InspectionDir";

        /// <summary>
        /// Example: AB{Date,8:yyyyMMdd}{INS_InspectionDir:0} yields ConstSegment AB,
        /// VariableSegment Date with format yyyyMMdd and max length 8, and an InspectionDirSegment
        /// named INS_InspectionDir with source Custom and parameter row 2.
        /// </summary>
        public ICollection<Segment> Parse(TORLATIX.ValvaRia.MediaRenaming.PatternModel renamingPattern)
        {
            //if there is no pattern, return empty list
            if (renamingPattern == null || string.IsNullOrEmpty(renamingPattern.Pattern))
            {
                return new List<Segment>();
            }

            var index = 0;
            var result = new List<Segment>();

            // Counts every parsed segment, constants included, so parameter rows are indexed by
            // segment position, not by the number of InspectionDir parts.
            int iSegment = 0;

            while (index < renamingPattern.Pattern.Length)
            {
                Segment nextSegment = this.ParseSegment(index, out index, renamingPattern, iSegment);
                
                if (nextSegment != null)
                {
                    result.Add(nextSegment);
                }

                iSegment++;
            }

            return result;
        }

        //determines what will be next segment according to current index
        private SegmentType GetSegmentType(string str, int currentIndex)
        {
            switch (str[currentIndex])
            {
                case OpeningBrace:
                    {
                        return GetVariableSegmentType(str, currentIndex);
                    }

                // Reached only when '}' starts a segment, since ParseConstant stops before either
                // brace; for a}b the constant a is read, then this throws.
                case ClosingBrace:
                    {
                        throw new InvalidOperationException($"First character of sentence cannot be opening brace {OpeningBrace}");
                    }

                default:
                    {
                        return SegmentType.String;
                    }
            }
        }

        private SegmentType GetVariableSegmentType(string str, int currentIndex)
        {
            // A missing '}' gives -1 here, and GetVariableContent then reports it.
            var closingIndex = str.IndexOf(ClosingBrace, currentIndex);
            if (closingIndex == -1)
            {
                return SegmentType.Variable;
            }

            int lenght = closingIndex - currentIndex - 1;
            var inspectionString = str.Substring(currentIndex + 1, lenght);
            // Any braced text containing InspectionDir anywhere in it is classified this way, so
            // it follows the InspectionDir rules rather than the Name,Max:Format syntax.
            if (inspectionString.Contains(InspectionSegmentPattern))
            {
                return SegmentType.InspectionDir;
            }

            return SegmentType.Variable;
        }

        private Segment ParseSegment(int currentIndex, out int indexAfterParsing, PatternModel renamingPattern, int iSegment)
        {
            // At the end of the string the index is returned unchanged and no segment is produced.
            if (renamingPattern.Pattern.Length - currentIndex == 0)
            {
                indexAfterParsing = currentIndex;
                return null;
            }

            switch (this.GetSegmentType(renamingPattern.Pattern, currentIndex))
            {
                case SegmentType.Variable:
                    {
                        return this.ParsePatternVariable(currentIndex, out indexAfterParsing, renamingPattern.Pattern);
                    }

                case SegmentType.String:
                    {
                        return this.ParseConstant(currentIndex, out indexAfterParsing, renamingPattern.Pattern);
                    }

                case SegmentType.InspectionDir:
                    {
                        return this.ParseInspectionDirPattern(currentIndex, out indexAfterParsing, renamingPattern, iSegment);
                    }

                default:
                    {
                        throw new Exception();
                    }
            }
        }

        private ConstSegment ParseConstant(int currentIndex, out int indexAfterParsing, string str)
        {
            // Reads literal text up to the next brace or the end; for ab{c} from index 0 it
            // returns ab and index 2.
            var nextControlCharIndex = str.IndexOfAny(new[] { OpeningBrace, ClosingBrace }, currentIndex);

            if (nextControlCharIndex == -1)
            {
                nextControlCharIndex = str.Length;
            }

            var constStringLenght = nextControlCharIndex - currentIndex;
            var constString = str.Substring(currentIndex, constStringLenght);

            currentIndex += constStringLenght;

            indexAfterParsing = currentIndex;
            return new ConstSegment(constString);
        }

        private VariableSegment ParsePatternVariable(int currentIndex, out int indexAfterParsing, string str)
        {
            var variableContent = this.GetVariableContent(currentIndex, out indexAfterParsing, str);
            return this.ParsetVariableContent(variableContent);
        }

        private string GetVariableContent(int currentIndex, out int indexAfterParsing, string str)
        {
            //first character of variable is opening brace
            currentIndex++;

            var closingBracketIndex = str.IndexOf(ClosingBrace, currentIndex);

            if (closingBracketIndex == -1)
            {
                throw new InvalidOperationException("Could not find closing brace for variable");
            }

            // A '{' before the closing brace means a nested or unclosed variable, as in {a{b},
            // which is rejected.
            var invalidOpenBraceIndex = str.IndexOf(OpeningBrace, currentIndex);
            if (invalidOpenBraceIndex != -1 && invalidOpenBraceIndex < closingBracketIndex)
            {
                throw new InvalidOperationException("Misplaced opening brace found");
            }

            var variableContentLength = closingBracketIndex - currentIndex;

            var variableContent = str.Substring(currentIndex, variableContentLength);
            // Steps past the content and the closing brace, so parsing resumes right after '}'.
            currentIndex += variableContentLength + 1;

            indexAfterParsing = currentIndex;
            return variableContent;
        }

        private VariableSegment ParsetVariableContent(string variableContent)
        {
            // The ':' split comes before the ',' split, so the syntax is Name,Max:Format; the
            // format may contain ',' but not ':'.
            var sentenceParts = variableContent.Split(FormatStringDelimiter);
            if (sentenceParts.Length == 1)
            {
                return this.ParseVariableSegmentContent(variableContent);
            }

            if (sentenceParts.Length == 2)
            {
                var constString = sentenceParts[0];
                var formatString = sentenceParts[1];
                return this.ParseVariableSegmentContent(constString, formatString);
            }

            throw new Exception($"More than one format string delimiters {FormatStringDelimiter} found in variable");
        }

        private VariableSegment ParseVariableSegmentContent(string variableSegmentContent, string formatString = null)
        {
            // For Date,8 this gives name Date and max length 8; without ',' the segment has no
            // length limit.
            var variableSegmentParts = variableSegmentContent.Split(MaxLengthDelimiter);
            var constString = variableSegmentParts[0];
            if (variableSegmentParts.Length > 2)
            {
                throw new InvalidOperationException($"More than one {MaxLengthDelimiter} charactyer found");
            }

            if (variableSegmentParts.Length == 2)
            {
                var maxLengthString = variableSegmentParts[1];
                // NumberStyles.None accepts digits only, so signs, spaces and values beyond int
                // range fail here; 0 parses but VariableSegment rejects it.
                if (!int.TryParse(maxLengthString, NumberStyles.None, CultureInfo.InvariantCulture, out int maxLength))
                {
                    throw new InvalidOperationException($"Invalid max length string: {maxLengthString}");
                }

                return new VariableSegment(constString, formatString, maxLength);
            }

            return new VariableSegment(constString, formatString);
        }

        private InspectionDirSegment ParseInspectionDirPattern(int currentIndex, out int indexAfterParsing, PatternModel renamingPattern, int segmentIndex)
        {
            var variableContent = this.GetVariableContent(currentIndex, out indexAfterParsing, renamingPattern.Pattern);
            return this.ParseInspectionDirContent(renamingPattern, variableContent, segmentIndex);
        }

        private InspectionDirSegment ParseInspectionDirContent(PatternModel renamingPattern, string variableContent, int segmentIndex)
        {
            // Only one ':' is allowed: the text before it is the name, the optional text after it
            // the value source; no max length is parsed for this kind of segment.
            string[] contentSplit = variableContent.Split(FormatStringDelimiter);
            if (contentSplit.Length > 2)
            {
                throw new InvalidOperationException("Invalid InspectionDir pattern");
            }

            string variableName = contentSplit[0];
            FieldValueSource sourceType = FieldValueSource.TemplateText;

            if (contentSplit.Length == 2)
            {
                sourceType = this.GetFieldValueSource(contentSplit[1]);
            }

            string[] variableParameters = this.GetVariableParameters(renamingPattern, segmentIndex);

            return new InspectionDirSegment(variableName, sourceType, variableParameters);
        }

        private FieldValueSource GetFieldValueSource(string sourceTypeNumber)
        {
            // Any text that is not an integer defined in FieldValueSource, such as x or 7, falls
            // back to TemplateText, as does a missing source part.
            if (int.TryParse(sourceTypeNumber, out int iSourceType)
                && Enum.IsDefined(typeof(FieldValueSource), iSourceType))
            {
                return (FieldValueSource)iSourceType;
            }

            return FieldValueSource.TemplateText;
        }

        private string[] GetVariableParameters(PatternModel renamingPattern, int segmentIndex)
        {
            // When PatternParameters is null the lifted comparison with null is false, so null is
            // returned; an index beyond the last row also gives null.
            if (segmentIndex < renamingPattern.PatternParameters?.Length)
            {
                return renamingPattern.PatternParameters[segmentIndex];
            }

            return null;
        }
    }
}
