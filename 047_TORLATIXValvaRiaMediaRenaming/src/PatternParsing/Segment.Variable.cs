/*
 * Represents a named pattern variable with an optional format string and an optional positive
 * maximum length, validated on construction. Equals and GetHashCode use all three properties, so
 * segments with equal fields compare equal in list comparisons and as dictionary keys.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.MediaRenaming.PatternParsing
{
    public class VariableSegment : Segment
    {
        public string VariableName { get; }

        public string FormatString { get; }

        public int? MaxLength { get; }

        public VariableSegment(string variableName, string formatString = null, int? maxLength = null)
        {
            this.ValidateVariableName(variableName);

            // A null maxLength makes the lifted comparison false, so no limit passes; 0 or any
            // negative value throws.
            if (maxLength <= 0)
            {
                throw new InvalidOperationException("Max length of variable cannot be 0 or negative");
            }

            this.VariableName = variableName;
            this.FormatString = formatString;
            this.MaxLength = maxLength;
        }

        /// <summary>
        /// Through Parser the ':' and ',' checks cannot fail, since its splits removed those
        /// characters; they guard direct construction. Whitespace-only names and names with a
        /// space, as in {My Name}, throw.
        /// </summary>
        private void ValidateVariableName(string variableName)
        {
            if (string.IsNullOrWhiteSpace(variableName))
            {
                throw new Exception("Variable name cannot be empty");
            }

            if (variableName.IndexOf(Parser.FormatStringDelimiter) != -1)
            {
                throw new Exception($"Variable names cannot contain format string delimiter: {Parser.FormatStringDelimiter}");
            }

            if (variableName.IndexOf(Parser.MaxLengthDelimiter) != -1)
            {
                throw new Exception($"Variable names cannot contain max length delimiter: {Parser.MaxLengthDelimiter}");
            }

            if (variableName.Contains(" "))
            {
                throw new Exception("Variable names cannot have spaces inside");
            }
        }

        public override bool Equals(object obj)
        {
            var segment = obj as VariableSegment;

            if (segment == null)
            {
                return false;
            }

            return this.VariableName == segment.VariableName
                && this.FormatString == segment.FormatString
                && EqualityComparer<int?>.Default.Equals(this.MaxLength, segment.MaxLength);
        }

        public override int GetHashCode()
        {
            // Combines the fields by multiply-and-add; products wrap on overflow in C#'s default
            // unchecked context, and null values hash as 0.
            var hashCode = 213715053;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.VariableName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.FormatString);
            hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(this.MaxLength);
            return hashCode;
        }

        public override string ToString()
        {
            // Produces e.g. VariableSegment: { VariableName = Date, FormatString = yyyyMMdd,
            // MaxLength = 8 }.
            return string.Format("{0}: {1}", typeof(VariableSegment).Name, new
            {
                this.VariableName,
                this.FormatString,
                this.MaxLength,
            });
        }
    }
}
