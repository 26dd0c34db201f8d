/*
 * Parses transfer settings from XML text passed to the ValvaRiaTransferSettings constructor and
 * checks the mode, city, destination and item read from it. The single item is named like an XML
 * file, so the test shows such a string is still parsed as settings text rather than opened as a
 * path.
 */
using TORLATIX.ValvaRia.Transfer;
using Xunit;

namespace TransferTests
{
    /// <summary>
    /// The transfer settings given as XML text (not a file path), as ValvaRiaTransfer(xmlDefinition)
    /// takes them.
    /// </summary>
    public class TransferSettingsTests
    {
        [Fact]
        public void XmlTextNamingAnXmlFileIsReadAsText()
        {
            string xml =
                "<ValvaRiaTransfer>" +
                "<GeneralSettings><Mode>UploadNetwork</Mode><City>Bremen</City><LogDir>/data/log</LogDir></GeneralSettings>" +
                "<NetworkSettings><SourceDir>/data/out</SourceDir><DestDir>/data/office</DestDir></NetworkSettings>" +
                "<TransferItem><Name>RM_import_settings.xml</Name><Selected>1</Selected><Type>FILE</Type><Path>/data/out</Path></TransferItem>" +
                "</ValvaRiaTransfer>";

            var settings = new ValvaRiaTransferSettings(xml);

            Assert.Equal(ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork, settings.TransferMode);
            Assert.Equal("Bremen", settings.City);
            Assert.Equal("/data/office", settings.NetworkDestDir);
            var item = Assert.Single(settings.ListOfTransferItems);
            Assert.Equal("RM_import_settings.xml", item.Name);
        }
    }
}
