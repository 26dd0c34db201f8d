/*
 * Collects the outcome of a validation pass as two separate message lists, missing mandatory
 * fields and other validation errors, and derives the state flags from them. Callers add messages
 * through the Add methods, check IsValid or the Has flags, read the joined text for display, and
 * call Clear before reusing the instance.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Base.Validation;
using Infragistics.Win.UltraWinDataSource;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>
    /// Provides information about current validation state
    /// </summary>
    public class ValidateGridContainerModel
    {
        public bool CanUserSaveInvalidData { get; set; }

        /// <summary>
        /// Duplicates are kept, so adding the same field twice lists it twice.
        /// </summary>
        private readonly List<string> _missingMandatoryFields = new List<string>();
        private readonly List<string> _validationErors = new List<string>();

        public bool HasMissingFields
        {
            get { return _missingMandatoryFields.Count > 0; }
        }

        public bool HasValidationErrors
        {
            get { return _validationErors.Count > 0; }
        }

        public bool IsValid
        {
            get { return !HasMissingFields && !HasValidationErrors; }
        }

        public void AddMissingMandatoryField(string field)
        {
            _missingMandatoryFields.Add(field);
        }

        public void AddMissingMandatoryFields(IEnumerable<string> fields)
        {
            // AddRange throws ArgumentNullException when fields is null.
            _missingMandatoryFields.AddRange(fields);
        }

        public void AddValidationError(string error)
        {
            _validationErors.Add(error);
        }

        public void AddValidationErrors(IEnumerable<string> errors)
        {
            _validationErors.AddRange(errors);
        }

        public string GetMissingMandatoryFields()
        {
            // Returns an empty string when nothing was added; otherwise one entry per line.
            return string.Join(Environment.NewLine, _missingMandatoryFields);
        }

        public string GetValidationErrors()
        {
            return string.Join(Environment.NewLine, _validationErors);
        }

        internal void Clear()
        {
            _missingMandatoryFields.Clear();
            _validationErors.Clear();
        }
    }
}
