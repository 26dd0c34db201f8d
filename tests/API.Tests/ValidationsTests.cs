/*
 * Tests the MeltaVo validation entry points. The catalog and template checks build a validation
 * from a DataSet, execute it, and check its failures and the rows it changed. The column range,
 * step and precision rules are checked both through MeltaVo and through the test unit's IsValid.
 * An XSD schema validator is built and run on an XML stream. Each factory and each Execute returns
 * a wrapped result that is unwrapped with IsSuccess(out ...) before its value is used, and the
 * static constructor subscribes a logger before any test runs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ValvaRia.API.Shared.CommandLineSwitch;
using ValvaRia.API.Shared.Logging;
using ValvaRia.API.Validations;
using ValvaRia.API.Validations.Schema;
using Xunit;

namespace API.Tests
{
    public class ValidationsTests
    {
        // The API answers only once a logger is subscribed, as VX and the Clt do at start.
        static ValidationsTests() => APILogProvider.Instance.Subscribe(new CltLogger());

        /// <summary>
        /// Builds a catalog DataSet from the shared schema file and the XML that CltTests.Catalog
        /// makes from the given range element and step. The step is written with the invariant
        /// culture, so 0.25 keeps its dot on any machine culture.
        /// </summary>
        private static DataSet CatalogDataSet(string txtRangeFrom, decimal pxSteps)
        {
            var ds = new DataSet();
            ds.ReadXmlSchema(CltTests.SchemaFile);
            ds.ReadXml(new StringReader(CltTests.Catalog(txtRangeFrom, pxSteps.ToString(System.Globalization.CultureInfo.InvariantCulture))));
            // Marks every loaded row Unchanged, so the later RowState and CountModifiedRows checks
            // see only what the validation wrote.
            ds.AcceptChanges();
            return ds;
        }

        [Fact]
        public void CatalogValidation_RecordsFailuresAndWritesSuggestionsIntoRows()
        {
            var ds = CatalogDataSet("<COL_RangeFrom>1</COL_RangeFrom>", 7);

            // The validation must first be created and then executed, and both steps must succeed
            // before the result is read.
            Assert.True(MeltaVo.GetCatalogDataSetValidation(ds).IsSuccess(out var validation));
            Assert.True(validation.Execute().IsSuccess(out var result));

            Assert.True(result.SuccessfullyExecuted);
            // This catalog gives two failures, one of them reported against the PX_Steps value.
            Assert.Equal(2, result.AllValidationFailures.Count);
            Assert.Contains(result.AllValidationFailures, f => f.Value.StartsWith("PX_Steps: "));
            // the TXT column's range is cleared by the auto update, the decimal column stays
            var txtRow = ds.Tables["COL"].Rows[1];
            Assert.Equal(DataRowState.Modified, txtRow.RowState);
            Assert.Equal(DBNull.Value, txtRow["COL_RangeFrom"]);
            Assert.Equal(DataRowState.Unchanged, ds.Tables["COL"].Rows[0].RowState);
            // Only one row is modified, so the suggestion was written into the TXT row alone.
            Assert.Equal(1, ds.CountModifiedRows());
        }

        [Fact]
        public void CatalogValidation_FailsWithoutRequiredTables()
        {
            // COL alone lacks PARAMX and PARAM. The validation is still created and runs, but its
            // single method result fails, and the error text lists all three required tables.
            var ds = new DataSet();
            ds.Tables.Add("COL");
            Assert.True(MeltaVo.GetCatalogDataSetValidation(ds).IsSuccess(out var validation));
            Assert.True(validation.Execute().IsSuccess(out var result));
            Assert.False(Assert.Single(result.ValidationMethodResults).IsSuccess);
            Assert.Contains(validation.ValidationContext.Result.Errors, e => e.Text.Contains("[COL,PARAMX,PARAM]"));
            // With no tables at all, creating the validation already fails.
            Assert.False(MeltaVo.GetCatalogDataSetValidation(new DataSet()).IsSuccess(out _));
        }

        [Fact]
        public void CatalogValidation_FailsWhenARowCannotBeRead()
        {
            // the COL row has no range columns at all, so its values cannot be read
            var ds = new DataSet();
            // PARAMX and PARAM exist but are empty, so the table check passes and the failure
            // comes from reading the INT row without its range columns.
            ds.Tables.Add("COL").Columns.Add("COL_DataType", typeof(string));
            ds.Tables["COL"].Rows.Add("INT");
            ds.Tables.Add("PARAMX");
            ds.Tables.Add("PARAM");

            Assert.True(MeltaVo.GetCatalogDataSetValidation(ds).IsSuccess(out var validation));
            Assert.True(validation.Execute().IsSuccess(out var result));
            Assert.False(Assert.Single(result.ValidationMethodResults).IsSuccess);
            Assert.Contains(validation.ValidationContext.Result.Errors, e => e.Text.Contains("COL_RangeFrom"));
        }

        [Fact]
        public void TemplateValidation_MakesMandatoryColumnWithoutDefaultVisible()
        {
            // SYSCOL holds two rows: a hidden mandatory INT column without a default, and a DEC
            // column whose default "abc" is expected to be reported as invalid.
            var ds = new DataSet();
            var t = ds.Tables.Add("SYSCOL");
            t.Columns.Add("COL_DataType", typeof(string));
            foreach (var c in new[] { "COL_RangeFrom", "COL_RangeTo", "COL_Steps" }) t.Columns.Add(c, typeof(decimal));
            t.Columns.Add("COL_Precision", typeof(int));
            t.Columns.Add("COL_Visible", typeof(bool));
            t.Columns.Add("COL_Mandatory", typeof(bool));
            t.Columns.Add("COL_Default", typeof(string));
            // Values follow the column order: type, from, to, steps, precision, visible,
            // mandatory, default.
            t.Rows.Add("INT", 0m, 10m, 1m, null, false, true, null);
            t.Rows.Add("DEC", null, null, null, 2, true, false, "abc");
            ds.AcceptChanges();

            Assert.True(MeltaVo.GetTemplateDataSetValidation(ds).IsSuccess(out var validation));
            Assert.True(validation.Execute().IsSuccess(out var result));

            Assert.Equal(2, result.AllValidationFailures.Count);
            // The validation writes its correction back into the row by making the mandatory
            // column without a default visible.
            Assert.Equal(true, t.Rows[0]["COL_Visible"]);
            Assert.Contains(result.AllValidationFailures, f => f.Value.Contains("Column default value \"abc\" is invalid"));
            // The first method result's data counts the SYSCOL rows validated, here both.
            Assert.Equal(2, result.ValidationMethodResults[0].Data["[SYSCOL] Total records validated"]);
        }

        /// <summary>
        /// The cases give type, from, to, steps, precision and the expected validity. Attributes
        /// cannot hold decimals, so doubles are passed and cast to decimal? below.
        /// </summary>
        [Theory]
        [InlineData("DEC", 1.25, 3d, 0d, null, false)]   // non-positive step
        [InlineData("DEC", 0d, 1d, 0.25, 2, true)]
        [InlineData("INT", 5d, 1d, null, null, false)]    // from above to
        [InlineData("INT", 0d, 10d, 5d, 1, false)]         // precision on an integer
        [InlineData("XYZ", null, null, null, null, false)]
        public void ColumnRangeStepPrecision_Rules(string type, double? from, double? to, double? steps, int? precision, bool valid)
        {
            Assert.True(MeltaVo.ValidateColumnRangeStepPrecision(type, (decimal?)from, (decimal?)to, (decimal?)steps, precision).IsSuccess(out var check));
            Assert.Equal(valid, check.IsValid());
        }

        [Fact]
        public void ColumnRangeStepPrecision_SuggestsStepFromDecimals()
        {
            // In these tests, failure and suggestion keys 1, 2 and 3 match the from, to and steps
            // arguments. A zero step with 1.25 as the lower limit gets 0.01, one unit in its
            // second decimal place.
            Assert.False(ValvaRia.API.Validations.TestUnits.Catalog.ColumnRangeStepPrecision.IsValid("DEC", 1.25m, 3m, 0m, null, out var failures, out var suggestions));
            Assert.True(failures.ContainsKey(3));
            Assert.Equal(0.01m, suggestions[3]);
        }

        [Fact]
        public void ColumnRangeStepPrecision_BlamesBothIntegerLimitsThatDoNotFit()
        {
            // Both 1e20 and 2e20 are blamed, and the message for the lower limit writes it out in
            // all 21 digits.
            Assert.False(ValvaRia.API.Validations.TestUnits.Catalog.ColumnRangeStepPrecision.IsValid("INT", 1e20m, 2e20m, null, null, out var failures, out _));
            Assert.Equal(new[] { 1, 2 }, failures.Keys.OrderBy(k => k));
            Assert.Contains("100000000000000000000", failures[1]);
        }

        [Fact]
        public void SchemaValidator_ReportsDataThatBreaksTheSchema()
        {
            // The schema allows one Root holding any number of N elements of type xs:int.
            var xsd = new MemoryStream(Encoding.UTF8.GetBytes(@"<xs:schema xmlns:xs=""http://www.w3.org/2001/XMLSchema"">
  <xs:element name=""Root""><xs:complexType><xs:sequence><xs:element name=""N"" type=""xs:int"" maxOccurs=""unbounded""/></xs:sequence></xs:complexType></xs:element>
</xs:schema>"));
            Assert.True(MeltaVo.IsValidSchemaDefinition(xsd).IsSuccess(out var isSchema) && isSchema);
            Assert.True(MeltaVo.NewSchemaValidator<SchemaValidator>(xsd).IsSuccess(out var validator));

            var data = new MemoryStream(Encoding.UTF8.GetBytes("<Root>\n<N>1</N>\n<N>x</N>\n</Root>"));
            // The name given with the data comes back as the error's Source.
            Assert.True(validator.Validate(data, "data.xml").IsSuccess(out var result));
            var error = Assert.Single(result.Errors);
            Assert.Equal(3, error.LineNumber);
            Assert.Equal("data.xml", error.Source);

            // A plain XML document that is not a schema makes the validator factory fail.
            Assert.False(MeltaVo.NewSchemaValidator<SchemaValidator>(new MemoryStream(Encoding.UTF8.GetBytes("<Root/>"))).IsSuccess(out _));
        }
    }
}
