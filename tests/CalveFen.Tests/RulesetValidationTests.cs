/*
 * Runs the ruleset validator end to end over small generated pipe data and checks which rules
 * pass, fail or are skipped for each pipe. Pipe and Point build one pipe record as XML text.
 * Validate writes a ruleset file and a data file holding those records into a fresh temp
 * directory, runs a ValidationExecutionContext over them and returns the typed results. Each test
 * then reduces the results to short strings of scope, rule and severity, so that one array
 * assertion covers every pipe in record order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalveFen.Validation;
using CalveFen.Validation.DataProviders;
using CalveFen.Validation.Ruleset;
using CalveFen.Validation.Services;
using CalveFen.Validation.Services.RulesetValidation;
using Xunit;

namespace CalveFen.Tests
{
    public class RulesetValidationTests
    {
        /// <summary>
        /// Defines three rules on pipes: a diameter between 150 and 1000 in steps of 50, a
        /// non-empty upstream node, and a 3D length over 10 that applies only where PipelineType
        /// equals sec. The infoexpr makes each result's ScopeInfo read "Pipe" followed by the
        /// pipe's name.
        /// </summary>
        const string Ruleset = @"<wcvalidation>
  <rules scope=""PipelineGeometry"" infoexpr=""Pipe {Name}"">
    <rule id=""1"" description=""Diameter"">
      <check field=""Diameter"" compare=""RANGE"" from=""150"" to=""1000"" steps=""50"" />
      <fail level=""ERROR"">Diameter out of range</fail>
    </rule>
    <rule id=""2"" description=""Upstream node"">
      <check field=""USNodeName"" compare=""NOTEMPTY"" />
      <fail level=""WARNING"">No upstream node</fail>
    </rule>
    <rule id=""3"" description=""Section length"">
      <condition field=""PipelineType"" compare=""EQUALS"" value=""sec"" />
      <check field=""Points.Length3D"" compare=""&gt;"" value=""10"" />
      <fail level=""ERROR"">Section shorter than 10 m</fail>
    </rule>
  </rules>
</wcvalidation>";

        /// <summary>
        /// Writes the width as both Profilbreite and Profilhoehe, and writes one Kante for each
        /// pair of consecutive points, so n points give n - 1 edges. With no points,
        /// Enumerable.Range gets a count of -1 and throws. A null usNode leaves out the
        /// KnotenAblauf element entirely instead of writing it empty.
        /// </summary>
        static string Pipe(string name, string type, int width, string usNode, params (double x, double y, double z)[] points)
        {
            var edges = string.Concat(Enumerable.Range(1, points.Length - 1).Select(i =>
                $"<Kante><Start>{Point(points[i - 1])}</Start><Ende>{Point(points[i])}</Ende></Kante>"));
            return $@"<AbwassertechnischeAnlage><Objektbezeichnung>{name}</Objektbezeichnung><Objektart>1</Objektart>
<KantenTyp>{type}</KantenTyp><Profilbreite>{width}</Profilbreite><Profilhoehe>{width}</Profilhoehe>
{(usNode == null ? "" : $"<KnotenAblauf>{usNode}</KnotenAblauf>")}<Geometriedaten>{edges}</Geometriedaten></AbwassertechnischeAnlage>";
        }

        /// <summary>
        /// Uses the invariant culture so that a coordinate such as 2.5 keeps its period even while
        /// a test runs under de-DE.
        /// </summary>
        static string Point((double x, double y, double z) p) =>
            FormattableString.Invariant($"<Rechtswert>{p.x}</Rechtswert><Hochwert>{p.y}</Hochwert><Punkthoehe>{p.z}</Punkthoehe>");

        static List<RulesetValidationResult> Validate(string ruleset, params string[] pipes)
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "calvefen-validation-" + Path.GetRandomFileName())).FullName;
            try
            {
                var rulesetFile = Path.Combine(dir, "pipes.xml");
                var dataFile = Path.Combine(dir, "data.xml");
                File.WriteAllText(rulesetFile, ruleset);
                // The data file places node S1 before the pipes, so a pipe that names S1 as its
                // upstream node refers to a record in the same file; the pipes follow in argument
                // order.
                File.WriteAllText(dataFile, "<Identifikation><Datenkollektive><Stammdatenkollektiv>" +
                    "<AbwassertechnischeAnlage><Objektbezeichnung>S1</Objektbezeichnung><Objektart>2</Objektart><KnotenTyp>0</KnotenTyp></AbwassertechnischeAnlage>" +
                    string.Concat(pipes) + "</Stammdatenkollektiv></Datenkollektive></Identifikation>");

                var context = new ValidationExecutionContext(new RulesetValidationService(), new XmlValidationDataProvider(dataFile));
                // Cast throws InvalidCastException if the context returns any other result type.
                return context.Validate(new RulesetValidationConfig { RulesetFilePath = rulesetFile }, null)
                    .Cast<RulesetValidationResult>().ToList();
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RulesetValidationReportsTheFindingsOfEachRule()
        {
            // H1 has width 300, upstream node S1 and a length of sqrt(12² + 0.5²) ≈ 12.01. H2 has
            // width 1225, which is above 1000, no upstream node and a length of sqrt(3² + 4²) = 5,
            // which is under 10, so it fails all three rules. H3 has type code 1 and width 150,
            // which sits at the lower bound.
            var results = Validate(Ruleset,
                Pipe("H1", "0", 300, "S1", (0, 0, 100), (12, 0, 99.5)),
                Pipe("H2", "0", 1225, null, (0, 0, 100), (3, 4, 100)),
                Pipe("H3", "1", 150, "S1", (0, 0, 100), (1, 0, 100)));

            // The array comparison depends on results arriving record by record, and in rule order
            // within each record.
            var failures = results.Where(r => r.Severity != ValidationResultSeverity.Success)
                .Select(r => $"{r.ScopeInfo}: #{r.RuleId} {r.Severity} {r.Message}").ToArray();
            Assert.Equal(new[]
            {
                "Pipe H2: #1 Error Diameter out of range",
                "Pipe H2: #2 Warning No upstream node",
                "Pipe H2: #3 Error Section shorter than 10 m",
            }, failures);
            // H1 passes all three rules; H3 is a lateral, so rule 3 does not apply to it.
            Assert.Equal(new[] { "Pipe H1:1", "Pipe H1:2", "Pipe H1:3", "Pipe H3:1", "Pipe H3:2" },
                results.Where(r => r.Severity == ValidationResultSeverity.Success).Select(r => $"{r.ScopeInfo}:{r.RuleId}").ToArray());
        }

        [Fact]
        public void AnXmlFileOfAnotherFormatFindsNoDataProvider()
        {
            var file = Path.Combine(Path.GetTempPath(), "calvefen-other-" + Path.GetRandomFileName() + ".xml");
            File.WriteAllText(file, "<NewDataSet><CATALOG><CAT_PK>1</CAT_PK></CATALOG></NewDataSet>");
            try
            {
                // The file holds a catalog-shaped NewDataSet instead of the pipe data layout that
                // Validate writes, and the provider already rejects it in its constructor.
                Assert.Throws<InvalidOperationException>(() => new XmlValidationDataProvider(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ChecksUseTheirLengthBoundsListsCaseAndRelationAndSkipDeactivatedRules()
        {
            // Rule 13 joins its checks with or, while the other rules need all of their checks to
            // hold. Rule 14 is listed under deactivatedrules.
            const string ruleset = @"<wcvalidation>
  <rules scope=""PipelineGeometry"" infoexpr=""{Name}"">
    <rule id=""10""><check field=""Name"" compare=""LEN"" from=""2"" to=""3"" /><fail level=""ERROR"">length</fail></rule>
    <rule id=""11""><check field=""PipelineType"" compare=""IN"" value=""SEC,LAT"" /><fail level=""ERROR"">type</fail></rule>
    <rule id=""12""><check field=""Name"" compare=""STARTSWITH"" value=""h"" casesensitive=""true"" /><fail level=""ERROR"">case</fail></rule>
    <rule id=""13"" checkoperator=""or""><check field=""USNodeName"" compare=""NOTEMPTY"" /><check field=""Diameter"" compare=""&lt;"" value=""200"" /><fail level=""ERROR"">or</fail></rule>
    <rule id=""14""><check field=""Name"" compare=""NOTEMPTY"" /><fail level=""ERROR"">deactivated</fail></rule>
  </rules>
  <deactivatedrules><rule id=""14"" /></deactivatedrules>
</wcvalidation>";
            // h1 passes every rule: length 2, type 1, a lower-case h and upstream node S1. H1234
            // fails rule 10 with length 5 and rule 12 with its upper-case H. Rule 13 still holds
            // for H1234 through diameter 150 < 200, even though it has no upstream node. h9 has
            // neither an upstream node nor a diameter under 200, so it fails only rule 13.
            var results = Validate(ruleset,
                Pipe("h1", "1", 300, "S1", (0, 0, 100), (1, 0, 100)),
                Pipe("H1234", "0", 150, null, (0, 0, 100), (1, 0, 100)),
                Pipe("h9", "0", 300, null, (0, 0, 100), (1, 0, 100)));

            // Type codes 0 and 1 both fall within the list SEC,LAT, so no rule 11 error appears.
            Assert.Equal(new[] { "H1234:10", "H1234:12", "h9:13" },
                results.Where(r => r.Severity == ValidationResultSeverity.Error).Select(r => $"{r.ScopeInfo}:{r.RuleId}").ToArray());
            // A deactivated rule produces no result at all, not even Success.
            Assert.DoesNotContain(results, r => (int)r.RuleId == 14);
        }

        [Fact]
        public void ValueFieldsOfAMissingNextRecordSkipTheRuleAndAnIntegerValueFieldIsCompared()
        {
            // Rule 20 reads the next record's PipelineType in its condition, and rule 21 reads the
            // next record's Name in its check. Rule 22 compares Diameter with the integer
            // Points.Count.
            const string ruleset = @"<wcvalidation>
  <rules scope=""PipelineGeometry"" infoexpr=""{Name}"">
    <rule id=""20""><condition field=""PipelineType"" compare=""EQUALS"" valuefield=""PipelineType"" record=""next"" /><check field=""Name"" compare=""EMPTY"" /><fail level=""ERROR"">next</fail></rule>
    <rule id=""21""><check field=""Name"" compare=""EQUALS"" valuefield=""Name"" record=""next"" /><fail level=""ERROR"">next check</fail></rule>
    <rule id=""22""><check field=""Diameter"" compare=""&gt;"" valuefield=""Points.Count"" /><fail level=""ERROR"">points</fail></rule>
  </rules>
</wcvalidation>";
            var results = Validate(ruleset,
                Pipe("H1", "0", 300, "S1", (0, 0, 100), (1, 0, 100)),
                Pipe("H2", "0", 1, "S1", (0, 0, 100), (1, 0, 100)));

            // Rule 20 produces no result for either pipe, while rule 21 reports Success for both.
            // So a missing next record drops a rule when it is read in the condition, but lets the
            // rule pass when it is read in the check. For rule 22, H1's diameter of 300 exceeds
            // its point count, but H2's diameter of 1 does not.
            Assert.Equal(new[] { "H1:21:Success", "H1:22:Success", "H2:21:Success", "H2:22:Error" },
                results.Select(r => $"{r.ScopeInfo}:{r.RuleId}:{r.Severity}").ToArray());
        }

        [Fact]
        public void TwoChecksOfOneFieldWithDifferentComparesMustBothHold()
        {
            const string ruleset = @"<wcvalidation>
  <rules scope=""PipelineGeometry"" infoexpr=""{Name}"">
    <rule id=""40""><check field=""Diameter"" compare=""&gt;="" value=""200"" /><check field=""Diameter"" compare=""&lt;="" value=""500"" /><fail level=""ERROR"">range</fail></rule>
  </rules>
</wcvalidation>";
            var results = Validate(ruleset,
                Pipe("H1", "0", 300, "S1", (0, 0, 100), (1, 0, 100)),
                Pipe("H2", "0", 1000, "S1", (0, 0, 100), (1, 0, 100)));

            // H1's 300 lies within 200 to 500. H2's 1000 meets >= 200 but not <= 500, and that one
            // failed check fails the rule.
            Assert.Equal(new[] { "H1:40:Success", "H2:40:Error" },
                results.Select(r => $"{r.ScopeInfo}:{r.RuleId}:{r.Severity}").ToArray());
        }

        [Fact]
        public void ListEntriesAndVariableParametersReadTheirDecimalPointInAGermanCulture()
        {
            const string ruleset = @"<wcvalidation>
  <rules scope=""PipelineGeometry"" infoexpr=""{Name}"">
    <variables><item name=""minlength"" method=""VALUE"" parameters=""2.5"" /></variables>
    <rule id=""30""><check field=""Points.Length3D"" compare=""IN"" value=""2.5,4"" /><fail level=""ERROR"">list</fail></rule>
    <rule id=""31""><check field=""Points.Length3D"" compare=""&gt;="" value=""minlength"" /><fail level=""ERROR"">variable</fail></rule>
  </rules>
</wcvalidation>";
            // Saves the thread culture so that the finally block can restore it for later tests on
            // this thread.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // H1 measures exactly 2.5 and H2 measures 3. Rule 30 passes only for H1, which
                // shows that the list splits at the comma into 2.5 and 4. Rule 31 passes for both
                // against 2.5, which shows that the variable's parameter also reads the period as
                // the decimal point, even though de-DE uses the comma.
                var results = Validate(ruleset,
                    Pipe("H1", "0", 300, "S1", (0, 0, 100), (2.5, 0, 100)),
                    Pipe("H2", "0", 300, "S1", (0, 0, 100), (3, 0, 100)));

                Assert.Equal(new[] { "H1:30:Success", "H1:31:Success", "H2:30:Error", "H2:31:Success" },
                    results.Select(r => $"{r.ScopeInfo}:{r.RuleId}:{r.Severity}").ToArray());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
