using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Scoring
{
    /// <summary>
    /// The lookup tables of the scoring by standard name (Evaluate(parent, forStandard, ...)): standard+alias to
    /// catalog id, catalog id to profile format, catalog id to the defect density/length flags, catalog id to its
    /// underlying template, and the basic-condition coefficients ("RD1 &lt;=1965", "RS2 G1", ...). No file of this
    /// version fills them, so they start empty: that path then logs the missing profile and stops, and scoring
    /// runs through the saved scoring methods (ScoringCatalogSelector, EvaluateNew), which take the profile from
    /// the catalog itself.
    /// </summary>
    public partial class Scoring
    {
        private readonly Dictionary<string, string> m_scoringAliasses = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_profileMatrix = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_defectMatrix = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_templateMatrix = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_conditions = new Dictionary<string, string>();
    }
}
