/*
 * Builds a section-based project summary for DANDAS templates. Each section from the base summary
 * is wrapped in a DanProjectSummarySection, which tallies observation codes from its inspections
 * into per-code counter strings and takes the highest grade. The wrapped sections form the list
 * passed to the report engine through an ObjectDataProvider. After the list is filled,
 * RebuildCollections gathers job keys, map numbers and video references, which AddVariablesReport
 * joins into report variables together with the total length.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using combit.Reporting.DataProviders;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class DanProjectSummaryReport : ProjectSummary
    {
        public DanProjectSummaryReport(string reportFile, ReportObjectAndInspection objectAndInspection)
            : base(reportFile, objectAndInspection, MainObjectType.Section)
        {
        }

        /// <summary>
        /// This one list instance is both the data source returned by GetDataProvider and the list
        /// filled in PrepareDataSet.
        /// </summary>
        private readonly LL_List_DanDasProjectSummarySection Sections = new LL_List_DanDasProjectSummarySection();

        protected override ObjectDataProvider GetDataProvider()
        {
            var dataprovider = new ObjectDataProvider(Sections);
            return dataprovider;
        }

        protected override void PrepareDataSet()
        {
            // The project's default template reference must be set, since .Value is read; the
            // template's Name is passed to every section summary.
            var usedTemplate = TemplateCatalogProvider.GetWCTemplate(GetProject().PRJ_DefTemplate_REF.Value);
            base.PrepareDataSet();
            // AddRange enumerates the lazy Select at once, so each summary is built here from
            // m_sections as it stands after base.PrepareDataSet.
            Sections.AddRange(GetSectionsSummary(usedTemplate.Name));
            Sections.RebuildCollections();
        }

        protected override void AddVariablesReport()
        {
            base.AddVariablesReport();
            // Each set is joined with a slash, so job keys A1 and B2 give A1/B2; HashSet gives no
            // fixed order.
            m_LL.Variables.Add("Summary.JobKeys", string.Join("/", Sections.JobKeys));
            m_LL.Variables.Add("Summary.MapNumbers", string.Join("/", Sections.MapNumbers));
            m_LL.Variables.Add("Summary.VideoKeys", string.Join("/", Sections.VideoKeys));
            // Null lengths count as 0: lengths 12.5, null and 7 give 19.5.
            m_LL.Variables.Add("Summary.TotalLength",
                Sections.Aggregate(Decimal.Zero, (agg, next) => agg + (next.OBJ_Length ?? 0)));
        }

        private IEnumerable<DanProjectSummarySection> GetSectionsSummary(string versionName)
        {
            return m_sections.Select(m => new DanProjectSummarySection(m, versionName));
        }
    }

    public class DanProjectSummarySection : ProjectSummarySection
    {
        private const string DANDAS_2_6_TEMPLATE_NAME = "DANDAS-2-6";

        public DanProjectSummarySection(ProjectSummarySection summarySection, string versionName)
        {
            CopyProperties(summarySection);
            // The inspections go into a new list, so adding to it leaves the source section's list
            // unchanged.
            Inspection = new List<ProjectSummarySectionInspection>();
            Inspection.AddRange(summarySection.Inspection);
            // All inspections are counted first, and only then does UpdateObservationFields turn
            // the totals into CNT_ strings, so these two calls must stay in this order.
            Inspection.ForEach(CalculateObservation);
            UpdateObservationFields();
            // Only grades with a value are considered; when no inspection has one, Max over the
            // empty nullable sequence gives null.
            HighestGrade = Inspection.Select(i => i.INS_HighestGrade).Where(i => i.HasValue).Max();
            VersionName = versionName;
        }

        private void CalculateObservation(ProjectSummarySectionInspection inspection)
        {
            foreach (var currentObservation in inspection.GetObjectAndInspection().m_sectionObservationList)
            {
                ObservationCodes obsCode;
                int number;

                if (GetObservationCodeAndNumber(currentObservation, out obsCode, out number)
                    && number >= 0 && number < MaxObservationNumbersCount)
                {
                    // The first time a code is seen it gets five zeroed counters, one for each
                    // number from 0 to 4.
                    if (!ObservationCounts.ContainsKey(obsCode))
                    {
                        ObservationCounts.Add(obsCode, new int[5]);
                    }

                    // The digit after the two-letter code is the column index; a value outside
                    // 0..4 has no counter and is not counted.
                    ObservationCounts[obsCode][number]++;
                }
            }
        }

        /// <summary>
        /// Matches any two characters and the digit right after them, so RB3 gives code RB and
        /// number 3; nothing is anchored after the digit, so any further characters are ignored.
        /// </summary>
        private const string ObsNameRegexPattern = @"^(.{2})([0-9]{1})\.*";
        private const int MaxObservationNumbersCount = 5;
        private readonly string VersionName;

        private bool GetObservationCodeAndNumber(SECOBS obs, out ObservationCodes obsCode, out int number)
        {
            // Defaults are set first because both out parameters must be assigned on every path,
            // including the one that returns false.
            obsCode = ObservationCodes.VA;
            number = 0;

            var matchObsName = Regex.Match(obs.OBS_OpCode, ObsNameRegexPattern);
            if (matchObsName.Success)
            {
                string groupName = matchObsName.Groups[1].Value;

                // Both the digit and the two-character code must parse; a code not in
                // ObservationCodes leaves the observation uncounted.
                return int.TryParse(matchObsName.Groups[2].Value, out number)
                       && TryParseObservationCodes(groupName, out obsCode);
            }

            // based on bug81
            if (TryParseObservationCodes(obs.OBS_OpCode, out var obsCodeTemp) &&
                obsCodeTemp == ObservationCodes.VA)
            {
                // Reached only when the code-plus-digit pattern fails but the whole op code is VA
                // in any letter case; the number then comes from the Q1 value.
                obsCode = ObservationCodes.VA;
                number = GetVAObservationValue(obs);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each CNT_ property holds the counter string for the code of the same name and stays null
        /// if that code was never counted.
        /// </summary>
        public string CNT_VA { get; set; }
        public string CNT_RB { get; set; }
        public string CNT_OB { get; set; }
        public string CNT_PF { get; set; }
        public string CNT_DE { get; set; }
        public string CNT_FS { get; set; }
        public string CNT_IS { get; set; }
        public string CNT_RO { get; set; }
        public string CNT_IN { get; set; }
        public string CNT_AF { get; set; }
        public string CNT_BE { get; set; }
        public string CNT_FO { get; set; }
        public string CNT_GR { get; set; }
        public string CNT_SG { get; set; }
        public string CNT_PH { get; set; }
        public string CNT_PB { get; set; }
        public string CNT_OS { get; set; }
        public string CNT_OP { get; set; }
        public string CNT_OK { get; set; }
        public decimal? HighestGrade { get; set; }


        /// <summary>
        /// Maps each code seen to five counters, indexed by the observation's number.
        /// </summary>
        private readonly Dictionary<ObservationCodes, int[]> ObservationCounts = new Dictionary<ObservationCodes, int[]>();

        private int GetVAObservationValue(SECOBS obs)
        {
            // Q1 is parsed with the invariant culture; with DANDAS-2-6, a parsed value is returned
            // unchanged and CalculateObservation drops anything outside 0 to 4.
            if (VersionName == DANDAS_2_6_TEMPLATE_NAME
                && int.TryParse(obs.OBS_Q1_Value, NumberStyles.Number,
                    CultureInfo.InvariantCulture, out var codeValue))
            {
                // ab 2.6 gilt der Wert direkt
                return codeValue;
            }

            // A Q1 value that does not parse counts as number 0.
            if (!int.TryParse(obs.OBS_Q1_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out var varQ1Value))
            {
                return 0;
            }

            // Q1 is mapped to bands of 20: 0 gives 0, 1 to 20 give 1, 21 to 40 give 2, 41 to 60
            // give 3, and above 60 gives 4. For example, 35 gives Ceiling(1.75) = 2, while -30
            // gives -1, which the caller does not count.
            if (varQ1Value <= 60)
                return (int)Math.Ceiling(varQ1Value / 20d);
            else
                return 4;
        }

        /// <summary>
        /// Member names match the two-letter codes and the CNT_ property suffixes, which
        /// Enum.TryParse and the switch in UpdateObservationFields rely on.
        /// </summary>
        private enum ObservationCodes
        {
            VA,
            RB,
            OB,
            PF,
            DE,
            FS,
            IS,
            RO,
            IN,
            AF,
            BE,
            FO,
            GR,
            SG,
            PH,
            PB,
            OS,
            OP,
            OK
        }

        private bool TryParseObservationCodes(string groupName, out ObservationCodes obsCode)
        {
            //fist bug 3266
            if (groupName.Equals("RØ", StringComparison.InvariantCultureIgnoreCase))
            {
                // RØ, compared ignoring case, is mapped to RO by hand because it would not parse
                // as a member name.
                obsCode = ObservationCodes.RO;
                return true;
            }

            // Parsing ignores case, so rb matches RB.
            return Enum.TryParse(groupName, true, out obsCode);
        }

        private void UpdateObservationFields()
        {
            // Enum order sets the visiting order, and each counted code's string goes to the CNT_
            // property of the same name.
            foreach (var observationCode in Enum.GetValues(typeof(ObservationCodes)).Cast<ObservationCodes>().ToList()
                .Where(x => ObservationCounts.ContainsKey(x)))
            {
                var stringValue = BuildGroupObservationString(observationCode, ObservationCounts[observationCode]);

                switch (observationCode)
                {
                    case ObservationCodes.AF:
                        CNT_AF = stringValue;
                        break;
                    case ObservationCodes.RB:
                        CNT_RB = stringValue;
                        break;
                    case ObservationCodes.OB:
                        CNT_OB = stringValue;
                        break;
                    case ObservationCodes.PF:
                        CNT_PF = stringValue;
                        break;
                    case ObservationCodes.DE:
                        CNT_DE = stringValue;
                        break;
                    case ObservationCodes.FS:
                        CNT_FS = stringValue;
                        break;
                    case ObservationCodes.IS:
                        CNT_IS = stringValue;
                        break;
                    case ObservationCodes.RO:
                        CNT_RO = stringValue;
                        break;
                    case ObservationCodes.IN:
                        CNT_IN = stringValue;
                        break;
                    case ObservationCodes.VA:
                        CNT_VA = stringValue;
                        break;
                    case ObservationCodes.BE:
                        CNT_BE = stringValue;
                        break;
                    case ObservationCodes.FO:
                        CNT_FO = stringValue;
                        break;
                    case ObservationCodes.GR:
                        CNT_GR = stringValue;
                        break;
                    case ObservationCodes.SG:
                        CNT_SG = stringValue;
                        break;
                    case ObservationCodes.PH:
                        CNT_PH = stringValue;
                        break;
                    case ObservationCodes.PB:
                        CNT_PB = stringValue;
                        break;
                    case ObservationCodes.OS:
                        CNT_OS = stringValue;
                        break;
                    case ObservationCodes.OP:
                        CNT_OP = stringValue;
                        break;
                    case ObservationCodes.OK:
                        CNT_OK = stringValue;
                        break;
                }
            }
        }

        private string BuildGroupObservationString(ObservationCodes codeEnum, int[] observationResults)
        {
            // Each counter becomes one part: 0 becomes a space and any other count its digits, so
            // [0,2,0,1,0] gives " 2 1 ", and a count of 10 or more takes two characters.
            var tmpResult = observationResults.Aggregate(string.Empty,
                (agg, next) => agg + (next == 0 ? " " : $"{next}"));

            // For codes other than VA, GR and OK the first character is dropped, which is the one
            // for number 0 when that count is below 10, so " 2 1 " becomes "2 1 ".
            return ShouldSkipFirstCharacter(codeEnum) ? new string(tmpResult.Skip(1).ToArray()) : tmpResult;
        }

        private bool ShouldSkipFirstCharacter(ObservationCodes code)
        {
            return !code.In(ObservationCodes.VA, ObservationCodes.GR, ObservationCodes.OK);
        }
    }
}
