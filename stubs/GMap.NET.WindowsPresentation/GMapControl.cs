// Stand-in for GMap.NET's WPF map control (not served by NuGet here): it keeps the position, zoom, provider
// and areas the code hands it, raises the change events, and draws no tiles.
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GMap.NET.MapProviders;

namespace GMap.NET.WindowsPresentation
{
    public class GMapControl : ItemsControl, IDisposable
    {
        private PointLatLng m_position;
        private double m_zoom;

        public event PositionChanged OnPositionChanged;
        public event MapZoomChanged OnMapZoomChanged;
        public event SelectionChange OnSelectionChange;

        public GMaps Manager => GMaps.Instance;
        public GMapProvider MapProvider { get; set; }
        public int MinZoom { get; set; } = 2;
        public int MaxZoom { get; set; } = 17;
        public double Bearing { get; set; }
        public Pen CenterCrossPen { get; set; }
        public bool MouseWheelZoomEnabled { get; set; }
        public bool CanDragMap { get; set; }
        public MouseButton DragButton { get; set; }
        public bool DisableAltForSelection { get; set; }

        public PointLatLng Position
        {
            get { return m_position; }
            set
            {
                m_position = value;
                OnPositionChanged?.Invoke(value);
            }
        }

        /// <summary>Kept within MinZoom and MaxZoom.</summary>
        public double Zoom
        {
            get { return m_zoom; }
            set
            {
                double zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                if (zoom == m_zoom)
                    return;
                m_zoom = zoom;
                OnMapZoomChanged?.Invoke();
            }
        }

        private RectLatLng m_selectedArea;
        public RectLatLng SelectedArea
        {
            get { return m_selectedArea; }
            set
            {
                m_selectedArea = value;
                OnSelectionChange?.Invoke(value, false);
            }
        }

        /// <summary>
        /// The area shown: the control's size in web Mercator tiles (256 pixels, 2^zoom tiles around the
        /// world) about the position, in degrees.
        /// </summary>
        public RectLatLng ViewArea
        {
            get
            {
                double degreesPerPixel = 360.0 / (256.0 * Math.Pow(2, Zoom));
                double width = ActualWidth * degreesPerPixel;
                double height = ActualHeight * degreesPerPixel * Math.Cos(Position.Lat * Math.PI / 180);
                return new RectLatLng(Position.Lat + height / 2, Position.Lng - width / 2, width, height);
            }
        }

        /// <summary>Centres on the area and takes the largest zoom at which it fits the control.</summary>
        public bool SetZoomToFitRect(RectLatLng rect)
        {
            if (rect.WidthLng <= 0 || rect.HeightLat <= 0)
                return false;
            Position = rect.LocationMiddle;
            double width = ActualWidth > 0 ? ActualWidth : 256;
            double zoom = Math.Floor(Math.Log(360.0 * width / (256.0 * rect.WidthLng), 2));
            Zoom = zoom;
            return true;
        }

        /// <summary>No geocoder is reachable here: the position stays and no result is found.</summary>
        public GeoCoderStatusCode SetPositionByKeywords(string keys) => GeoCoderStatusCode.ZERO_RESULTS;

        public void Dispose()
        {
            Manager.CancelTileCaching();
        }
    }
}
