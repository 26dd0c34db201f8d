/*
 * Describes one JSON field by its key, type and constraints, and checks a single entity against
 * it. The constructor throws on inconsistent definitions, so a bad field table fails as soon as it
 * is built. Validate runs its checks in a fixed order, key existence, custom rule, type-specific
 * format and range, then acceptable codes, and returns only the first problem or null when the
 * field passes. The private err helper fills in the field name and a text form of the raw value.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    public class ValidationField
    {
        // Regular expression to validate GUID strings (does not enforce casing)
        private static readonly Regex GuidRegex = new Regex("^{[0-9a-fA-F]{8}-([0-9a-fA-F]{4}-){3}[0-9a-fA-F]{12}}$");
        // Expected date format (used with minimumDate and static CultureInfo properties)
        private static readonly String DateFormat = "yyyyMMdd";
        // Instance of culture information to force a specific date format (e.g. avoid a "-" being interpreted as a locale-specific separator)
        private static readonly CultureInfo CultureInfo = new CultureInfo("en-US");
        // Regular expression to validate time strings in "HH:MM" format
        private static readonly Regex TimeRegex = new Regex(@"^(?:2[0-3]|[01][0-9]):[0-5][0-9]$");
        // Regular expression to validate decimal strings
        private static readonly Regex DecimalRegex = new Regex(@"^-?\d+(?:\.\d{1,})?$");
        // Minimum allowable date (to protect against inspectors using obviously wrong dates such as 0001/01/01)
        private static readonly DateTime minimumDate = new DateTime(1900, 1, 1);

        /// <summary>
        /// Only CodenameEn is used as the JSON key and in messages; the other names are only
        /// stored.
        /// </summary>
        public string CodenameEn;
        public string CodenameEs;
        public string CodenameFr;

        public FieldType Type;
        public Required Required;

        // String only:
        public int? MaxLength;

        // Decimal and integer only:
        public decimal? MinValue;
        public decimal? MaxValue;

        // String only:
        public Regex Regex;

        /// <summary>
        /// Runs on the whole entity after the key-exists check and before type checks; its Code and
        /// Message form the error.
        /// </summary>
        public CustomValidation CustomValidation;

        /// <summary>
        /// Sibling keys: when this field is absent and any of them is present, this field is
        /// reported as required.
        /// </summary>
        public string[] RequiredIfPresent;
        /// <summary>
        /// Compared against the upper-cased value, so entries must be upper case to match.
        /// </summary>
        public string[] AcceptableValues;
        /// <summary>
        /// Null means no limit on decimal places.
        /// </summary>
        public int? MaxDecimals;
        /// <summary>
        /// Rejects whitespace-only strings even when the field is not Required.Always.
        /// </summary>
        public bool? EnsureNotBlank;

        public ValidationField(
            string codenameEn,
            string codenameEs = "",
            string codenameFr = "",
            FieldType type = FieldType.String,
            Required required = Required.Optional,
            int? maxLength = null,
            decimal? minValue = null,
            decimal? maxValue = null,
            Regex regex = null,
            CustomValidation val = null,
            string[] requiredIfPresent = null,
            string[] acceptableValues = null,
            int? maxDecimals = null,
            bool? ensureNotBlank = null
        )
        {
            CodenameEn = codenameEn;
            CodenameEs = codenameEs;
            CodenameFr = codenameFr;
            Type = type;
            Required = required;
            MaxLength = maxLength;
            MinValue = minValue;
            MaxValue = maxValue;
            Regex = regex;
            CustomValidation = val;
            RequiredIfPresent = requiredIfPresent;
            AcceptableValues = acceptableValues;
            MaxDecimals = maxDecimals;
            EnsureNotBlank = ensureNotBlank;

            // A string field needs at least one of maxLength, acceptableValues or regex, but not
            // both maxLength and acceptableValues; maxLength is only for strings and maxDecimals
            // only for decimals.
            if (type == FieldType.String)
            {
                if (maxLength != null && acceptableValues != null)
                {
                    throw new Exception($"{codenameEn} maximum length is redundant when acceptable values are defined.");
                }

                if (maxLength == null && acceptableValues == null && regex == null)
                {
                    throw new Exception($"{codenameEn} is defined as a string but it has no regex, maximum length or acceptable values defined.");
                }
            }
            else if (maxLength != null)
            {
                throw new Exception($"{codenameEn} maxLength is not applicable because it is not defined as a string.");
            }

            if (type != FieldType.Decimal && MaxDecimals != null)
            {
                throw new Exception($"{codenameEn} is not a decimal and thus should not define MaxDecimals.");
            }
        }

        public ValidationError Validate(string entityName, JObject entity, string id)
        {
            // The indexer returns C# null only for an absent key; a key holding JSON null gets
            // past this check.
            if (entity[CodenameEn] == null)
            {
                return err(entityName, id, entity, "MISSING_REQUIRED_KEY", $"{CodenameEn} key is missing.");
            }

            if (CustomValidation != null && !CustomValidation.SuccessCondition(entity))
            {
                return err(entityName, id, entity, CustomValidation.Code, $"{CodenameEn} {CustomValidation.Message}.");
            }

            // A field that Has reports gets type checks here; otherwise the required rules in the
            // else branch apply.
            if (entity.Has(CodenameEn))
            {
                JToken value = entity[CodenameEn];

                // Each case returns at its first failure; passing values fall through to the
                // acceptable-values check.
                switch (Type)
                {
                    case FieldType.String:
                        if (value.Type != JTokenType.String)
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be a string.");
                        }

                        // Blankness is judged after trimming, so "  " fails for required fields.
                        if (Required == Required.Always && value.Value<string>().Trim().Length == 0)
                        {
                            return err(entityName, id, entity, "MISSING_REQUIRED_VALUE", $"{CodenameEn} cannot be blank.");
                        }

                        // Length counts the untrimmed string.
                        if (MaxLength != null && value.Value<string>().Length > MaxLength)
                        {
                            return err(entityName, id, entity, "TOO_LONG", $"{CodenameEn} is too long (maximum {MaxLength} characters).");
                        }

                        if (Regex != null && !Regex.IsMatch(value.Value<string>()))
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} does not match the expected format.");
                        }

                        if (EnsureNotBlank == true && string.IsNullOrWhiteSpace(value.Value<string>()))
                        {
                            return err(entityName, id, entity, "MISSING_REQUIRED_VALUE", $"{CodenameEn} cannot be blank.");
                        }

                        break;
                    case FieldType.Decimal:
                        // Decimals must arrive as JSON strings, so precision and trailing zeros
                        // survive; a JSON number is rejected.
                        if (value.Type != JTokenType.String)
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be a string-formatted decimal.");
                        }

                        string valueStr = value.Value<string>();

                        if (valueStr == "")
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} cannot be blank.");
                        }

                        // Accepts an optional minus, digits and an optional fraction of at least
                        // one digit: "-12.5" passes, while "+1", "1.", ".5" and "1e3" do not.
                        if (!DecimalRegex.IsMatch(valueStr))
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} is not a correctly formatted decimal.");
                        }

                        // The pattern has already passed, so a failed parse here means the value
                        // is beyond decimal range.
                        if (!decimal.TryParse(valueStr, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal valueDecimal))
                        {
                            return err(entityName, id, entity, "INVALID_VALUE", $"{CodenameEn} is out of range.");
                        }

                        if (MinValue != null && valueDecimal < MinValue)
                        {
                            // A MinValue of 0 is worded as not being negative.
                            return err(entityName, id, entity, "INVALID_VALUE", $"{CodenameEn} must {(MinValue == 0 ? "not be negative" : $"be at least {MinValue}")}.");
                        }

                        if (MaxValue != null && valueDecimal > MaxValue)
                        {
                            return err(entityName, id, entity, "INVALID_VALUE", $"{CodenameEn} must not be over {MaxValue}.");
                        }

                        // Reads the scale from the decimal's bits, which keeps trailing zeros:
                        // "3.140" has 3 places and fails a limit of 2. With MaxDecimals null the
                        // comparison is false and the check is skipped.
                        byte decimalPlaces = (byte)((decimal.GetBits(valueDecimal)[3] >> 16) & 0x7F);

                        if (decimalPlaces > MaxDecimals)
                        {
                            // A limit of 0 is worded as requiring an integer.
                            return err(entityName, id, entity, "INCORRECT_FORMAT", MaxDecimals == 0 ? $"{CodenameEn} must be a string-formatted integer." : $"{CodenameEn} must not have over {MaxDecimals} decimal places.");
                        }

                        break;
                    case FieldType.Integer:
                        // Only JSON integer tokens pass; 5.0 or "5" is rejected.
                        if (value.Type != JTokenType.Integer)
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be an integer.");
                        }

                        int valueInt;
                        // Integers too large for int throw during conversion and are reported as
                        // out of range.
                        try
                        {
                            valueInt = value.Value<int>();
                        }
                        catch (OverflowException)
                        {
                            return err(entityName, id, entity, "INVALID_VALUE", $"{CodenameEn} is out of range.");
                        }
                        catch (InvalidCastException)
                        {
                            return err(entityName, id, entity, "INVALID_VALUE", $"{CodenameEn} is out of range.");
                        }

                        if (MinValue != null && valueInt < MinValue)
                        {
                            return err(entityName, id, entity, "INVALID_VALUE", $"{CodenameEn} must be at least {MinValue}.");
                        }

                        if (MaxValue != null && valueInt > MaxValue)
                        {
                            return err(entityName, id, entity, "INVALID_VALUE", $"{CodenameEn} must not be over {MaxValue}.");
                        }

                        break;
                    case FieldType.Boolean:
                        try
                        {
                            // Conversion runs before the token-type check; conversion failures are
                            // caught below and get the same 0-or-1 error.
                            int valueBool = value.Value<int>();

                            // Only integer 0 or 1 is accepted; true, false and "1" are rejected.
                            if (value.Type != JTokenType.Integer || (valueBool != 0 && valueBool != 1))
                            {
                                return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be 0 or 1.");
                            }

                            // An optional boolean may only be 0.
                            if (Required == Required.Optional && valueBool == 1)
                            {
                                return err(entityName, id, entity, "INVALID_VALUE", $"{CodenameEn} must be 0.");
                            }
                        }
                        catch (InvalidCastException)
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be 0 or 1.");
                        }
                        catch (FormatException)
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be 0 or 1.");
                        }
                        catch (OverflowException)
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be 0 or 1.");
                        }

                        break;
                    case FieldType.Guid:
                        // Needs the braced 8-4-4-4-12 hexadecimal form the pattern spells out, in
                        // any letter case.
                        if (value.Type != JTokenType.String || !GuidRegex.IsMatch(value.Value<string>()))
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be a GUID.");
                        }

                        break;
                    case FieldType.Date:
                        // Exact yyyyMMdd parse with no separators; an impossible month or day
                        // fails here.
                        if (value.Type != JTokenType.String || !DateTime.TryParseExact(value.Value<string>(), DateFormat, CultureInfo, DateTimeStyles.None, out DateTime date))
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be a valid date in 'YYYYMMDD' format.");
                        }

                        if (date < minimumDate)
                        {
                            return err(entityName, id, entity, "INVALID_VALUE", $"{CodenameEn} must be after {minimumDate.Year}.");
                        }

                        break;
                    case FieldType.Time:
                        // 24-hour HH:MM from 00:00 to 23:59; a single-digit hour such as 9:30
                        // fails.
                        if (value.Type != JTokenType.String || !TimeRegex.IsMatch(value.Value<string>()))
                        {
                            return err(entityName, id, entity, "INCORRECT_FORMAT", $"{CodenameEn} must be a valid 'HH:MM' string.");
                        }

                        break;
                    default:
                        // An unhandled FieldType is a definition error and throws instead of
                        // producing a ValidationError.
                        throw new Exception($"Unsupported type: {Type}");
                }

                // Runs for every type once its type checks pass; the value is converted to text
                // and upper-cased, and codes are listed in the message only when there are 20 or
                // fewer.
                if (AcceptableValues != null && !AcceptableValues.Contains(value.Value<string>().ToUpper()))
                {
                    return err(entityName, id, entity, "INVALID_CODE", $"{CodenameEn} is not among the valid codes" + (AcceptableValues.Length > 20 ? "." : $": {string.Join(",", AcceptableValues)}."));
                }
            }
            else
            {
                // A boolean field counts as required even when Required is Optional, so it must
                // always be present as 0 or 1.
                if (Required == Required.Always || Type == FieldType.Boolean)
                {
                    return err(entityName, id, entity, "MISSING_REQUIRED_VALUE", CodenameEn + " is required");
                }

                if (RequiredIfPresent != null)
                {
                    // The first present sibling in list order is named in the error.
                    foreach (var name in RequiredIfPresent)
                    {
                        if (entity.Has(name))
                        {
                            return err(entityName, id, entity, "MISSING_REQUIRED_VALUE", CodenameEn + " is required when " + name + " is present.");
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Records the raw value as text: numbers via decimal, strings as they are, objects and
        /// arrays as placeholders, and JSON null or an absent key as null.
        /// </summary>
        private ValidationError err(string entityName, string id, JObject entityObject, string code, string message)
        {
            return new ValidationError(entityName, id, CodenameEn, entityObject[CodenameEn]?.Type switch {
                JTokenType.Float or JTokenType.Integer => entityObject[CodenameEn].Value<decimal>().ToString(),
                JTokenType.String => entityObject[CodenameEn].Value<string>(),
                JTokenType.Boolean => entityObject[CodenameEn].Value<bool>().ToString(),
                JTokenType.Object => "[Object]",
                JTokenType.Array => "[Array]",
                JTokenType.Null => null,
                null => null,
                _ => "[Unknown]"
            }, code, message);
        }
    }
}
