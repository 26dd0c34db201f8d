/*
 * Parses a report column definition such as "Field" or "Field.Reference" into its two parts. From
 * the referenced part it can also give the prefix before the first underscore, and it turns the
 * definition back into text.
 */
namespace TORLATIX.ValvaRia.DataExchange.Model
{
    internal class ReportGeneratorColumnDefinition
    {
        public string Field { get; set; }
        public string ReferenceField { get; set; }
        public bool HasReferencedField => !string.IsNullOrEmpty(ReferenceField);
        public ReportGeneratorColumnDefinition(string definition)
        {
            // For "Pipe.SEC_Code", Field becomes "Pipe", ReferenceField becomes "SEC_Code" and the
            // prefix is "SEC". Any third part after another dot is dropped.
            var arr = definition.Split('.');
            Field = arr[0];
            ReferenceField = arr.Length > 1 ? arr[1] : null;
        }
        public string GetReferenceColumnPrefix()
        {
            if (HasReferencedField)
            {
                return ReferenceField.Split('_')[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// With no referenced part, only Field is returned, without a trailing dot.
        /// </summary>
        public override string ToString()
        {
            if (!HasReferencedField)
            {
                return $"{Field}";
            }

            return $"{Field}.{ReferenceField}";
        }
    }
}
