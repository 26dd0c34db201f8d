/*
 * Tests the BEFDSS exchange entities through XmlSerializer, in both directions. In one direction,
 * hand-written XML is read and each code is checked in Item. In the other, an entity is built and
 * the text from Write is searched for the expected element. Some checks pass Write's output
 * straight back to Read, so the element Write picks must also read back. Further checks cover
 * millimetre quantities and culture-independent date and time strings. Write and Read are the only
 * helpers, and every test goes through one or both.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>BEFDSS exchange entities: the codes they read from a file and the elements they write to one.</summary>
    public class BefdssEntitiesTests
    {
        /// <summary>
        /// Serializes with the runtime type rather than object, so the entity's own element names
        /// are used. The whole document comes back as text, which the tests search with
        /// Assert.Contains.
        /// </summary>
        static string Write(object entity)
        {
            var writer = new StringWriter();
            new XmlSerializer(entity.GetType()).Serialize(writer, entity);
            return writer.ToString();
        }

        /// <summary>
        /// The XML's root element must be the one T serializes to, or deserialization throws.
        /// </summary>
        static T Read<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void PlainCodesReadFromAFileKeepTheirValue()
        {
            // Each document holds only the CODE1_1 element, so Item can come from nothing else.
            // Two-letter codes such as "AB" for CCD and CCP show the value is kept whole.
            Assert.Equal("B", Read<ABC>("<ABC><ABC_CODE1_1>B</ABC_CODE1_1></ABC>").Item);
            Assert.Equal("B", Read<ACA>("<ACA><ACA_CODE1_1>B</ACA_CODE1_1></ACA>").Item);
            Assert.Equal("B", Read<ABM>("<ABM><ABM_CODE1_1>B</ABM_CODE1_1></ABM>").Item);
            Assert.Equal("C", Read<CBC>("<CBC><CBC_CODE1_1>C</CBC_CODE1_1></CBC>").Item);
            Assert.Equal("B", Read<CBD>("<CBD><CBD_CODE1_1>B</CBD_CODE1_1></CBD>").Item);
            Assert.Equal("B", Read<CBM>("<CBM><CBM_CODE1_1>B</CBM_CODE1_1></CBM>").Item);
            Assert.Equal("AB", Read<CCD>("<CCD><CCD_CODE1_1>AB</CCD_CODE1_1></CCD>").Item);
            Assert.Equal("B", Read<CCO>("<CCO><CCO_CODE1_1>B</CCO_CODE1_1></CCO>").Item);
            Assert.Equal("AB", Read<CCP>("<CCP><CCP_CODE1_1>AB</CCP_CODE1_1></CCP>").Item);
            Assert.Equal("C", Read<CCS>("<CCS><CCS_CODE1_1>C</CCS_CODE1_1></CCS>").Item);
            Assert.Equal("D", Read<CCT>("<CCT><CCT_CODE1_1>D</CCT_CODE1_1></CCT>").Item);
            Assert.Equal("C", Read<CDD>("<CDD><CDD_CODE1_1>C</CDD_CODE1_1></CDD>").Item);
            Assert.Equal("B", Read<TALVAVAN>("<TALVAVAN><TALVAVAN_CODE1_1>B</TALVAVAN_CODE1_1></TALVAVAN>").Item);

            // a coded first characterisation stays when the second one is a comment
            var baf = Read<BAF>(Write(new BAF("A", "Z", "") { Remarks = "root mass" }));
            // The round trip goes through Write, so both OpCodeChar4 and OpCodeChar5 must survive
            // whichever element Write chooses for "Z" with a remark.
            Assert.Equal(new[] { "A", "Z" }, new[] { baf.OpCodeChar4, baf.OpCodeChar5 });
            var daf = Read<DAF>(Write(new DAF("B", "Z", "") { Remarks = "root mass" }));
            Assert.Equal(new[] { "B", "Z" }, new[] { daf.OpCodeChar4, daf.OpCodeChar5 });
        }

        [Fact]
        public void CodesGivenToTheConstructorAreWritten()
        {
            // ACA takes a second constructor argument, here null, and the code must still be
            // written.
            Assert.Contains("<ACA_CODE1_1>B</ACA_CODE1_1>", Write(new ACA("B", null)));
            Assert.Contains("<CCD_CODE1_1>AB</CCD_CODE1_1>", Write(new CCD("AB")));
            Assert.Contains("<CCO_CODE1_1>B</CCO_CODE1_1>", Write(new CCO("B")));
            Assert.Contains("<CCP_CODE1_1>AB</CCP_CODE1_1>", Write(new CCP("AB")));
            Assert.Contains("<CCS_CODE1_1>C</CCS_CODE1_1>", Write(new CCS("C")));
            Assert.Contains("<CCT_CODE1_1>D</CCT_CODE1_1>", Write(new CCT("D")));
            Assert.Contains("<CDD_CODE1_1>C</CDD_CODE1_1>", Write(new CDD("C")));
            Assert.Contains("<TALVAVAN_CODE1_1>B</TALVAVAN_CODE1_1>", Write(new TALVAVAN("B")));
        }

        [Fact]
        public void ChoiceElementsMatchTheirValues()
        {
            // CBE is built without arguments and still writes "A" in its code element.
            Assert.Contains("<CBE_CODE1_1>A</CBE_CODE1_1>", Write(new CBE()));
            // Only the opening tag is checked: the element name chosen for the second quantity
            // matters here, not the value in it.
            Assert.Contains("<BDF_Q2_1>", Write(new BDF("B", "", "") { Quantification2 = "20" }));
            var bdc = new BDC();
            // OpCodeChar4 is set after construction, and the element written must follow that
            // property as it stands when Write runs.
            bdc.OpCodeChar4 = "Z";
            Assert.Contains("<BDC_C1_2>", Write(bdc));
        }

        [Fact]
        public void ValidCharacterisationsAndQuantitiesAreWritten()
        {
            Assert.Contains("<BAK_C1_1>C</BAK_C1_1>", Write(new BAK("C", "", "") { Quantification1 = "30" }));
            // A "Z" second characterisation with a remark on BBH is written under the C2_2
            // element.
            Assert.Contains("<BBH_C2_2>", Write(new BBH("A", "Z", "") { Remarks = "rat" }));
            // With "X" in both characterisations, DDC writes both C1_2 and C2_2, each holding X.
            string ddc = Write(new DDC("X", "X", ""));
            Assert.Contains("<DDC_C1_2>X</DDC_C1_2>", ddc);
            Assert.Contains("<DDC_C2_2>X</DDC_C2_2>", ddc);
            Assert.Contains("<DAD_Q1_1>", Write(new DAD("C", "", "") { Quantification1 = "40" }));
        }

        [Fact]
        public void MillimetreQuantitiesAreWrittenInMillimetresAndFractionsBelowTwoAsMetres()
        {
            Assert.Contains("<VALUE_MM>1</VALUE_MM>", Write(new DAG("A", "", "") { Quantification1 = "1" }));
            // 0.5.ToString() uses the current culture's decimal separator, so the entity must
            // parse the quantity in that culture. The value 0.5 is taken as metres and written as
            // 0.5 × 1000 = 500, while "1" on the line above stays 1.
            Assert.Contains("<VALUE_MM>500</VALUE_MM>", Write(new DAG("A", "", "") { Quantification1 = 0.5.ToString() }));
        }

        [Fact]
        public void DatesAndTimesAreWrittenInTheExchangeFormatWhateverTheCulture()
        {
            // The culture from GetCultureInfo is read-only, so it is cloned first. The Thai
            // Buddhist calendar counts years 543 higher, and "." replaces the time separator, so
            // any culture-dependent formatting would show in the asserts.
            var thai = (CultureInfo)CultureInfo.GetCultureInfo("th-TH").Clone();
            thai.DateTimeFormat.Calendar = new ThaiBuddhistCalendar();
            thai.DateTimeFormat.TimeSeparator = ".";
            // The previous culture is saved and put back in finally, so later tests on this thread
            // do not run under the changed culture.
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = thai;
            try
            {
                var when = new DateTime(2024, 5, 6, 12, 34, 56);
                var manhole = new OpticalManholeInspection { CBF = when, CBG = when };
                // The Xml_ properties are the strings the serializer writes. The date is
                // yyyy-MM-dd in the Gregorian year, and the time is HH:mm:ss with colons.
                Assert.Equal("2024-05-06", manhole.Xml_CBF);
                Assert.Equal("12:34:56", manhole.Xml_CBG);
                var pipe = new OpticalPipelineInspection { ABF = when, ABG = when };
                Assert.Equal("2024-05-06", pipe.Xml_ABF);
                Assert.Equal("12:34:56", pipe.Xml_ABG);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
