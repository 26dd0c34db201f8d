/*
 * Holds the combined outcome of a validation run, a flags value plus the rows behind it, and a
 * grid row model for each finding.
 */
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using System;
using System.Collections.Generic;

namespace TORLATIX.GISValidator
{
    public class ValidationResult
    {
        public ValidationResult(ValidationResultFlags validationResult, List<ValidationResultRow> output)
        {
            Result = validationResult;
            Output = output;
        }
        public ValidationResult(ValidationResultFlags validationResult, ValidationResultRow output)
        {
            Result = validationResult;
            Output = new List<ValidationResultRow>() { output };
        }

        /// <summary>
        /// Result is built with |, so HasError and HasWarning can both be true at once.
        /// </summary>
        public bool HasError => Result.HasFlag(ValidationResultFlags.Error);
        public bool HasWarning => Result.HasFlag(ValidationResultFlags.Warning);
        /// <summary>
        /// IsValid compares for equality with Ok rather than testing a flag.
        /// </summary>
        public bool IsValid => Result == ValidationResultFlags.Ok;

        public List<ValidationResultRow> Output { get; set; }
        /// <summary>
        /// The internal setter lets code in this assembly OR further flags into an existing result.
        /// </summary>
        public ValidationResultFlags Result { get; internal set; }
    }

    public class ValidationResultRow : IBaseGridRowModel
    {
        public int RuleId { get; set; }
        public string ExternalId { get; set; }
        public string LayerName { get; set; }
        public long Uid { get; set; }
        public ValidationResultFlags Level { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Every row reports Guid.Empty as its Id.
        /// </summary>
        public Guid Id => Guid.Empty;
        public object DataObject => this;
        public bool IsClone => false;
        public string Comment { get; set; }

        private Dictionary<string, string> _customFields;
        /// <summary>
        /// The dictionary is created lazily on first access, so rows without custom fields carry
        /// none.
        /// </summary>
        public Dictionary<string, string> CustomFields => _customFields ?? (_customFields = new Dictionary<string, string>());

        /// <summary>
        /// Known column names map to fixed properties. Any other name is looked up in the custom
        /// fields and yields null when absent.
        /// </summary>
        public object GetValue(GridColumnInfo column)
        {
            switch (column.BoundColumn)
            {
                case "LayerName":
                    return LayerName;
                case "Level":
                    return Level;
                case "Uid":
                    return Uid;
                case "Description":
                    return Description;
                case "RuleId":
                    return RuleId;
                case "ExternalId":
                    return ExternalId;
                case "Comment":
                    return Comment;
                default:
                    if (_customFields != null && _customFields.TryGetValue(column.BoundColumn, out var propVal))
                        return propVal;
                    return null;
            }
        }

        public ValidationResultRow() { }

        public ValidationResultRow(Dictionary<string, string> customFields)
        {
            // Stores the caller's dictionary itself, so later changes to it show through GetValue.
            this._customFields = customFields;
        }

        public void Invalidate()
        {
        }

        public void SetValue(GridColumnInfo column, object value)
        {
        }

        public void Update(object dataObject)
        {
        }
    }
}
