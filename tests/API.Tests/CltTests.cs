using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace API.Tests
{
    /// <summary>
    /// Runs ValvaRia.API.Validations.Clt.exe as a user would and reads its output.
    /// </summary>
    public class CltTests
    {
        internal const string Schema = @"<?xml version=""1.0"" encoding=""utf-8""?>
<xs:schema id=""WCCat"" xmlns:xs=""http://www.w3.org/2001/XMLSchema"" xmlns:msdata=""urn:schemas-microsoft-com:xml-msdata"">
  <xs:element name=""WCCat"" msdata:IsDataSet=""true"">
    <xs:complexType>
      <xs:choice minOccurs=""0"" maxOccurs=""unbounded"">
        <xs:element name=""COL""><xs:complexType><xs:sequence>
          <xs:element name=""COL_DataType"" type=""xs:string"" minOccurs=""0"" />
          <xs:element name=""COL_RangeFrom"" type=""xs:decimal"" minOccurs=""0"" />
          <xs:element name=""COL_RangeTo"" type=""xs:decimal"" minOccurs=""0"" />
          <xs:element name=""COL_Steps"" type=""xs:decimal"" minOccurs=""0"" />
          <xs:element name=""COL_Precision"" type=""xs:int"" minOccurs=""0"" />
        </xs:sequence></xs:complexType></xs:element>
        <xs:element name=""PARAM""><xs:complexType><xs:sequence>
          <xs:element name=""PARAM_PK"" msdata:DataType=""System.Guid, mscorlib"" type=""xs:string"" />
          <xs:element name=""PARAM_DataType"" type=""xs:string"" minOccurs=""0"" />
        </xs:sequence></xs:complexType></xs:element>
        <xs:element name=""PARAMX""><xs:complexType><xs:sequence>
          <xs:element name=""PX_Param_FK"" msdata:DataType=""System.Guid, mscorlib"" type=""xs:string"" />
          <xs:element name=""PX_RangeFrom"" type=""xs:decimal"" minOccurs=""0"" />
          <xs:element name=""PX_RangeTo"" type=""xs:decimal"" minOccurs=""0"" />
          <xs:element name=""PX_Steps"" type=""xs:decimal"" minOccurs=""0"" />
          <xs:element name=""PX_Precision"" type=""xs:int"" minOccurs=""0"" />
        </xs:sequence></xs:complexType></xs:element>
      </xs:choice>
    </xs:complexType>
    <xs:unique name=""PARAM_Key"" msdata:PrimaryKey=""true""><xs:selector xpath="".//PARAM"" /><xs:field xpath=""PARAM_PK"" /></xs:unique>
  </xs:element>
</xs:schema>";

        internal static string Catalog(string colExtra, string pxSteps) => @"<?xml version=""1.0"" encoding=""utf-8""?>
<WCCat>
  <COL><COL_DataType>DEC</COL_DataType><COL_RangeFrom>0</COL_RangeFrom><COL_RangeTo>10</COL_RangeTo><COL_Steps>0.5</COL_Steps></COL>
  <COL><COL_DataType>TXT</COL_DataType>" + colExtra + @"</COL>
  <PARAM><PARAM_PK>22222222-0000-0000-0000-000000000001</PARAM_PK><PARAM_DataType>INT</PARAM_DataType></PARAM>
  <PARAMX><PX_Param_FK>22222222-0000-0000-0000-000000000001</PX_Param_FK><PX_RangeFrom>0</PX_RangeFrom><PX_RangeTo>100</PX_RangeTo><PX_Steps>" + pxSteps + @"</PX_Steps></PARAMX>
</WCCat>";

        private static int Run(out string output, params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValvaRia.API.Validations.Clt.exe");
            var onMono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? "\"" + exe + "\" " : "") + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (var process = Process.Start(start))
            {
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void ValidateCatalogXml_ReportsGoodAndBadCatalogsAndMissingSwitch()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "clt-" + Guid.NewGuid())).FullName;
            var schema = Path.Combine(dir, "schema.xsd");
            var good = Path.Combine(dir, "good.xml");
            var bad = Path.Combine(dir, "bad.xml");
            File.WriteAllText(schema, Schema);
            File.WriteAllText(good, Catalog("", "10"));
            File.WriteAllText(bad, Catalog("<COL_RangeFrom>1</COL_RangeFrom>", "10"));

            Assert.Equal(0, Run(out var output, "ValidateCatalogXml", "-f", good, "-s", schema));
            Assert.Contains("[COL] Valid records: 2", output);
            Assert.Contains("Template is valid", output);

            Assert.NotEqual(0, Run(out output, "ValidateCatalogXml", "--catalogfileuri", bad, "--schemafileuri", schema));
            Assert.Contains("- (1) COL_DataType: Column type \"TXT\" does not support range/steps/precision but has values set", output);
            Assert.Contains("[COL] Update suggestions: 1", output);

            Run(out output, "ValidateCatalogXml", "-f", good);
            Assert.Contains("Missing required argument \"schemaFileUri\"", output);
        }

        [Fact]
        public void ValidateRangeStepsPrecision_ExitCodeFollowsTheCheck()
        {
            Assert.Equal(0, Run(out var output, "ValidateRangeStepsPrecision", "-d", "DEC", "-f", "10.5", "-t", "99.5", "-s", "0.5", "-p", "1"));
            Assert.Contains("Data is valid", output);
            Assert.NotEqual(0, Run(out output, "ValidateRangeStepsPrecision", "-d", "INT", "-f", "0", "-t", "10", "-s", "3"));
            Assert.DoesNotContain("Data is valid", output);
        }
    }
}
