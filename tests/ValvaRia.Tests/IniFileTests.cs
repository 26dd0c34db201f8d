/*
 * Round-trips values through IniFile. One test writes a value with a plus sign and one with an
 * umlaut, then reads them back through IniReadValue and through ReadAll. The other test reads a
 * hand-written file whose section name holds an equals sign and checks that the section has only
 * its one key.
 */
using System;
using System.IO;
using TORLATIX.ValvaRia.LOGIC;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The INI files the new-project wizard reads its default catalogs and templates from (LOGIC/IniFile), read as
    /// written.
    /// </summary>
    public class IniFileTests
    {
        [Fact]
        public void A_value_with_a_plus_sign_or_an_umlaut_is_read_back_as_written()
        {
            string path = Path.Combine(Path.GetTempPath(), "vxini-" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                // Both values go into one section, so the ReadAll lookup below finds DefTemplate
                // next to DefCat.
                var ini = new IniFile(path);
                ini.IniWriteValue("DWA-M150", "DefCat", "DWA+M149 Haltung");
                ini.IniWriteValue("DWA-M150", "DefTemplate", "Übersicht");

                Assert.Equal("DWA+M149 Haltung", ini.IniReadValue("DWA-M150", "DefCat"));
                // ReadAll is indexed by section name and then by key, giving the stored string.
                Assert.Equal("Übersicht", ini.ReadAll()["DWA-M150"]["DefTemplate"]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void A_section_name_with_an_equals_sign_adds_no_key_to_its_section()
        {
            string path = Path.Combine(Path.GetTempPath(), "vxini-" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                // Assert.Single checks that the header line, despite its equals sign, adds no key
                // to the section, leaving DefCat as its only entry.
                File.WriteAllLines(path, new[] { "[Size=DN300]", "DefCat=Catalog" });

                var section = new IniFile(path).ReadAll()["Size=DN300"];
                Assert.Equal("Catalog", Assert.Single(section).Value);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
