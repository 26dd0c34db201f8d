/*
 * Tests values against filter conditions. A Condition holds a compare type, a list of values to
 * compare against, a date part to truncate to, range bounds, and Negate and ValueMandatory flags.
 * Its Compare overloads handle strings, numbers (all converted to decimal) and DateTime. A
 * condition passes when any compare value matches, and Negate then inverts that result.
 * ConditionExtensions picks the right overload from a boxed value's runtime type and handles null
 * nullables. ConditionSet checks a list of conditions in order against values given by position
 * and stops at the first one that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Core
{
    public static class ConditionExtensions
    {
        /// <summary>
        /// Dispatches on the runtime type's short name. Any type not listed, such as Boolean or
        /// Byte, gives false. A null value throws on GetType, so ConditionSet.Compare checks for
        /// null before calling this.
        /// </summary>
        public static bool IsConditionFulfilled(this object value, Condition cond) {
            bool finalOk = false;
            switch (value.GetType().Name) {
                case nameof(String): finalOk = ((string)value).IsConditionFulfilled(cond); break;
                case nameof(Int16): finalOk = ((Int16)value).IsConditionFulfilled(cond); break;
                case nameof(Int32): finalOk = ((Int32)value).IsConditionFulfilled(cond); break;
                case nameof(Int64): finalOk = ((Int64)value).IsConditionFulfilled(cond); break;
                case nameof(Single): finalOk = ((Single)value).IsConditionFulfilled(cond); break;
                case nameof(Double): finalOk = ((Double)value).IsConditionFulfilled(cond); break;
                case nameof(Decimal): finalOk = ((Decimal)value).IsConditionFulfilled(cond); break;
                case nameof(DateTime): finalOk = ((DateTime)value).IsConditionFulfilled(cond); break;
            }
            return finalOk;
        }
        public static bool IsConditionFulfilled(this string value, Condition cond) {
            return cond.Compare(value);
        }
        public static bool IsConditionFulfilled(this DateTime value, Condition cond) {
            return cond.Compare(value);
        }
        /// <summary>
        /// A null value passes unless the condition has ValueMandatory set. The other nullable
        /// overloads follow the same rule.
        /// </summary>
        public static bool IsConditionFulfilled(this DateTime? value, Condition cond) {
            if (value == null) {
                if (cond.ValueMandatory) return false;
                else return true;
            }
            return cond.Compare((DateTime)value);
        }
        public static bool IsConditionFulfilled(this Int16 value, Condition cond) {
            return cond.Compare(value);
        }
        public static bool IsConditionFulfilled(this Int16? value, Condition cond) {
            if (value == null) {
                if (cond.ValueMandatory) return false;
                else return true;
            }
            return cond.Compare((Int16)value);
        }
        public static bool IsConditionFulfilled(this Int32 value, Condition cond) {
            return cond.Compare(value);
        }
        public static bool IsConditionFulfilled(this Int32? value, Condition cond) {
            if (value == null) {
                if (cond.ValueMandatory) return false;
                else return true;
            }
            return cond.Compare((Int32)value);
        }
        public static bool IsConditionFulfilled(this Int64 value, Condition cond) {
            return cond.Compare(value);
        }
        public static bool IsConditionFulfilled(this Int64? value, Condition cond) {
            if (value == null) {
                if (cond.ValueMandatory) return false;
                else return true;
            }
            return cond.Compare((Int64)value);
        }
        public static bool IsConditionFulfilled(this float value, Condition cond) {
            return cond.Compare(value);
        }
        public static bool IsConditionFulfilled(this float? value, Condition cond) {
            if (value == null) {
                if (cond.ValueMandatory) return false;
                else return true;
            }
            return cond.Compare((float)value);
        }
        public static bool IsConditionFulfilled(this double value, Condition cond) {
            return cond.Compare(value);
        }
        public static bool IsConditionFulfilled(this double? value, Condition cond) {
            if (value == null) {
                if (cond.ValueMandatory) return false;
                else return true;
            }
            return cond.Compare((double)value);
        }
        public static bool IsConditionFulfilled(this decimal value, Condition cond) {
            return cond.Compare(value);
        }
        public static bool IsConditionFulfilled(this decimal? value, Condition cond) {
            if (value == null) {
                if (cond.ValueMandatory) return false;
                else return true;
            }
            return cond.Compare((decimal)value);
        }
    }


    public class ConditionSet : List<Condition>
    {
        /// <summary>
        /// Values stored through SetValue, keyed but read back by position. Compare uses them only
        /// when it receives a null array.
        /// </summary>
        private Dictionary<object, object> m_values = new Dictionary<object, object>();

        public ConditionSet() {
        }

        /// <summary>
        /// The key is stored on the condition but is not used by Compare. Matching is by position
        /// in the list.
        /// </summary>
        public void Add(object key, Condition item) {
            item.Key = key;
            base.Add(item);
        }

        public void SetValue(object key, object value) {
            m_values[key] = value;
        }

        /// <summary>
        /// Calling Compare() with no arguments gives an empty array, not null. To use the stored
        /// values you must pass null explicitly. values must have at least as many entries as there
        /// are conditions.
        /// </summary>
        public bool Compare(params object[] values) {
            bool finalOk = true;

            if (values == null) {
                values = new object[m_values.Count];
                for (int i = 0; i < m_values.Count; i++)
                    values[i] = m_values.ElementAt(i).Value;
            }

            for (int i = 0; i < this.Count; i++) {
                // A null value fails only a mandatory condition. Otherwise finalOk keeps its
                // previous value. For example, with conditions [mandatory A, B] and values [5,
                // null], the result is A's result for 5.
                if (values[i] == null) {
                    if (this[i].ValueMandatory) finalOk = false;
                } else finalOk = values[i].IsConditionFulfilled(this[i]);
                if (!finalOk) break;
            }
            return finalOk;
        }
    }


    /// <summary>
    /// Special class to compare if values are met, e.g.filter
    /// </summary>
    public class Condition
    {
        /// <summary>
        /// Each Compare overload handles only some of these. The string overload handles
        /// StartsWith, EndsWith, Contains, Equals, Empty and Len. The decimal overload handles
        /// Empty, Equals, the four ordering types and Range. The DateTime overload handles Equals
        /// and the four ordering types. Any unhandled type gives false, or true when Negate is set.
        /// </summary>
        public enum CompareTypes
        {
            StartsWith,
            EndsWith,
            Contains,
            Empty,
            Equals,
            Grater,
            GraterEquals,
            Lower,
            LowerEquals,
            Range,
            Len,
            FileExists,
            In,
            BitOn,
        }

        /// <summary>
        /// Applied only in Compare(DateTime), and to both sides of the comparison.
        /// </summary>
        public enum ValuePart
        {
            Full,
            Century,
            Decade,
            Year,
            Month,
            DateOnly,
            TimeOnly,
            TimeHourMinute,
        }

        private CompareTypes m_compare;
        private ValuePart m_valuePart;


        public static Condition CreateMandatoryNot(CompareTypes compareType, object compareValue) { return CreateMandatoryNot(compareType, compareValue, ValuePart.Full); }


        /// <summary>
        /// Sets both ValueMandatory and Negate. The other factories set only one of them, or
        /// neither.
        /// </summary>
        public static Condition CreateMandatoryNot(CompareTypes compareType, object compareValue, ValuePart compareValuePart) {
            var cond = CreateMandatory(compareType, compareValue, compareValuePart);
            cond.Negate = true;
            return cond;
        }


        public static Condition CreateMandatory(CompareTypes compareType, object compareValue) { return CreateMandatory(compareType, compareValue, ValuePart.Full); }


        public static Condition CreateMandatory(CompareTypes compareType, object compareValue, ValuePart compareValuePart) {
            var cond = Create(compareType, compareValue, compareValuePart);
            cond.ValueMandatory = true;
            return cond;
        }


        public static Condition CreateNot(CompareTypes compareType, object compareValue) { return CreateNot(compareType, compareValue, ValuePart.Full); }


        public static Condition CreateNot(CompareTypes compareType, object compareValue, ValuePart compareValuePart) {
            var cond = Create(compareType, compareValue, compareValuePart);
            cond.Negate = true;
            return cond;
        }


        public static Condition Create(CompareTypes compareType, object compareValue) { return Create(compareType, compareValue, ValuePart.Full); }


        public static Condition Create(CompareTypes compareType, object compareValue, ValuePart compareValuePart) {
            var cond = new Condition(compareType, compareValue, compareValuePart);
            return cond;
        }


        /// <summary>
        /// The compare value is just the from bound, so the loop in Compare runs once. A bound of 0
        /// or below switches off that side. For example, from 0 to 10 only checks value &lt;= 10.
        /// </summary>
        public static Condition CreateRange(decimal from, decimal to, decimal step = 0) {
            var cond = new Condition(CompareTypes.Range, from, ValuePart.Full);
            cond.RangeFrom = from;
            cond.RangeTo = to;
            cond.RangeStep = step;
            return cond;
        }


        /// <summary>
        /// RangeStep is checked as a remainder from zero, not from RangeFrom. With from 3, to 20
        /// and step 5, only 5, 10, 15 and 20 pass.
        /// </summary>
        public static Condition CreateRange(int from, int to, int step = 0) {
            return CreateRange((decimal)from, (decimal)to, (decimal)step);
        }


        /// <summary>
        /// Casting a double that is NaN, infinite or too large to decimal throws OverflowException.
        /// </summary>
        public static Condition CreateRange(double from, double to, double step = 0) {
            return CreateRange((decimal)from, (decimal)to, (decimal)step);
        }


        /// <summary>
        /// Only arrays are spread into Values. Any other value, including null, a string or a List,
        /// becomes a single-element array. A null compare value later converts to "", 0 or
        /// DateTime.MinValue.
        /// </summary>
        public Condition(CompareTypes compareType, object compareValue, ValuePart compareValuePart) {
            Negate = false;
            ValueMandatory = false;
            m_compare = compareType;
            m_valuePart = compareValuePart;

            if ((compareValue != null) && (compareValue.GetType().IsArray))
                this.Values = (System.Collections.IEnumerable)compareValue;
            else this.Values = new object[] { compareValue };
        }


        #region Priprava hodnot na porovnanie (ValuePart).
        /// <summary>
        /// With Full the value is unchanged. Century turns year 1987 into 1 January 1900, and
        /// Decade turns it into 1 January 1980. TimeOnly moves the time onto 1 January 1900 and
        /// drops milliseconds.
        /// </summary>
        private DateTime Valuepart(DateTime value) {
            switch (m_valuePart) {
                case ValuePart.Century: value = new DateTime((int)(Math.Truncate(value.Year / 100.0)) * 100, 1, 1); break;
                case ValuePart.Decade: value = new DateTime((int)(Math.Truncate(value.Year / 10.0)) * 10, 1, 1); break;
                case ValuePart.Year: value = new DateTime(value.Year, 1, 1); break;
                case ValuePart.Month: value = new DateTime(value.Year, value.Month, 1); break;
                case ValuePart.DateOnly: value = value.Date; break;
                case ValuePart.TimeOnly: value = new DateTime(1900, 1, 1, value.Hour, value.Minute, value.Second); break;
                case ValuePart.TimeHourMinute: value = new DateTime(1900, 1, 1, value.Hour, value.Minute, 0); break;
            }
            return value;
        }
        #endregion Priprava hodnot na porovnanie.


        /// <summary>
        /// Every check ignores case, using the invariant culture. value must not be null except for
        /// Empty.
        /// </summary>
        public bool Compare(string value) {
            bool ok = false;

            foreach (object compareTo in Values) {
                string cValue = (string)System.Convert.ToString(compareTo);
                switch (m_compare) {
                    case CompareTypes.StartsWith: ok = value.StartsWith(cValue, StringComparison.InvariantCultureIgnoreCase); break;
                    case CompareTypes.EndsWith: ok = value.EndsWith(cValue, StringComparison.InvariantCultureIgnoreCase); break;
                    case CompareTypes.Contains: ok = (value.IndexOf(cValue, StringComparison.InvariantCultureIgnoreCase) >= 0); break;
                    case CompareTypes.Equals: ok = value.Equals(cValue, StringComparison.InvariantCultureIgnoreCase); break;
                    case CompareTypes.Empty: ok = string.IsNullOrWhiteSpace(value); break;
                    // Len reads RangeFrom and RangeTo, which only CreateRange or the setters fill
                    // in. With RangeFrom 3 and RangeTo 0, "abcd" passes because its length 4 is at
                    // least 3. When both bounds are 0, it always fails.
                    case CompareTypes.Len: {
                            if ((RangeFrom > 0) && (RangeTo > 0)) ok = (((decimal)value.Length >= RangeFrom) && ((decimal)value.Length <= RangeTo));
                            else if (RangeFrom > 0) ok = ((decimal)value.Length >= RangeFrom);
                            else if (RangeTo > 0) ok = ((decimal)value.Length <= RangeTo);
                        }
                        break;
                }
                // Stops at the first matching compare value, so a list of compare values acts as
                // an OR.
                if (ok) break;
            }
            // Negation is applied after the OR. CreateNot(Equals, new[] { "a", "b" }) therefore
            // passes only values matching neither one.
            if (this.Negate) ok = !ok;
            return ok;
        }


        /// <summary>
        /// Every numeric overload widens to decimal, so all numeric types share a single set of
        /// rules.
        /// </summary>
        public bool Compare(float value) {
            return this.Compare((decimal)value);
        }


        public bool Compare(double value) {
            return this.Compare((decimal)value);
        }


        public bool Compare(Int16 value) {
            return this.Compare((decimal)value);
        }


        public bool Compare(Int32 value) {
            return this.Compare((decimal)value);
        }


        public bool Compare(Int64 value) {
            return this.Compare((decimal)value);
        }


        public bool Compare(decimal value) {
            bool ok = false;

            foreach (object compareTo in Values) {
                // Runs for every compare type, including Range where cValue is not used. A compare
                // value that cannot convert to decimal throws here.
                decimal cValue = (decimal)System.Convert.ToDecimal(compareTo);
                switch (m_compare) {
                    // For numbers, Empty never matches.
                    case CompareTypes.Empty: ok = false; break;
                    case CompareTypes.Equals: ok = value.Equals(cValue); break;
                    case CompareTypes.Grater: ok = (value > cValue); break;
                    case CompareTypes.GraterEquals: ok = (value >= cValue); break;
                    case CompareTypes.Lower: ok = (value < cValue); break;
                    case CompareTypes.LowerEquals: ok = (value <= cValue); break;
                    case CompareTypes.Range: {
                            if ((RangeFrom > 0) && (RangeTo > 0)) ok = ((value >= RangeFrom) && (value <= RangeTo));
                            else if (RangeFrom > 0) ok = (value >= RangeFrom);
                            else if (RangeTo > 0) ok = (value <= RangeTo);
                            // A null RangeStep counts as 0, which skips the step check. With step
                            // 5, the value 12 fails because 12 % 5 = 2.
                            if (((RangeStep ?? 0) > 0) && ok) ok = (decimal.Remainder(value, (decimal)RangeStep) == 0);
                        }
                        break;
                }
                if (ok) break;
            }
            if (this.Negate) ok = !ok;
            return ok;
        }


        public bool Compare(DateTime value) {
            bool ok = false;

            // The value and each compare value are truncated to the same ValuePart. Under Month,
            // the 15th and the 1st of the same month compare as equal.
            DateTime cmpValue = Valuepart(value);

            foreach (object compareTo in Values) {
                DateTime cValue = Valuepart(System.Convert.ToDateTime(compareTo));
                switch (m_compare) {
                    case CompareTypes.Equals: ok = cmpValue.Equals(cValue); break;
                    case CompareTypes.Grater: ok = (cmpValue > cValue); break;
                    case CompareTypes.GraterEquals: ok = (cmpValue >= cValue); break;
                    case CompareTypes.Lower: ok = (cmpValue < cValue); break;
                    case CompareTypes.LowerEquals: ok = (cmpValue <= cValue); break;
                }
                if (ok) break;
            }
            if (this.Negate) ok = !ok;
            return ok;
        }


        /// <summary>
        /// Identifikator podmienky vo vzorci
        /// </summary>
        public object Key { get; set; }


        /// <summary>
        /// Rozsah od (pouziva sa v CompareType.Range)
        /// </summary>
        public decimal RangeFrom { get; set; }


        /// <summary>
        /// Rozsah do (pouziva sa v CompareType.Range)
        /// </summary>
        public decimal RangeTo { get; set; }


        /// <summary>
        /// Krok po ktorom sa robi porovnanie (pouziva sa v CompareType.Range)
        /// </summary>
        public decimal? RangeStep { get; set; }


        /// <summary>
        /// Zoznam hodnot na porovnanie (pokial je hodnota typu pola)
        /// </summary>
        public System.Collections.IEnumerable Values { get; set; }


        /// <summary>
        /// Vypíše zoznam hodnot oddelených enteron.
        /// </summary>
        public string ValuesText {
            // Joined with Environment.NewLine. A null value appears as an empty line.
            get { return string.Join(Environment.NewLine, Values.Cast<object>().Select(v => System.Convert.ToString(v))); }
        }

        /// <summary>
        /// Cudzi identifikator podmienky
        /// </summary>
        public object ForeignId { get; set; }


        /// <summary>
        /// Typ porovnania
        /// </summary>
        public CompareTypes CompareType {
            get { return m_compare; }
            set { m_compare = value; }
        }

        /// <summary>
        /// Neguje vysledok porovnania.
        /// </summary>
        public bool Negate { get; set; }


        /// <summary>
        /// Hodnota porovnania je povinná. (pokial nie je nastavené a value je null je vyhodnotenie true)
        /// </summary>
        public bool ValueMandatory { get; set; }


        /// <summary>
        /// Záznam pre ktorý dané podmienky platia. (jeden z CommonPrefilter.PrefilterZN-Zaznam, CommonPrefilter.PrefilterZN-Casti, CommonPrefilter.PrefilterZN-Data)
        /// </summary>
        public string Record { get; set; }


        /// <summary>
        /// Konvertor ktorý sa pri porovnaní používa... Pokial sa jedna o UID_KonverznaTabulka tak je nastavné prave toto (UID) ktoré sa použije k identifikovaniu konvertora
        /// </summary>
        public string Convert { get; set; }


        /// <summary>
        /// Hodnota na porovnanie z databazy (jeden z CommonPrefilter.PrefilterZND-Data alebo CommonPrefilter.PrefilterZND-Zaznam) - pokial sa xmlPrefilter zadava v import_file_formats.cfg tak je to javascript navrat pre value v script tvare db.CDTEMP[Cells] alebo/a db.COMMON[CommonCells]. Pokial je xmlPrefilter pre databazu tak je to priamo meno policka z tabulky Data alebo SplitToData alebo Zaznam
        /// </summary>
        public string DataRecord { get; set; }


        public string CaseSensitive { get; set; }

        public string ProjectSubFolder { get; set; }
    }
}
