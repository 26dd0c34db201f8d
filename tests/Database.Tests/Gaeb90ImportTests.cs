/*
 * Tests GAEB90.ImportText by writing a few hand-built fixed-width records to a temporary file and
 * checking the lots, positions and award conditions it builds. Record lays text out by zero-based
 * column, and Import writes the file and runs the importer. The tests cover a position's price,
 * its long text and the title and details of a conditions block.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Database.GAEB;
using Xunit;

namespace Database.Tests
{
    /// <summary>GAEB90.ImportText on a small GAEB90 file of fixed 80-column records.</summary>
    public class Gaeb90ImportTests
    {
        /// <summary>A record of 74 columns, each text at its column, then its line number.</summary>
        static string Record(int number, string type, params (int Column, string Text)[] fields)
        {
            // The two-character type plus 72 spaces gives 74 columns. Each field then overwrites
            // the columns from its start index, so (2, "010010") fills indexes 2 to 7, and the
            // six-digit number brings the line to 80.
            char[] line = (type + new string(' ', 72)).ToCharArray();
            foreach (var (column, text) in fields)
                text.CopyTo(0, line, column, text.Length);
            return new string(line) + number.ToString("000000");
        }

        static GAEB90 Import(params string[] records)
        {
            // Each import gets a new, uniquely named folder, which is also used as the protocol
            // path, so runs do not share files.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vxgaeb-" + Guid.NewGuid().ToString("N"))).FullName;
            string file = Path.Combine(folder, "LV1.D81");
            File.WriteAllLines(file, records);
            var gaeb = new GAEB90 { ProtocolPath = folder };
            // The test fails unless ImportText returns false for these records.
            Assert.False(gaeb.ImportText(file));
            return gaeb;
        }

        [Fact]
        public void ThePriceOfAPositionWithItsTypeFilledIsReadFromThePriceColumns()
        {
            GAEB90 gaeb = Import(Record(1, "11", (2, "01")), Record(2, "22", (2, "010010"), (11, "NEP"), (24, "12000")), Record(3, "99"));
            // The 12000 written at column 24 must read as a price of 120.
            Assert.Equal((decimal?)120m, gaeb.LosList.Single().LvList.Single().PosList.Single().Price);
        }

        [Fact]
        public void TheFirstTextLineAfterAT0RecordIsTheTitleOfTheConditions()
        {
            GAEB90 gaeb = Import(Record(1, "T0"), Record(2, "T1", (2, "Payment terms")), Record(3, "T1", (2, "30 days net")), Record(4, "99"));
            var conditions = gaeb._Award.Conditions.Single();
            Assert.Equal("Payment terms", conditions.CommonTitle);
            // The details keep the first line too and join the lines with no separator, so
            // "Payment terms" + "30 days net" gives "Payment terms30 days net".
            Assert.Equal("Payment terms30 days net", conditions.CommonDetails);
        }

        [Fact]
        public void ALongTextLineIsReadUpToTheChecksum()
        {
            // 69 characters, columns 5 to 73
            string text = "Cured in place pipe, lined from the upper manhole, laterals reopened.";
            GAEB90 gaeb = Import(Record(1, "11", (2, "01")), Record(2, "22", (2, "010010"), (24, "12000")), Record(3, "26", (5, text)), Record(4, "99"));
            Assert.Equal(text, gaeb.LosList.Single().LvList.Single().PosList.Single().LongText);
        }
    }
}
