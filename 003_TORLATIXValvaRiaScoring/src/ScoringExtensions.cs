/*
 * Extension helpers used by the scoring code. They cover: whether a catalog operation has ratings,
 * clock-position spans, parameter lookup by name, turning a measured quantity into a score and
 * grade through value lists, and parsing rating formula strings into FormulaParameter objects.
 * Translate on a list of value lists picks one list by class ID and hands off to the single-list
 * overload, which walks its items in order. Parse splits a formula into a base part and
 * '^'-separated extra conditions, and it keeps a static cache keyed by parameter type and formula
 * text, so repeated formulas are split only once per process.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.RatingSelectors;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring
{
    public static class ScoringExtensions
    {
        /// <summary>
        /// The rating selector is chosen from the style of the first supported identifier, so a
        /// catalog with no identifiers makes First throw.
        /// </summary>
        public static bool HasRatings(this WCCatalog catalog, string opCode)
        {
            var selector = DefaultRatingSelector.GetRatingSelector(catalog.SupportedIdentifiers.First().Style);
            return selector.HasRatings(catalog, opCode);
        }

        /// <summary>
        /// Span in hours from the first to the second clock position. A zero second position gives
        /// 0, equal positions give a full 12, and a wrap past 12 is handled by adding 12, so 10 to
        /// 2 gives 14 - 10 = 4, while 3 to 5 gives 2.
        /// </summary>
        internal static decimal GetClockPositionRange(this decimal clockPos1, decimal clockPos2)
        {
            if (clockPos2 == 0)
            {
                return 0;
            }
            else if (clockPos1 == clockPos2)
            {
                return 12;
            }
            else if (clockPos2 < clockPos1)
            {
                clockPos2 = clockPos2 + 12;
            }
            return clockPos2 - clockPos1;
        }

        internal static decimal GetClockPositionRange(decimal? clockPos1, decimal? clockPos2)
        {
            // Null positions become 0, so a missing second position yields 0, and a missing first
            // position with a second of 3 yields 3.
            return GetClockPositionRange(clockPos1 ?? 0, clockPos2 ?? 0);
        }

        

        


        public static CatalogRatingParameter GetParameter(this IEnumerable<CatalogRatingParameter> parameters, string parameter)
        {
            // Matches the exact parameter name and returns null when none matches.
            return parameters.FirstOrDefault(t => t.Parameter == parameter);
        }

        internal static ScoreAndGrade Translate(this IEnumerable<CatalogValueList> valueLists, object quant, string classID, bool isAlpha)
        {
            // sometimes rating tables don't contain a value list
            // because they define formulas for all parameter ranges
            // it means value list items are useless
            if (string.IsNullOrEmpty(classID))
            {
                // With no class ID the quantity itself becomes both score and grade; alpha
                // quantities cannot be converted and give 0.
                ScoreAndGrade s = new ScoreAndGrade(null, null);
                s.m_score = isAlpha ? 0 : CoreLib.ToDecimal(quant, 4, 0);
                s.m_grade = s.m_score;
                return s;
            }

            if (valueLists == null)
            {
                // No value lists at all gives a result with score and grade both null.
                return new ScoreAndGrade(null, null);
            }

            // If no list has this name, FirstOrDefault yields null, and the extension overload
            // below accepts that and returns an empty result instead of throwing.
            return valueLists.FirstOrDefault(t => t.Name == classID).Translate(quant, classID, isAlpha);
        }
        internal static ScoreAndGrade Translate(this CatalogValueList valueList, object quant, string classID, bool isAlpha)
        {
            ScoreAndGrade sag = new ScoreAndGrade(null, null);
            // sometimes rating tables don't contain a value list
            // because they define formulas for all parameter ranges
            // it means value list items are useless
            if (string.IsNullOrEmpty(classID))
            {
                sag.m_score = isAlpha ? 0 : CoreLib.ToDecimal(quant, 4, 0);
                sag.m_grade = sag.m_score;
                return sag;
            }

            // A null list gives the empty result created above, with score and grade left null.
            if (valueList == null)
            {
                return sag;
            }

            // Null items are skipped and the rest are tried in OrdinalIndex order. The first item
            // that matches decides the result, so the ordering matters when ranges overlap.
            foreach (var valueListItem in valueList.Items.Where(t => t != null).OrderBy(x => x.OrdinalIndex))
            {
                // An exception while testing one item is swallowed and the loop moves on to the
                // next item.
                try
                {
                    if (isAlpha)
                    {
                        // Text quantities match an item key case-insensitively, with a null
                        // quantity or key compared as an empty string.
                        if ((quant?.ToString() ?? "").Equals(valueListItem.Key ?? "", StringComparison.OrdinalIgnoreCase))
                        {
                            sag.m_score = valueListItem.ScoreH;
                            sag.m_grade = valueListItem.GradeH;
                            return sag;
                        }
                    }
                    else if (CoreLib.EvaluateDecimal(quant, valueListItem.Key, valueListItem.Operator))
                    {
                        // Numeric quantities are tested against the item key using the item's
                        // operator. Only the H score and grade of the item are used.
                        sag.m_score = valueListItem.ScoreH;
                        sag.m_grade = valueListItem.GradeH;
                        return sag;
                    }
                }
                catch (Exception)
                {
                }
            }
            // Reached when no item matched, so score and grade stay null.
            return sag;
        }


        /// <summary>
        /// Zusätzliche Bedingungen in der Regelwerks-Formel trennen
        /// </summary>
        private static FormulaParameter[] CreateAdditionalFormulaParameters(string formula, string type, out string basicFormula)
        {
            // Everything before the first '^' is the base formula, and each later segment becomes
            // its own FormulaParameter of the same type. For example, "A,B^C^D" gives the base
            // "A,B" and two extra parameters. Without any '^' the method returns null.
            string[] csplit = formula.Split('^');
            basicFormula = csplit[0];
            if (csplit.Length > 1)
            {
                FormulaParameter[] additionalFormulaParameters = new FormulaParameter[csplit.Length - 1];
                for (int m = 1; m < csplit.Length; m++)
                {
                    var p = new FormulaParameter(type);
                    // Each extra segment goes through Parse itself, so it is cached under its own
                    // key as well.
                    p.Parse(csplit[m]);

                    additionalFormulaParameters[m - 1] = p;
                }

                return additionalFormulaParameters;
            }

            return null;
        }
        /// <summary>
        /// Fills the parameter object from a comma-separated formula, reusing an earlier parse of
        /// the same type and text when one exists.
        /// </summary>
        internal static void Parse(this FormulaParameter parameters, string formula, bool clear = true)
        {
            if (parameters == null)
            {
                return;
            }

            // The type is part of the key, so the same formula text parsed for two types is cached
            // twice.
            var key = parameters.m_Type + "^" + formula;
            // On a cache hit the clear flag is not consulted; every field is overwritten from the
            // cached copy, and the AdditionalFormulaParameters array is shared with the cache
            // rather than duplicated.
            if (_cachedParameters.TryGetValue(key, out FormulaParameter cachedParameters))
            {
                parameters.m_ClassID = cachedParameters.m_ClassID;
                parameters.m_Formula = cachedParameters.m_Formula;
                parameters.m_Param1 = cachedParameters.m_Param1;
                parameters.m_Param2 = cachedParameters.m_Param2;
                parameters.m_Param3 = cachedParameters.m_Param3;
                parameters.m_Param4 = cachedParameters.m_Param4;
                parameters.m_Param5 = cachedParameters.m_Param5;
                parameters.m_Param6 = cachedParameters.m_Param6;
                parameters.m_Param7 = cachedParameters.m_Param7;
                parameters.m_Param8 = cachedParameters.m_Param8;
                parameters.m_paramType = cachedParameters.m_paramType;
                parameters.m_Type = cachedParameters.m_Type;
                parameters.m_Value = cachedParameters.m_Value;
                parameters.AdditionalFormulaParameters = cachedParameters.AdditionalFormulaParameters;
            }
            else
            {
                // An empty or null formula returns after the optional clear and is never cached.
                if (clear) parameters.Clear();
                if (string.IsNullOrEmpty(formula)) return;

                // A '^' at position 0 is not split off, because the check requires an index above
                // zero.
                if (formula.IndexOf("^") > 0)
                {
                    parameters.AdditionalFormulaParameters = CreateAdditionalFormulaParameters(formula, parameters.m_Type, out string basicFormula);
                    formula = basicFormula;
                }

                string[] lsplit = formula.Split(',');

                if (lsplit.Length != 0)
                {

                    // A first token containing "$F" names a function. The second token is the
                    // class ID, and tokens three to ten fill Param1 to Param8. For example, "$F1,
                    // CL, L$, 5" gives formula "F1", class ID "CL", Param1 "L", Param2 "5" and
                    // paramType "10000000". The '$' test runs before trimming, so "L$ " with a
                    // trailing space counts as "0".
                    if (lsplit[0].Contains("$F")) //fix extract quant
                    {
                        parameters.m_Formula = lsplit[0].Trim(new char[] { ' ', '$' });
                        if (lsplit.Length > 1)
                        {
                            parameters.m_ClassID = lsplit[1].Trim();
                        }
                        parameters.m_paramType = "";
                        if (lsplit.Length > 2)
                        {
                            // paramType gets "1" for an argument ending in "$" and "0" for any other
                            // or missing slot, so it always has one character for each of the eight.
                            parameters.m_paramType = parameters.m_paramType + (lsplit[2].EndsWith("$") ? "1" : "0");
                            parameters.m_Param1 = lsplit[2].Trim(new char[] { ' ', '$' });
                        }
                        else
                        {
                            parameters.m_paramType = parameters.m_paramType + "0";
                        }
                        if (lsplit.Length > 3)
                        {
                            parameters.m_paramType = parameters.m_paramType + (lsplit[3].EndsWith("$") ? "1" : "0");
                            parameters.m_Param2 = lsplit[3].Trim(new char[] { ' ', '$' });
                        }
                        else
                        {
                            parameters.m_paramType = parameters.m_paramType + "0";
                        }
                        if (lsplit.Length > 4)
                        {
                            parameters.m_paramType = parameters.m_paramType + (lsplit[4].EndsWith("$") ? "1" : "0");
                            parameters.m_Param3 = lsplit[4].Trim(new char[] { ' ', '$' });
                        }
                        else
                        {
                            parameters.m_paramType = parameters.m_paramType + "0";
                        }
                        if (lsplit.Length > 5)
                        {
                            parameters.m_paramType = parameters.m_paramType + (lsplit[5].EndsWith("$") ? "1" : "0");
                            parameters.m_Param4 = lsplit[5].Trim(new char[] { ' ', '$' });
                        }
                        else
                        {
                            parameters.m_paramType = parameters.m_paramType + "0";
                        }
                        if (lsplit.Length > 6)
                        {
                            parameters.m_paramType = parameters.m_paramType + (lsplit[6].EndsWith("$") ? "1" : "0");
                            parameters.m_Param5 = lsplit[6].Trim(new char[] { ' ', '$' });
                        }
                        else
                        {
                            parameters.m_paramType = parameters.m_paramType + "0";
                        }
                        if (lsplit.Length > 7)
                        {
                            parameters.m_paramType = parameters.m_paramType + (lsplit[7].EndsWith("$") ? "1" : "0");
                            parameters.m_Param6 = lsplit[7].Trim(new char[] { ' ', '$' });
                        }
                        else
                        {
                            parameters.m_paramType = parameters.m_paramType + "0";
                        }
                        if (lsplit.Length > 8)
                        {
                            parameters.m_paramType = parameters.m_paramType + (lsplit[8].EndsWith("$") ? "1" : "0");
                            parameters.m_Param7 = lsplit[8].Trim(new char[] { ' ', '$' });
                        }
                        else
                        {
                            parameters.m_paramType = parameters.m_paramType + "0";
                        }
                        if (lsplit.Length > 9)
                        {
                            parameters.m_paramType = parameters.m_paramType + (lsplit[9].EndsWith("$") ? "1" : "0");
                            parameters.m_Param8 = lsplit[9].Trim(new char[] { ' ', '$' });
                        }
                        else
                        {
                            parameters.m_paramType = parameters.m_paramType + "0";
                        }

                    }
                    else
                    {
                        // Any other first token is a constant, stored as the trimmed value under
                        // the formula "C", and later tokens are ignored.
                        parameters.m_Formula = "C";
                        parameters.m_Value = lsplit[0].Trim();
                    }

                    // The cache keeps a separate copy, so later edits to this object do not change
                    // the cached fields.
                    _cachedParameters.Add(key, new FormulaParameter(parameters.m_Type)
                    {
                        m_ClassID = parameters.m_ClassID,
                        m_Formula = parameters.m_Formula,
                        m_Param1 = parameters.m_Param1,
                        m_Param2 = parameters.m_Param2,
                        m_Param3 = parameters.m_Param3,
                        m_Param4 = parameters.m_Param4,
                        m_Param5 = parameters.m_Param5,
                        m_Param6 = parameters.m_Param6,
                        m_Param7 = parameters.m_Param7,
                        m_Param8 = parameters.m_Param8,
                        m_paramType = parameters.m_paramType,
                        m_Type = parameters.m_Type,
                        m_Value = parameters.m_Value,
                        AdditionalFormulaParameters = parameters.AdditionalFormulaParameters
                    });
                }
            }
        }

        /// <summary>
        /// Shared by every caller for the life of the process; entries are only ever added.
        /// </summary>
        private static Dictionary<string, FormulaParameter> _cachedParameters = new Dictionary<string, FormulaParameter>();
    }

   
}
