/*
 * Holds an InspectionDir part's name, its value source and its parameter row, validating the name
 * on construction. Parameters keeps the array passed in, which from Parser is a row of
 * PatternModel.PatternParameters itself or null. Equals is not overridden, so instances compare by
 * reference.
 */
using System;

namespace TORLATIX.ValvaRia.MediaRenaming.PatternParsing
{
    public class InspectionDirSegment : Segment
    {
        public string VariableName { get; }

        public string[] Parameters { get; }

        public FieldValueSource ValueSource { get; }

        public InspectionDirSegment(string variableName, FieldValueSource valueSource, string[] parameters)
        {
            this.ValidateVariableName(variableName);
            this.VariableName = variableName;
            this.Parameters = parameters;
            this.ValueSource = valueSource;
        }

        /// <summary>
        /// No ':' check is needed for names from Parser, whose split on ':' already removed it.
        /// </summary>
        private void ValidateVariableName(string variableName)
        {
            if (string.IsNullOrWhiteSpace(variableName))
            {
                throw new Exception("Variable name cannot be empty");
            }

            if (variableName.IndexOf(Parser.MaxLengthDelimiter) != -1)
            {
                throw new Exception($"Variable names cannot contain delimiter: {Parser.MaxLengthDelimiter}");
            }

            if (variableName.Contains(" "))
            {
                throw new Exception("Variable names cannot have spaces inside");
            }
        }
    }
}
