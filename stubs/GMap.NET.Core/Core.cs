// Stand-in for GMap.NET.Core (not served by NuGet here): the called members only. Providers fetch no tiles:
// a tile request answers null, so a map shows no tiles; coordinates and settings are kept as handed in.
using System;
using System.Net;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng) { Lat = lat; Lng = lng; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public bool IsEmpty => Lat == 0 && Lng == 0;
        public static bool operator ==(PointLatLng a, PointLatLng b) => a.Lat == b.Lat && a.Lng == b.Lng;
        public static bool operator !=(PointLatLng a, PointLatLng b) => !(a == b);
        public override bool Equals(object obj) => obj is PointLatLng p && p == this;
        public override int GetHashCode() => Lat.GetHashCode() ^ Lng.GetHashCode();
    }

    /// <summary>An area given by its top-left (north-west) corner and its size in degrees.</summary>
    public struct RectLatLng
    {
        public RectLatLng(double lat, double lng, double widthLng, double heightLat)
        {
            Lat = lat; Lng = lng; WidthLng = widthLng; HeightLat = heightLat;
        }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public double WidthLng { get; set; }
        public double HeightLat { get; set; }
        public double Top => Lat;
        public double Left => Lng;
        public double Bottom => Lat - HeightLat;
        public double Right => Lng + WidthLng;
        public PointLatLng LocationTopLeft => new PointLatLng(Lat, Lng);
        public PointLatLng LocationMiddle => new PointLatLng(Lat - HeightLat / 2, Lng + WidthLng / 2);
        public bool IsEmpty => WidthLng == 0 && HeightLat == 0;
        public static bool operator ==(RectLatLng a, RectLatLng b) =>
            a.Lat == b.Lat && a.Lng == b.Lng && a.WidthLng == b.WidthLng && a.HeightLat == b.HeightLat;
        public static bool operator !=(RectLatLng a, RectLatLng b) => !(a == b);
        public override bool Equals(object obj) => obj is RectLatLng r && r == this;
        public override int GetHashCode() => Lat.GetHashCode() ^ Lng.GetHashCode() ^ WidthLng.GetHashCode() ^ HeightLat.GetHashCode();
    }

    public struct GPoint
    {
        public GPoint(long x, long y) { X = x; Y = y; }
        public long X { get; set; }
        public long Y { get; set; }
    }

    public abstract class PureImage : IDisposable
    {
        public System.IO.MemoryStream Data;
        public virtual void Dispose() { Data?.Dispose(); }
    }

    public abstract class PureProjection
    {
    }

    public enum AccessMode { ServerOnly, ServerAndCache, CacheOnly }

    public enum GeoCoderStatusCode { Unknow, G_GEO_SUCCESS, ZERO_RESULTS }

    public delegate void PositionChanged(PointLatLng point);
    public delegate void MapZoomChanged();
    public delegate void SelectionChange(RectLatLng Selection, bool ZoomToFit);

    /// <summary>Process-wide map settings.</summary>
    public class GMaps
    {
        public static GMaps Instance { get; } = new GMaps();
        public AccessMode Mode { get; set; } = AccessMode.ServerAndCache;
        public bool IsTileCachingRunning { get; private set; }
        public void CancelTileCaching() { IsTileCachingRunning = false; }
    }
}

namespace GMap.NET.Projections
{
    public class MercatorProjection : PureProjection
    {
        public static readonly MercatorProjection Instance = new MercatorProjection();
    }
}

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
        public static IWebProxy WebProxy { get; set; }
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract PureProjection Projection { get; }
        public abstract GMapProvider[] Overlays { get; }
        public abstract PureImage GetTileImage(GPoint pos, int zoom);
        public int MinZoom { get; set; }
        public int? MaxZoom { get; set; } = 17;
        public string Copyright { get; set; } = string.Empty;

        /// <summary>The provider's number in the tile cache, taken from its id.</summary>
        public int DbId => Math.Abs(Id.GetHashCode());

        /// <summary>No tiles are fetched here: the answer is always null (no tile).</summary>
        protected PureImage GetTileImageUsingHttp(string url) => null;

        protected virtual void InitializeWebRequest(WebRequest request)
        {
        }

        public override string ToString() => Name;
    }

    public abstract class OpenStreetMapProviderBase : GMapProvider
    {
        protected static readonly string ServerLetters = "abc";

        public override PureProjection Projection => Projections.MercatorProjection.Instance;

        /// <summary>Spreads tiles over max servers by their position.</summary>
        protected int GetServerNum(GPoint pos, int max) => (int)((pos.X + 2 * pos.Y) % max);
    }

    public class OpenCycleLandscapeMapProvider : OpenStreetMapProviderBase
    {
        public static readonly OpenCycleLandscapeMapProvider Instance = new OpenCycleLandscapeMapProvider();

        public override Guid Id { get; } = new Guid("BDBAA939-6597-4D87-8F4F-261C49E35F56");
        public override string Name => "OpenCycleLandscapeMap";
        public override GMapProvider[] Overlays => new GMapProvider[] { this };
        public override PureImage GetTileImage(GPoint pos, int zoom) => GetTileImageUsingHttp(null);
    }
}
