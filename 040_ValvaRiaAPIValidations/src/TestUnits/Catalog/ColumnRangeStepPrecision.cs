/*
 * Checks whether a column's type agrees with its optional range start, range end, step and
 * precision, collecting failures keyed by argument position and, where a value should simply be
 * cleared or replaced, suggested new values. The static Validate and IsValid build a model from
 * the five arguments and run the instance Validate, which looks the type up and dispatches to
 * integer or decimal rules, skips date/time types, and rejects any set value for every other type.
 * IsValid then folds the model's lists into a failure dictionary and a full argument array with
 * the suggestions applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Validations.TestUnits.Catalog
{
	public class ColumnRangeStepPrecision
	{
		private const string CLASS_NAME = "ValvaRia.API.Validations.TestUnits.Catalog.ColumnRangeStepPrecision";

        /// <summary>
        /// Argument names in parameter order, so their indexes (ColumnType 0, RangeFrom 1, RangeTo
        /// 2, Steps 3, Precision 4) key both Failures and the suggestion array; shared by all
        /// instances and filled on the first static call.
        /// </summary>
        private static string[] _argumentNames;

        private bool _isValid;

        /// <summary>
        /// Does its work only while the array is null; each name must match a public property of
        /// this class, otherwise NotImplementedException is thrown.
        /// </summary>
        private static void EnsureArgumentNamesAreSet(params Func<string>[] arguments)
        {
            if (_argumentNames == null)
            {
                _argumentNames = arguments.Select(t => t()).ToArray();
                var classType = typeof(ColumnRangeStepPrecision);
                foreach (var argName in _argumentNames)
                {
                    if (classType.GetProperty(argName) == null) throw new NotImplementedException($"There is no property named with the argument name \"{argName}\"");
                }
            }
        }

        /// <summary>
        /// Linear search returning -1 for an unknown name; it reads the static array, so
        /// EnsureArgumentNamesAreSet must have run first or this throws NullReferenceException.
        /// </summary>
        private static int ArgIdx(string argumentName)
        {
			for (var i = 0; i < _argumentNames.Length; i++)
			{
				if (_argumentNames[i] == argumentName) return i;
			}
            return -1;
        }
		
		/// <summary>
		/// A null ColumnType becomes an empty string before validation; the returned model carries
		/// Failures and IsValidated for the caller.
		/// </summary>
		internal static ColumnRangeStepPrecision Validate(string ColumnType, decimal? RangeFrom, decimal? RangeTo, decimal? Steps, int? Precision)
        {
            EnsureArgumentNamesAreSet(() => nameof(ColumnType), () => nameof(RangeFrom), () => nameof(RangeTo), () => nameof(Steps), () => nameof(Precision));
            var model = new ColumnRangeStepPrecision()
            {
                ColumnType = ColumnType ?? string.Empty,
                RangeFrom = RangeFrom,
                RangeTo = RangeTo,
                Steps = Steps,
                Precision = Precision,
            };
			model.Validate();
			return model;
		}
		
		public static bool IsValid(string ColumnType, decimal? RangeFrom, decimal? RangeTo, decimal? Steps, int? Precision, out Dictionary<int, string> failures, out object[] autoUpdateSuggestions)
        {
            EnsureArgumentNamesAreSet(() => nameof(ColumnType), () => nameof(RangeFrom), () => nameof(RangeTo), () => nameof(Steps), () => nameof(Precision));
            var model = new ColumnRangeStepPrecision()
            {
                ColumnType = ColumnType ?? string.Empty,
                RangeFrom = RangeFrom,
                RangeTo = RangeTo,
                Steps = Steps,
                Precision = Precision,
            };
            var valid = model.Validate();

            // Keeps only the first message per argument index, e.g. two Steps failures become one
            // entry under key 3.
            failures = model.Failures.GroupBy(t => t.Key).ToDictionary(t => t.Key, t => t.First().Value);

            // Stays null when there are no suggestions or when all of them conflict.
            autoUpdateSuggestions = null;
            if (model.AutoUpdateSuggestions.Count > 0)
            {
                // Distinct drops repeated identical pairs, then any index still holding more than
                // one different value is discarded, so only unambiguous suggestions survive.
                var autoUpdatedValues = model.AutoUpdateSuggestions.Distinct().GroupBy(t => t.Key).Where(t => t.Count() == 1).ToDictionary(t => t.Key, t => t.First().Value);
                if (autoUpdatedValues.Count > 0)
                {
                    // Starts from the caller's values in argument order, so the result is a
                    // complete replacement set; e.g. a column type outside integer, decimal and
                    // date/time with RangeFrom 5 and Steps 2 yields {ColumnType, null, RangeTo,
                    // null, Precision}.
                    object[] suggestions = { ColumnType, RangeFrom, RangeTo, Steps, Precision };
                    foreach (var autoUpdatedValue in autoUpdatedValues)
                    {
                        suggestions[autoUpdatedValue.Key] = autoUpdatedValue.Value;
                    }
                    autoUpdateSuggestions = suggestions;
                }
            }
            return valid;
		}


        public List<KeyValuePair<int, string>> Failures { get; } = new List<KeyValuePair<int, string>>();

        /// <summary>
        /// Pairs of argument index and proposed replacement value, where null means clearing that
        /// argument.
        /// </summary>
        private List<KeyValuePair<int, object>> AutoUpdateSuggestions { get; } = new List<KeyValuePair<int, object>>();

        /// <summary>
        /// Not public, so models come from the static entry points, which also set the argument
        /// names the instance checks rely on.
        /// </summary>
        internal
#region Model Definition
        ColumnRangeStepPrecision()
		{
		}

        public bool IsValidated { get; private set; }

        /// <summary>
        /// Validates on first use and returns the cached result afterwards; a failed type lookup
        /// leaves IsValidated false, so the next call validates again.
        /// </summary>
        public bool IsValid()
        {
            if (!this.IsValidated)
            {
                this.Validate();
            }
            return _isValid;
        }

        private void AddFailure(int argumentIndex, string message)
        {
            this.Failures.Add(new KeyValuePair<int, string>(argumentIndex, message));
        }

        /// <summary>
        /// The condition lets callers add a suggestion only for arguments that currently hold a
        /// value.
        /// </summary>
        private void AddAutoUpdateSuggestion<T>(bool condition, int argumentIndex, T value)
        {
            if (!condition) return;
            this.AutoUpdateSuggestions.Add(new KeyValuePair<int, object>(argumentIndex, value));
        }

		public string ColumnType { get; private set; }
		public decimal? RangeFrom { get; private set; }
		public decimal? RangeTo { get; private set; }
		public decimal? Steps { get; private set; }
		public int? Precision { get; private set; }
#endregion
		
		/// <summary>
		/// Appends to Failures without clearing them first, so calling it twice records every
		/// failure twice.
		/// </summary>
		public bool Validate()
		{
            string failure;
            var colTypeRes = NamedDataTypeMappings.Get(this.ColumnType)
                .IsSuccess(out var dataTypeMapping, out failure);
            if (!colTypeRes)
            {
                // The lookup's failure text may be null, in which case the message shows "-".
                AddFailure(ArgIdx(nameof(ColumnType)),
                    ValvaRiaAPIShared.Translation.Txt(
                        CLASS_NAME,
                        "Validate_ColumnTypeInvalid",
                        "Receive data type for \"{0}\" failed (response: {1})",
                        this.ColumnType, failure ?? "-"));
				// Returns before IsValidated and _isValid are set, and no other argument is
				// checked.
				return false;
			}

            if (dataTypeMapping.IsIntegerType())
            {
                ValidateInteger();
            }
            else if (dataTypeMapping.IsDecimalType())
            {
                ValidateDecimal();
            }
            else if (!dataTypeMapping.IsDateTimeType())
            {
                // Reached for types that are neither integer, decimal nor date/time; date/time
                // types skip every check. Any set value gives one failure under the ColumnType
                // index plus a suggestion to clear each value that is set.
                if (this.RangeFrom.HasValue || this.RangeTo.HasValue || this.Steps.HasValue || this.Precision.HasValue)
                {
                    this.AddFailure(ArgIdx(nameof(ColumnType)), 
                        ValvaRiaAPIShared.Translation.Txt(
                            CLASS_NAME, 
                            "Validate_ValuesUnsupported", 
                            "Column type \"{0}\" does not support range/steps/precision but has values set", 
                            this.ColumnType));
                    this.AddAutoUpdateSuggestion(this.RangeFrom.HasValue, ArgIdx(nameof(RangeFrom)), (decimal?)null);
                    this.AddAutoUpdateSuggestion(this.RangeTo.HasValue, ArgIdx(nameof(RangeTo)), (decimal?)null);
                    this.AddAutoUpdateSuggestion(this.Steps.HasValue, ArgIdx(nameof(Steps)), (decimal?)null);
                    this.AddAutoUpdateSuggestion(this.Precision.HasValue, ArgIdx(nameof(Precision)), (int?)null);
                }
            }

			// Reached by every type that passed the lookup; valid means no branch recorded a
			// failure.
			this.IsValidated = true;
			_isValid = this.Failures.Count == 0;
			return _isValid;
		}

        /// <summary>
        /// Precision above zero fails and is suggested as null; zero or negative passes. With both
        /// ends given, each must convert to a 64-bit integer before the order and step checks; with
        /// one end only, that end's conversion is checked and Steps is not looked at.
        /// </summary>
        private void ValidateInteger()
        {
            // Precision
            if (this.Precision.HasValue)
            {
                if (this.Precision.Value > 0)
                {
                    AddFailure(ArgIdx(nameof(Precision)),
                        ValvaRiaAPIShared.Translation.Txt(
                            CLASS_NAME, 
                            "ValidateInteger1",
                            "Precision value \"{0}\" is invalid for column type \"{1}\"", 
                            this.Precision, this.ColumnType));
                    AddAutoUpdateSuggestion(true, ArgIdx(nameof(Precision)), (decimal?)null);
                }
            }
            if (this.RangeFrom.HasValue && this.RangeTo.HasValue)
            {
                var isLongRangeFrom = this.RangeFrom.Value.TryConvertToInt64(out var intRangeFrom);
                var isLongRangeTo = this.RangeTo.Value.TryConvertToInt64(out var intRangeTo);
                if (isLongRangeFrom && isLongRangeTo)
                {
                    ValidateIntegerRangeFromTo(intRangeFrom, intRangeTo);
                }
                else if (isLongRangeFrom)
                {
                    // Only the end that fails conversion is blamed; when both fail, the same
                    // message is filed under both indexes.
                    AddFailure(ArgIdx(nameof(RangeTo)), translationTextRangeToInvalid());
                }
                else if (isLongRangeTo)
                {
                    AddFailure(ArgIdx(nameof(RangeFrom)), translationTextRangeFromInvalid());
                }
                else
                {
                    var rangeFromAndToInvalid =
                        ValvaRiaAPIShared.Translation.Txt(
                            CLASS_NAME, 
                            "ValidateInteger_RangeFromAndToInvalid",
                            "Range from value \"{0}\" and to value \"{1}\" are not valid for column type \"{2}\"", 
                            this.RangeFrom, this.RangeTo, this.ColumnType);
                    AddFailure(ArgIdx(nameof(RangeFrom)), rangeFromAndToInvalid);
                    AddFailure(ArgIdx(nameof(RangeTo)), rangeFromAndToInvalid);
                }
                // Runs whether or not the ends converted, so a Steps value that fails conversion
                // can be reported under index 3 here and again by ValidateIntegerRangeFromTo.
                ValidateIntegerStepsWithRangeSpecs();
            }
            else
            {
                if (this.RangeFrom.HasValue)
                {
                    if (!this.RangeFrom.Value.TryConvertToInt64(out long _))
                    {
                        AddFailure(ArgIdx(nameof(RangeFrom)), translationTextRangeFromInvalid());
                    }
                }
                else if (this.RangeTo.HasValue)
                {
                    if (!this.RangeTo.Value.TryConvertToInt64(out long _))
                    {
                        AddFailure(ArgIdx(nameof(RangeTo)), translationTextRangeToInvalid());
                    }
                }
            }
            // Local functions read the properties at call time, so the messages show the original
            // decimal values.
            string translationTextRangeFromInvalid() => ValvaRiaAPIShared.Translation.Txt(CLASS_NAME, "ValidateInteger_InvalidRangeFrom", "Range from value \"{0}\" is invalid for column type \"{1}\"", this.RangeFrom, this.ColumnType);
            string translationTextRangeToInvalid() => ValvaRiaAPIShared.Translation.Txt(CLASS_NAME, "ValidateInteger_InvalidRangeTo", "Range to value \"{0}\" is invalid for column type \"{1}\"", this.RangeTo, this.ColumnType);
        }
        
        /// <summary>
        /// Order check first: a start above the end fails on RangeFrom and skips all step checks.
        /// Steps must then convert and be non-negative; with equal ends only a zero step passes,
        /// and a positive step is also suggested as null.
        /// </summary>
        private void ValidateIntegerRangeFromTo(long intRangeFrom, long intRangeTo)
        {
            if (intRangeFrom > intRangeTo)
            {
                AddFailure(ArgIdx(nameof(RangeFrom)), 
                    ValvaRiaAPIShared.Translation.Txt(
                        CLASS_NAME, 
                        "ValidateIntegerRangeFromTo1",
                        "Range from value \"{0}\" is lower than range to value \"{1}\"", 
                        RangeFrom, RangeTo));
            }
            else if (this.Steps.HasValue)
            {
                if (!this.Steps.Value.TryConvertToInt64(out var intSteps) || intSteps.CompareTo(0) < 0)
                {
                    AddFailure(ArgIdx(nameof(Steps)), 
                        ValvaRiaAPIShared.Translation.Txt(
                            CLASS_NAME, 
                            "ValidateIntegerRangeFromTo2",
                            "Steps value \"{0}\" is not valid for column type \"{1}\"", 
                            this.Steps, ColumnType));
                }
                else if (intRangeFrom == intRangeTo)
                {
                    if (this.Steps.Value > 0)
                    {
                        AddFailure(ArgIdx(nameof(Steps)), 
                            ValvaRiaAPIShared.Translation.Txt(
                                CLASS_NAME, 
                                "ValidateIntegerRangeFromTo3",
                                "Steps value \"{0}\" is not valid with range from value \"{1}\" and range to value \"{2}\"",
                                Steps, RangeFrom, RangeTo));
                        this.AddAutoUpdateSuggestion(true, ArgIdx(nameof(Steps)), (decimal?)null);
                    }
                }
                else if (this.Steps.Value != 0)
                {
                    // Double division so a non-whole step count shows up; e.g. 0 to 10 with step 2
                    // gives 5.0, and 0 + 5 × 2 = 10 passes. A zero step with unequal ends skips
                    // this block and passes.
                    var intCountSteps = (double)(intRangeTo - intRangeFrom) / intSteps;
                    if (!intCountSteps.TryConvertToInt64(out var intCountStepsInt64))
                    {
                        AddFailure(ArgIdx(nameof(Steps)), 
                            ValvaRiaAPIShared.Translation.Txt(
                                CLASS_NAME, 
                                "ValidateIntegerRangeFromTo4",
                                "Steps value \"{0}\" with range from \"{1}\" and to \"{2}\" is invalid", 
                                Steps, RangeFrom, RangeTo));
                    }
                    else if (intRangeFrom + intCountStepsInt64 * intSteps != intRangeTo)
                    {
                        // The end must be reached exactly by whole steps; the message shows the
                        // count with up to four decimals.
                        AddFailure(ArgIdx(nameof(Steps)), 
                            ValvaRiaAPIShared.Translation.Txt(
                                CLASS_NAME, 
                                "ValidateIntegerRangeFromTo5",
                                "Steps value \"{0}\" with range from \"{1}\" and to \"{2}\" is suspicious. Amount of steps in range is \"{3}\"", 
                                Steps, RangeFrom, RangeTo, intCountSteps.ToString("#,##0.0###")));
                    }
                }
            }
        }

        /// <summary>
        /// Only checks that Steps converts to a 64-bit integer; its sign and fit in the range are
        /// handled by ValidateIntegerRangeFromTo.
        /// </summary>
        private void ValidateIntegerStepsWithRangeSpecs()
        {
            if (this.Steps.HasValue)
            {
                if (!this.Steps.Value.TryConvertToInt64(out var intSteps))
                {
                    AddFailure(ArgIdx(nameof(Steps)), 
                        ValvaRiaAPIShared.Translation.Txt(
                            CLASS_NAME, 
                            "ValidateIntegerStepsWithRangeSpecs1",
                            "Steps value \"{0}\" is not valid for column type \"{1}\"", 
                            this.Steps, ColumnType));
                }
            }
        }
        
        /// <summary>
        /// Precision is not checked for decimal columns. With both ends set, order and step fit are
        /// checked; with one end set, only the step sign is checked.
        /// </summary>
        private void ValidateDecimal()
        {
            if (this.RangeFrom.HasValue && this.RangeTo.HasValue)
            {
                ValidateDecimalRangeFromTo(this.RangeFrom.Value, this.RangeTo.Value);
                ValidateDecimalStepsWithRangeSpecs(this.RangeFrom.Value, this.RangeTo.Value);
            }
            else
            {
                if (this.RangeFrom.HasValue)
                {
                    ValidateDecimalStepsWithEitherRangeSpecs(nameof(RangeFrom), this.RangeFrom.Value);
                }
                else if (this.RangeTo.HasValue)
                {
                    ValidateDecimalStepsWithEitherRangeSpecs(nameof(RangeTo), this.RangeTo.Value);
                }
            }
        }
        
        private void ValidateDecimalRangeFromTo(decimal decRangeFrom, decimal decRangeTo)
        {
            // A start above the end fails on RangeFrom, but ValidateDecimal still runs the step
            // checks afterwards.
            if (decRangeFrom > decRangeTo)
            {
                AddFailure(ArgIdx(nameof(RangeFrom)), 
                    ValvaRiaAPIShared.Translation.Txt(
                        CLASS_NAME, 
                        "ValidateDecimalRangeFromTo1",
                        "Range from value \"{0}\" is lower than range to value \"{1}\"", 
                        this.RangeFrom, this.RangeTo));
            }
        }

        private void ValidateDecimalStepsWithRangeSpecs(decimal decRangeFrom, decimal decRangeTo)
        {
            if (this.Steps.HasValue)
            {
                // Zero or negative steps fail; a replacement step is suggested only when the end
                // exceeds the start.
                if (this.Steps.Value <= 0)
                {
                    AddFailure(ArgIdx(nameof(Steps)), ValvaRiaAPIShared.Translation.Txt(
                        CLASS_NAME, 
                        "ValidateDecimalStepsWithRangeSpecs1",
                        "Steps value \"{0}\" with range from value \"{1}\" and to value \"{2}\" is invalid", 
                        this.Steps, this.RangeFrom, this.RangeTo));

                    if (decRangeTo > decRangeFrom)
                    {
                        var precision = 0;
                        // Scales both ends by 10 until both are whole, counting decimal places;
                        // e.g. 0.5 to 2.25 takes two passes (5 and 22.5, then 50 and 225), giving
                        // a suggested step of 0.01. decRangeTo is the parameter, so scaling it
                        // leaves the property unchanged.
                        for (var decRangeFromModifier = decRangeFrom; decRangeFromModifier != (long)decRangeFromModifier || decRangeTo != (long)decRangeTo; decRangeFromModifier = decRangeFromModifier * 10, decRangeTo = decRangeTo * 10)
                        {
                            precision++;
                        }

                        AddAutoUpdateSuggestion(true, ArgIdx(nameof(Steps)), 1m / (decimal)Math.Pow(10, precision));
                    }
                }
                else
                {
                    // Decimal division, e.g. 0 to 1 with step 0.25 gives 4, and 0 + 4 × 0.25 = 1
                    // passes; a count that does not land exactly on the end is reported with its
                    // fractional value.
                    var decCountSteps = (decRangeTo - decRangeFrom) / this.Steps.Value;
                    if (!decCountSteps.TryConvertToInt64(out var intCountSteps))
                    {
                        AddFailure(ArgIdx(nameof(Steps)), 
                            ValvaRiaAPIShared.Translation.Txt(
                                CLASS_NAME, 
                                "ValidateDecimalStepsWithRangeSpecs2",
                                "Steps value \"{0}\" with range from \"{1}\" and to \"{2}\" is invalid", 
                                Steps, RangeFrom, RangeTo));
                    }
                    else if (decRangeFrom + (intCountSteps * this.Steps.Value) != decRangeTo)
                    {
                        AddFailure(ArgIdx(nameof(Steps)),
                            ValvaRiaAPIShared.Translation.Txt(
                                CLASS_NAME, 
                                "ValidateDecimalStepsWithRangeSpecs3",
                                "Steps value \"{0}\" with range from \"{1}\" and to \"{2}\" is suspicious. Amount of steps in range is \"{3}\"", 
                                Steps, RangeFrom, RangeTo, decCountSteps.ToString("#,##0.0###")));
                    }
                }
            }
        }
        
        /// <summary>
        /// Without both ends only the step sign can be checked; the failure is filed under the
        /// given end's index rather than Steps, and the raw argument name goes into the message.
        /// </summary>
        private void ValidateDecimalStepsWithEitherRangeSpecs(string argumentName, decimal range)
        {
            if (this.Steps.HasValue)
            {
                if (this.Steps.Value <= 0)
                {
                    AddFailure(ArgIdx(argumentName), 
                        ValvaRiaAPIShared.Translation.Txt(
                            CLASS_NAME, 
                            "ValidateDecimalStepsWithEitherRangeSpecs1",
                            "Steps value \"{0}\" with {1} value \"{2}\" is invalid", 
                            this.Steps, argumentName, range));
                }
            }
        }
    }
}
