// Moved out of Evaluator.CustomRatings.cs (left out of the build, see the project's "Left out" group).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Evaluator
    {
        /// <summary>
        /// First test for matching condition code, then occurrence and mature if any exist
        /// </summary>
        private CatalogRating[] SelectEx(CatalogRating[] all, DefectRecord dr)
        {
            List<CatalogRating> lst = new List<CatalogRating>();
            if (!string.IsNullOrEmpty(dr.Code))
            {
                // Each empty attribute on the defect acts as a wildcard. A set attribute must
                // match the rating exactly. The code mask is tested last, as a case-insensitive
                // regex.
                foreach (CatalogRating rat in Array.FindAll(all, r => (string.IsNullOrEmpty(dr.Occurance) || r.Occurance == dr.Occurance) &&
                                                                      (string.IsNullOrEmpty(dr.Maturation) || r.Maturation == dr.Maturation) &&
                                                                      (string.IsNullOrEmpty(dr.Criticality) || r.Criticality == dr.Criticality) &&
                                                                      (string.IsNullOrEmpty(dr.DimDependency?.LargeDiameter) || r.LargeDiameter == dr.DimDependency.LargeDiameter) &&
                                                                      (string.IsNullOrEmpty(dr.DimDependency?.SmallDiameter) || r.SmallDiameter == dr.DimDependency.SmallDiameter) &&
                                                                      (string.IsNullOrEmpty(dr.DimDependency?.Height) || r.Height == dr.DimDependency.Height) &&
                                                                      (string.IsNullOrEmpty(dr.DimDependency?.Width) || r.Width == dr.DimDependency.Width)
                                       ))
                    if (Regex.IsMatch(dr.Code, rat.CodeMask, RegexOptions.IgnoreCase))
                        lst.Add(rat);

            }
            return lst.ToArray();
        }
    }
}
