using System;
using System.IO;
using System.Net;
using System.Text;
using PeldeVex;
using Xunit;

namespace Draw.Tests
{
    /// <summary>
    /// The tile cache builder's Bing provider turns a tile (level/x/y) into its download address: it asks the imagery
    /// metadata service about the tile's top-left corner and puts the tile's quadkey into the image address it answers.
    /// The service is answered here by a request class registered for its address, as WebRequest.Create hands it on.
    /// </summary>
    public class TileCacheBuilderTests
    {
        private sealed class MetadataService : WebRequest, IWebRequestCreate
        {
            public static Uri Asked;
            private Uri uri;
            public WebRequest Create(Uri address) => new MetadataService { uri = address };
            public override string Method { get; set; }
            public override IWebProxy Proxy { get; set; }
            public override WebResponse GetResponse()
            {
                Asked = uri;
                return new Answer();
            }
        }

        private sealed class Answer : WebResponse
        {
            public override string ContentType => "application/json; charset=utf-8";
            public override Stream GetResponseStream() => new MemoryStream(Encoding.UTF8.GetBytes(
                "{\"resourceSets\":[{\"resources\":[{\"imageUrl\":\"https://ecn.{0}.tiles.virtualearth.net/tiles/aq=0.jpeg?g=14\",\"imageUrlSubdomains\":[\"t1\",\"t2\"]}]}]}"));
        }

        [Fact]
        public void A_tile_gets_the_image_address_with_its_quadkey_from_the_metadata_of_its_corner()
        {
            WebRequest.RegisterPrefix("https://dev.virtualearth.net/", new MetadataService());

            // level 3, tile x 3, y 5: its corner is pixel (768, 1280) of 2048, at 45 W and 40.98 S; quadkey 213
            string url = new BingTileProvider(null).ReadTileUrlFromWeb("/3/3/5", "Aerial");

            Assert.Equal("https://ecn.t1.tiles.virtualearth.net/tiles/a213.jpeg?g=14", url);
            string asked = MetadataService.Asked.ToString();
            Assert.StartsWith("https://dev.virtualearth.net/REST/v1/Imagery/Metadata/Aerial?centerPoint=-40.979898", asked);
            Assert.Contains(",-45&zoomLevel=3&", asked);
        }
    }
}
