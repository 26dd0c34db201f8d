using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.Scoring.RatingSelectors
{
    /// <summary>
    /// Base selector, also used when no special catalog style flag is set; subclasses change
    /// quantification matching and merging.
    /// </summary>
    public class DefaultRatingSelector
    {
        private static DefaultRatingSelector _instance { get; } = new DefaultRatingSelector();

        private List<CatalogOpCode> _opCodes;

        /// <summary>
        /// Instance state set by Select and read by GetClosestMatch, so one shared instance must
        /// not run two selections at once.
        /// </summary>
        private CatalogRating _closestMatch;

        private static bool IsStringMatch(string input, string mask, bool useRegex)
        {
            if (string.IsNullOrEmpty(mask))
            {
                return string.IsNullOrEmpty(input);
            }
            if (input == null)
            {
                return false;
            }
            if (useRegex)
            {
                return Regex.IsMatch(input, mask, RegexOptions.IgnoreCase);
            }
            return mask.EqualsCaseLess(input);            
        }

        private static bool IsCatalogStyleFlagSet(long style, CatalogStyleFlag flag)
        {
            return (style & ((long)flag)) != 0;
        }


        /// <summary>
        /// Gets the rating selector instance for the catalog style.
        /// </summary>
        /// <param name="catalogStyleFlags">The catalog style flags.</param>
        /// <returns>RatingSelector instance</returns>
        public static DefaultRatingSelector GetRatingSelector(long catalogStyleFlags)
        {
            // The flags are tested in this order, so a catalog with several style flags gets the
            // selector of the first one set.
            if (IsCatalogStyleFlagSet(catalogStyleFlags, CatalogStyleFlag.PACPType))
            {
                return PACPRatingSelector.Instance;
            }
            else if (IsCatalogStyleFlagSet(catalogStyleFlags, CatalogStyleFlag.MedellinType))
            {
                return MedellinRatingSelector.Instance;
            }
            else if (IsCatalogStyleFlagSet(catalogStyleFlags, CatalogStyleFlag.DanDasType))
            {
                return DanDasRatingSelector.Instance;
            }
            else if (IsCatalogStyleFlagSet(catalogStyleFlags, CatalogStyleFlag.AustraliaType))
            {
                return AustraliaRatingSelector.Instance;
            }
            else if (IsCatalogStyleFlagSet(catalogStyleFlags, CatalogStyleFlag.EnglishType))
            {
                return EnglishRatingSelector.Instance;
            }

            return _instance;

        }

        /// <summary>
        /// Checks if any matching rating exists in the catalog.
        /// </summary>
        /// <param name="catalog">ValvaRia catalog record</param>
        /// <param name="opCode">The opcode.</param>
        /// <returns></returns>
        public bool HasRatings(WCCatalog catalog, string opCode)
        {
            // FilterByDefectCode reads _opCodes, so it has to be assigned before filtering.
            this._opCodes = catalog.OpCodes;
            var detectedRatings = this.FilterByCodeClass(catalog.Ratings, opCode);
            return this.FilterByDefectCode(detectedRatings, opCode).Count() > 0;
        }

        /// <summary>
        /// Selects a catalog rating based on the inspected defect.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        /// <param name="defectRecord">The inspection defect record.</param>
        /// <returns>Selected catalog rating entry.</returns>
        public CatalogRating Select(CatalogRating[] all, List<CatalogOpCode> opCodes, DefectRecord defectRecord, int constructionType, decimal quantification, string usage)
        {
            // Cleared first so a fallback from an earlier call can never be returned for this
            // defect.
            this._closestMatch = null;
            if (string.IsNullOrEmpty(defectRecord.Code))
            {
                return null;
            }
            string material = string.Empty;
            string ext = defectRecord.Memo;

            // A memo may carry a material suffix, for example "A1@@@MAT:PVC", which gives ext "A1"
            // and material "PVC"; the last marker wins.
            if (ext?.Contains("@@@MAT:") == true)
            {
                // CHANNEL_CONFIGURATION
                material = ext.Substring(ext.LastIndexOf("@@@MAT:"));
                ext = ext.Substring(0, ext.LastIndexOf("@@@MAT:"));

                material = material.Substring(material.IndexOf(":") + 1);
            }

            this._opCodes = opCodes;

            var detectedRatings = this.FilterByCodeClass(all, defectRecord.Code);
            detectedRatings = this.FilterByDefectCode(detectedRatings, defectRecord.Code);
            // OrderBy is stable, so the catalog order is kept within the part-specific group and
            // within the general group.
            detectedRatings = detectedRatings.OrderBy(t => string.IsNullOrEmpty(t.Part) ? 1 : 0).ToList(); // Part specific rules have higher priority than rules without part!
            // Part rules are checked only if at least one candidate has a part; otherwise every
            // defect part passes.
            var doCheckPart = detectedRatings.Any(t => !string.IsNullOrEmpty(t.Part));
            var matchingRatings = new List<CatalogRating>();

            foreach (var ratingDefinition in detectedRatings)
            {
                if (doCheckPart && !this.IsNodePartMatch(ratingDefinition, defectRecord.Part))
                {
                    continue;
                }
                if (!this.IsExtensionMatch(ratingDefinition, ext))
                {
                    continue;
                }
                if (!this.IsConstructionMatch(ratingDefinition, constructionType))
                {
                    continue;
                }
                // Rules with $MAT, $USE or $QUANT terms bypass the subclass IsQuantificationMatch
                // entirely.
                if (this.HasMaterialUsageCombination(ratingDefinition))
                {
                    if (this.IsMaterialUsageCombinationMatch(ratingDefinition, material, usage, quantification, defectRecord.Quant1, defectRecord.Quant2, defectRecord.Quant3))
                    {
                        matchingRatings.Add(ratingDefinition);
                    }
                }
                else if (this.IsQuantificationMatch(ratingDefinition, constructionType, quantification, usage, defectRecord.Clock1, defectRecord.Clock2))
                {
                    matchingRatings.Add(ratingDefinition);
                }
            }


            if (matchingRatings.Count == 1)
            {
                return matchingRatings[0];
            }
            else if (matchingRatings.Count > 1)
            {
                if (this.DoMergeMultipleMatchingRatings)
                {
                    return this.MergeMatchingRatings(matchingRatings);
                }
                else
                {
                    return matchingRatings[0];
                }
            }

            // No match returns the last rule that reached the quantity comparison in the base
            // check, and this may be null.
            return this.GetClosestMatch();
        }

        internal virtual bool DoMergeMultipleMatchingRatings { get; set; } = false;
        internal virtual CatalogRating MergeMatchingRatings(List<CatalogRating> matchingRatings)
        {
            // Apart from Grade and Score, every field of the merged rule comes from the first
            // match, which is part-specific if any are.
            var copy = matchingRatings.First();

            // Non-null values are joined with "^", for example grades "2" and "4" give "2^4"; if
            // none exist the result stays null.
            var grade = string.Join("^", matchingRatings.Where(t => t.Grade != null).Select(t => t.Grade));
            var score = string.Join("^", matchingRatings.Where(t => t.Score != null).Select(t => t.Score));
            grade = string.IsNullOrEmpty(grade) ? null : grade;
            score = string.IsNullOrEmpty(score) ? null : score;
            return new CatalogRating()
            {
                CodeClass = copy.CodeClass,
                CodeExtension = copy.CodeExtension,
                CodeMask = copy.CodeMask,
                Construction = copy.Construction,
                ConstructionSpecified = copy.ConstructionSpecified,
                Operator = copy.Operator,
                Ordinal = copy.Ordinal,
                Part = copy.Part,
                Quantification = copy.Quantification,
                ReferenceId = copy.ReferenceId,
                Grade = grade,
                Score = score
            };
        }

        internal virtual CatalogRating GetClosestMatch()
        {
            return this._closestMatch;
        }

        /// <summary>
        /// Filters the catalog record and returns only those entries that match the given defect code class.
        /// </summary>
        /// <param name="catalog">The catalog record.</param>
        /// <param name="defectCode">The defect code.</param>
        /// <returns>Filtered catalog entries.</returns>
        internal virtual IEnumerable<CatalogRating> FilterByCodeClass(IEnumerable<CatalogRating> ratingDefinitions, string defectCode)
        {
            // A prefix match on the class, so class "B" accepts code "BAB"; a null defect code
            // throws here.
            return ratingDefinitions.Where(t => t.CodeClass == "*" || defectCode.StartsWith(t.CodeClass));
        }

        /// <summary>
        /// Filters the catalog record and returns only those entries that match the given defect code.
        /// </summary>
        /// <param name="catalog">The catalog record.</param>
        /// <param name="defectCode">The defect code.</param>
        /// <returns>Filtered catalog entries.</returns>
        internal virtual IEnumerable<CatalogRating> FilterByDefectCode(IEnumerable<CatalogRating> ratingDefinitions, string defectCode)
        {
            return ratingDefinitions.Where(t => this.IsCodeMatch(t, defectCode));
        }

        /// <summary>
        /// Checks whether at least one operation code (from the supplied catalog) matches the supplied mask.
        /// </summary>
        /// <param name="mask">The mask.</param>
        /// <returns><c>true</c> if mask is a valid operation code</returns>
        private bool IsMaskAValidOpCode(string mask)
        {
            if (string.IsNullOrEmpty(mask))
            {
                return false;
            }

            // Case-insensitive comparison against the opcode list of the current catalog.
            return this._opCodes.Any(opCode => mask.EqualsCaseLess(opCode.OpCode));
        }

        /// <summary>
        /// Determines whether the input string matches the rule mask.
        /// </summary>
        /// <param name="ruleEntry">The catalog entry to compare.</param>
        /// <param name="defectCode">The input.</param>
        /// <returns><c>true</c> if pattern matches; otherwise <c>false</c>.</returns>
        internal virtual bool IsCodeMatch(CatalogRating ratingDefinition, string defectCode)
        {
            // An empty mask only matches an empty code, which Select has already rejected.
            if (string.IsNullOrEmpty(ratingDefinition.CodeMask))
            {
                return string.IsNullOrEmpty(defectCode);
            }

            bool useRegex = false;
            // A known opcode is always compared literally, even if it contains regex characters.
            useRegex = !IsMaskAValidOpCode(ratingDefinition.CodeMask);
            if (useRegex)
            {
                useRegex = this.UseRegexForPattern(ratingDefinition.CodeMask);
            }
            return IsStringMatch(defectCode, ratingDefinition.CodeMask, useRegex);
        }

        internal virtual bool UseRegexForPattern(string pattern)
        {
            bool ret = false;
            // Any character other than a letter, digit, '-' or '_' turns the mask into a regex;
            // "BAA" stays literal while "BA." becomes a pattern.
            pattern.ToList().ForEach(character =>
            {
                if (!char.IsLetterOrDigit(character) && character!='-' && character != '_')
                {
                    ret = true;
                    return;
                }
            });
            return ret;
        }

        /// <summary>
        /// Determines whether the part matches the mask.
        /// </summary>
        /// <param name="ruleEntry">The Entry to compare.</param>
        /// <param name="input">The string to compare.</param>
        /// <returns></returns>
        internal virtual bool IsNodePartMatch(CatalogRating ratingDefinition, string defectPart)
        {
            if (string.IsNullOrEmpty(ratingDefinition.Part))
            {
                return true;
            }

            // Part masks are always treated as case-insensitive regex, and the match is unanchored
            // unless the mask adds anchors.
            return IsStringMatch(defectPart, ratingDefinition.Part, true);
        }

        /// <summary>
        /// Determines whether the extension specified in the definition matches the memo of the inspected defect.
        /// </summary>
        /// <param name="ratingDefinition">The extension.</param>
        /// <param name="memo">The input.</param>
        /// <returns>
        ///   <c>true</c> if matches; otherwise, <c>false</c>.
        /// </returns>
        internal virtual bool IsExtensionMatch(CatalogRating ratingDefinition, string memo)
        {
            if (string.IsNullOrEmpty(ratingDefinition.CodeExtension))
            {
                return true;
            }

            // As in the other checks, the rule extension acts as the pattern and the memo as the
            // input.
            return IsStringMatch(memo??string.Empty, ratingDefinition.CodeExtension, true);
        }

        /// <summary>
        /// Determines whether the <see cref="ScoringConstructionTypes"/> match.
        /// </summary>
        /// <param name="ratingDefinition">Catalog entry that defines the construction type.</param>
        /// <param name="constructionType">Inspected construction type.</param>
        /// <returns>
        /// <c>true</c> if matches or not specified, otherwise <c>false</c>.
        /// </returns>
        internal virtual bool IsConstructionMatch(CatalogRating ratingDefinition, int constructionType)
        {
            // If no  entry available, the range will match too
            if (constructionType <= 0 ||  ratingDefinition.Construction <= 0)
            {
                return true;
            }

            return CoreLib.EvaluateDecimal(constructionType, ratingDefinition.Construction, "=");
        }


        /// <summary>
        /// Gets a value indicating whether the catalog entry contains material usage combination definitions.
        /// </summary>
        /// <param name="ratingDefinition">The opCodeEntry.</param>
        /// <returns>
        ///   <c>true</c> if [has material usage combination]; otherwise, <c>false</c>.
        /// </returns>
        internal bool HasMaterialUsageCombination(CatalogRating ratingDefinition)
        {
            string quantificationUC = (ratingDefinition.Quantification ?? string.Empty).ToUpper();
            return quantificationUC.Contains("$MAT[") || quantificationUC.Contains("$USE[") || quantificationUC.Contains("$QUANT[");
     
        }

        /// <summary>
        /// Determines whether the <see cref="DefectRecord.Usage"/> and <see cref="DefectRecord.Material"/> and <see cref="DefectRecord.Quantification"/> combination matches against the combinations that are defined in the catalog.
        /// </summary>
        /// <param name="ratingDefinition">Catalog entry that defines the usage/material combination.</param>
        /// <param name="material">Inspected material type.</param>
        /// <param name="usage">Inspected usage type.</param>
        /// <param name="quantification">The quantification.</param>
        /// <returns>
        /// <c>true</c> if matches, otherwise <c>false</c>.
        /// </returns>
        /// <example>
        /// A combination have the format "$MAT[PVC];$USE[Close]$QUANT[1,>,10]"
        /// Which means for material PVC and Close use with a Length of more than 10.
        /// If the length is also greater than 20 (and some other conditions are also met), we can select the rule with the quantification > 20.
        /// The difference between that usage and usage+material is simple: there are usages where the material does (not) matter.
        /// In our example it doesn't matter and so in other cases we want a more general rule (no combination).
        /// </example> 
        internal virtual bool IsMaterialUsageCombinationMatch(CatalogRating ratingDefinition, string material, string usage, decimal quantification, object quant1, object quant2, object quant3)
        {
            // Quantity values come from untyped fields and are converted here; for invalid input
            // the result depends on CoreLib.ToDecimal.
            decimal q1 = CoreLib.ToDecimal(quant1);
            decimal q2 = CoreLib.ToDecimal(quant2);
            decimal q3 = CoreLib.ToDecimal(quant3);

            // "$MAT[PVC];$QUANT[>,10]" splits into "MAT[PVC];" and "QUANT[>,10]"; all terms must
            // hold.
            string[] queryParts = (ratingDefinition.Quantification ?? string.Empty).ToUpper().Split('$').Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t.Trim()).ToArray();
            foreach (string queryPart in queryParts)
            {
                // A term with only a name, such as "MAT[]", has no parameters and is skipped, so
                // it imposes no condition.
                string[] queryParameters = queryPart.Split(new char[] { '[', ']', ',', ';' }).Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t.Trim()).ToArray();
                if (queryParameters.Length > 1)
                {
                    if (queryParameters[0]?.StartsWith("QUANT") == true)
                    {
                        // A bare QUANT uses the passed quantification, or Quant1 when that is
                        // zero.
                        decimal MQ = queryParameters[0] == "QUANT1" ? q1 : queryParameters[0] == "QUANT2" ? q2 : queryParameters[0] == "QUANT3" ? q3 : quantification!=0? quantification : q1;
                        // A missing or unparsable threshold becomes 0, so "QUANT[>]" means greater
                        // than zero.
                        decimal.TryParse(queryParameters.Length > 2 ? queryParameters[2]: "0", System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal TO);
                        if (!CoreLib.EvaluateDecimal(MQ, TO, queryParameters[1]))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Any term name other than MAT compares against the usage; the values are
                        // uppercase, so the inspected value is uppercased too.
                        string valueToCheck = (queryParameters[0] == "MAT" ? material : usage)?.ToUpper();
                        var match = queryParameters.Skip(1).Any(t => t == valueToCheck);
                        if (!match)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether the DefectQuantification matches the catalog quantificatoion entry.
        /// </summary>
        /// <param name="ratingDefinition">Catalog entry that defines quantification threshfold.</param>
        /// <param name="constructionType">Construction type.</param>
        /// <param name="quantification">The quantification.</param>
        /// <returns>
        /// <c>true</c> if matches, otherwise <c>false</c>.
        /// </returns>
        internal virtual bool IsQuantificationMatch(CatalogRating ratingDefinition, int constructionType, decimal quantification, string usage, int clockPos1, int clockPos2)
        {
            // Don't compare quantification when a construction type exists
            if (constructionType > 0)
            {
                // Construction rules were already checked in IsConstructionMatch, so quantity is
                // not compared again here.
                return true;
            }

            if (quantification > 0.1m)
            {
                // Every rule that reaches the quantity comparison is stored, so the fallback
                // becomes the last one tested, matched or not.
                this._closestMatch = ratingDefinition;

                return CoreLib.EvaluateDecimal(quantification, ratingDefinition.Quantification, ratingDefinition.Operator);
            }


            return true;
        }
    }
}
