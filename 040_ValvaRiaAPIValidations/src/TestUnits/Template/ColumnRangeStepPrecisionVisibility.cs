/*
 * Validates one column definition's type, range, step, precision, visibility, mandatory flag and
 * default value, and reports failures keyed by argument position. The static Validate and IsValid
 * entry points each build an instance from their arguments and run the instance Validate. That
 * method first hands type, range, step and precision to the catalog ColumnRangeStepPrecision unit,
 * then adds its own visibility and default-value checks. Positions come from a static array of
 * argument names filled once from nameof lambdas, so index 0 is ColumnType and index 7 is
 * DefaultValue. IsValid turns the collected failures and suggested corrections into a dictionary
 * and an array laid out in that same argument order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Validations.TestUnits.Template
{
    public class ColumnRangeStepPrecisionVisibility
    {
        #region Fields
        /// <summary>
        /// Pairs of argument index and translated message; one argument can collect several
        /// messages, and the static IsValid keeps only the first one per index.
        /// </summary>
        public List<KeyValuePair<int, string>> Failures { get; } = new();
        /// <summary>
        /// Suggested replacement values keyed by argument index. The catalog check adds one entry
        /// per element of its suggestion array, including values it leaves unchanged, so the same
        /// index can appear more than once.
        /// </summary>
        private List<KeyValuePair<int, object>> AutoUpdateSuggestions { get; } = new();
        private const string CLASS_NAME = "ValvaRia.API.Validations.TestUnits.Template.ColumnRangeStepPrecisionVisibility";
        private bool _isValid;
        #endregion

        #region Argument names
        /// <summary>
        /// Shared by all instances and filled on the first Validate or IsValid call; ArgIdx depends
        /// on it being set before any check runs.
        /// </summary>
        private static string[] _argumentNames = null;

        /// <summary>
        /// Evaluates the name lambdas only on the first call, then checks each name against a
        /// public property of this class, so a misspelt name fails at once with
        /// NotImplementedException rather than producing wrong indexes.
        /// </summary>
        private static void EnsureArgumentNamesAreSet(params Func<string>[] arguments)
        {
            if (_argumentNames == null)
            {
                _argumentNames = arguments.Select(t => t.Invoke()).ToArray();

                // guard for incorrect argument names
                var type = typeof(ColumnRangeStepPrecisionVisibility);
                foreach (string argumentName in _argumentNames)
                {
                    if (type.GetProperty(argumentName) == null)
                    {
                        throw new NotImplementedException($"There is no property named with the argument name \"{argumentName}\"");
                    }
                }
            }
        }

        /// <summary>
        /// Linear search returning the position of the name in the argument list, or -1 when the
        /// name is not present.
        /// </summary>
        private static int ArgIdx(string argumentName)
        {
            for (int i = 0; i < _argumentNames.Length; i++)
            {
                if (_argumentNames[i] == argumentName)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region Constructors
        internal ColumnRangeStepPrecisionVisibility() { }

        internal static ColumnRangeStepPrecisionVisibility Validate(
            string ColumnType,
            decimal? RangeFrom = null,
            decimal? RangeTo = null,
            decimal? Steps = null,
            int? Precision = null,
            bool? Visible = null,
            bool? Mandatory = null,
            string DefaultValue = null
            )
        {
            // The order of these names sets the indexes used in Failures, in AutoUpdateSuggestions
            // and in the suggestion array built by IsValid.
            EnsureArgumentNamesAreSet(() => nameof(ColumnType),
                () => nameof(RangeFrom),
                () => nameof(RangeTo),
                () => nameof(Steps),
                () => nameof(Precision),
                () => nameof(Visible),
                () => nameof(Mandatory),
                () => nameof(DefaultValue));

            // A null ColumnType is stored as an empty string before validation.
            var instance = new ColumnRangeStepPrecisionVisibility
            {
                ColumnType = ColumnType ?? string.Empty,
                RangeFrom = RangeFrom,
                RangeTo = RangeTo,
                Steps = Steps,
                Precision = Precision,
                Visible = Visible,
                Mandatory = Mandatory,
                DefaultValue = DefaultValue,
            };
            instance.Validate();
            return instance;
        }

        public static bool IsValid(
            string ColumnType,
            decimal? RangeFrom,
            decimal? RangeTo,
            decimal? Steps,
            int? Precision,
            bool? Visible,
            bool? Mandatory,
            string DefaultValue,
            out Dictionary<int, string> failures,
            out object[] autoUpdateSuggestions
            )
        {
            // Must list the names in the same order as in Validate, because whichever entry point
            // is called first fixes the shared array.
            EnsureArgumentNamesAreSet(() => nameof(ColumnType),
                () => nameof(RangeFrom),
                () => nameof(RangeTo),
                () => nameof(Steps),
                () => nameof(Precision),
                () => nameof(Visible),
                () => nameof(Mandatory),
                () => nameof(DefaultValue));

            var instance = new ColumnRangeStepPrecisionVisibility
            {
                ColumnType = ColumnType ?? string.Empty,
                RangeFrom = RangeFrom,
                RangeTo = RangeTo,
                Steps = Steps,
                Precision = Precision,
                Visible = Visible,
                Mandatory = Mandatory,
                DefaultValue = DefaultValue,
            };
            var isValid = instance.Validate();
            // Groups by argument index and keeps the first message, so a second failure on the
            // same argument is dropped.
            failures = instance.Failures.GroupBy(t => t.Key).ToDictionary(
                t => t.Key,
                t => t.First().Value);

            autoUpdateSuggestions = null;
            if (instance.AutoUpdateSuggestions.Count > 0)
            {
                // Distinct removes repeated identical suggestions, and an index that still has two
                // different values is left out, so conflicting suggestions leave that argument
                // unchanged. For example Mandatory true, Visible false and no default yields the
                // single pair (5, true), which replaces Visible in the output array.
                var mergedSuggestions = instance.AutoUpdateSuggestions
                    .Distinct()
                    .GroupBy(t => t.Key)
                    .Where(t => t.Count() == 1)
                    .ToDictionary(
                        t => t.Key,
                        t => t.First().Value);

                if (mergedSuggestions.Count > 0)
                {
                    // Starts from the caller's original values in argument order, so the array has
                    // eight entries and only suggested indexes differ; ColumnType here is the raw
                    // argument, not the empty-string replacement. autoUpdateSuggestions stays null
                    // when nothing survives the merge.
                    var temp = new object[] { ColumnType, RangeFrom, RangeTo, Steps, Precision, Visible, Mandatory, DefaultValue };
                    foreach (var item in mergedSuggestions)
                    {
                        temp[item.Key] = item.Value;
                    }

                    autoUpdateSuggestions = temp;
                }
            }

            return isValid;
        }
        #endregion

        #region Properties
        public bool IsValidated { get; private set; }
        #endregion

        #region Public functions
        /// <summary>
        /// Runs Validate at most once per instance through this method, since each Validate call
        /// appends to Failures and AutoUpdateSuggestions again.
        /// </summary>
        public bool IsValid()
        {
            if (!IsValidated)
            {
                Validate();
            }
            return _isValid;
        }

        private void AddFailure(int argumentIndex, string message)
        {
            Failures.Add(new KeyValuePair<int, string>(argumentIndex, message));
        }

        /// <summary>
        /// Records the value only when condition is true.
        /// </summary>
        private void AddAutoUpdateSuggestion<T>(bool condition, int argumentIndex, T value)
        {
            if (!condition)
            {
                return;
            }

            AutoUpdateSuggestions.Add(new KeyValuePair<int, object>(argumentIndex, value));
        }
        #endregion

        #region Arguments/Params
        public string ColumnType { get; private set; }

        public decimal? RangeFrom { get; private set; }

        public decimal? RangeTo { get; private set; }

        public decimal? Steps { get; private set; }

        public int? Precision { get; private set; }

        public bool? Visible { get; private set; }

        public bool? Mandatory { get; private set; }

        public string DefaultValue { get; private set; }
        #endregion

        #region Test cases
        /// <summary>
        /// Collects failures from the catalog check and both local checks, then marks the instance
        /// validated; the result is true only when none of them added a failure.
        /// </summary>
        public bool Validate()
        {
            ValvaRia.API.Validations.TestUnits.Catalog.ColumnRangeStepPrecision.IsValid(
                ColumnType,
                RangeFrom,
                RangeTo,
                Steps,
                Precision,
                out Dictionary<int, string> columnRangeStepPrecisionFailures,
                out object[] suggestedAutoUpdates);

            // Keys of the catalog failures are positions among its five arguments, which are
            // passed here in the same order as this class's first five, so they reuse the same
            // indexes.
            Failures.AddRange(columnRangeStepPrecisionFailures);

            if (suggestedAutoUpdates != null)
            {
                for (int i = 0; i < suggestedAutoUpdates.Length; i++)
                {
                    AutoUpdateSuggestions.Add(new KeyValuePair<int, object>(i, suggestedAutoUpdates[i]));
                }
            }

            ValidateVisibilityMandatoryDefaultValue();
            ValidateColumnTypeDefaultValue();

            IsValidated = true;

            _isValid = Failures.Count == 0;

            return _isValid;
        }
        #endregion

        #region Test cases - column type/default value
        /// <summary>
        /// Flags an invisible mandatory column only when it has no default value. Null Mandatory
        /// counts as false and null Visible counts as false, so Mandatory true with Visible null
        /// also fails, and Visible = true is suggested. The return value is always true and is not
        /// used.
        /// </summary>
        private bool ValidateVisibilityMandatoryDefaultValue()
        {
            if (string.IsNullOrEmpty(DefaultValue))
            {
                if (Mandatory.GetValueOrDefault())
                {
                    if (!Visible.GetValueOrDefault())
                    {
                        AddFailure(ArgIdx(nameof(Visible)), ValvaRiaAPIShared.Translation.Txt(CLASS_NAME, "Validate_VisibleInvalid", "Mandatory columns, which do not have a default value set, are not allowed to be invisible"));
                        AddAutoUpdateSuggestion(true, ArgIdx(nameof(Visible)), true);
                    }
                }
            }

            return true;
        }

        private bool ValidateColumnTypeDefaultValue()
        {
            // Looks up the mapping for ColumnType; an unknown type adds a ColumnType failure with
            // the lookup error, or "-" when there is none, and skips the default value check.
            var receiveTypeResult = NamedDataTypeMappings.Get(ColumnType);
            if (receiveTypeResult.IsSuccess(out NamedDataTypeMapping type, out string error))
            {
                // An empty default, or one beginning with "=", is accepted without parsing.
                if (string.IsNullOrEmpty(DefaultValue) || DefaultValue.StartsWith("="))
                {
                    return true;
                }

                // Only numeric types restrict the default: it must parse as a double with any
                // number style and the invariant culture, so "12.5" passes while "abc" adds a
                // DefaultValue failure. Non-numeric types accept any default.
                if (type.IsNumericType() && !double.TryParse(DefaultValue, NumberStyles.Any, CultureInfo.InvariantCulture, out double _))
                {
                    AddFailure(ArgIdx(nameof(DefaultValue)), ValvaRiaAPIShared.Translation.Txt(CLASS_NAME, "Validate_DefaultValueInvalid", "Column default value \"{0}\" is invalid for data type \"{1}\"", DefaultValue, ColumnType));
                }
            }
            else
            {
                AddFailure(ArgIdx(nameof(ColumnType)), ValvaRiaAPIShared.Translation.Txt(CLASS_NAME, "Validate_ColumnTypeInvalid", "Receive data type for \"{0}\" failed (response: {1})", ColumnType, error ?? "-"));
                return false;
            }

            return true;
        }
        #endregion
    }
}
