/*
 * Registers one catalog with two meta codes in the static MetaCatalogGateway, then converts codes
 * both ways through it by catalog name; unknown codes and unknown catalog names give null.
 */
using TORLATIX.ValvaRia.AI.SDK.MetaCatalog;
using Xunit;

namespace AISDK.Tests
{
    /// <summary>Detected (meta) codes mapped to a catalog's codes and back, through the process-wide gateway.</summary>
    public class MetaCatalogTests
    {
        [Fact]
        public void A_code_at_a_joint_maps_through_its_base_code_and_a_catalog_code_maps_back()
        {
            // A name unique to these tests keeps this catalog apart from others in the shared
            // gateway.
            var catalog = new MetaCatalog("EN13508-2.AISDK.Tests");
            catalog.AddMetaCode(new MetaCode { Code = "CA", TargetCode = "BAB" });
            catalog.AddMetaCode(new MetaCode { Code = "RS", TargetCode = "BBA" });
            Assert.True(MetaCatalogGateway.AddMetaCatalog(catalog));
            Assert.False(MetaCatalogGateway.AddMetaCatalog(new MetaCatalog("EN13508-2.AISDK.Tests")));

            // "CAJ" is not in the catalog itself; it is expected to resolve through "CA" with
            // AtJoint set.
            var atJoint = MetaCatalogGateway.ConvertMetaCode(catalog.Name, "CAJ");
            Assert.Equal("BAB", atJoint.Code.TargetCode);
            Assert.True(atJoint.AtJoint);
            Assert.False(MetaCatalogGateway.ConvertMetaCode(catalog.Name, "RS").AtJoint);
            Assert.Null(MetaCatalogGateway.ConvertMetaCode(catalog.Name, "ZZ"));
            Assert.Null(MetaCatalogGateway.ConvertMetaCode("unknown catalog", "CA"));

            Assert.Equal("RS", MetaCatalogGateway.ConvertStandardCodeToMetaCode(catalog.Name, "BBA"));
            Assert.Null(MetaCatalogGateway.ConvertStandardCodeToMetaCode(catalog.Name, "BXX"));
        }
    }
}
