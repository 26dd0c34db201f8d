/*
 * Drives a dialog where the user picks a map provider, position, zoom, rotation and compass on a
 * GMap control, then renders that view into a bitmap for use as a page background. Scale, Angle
 * and the compass values live here and are pushed to the Map or synced back from it. Scale and
 * Map.Zoom are compared by integer part, so the two do not keep resetting each other. Settings are
 * read from CurrentMapSettings when the map fires Loaded and written back by SaveSettings.
 * GenerateImage fills Source and Result, which callers read after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TORLATIX.ValvaRia.SplashScreen;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsPresentation;
using TileCacheBuilder;
using TileCacheBuilder.Model;
using ValvaRia.Draw.Controls;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.MapProviders;
using ValvaRia.Draw.Settings;
using System.Linq;
using System.Windows;

namespace ValvaRia.Draw.ViewModel
{
    public class BackgroundMapViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// LoadSettings applies these bounds to the map. SaveSettings, ChangeProvider and
        /// GoToLocation cap or set Scale at MAX_ZOOM_UNSCALED, so zoom levels 20 to 23 are never
        /// stored.
        /// </summary>
        public static int MIN_ZOOM { get; } = 2;
        public static int MAX_ZOOM { get; } = 23;
        public static int MAX_ZOOM_UNSCALED { get; } = 19;
        private ITileUrlProvider currentTileProvider;

        private bool _isDisposed;
        private bool _showCompass;
        private double _scale;
        private float _angle;
        private string _latitude;
        private string _longitude;
        private MapTypeItem _selectedProvider;
        private System.Windows.Media.Color _compassColor;

        /// <summary>
        /// Quality value passed to Map.ToImageSource by GenerateImage.
        /// </summary>
        public int ScaleQuality { get; set; } = 192;

        public ICommand GoToLocationCommand { get; set; }
        public ICommand ZoomInCommand { get; set; }
        public ICommand ZoomOutCommand { get; set; }
        public ICommand RotateClockwiseCommand { get; set; }
        public ICommand RotateCounterClockwiseCommand { get; set; }
        public ICommand RotateCustomCommand { get; set; }
        public ICommand RotateResetCommand { get; set; }


        public CustomGMapControl Map { get; set; }
        /// <summary>
        /// GenerateImage fills these: Source is the rendered map and Result is its Bitmap copy,
        /// which ChangeImageMapData saves to disk. Dispose releases Result.
        /// </summary>
        public ImageSource Source { get; set; }
        public Bitmap Result { get; set; }

        /// <summary>
        /// Each get creates a new BitmapImage from the resource URI.
        /// </summary>
        public ImageSource ImageZoomIn { get { return new BitmapImage(Images.Buttons.ActionZoomInLarge); } }
        public ImageSource ImageZoomOut { get { return new BitmapImage(Images.Buttons.ActionZoomOutLarge); } }
        public ImageSource ImageRotateLeft { get { return new BitmapImage(Images.RotateLeft); } }
        public ImageSource ImageRotateRight { get { return new BitmapImage(Images.Rotate); } }
        public ImageSource ImageRotateCustom { get { return new BitmapImage(Images.RotateCustom); } }
        public ImageSource ImageReset { get { return new BitmapImage(Images.Buttons.ActionToolDeleteLarge); } }

        /// <summary>
        /// The constructor selects the first entry, and LoadSettings falls back to it when no
        /// provider has been saved.
        /// </summary>
        public List<MapTypeItem> MapProviders { get; set; } = new List<MapTypeItem>
        {
            new MapTypeItem(LayerTranslations.LightLayerName + "(OpenStreetMap)", Images.Maps.BingOs, CustomOsmProvider.Instance),
            new MapTypeItem(LayerTranslations.SatelliteLayerName, Images.Maps.BingSatelite, CustomGoogleSatelliteProvider.Instance),
            new MapTypeItem(LayerTranslations.HybridLayerName, Images.Maps.BingHybrid, CustomGoogleHybridProvider.Instance),
            new MapTypeItem(LayerTranslations.LightLayerName, Images.Maps.BingMap, CustomGoogleMapProvider.Instance),
            new MapTypeItem(LayerTranslations.DarkLayerName, Images.Maps.BingMap, CustomGoogleDarkMapProvider.Instance)
        };

        private string _location = string.Empty;

        /// <summary>
        /// The rotate commands step Angle by 90 degrees and let Rotate wrap the result. The custom
        /// command reapplies whatever Angle is currently bound. The other map handlers are attached
        /// only once the map has loaded.
        /// </summary>
        public BackgroundMapViewModel(CustomGMapControl map)
        {
            Map = map;
            GoToLocationCommand = new DelegateCommand(GoToLocation);
            ZoomInCommand = new DelegateCommand(ZoomIn);
            ZoomOutCommand = new DelegateCommand(ZoomOut);
            RotateClockwiseCommand = new DelegateCommand(() => Rotate(Angle + 90));
            RotateCounterClockwiseCommand = new DelegateCommand(() => Rotate(Angle - 90));
            RotateCustomCommand = new DelegateCommand(() => Rotate(Angle));
            RotateResetCommand = new DelegateCommand(() => Rotate(0));

            SelectedProvider = MapProviders[0];
            map.Loaded += MapView_Loaded;
            map.OnPositionChanged += Map_OnPositionChanged;
        }

        private void Map_OnPositionChanged(PointLatLng point)
        {
            UpdateCopyrights();
        }

        private void UpdateCopyrights()
        {
            if (Map.MapProvider is ITileUrlProvider urlProvider)
            {
                var copt = urlProvider.GetCopyrightData(new TileCacheBuilder.Model.Boundingbox()
                {
                    east = (float)Map.Position.Lng +  0.00001f,
                    west = (float)Map.Position.Lng - 0.00001f,
                    north = (float)Map.Position.Lat + 0.00001f,
                    south = (float)Map.Position.Lat - 0.00001f
                }, (int)Map.Zoom, Map.MapProvider.Name); ;
                Map.LogoPath = copt.LogoCachePath;
                Map.CopyrightText = copt.CopyrightText;
                Map.CopyrightUrl = copt.TermsOfUseLink;
            }
        }

        /// <summary>
        /// Setting Scale only raises PropertyChanged; ScaleMap and LoadSettings are what copy it
        /// onto Map.Zoom.
        /// </summary>
        public double Scale
        {
            get { return _scale; }
            set { _scale = value; OnPropertyChanged("Scale"); }
        }

        /// <summary>
        /// Rotate keeps Angle in the range 0 to below 360, and the map bearing is its negative.
        /// </summary>
        public float Angle
        {
            get { return _angle; }
            set { _angle = value; OnPropertyChanged("Angle"); }
        }

        public string Location
        {
            get { return _location; }
            set { _location = value; OnPropertyChanged("Location"); }
        }

        public string Latitude
        {
            get { return _latitude; }
            set { _latitude = value; OnPropertyChanged("Latitude"); }
        }

        public string Longitude
        {
            get { return _longitude; }
            set { _longitude = value; OnPropertyChanged("Longitude"); }
        }

        /// <summary>
        /// Unlike the other setters, the compass setters also forward the value straight to the
        /// map.
        /// </summary>
        public bool ShowCompass
        {
            get { return _showCompass; }
            set { _showCompass = value; Map.DisplayCompass = _showCompass; OnPropertyChanged("ShowCompass"); }
        }

        public System.Windows.Media.Color CompassColor
        {
            get { return _compassColor; }
            set { _compassColor = value; Map.CompassColor = _compassColor; OnPropertyChanged("CompassColor"); }
        }

        /// <summary>
        /// Setting this does not change the map; ChangeProvider applies it.
        /// </summary>
        public MapTypeItem SelectedProvider
        {
            get { return _selectedProvider; }
            set { _selectedProvider = value; OnPropertyChanged("SelectedProvider"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        // Das Generieren eines Hintergrunddatei
        public void GenerateImage()
        {
            LoadingBoxGateway.Show(System.Drawing.Point.Empty);
            Source = Map.ToImageSource(ScaleQuality);
            Result = HelperFunctions.BitmapSource2Bitmap(Source as BitmapSource);
        }

        public void SaveSettings()
        {
            // First throws InvalidOperationException if the map's provider is not one of the
            // MapProviders entries.
            CurrentMapSettings.SelectedProvider = this.MapProviders.First(x => x.Provider == Map.MapProvider);

            // A zoom above 19 is lowered and pushed to the map before ViewArea is read, so the
            // stored area matches the stored zoom. For example, Scale 21 becomes 19.
            if (Scale > MAX_ZOOM_UNSCALED)
            { 
                Scale = MAX_ZOOM_UNSCALED;
                ScaleMap();
            }

            CurrentMapSettings.Scale = Scale;
            CurrentMapSettings.Angle = Angle;
            CurrentMapSettings.ShowCompass = ShowCompass;
            CurrentMapSettings.CompassColor = CompassColor;
            CurrentMapSettings.Location = Location;
            CurrentMapSettings.Latitude = Latitude;
            CurrentMapSettings.Longitude = Longitude;
            CurrentMapSettings.ViewArea = Map.ViewArea;
        }

        public void ScaleMap()
        {
            // Only integer parts are compared: with map zoom 15.4, a Scale of 15 leaves the map
            // alone, while a Scale of 16 moves it.
            if ((int)Map.Zoom != (int)Scale)
                Map.Zoom = Scale;
        }

        /// <summary>
        /// Caps Scale at 19, switches the provider and refreshes the attribution; Map.Zoom itself
        /// is not set here.
        /// </summary>
        public void ChangeProvider()
        {
            if (Scale > MAX_ZOOM_UNSCALED)
                Scale = MAX_ZOOM_UNSCALED;

            Map.MapProvider = SelectedProvider.Provider;
            UpdateCopyrights();
        }

        // Wird beim Laden der Karte aufgerufen
        private void MapView_Loaded(object sender, RoutedEventArgs e)
        {
            GMap.NET.GMaps.Instance.Mode = AccessMode.ServerAndCache;
            Map.CenterCrossPen = null;
            Map.MouseWheelZoomEnabled = true;
            Map.CanDragMap = true;
            Map.DragButton = MouseButton.Left;
            Map.DisableAltForSelection = true;
            // The selection and zoom handlers are attached after LoadSettings, so the zoom and
            // view area restored there do not pass through Map_OnMapZoomChanged.
            LoadSettings();    
            Map.OnSelectionChange += new SelectionChange(Map_OnSelectionChange);
            Map.OnMapZoomChanged += Map_OnMapZoomChanged;
        }

        private void LoadSettings()
        {
            SelectedProvider = CurrentMapSettings.SelectedProvider ?? SelectedProvider;
            Map.MapProvider = SelectedProvider.Provider;
            // The limits are set before Map.Zoom is assigned below.
            Map.MinZoom = MIN_ZOOM;
            Map.MaxZoom = MAX_ZOOM;

            Scale = CurrentMapSettings.Scale;
            Map.Zoom = Scale;
            Angle = CurrentMapSettings.Angle;
            ShowCompass = CurrentMapSettings.ShowCompass;
            CompassColor = CurrentMapSettings.CompassColor;
            Location = CurrentMapSettings.Location;
            Latitude = CurrentMapSettings.Latitude;
            Longitude = CurrentMapSettings.Longitude;
            // A saved non-empty view area overrides the zoom and center just applied.
            if (CurrentMapSettings.ViewArea != new RectLatLng())
                Map.SetZoomToFitRect(CurrentMapSettings.ViewArea);

            // Applies the restored angle as the map bearing; Rotate does nothing if the bearing
            // already matches.
            Rotate(Angle);
        }

        private void Map_OnMapZoomChanged()
        {
            UpdateCopyrights();

            // Example: a wheel zoom from 15 to 16.3 sets Scale to 16.3, while a zoom of 15.4 keeps
            // Scale at 15.
            if ((int)Map.Zoom != (int)Scale)
                Scale = Map.Zoom;
        }

        // Wird beim Markieren eines Bereichs aufgerufen
        private void Map_OnSelectionChange(RectLatLng Selection, bool ZoomToFit)
        {
            // An empty selection is ignored. Otherwise the map zooms to fit it and the map's
            // selected area is cleared.
            if (Selection != new RectLatLng())
            {
                Map.SetZoomToFitRect(Selection);
                Map.SelectedArea = new RectLatLng();
            }
        }

        // Befehle: 
        private void GoToLocation()
        {
            // Wenn Lat und Lon vorhanden ist, dann wird dieser Wert bevorzugt
            if (!string.IsNullOrEmpty(Latitude) && !string.IsNullOrEmpty(Longitude) &&
                double.TryParse(Latitude, out var lat) && double.TryParse(Longitude, out var lon) &&
                lat >= -90 && lat <= 90 &&
                lon >= -180 && lon <= 180)
            {
                // Coordinates take priority when both parse with the current culture and lie
                // within ±90 and ±180, such as "48.1" and "11.6". A latitude of "95" falls through
                // to the keyword search. Both paths set Scale to 19.
                Map.Position = new PointLatLng(lat, lon);
                Scale = MAX_ZOOM_UNSCALED;
            }
            else if (!string.IsNullOrEmpty(Location))
            {
                Map.Position = SearchPositionByKeywords(Location);
                Scale = MAX_ZOOM_UNSCALED;
            }
        }

        private PointLatLng SearchPositionByKeywords(string keywords)
        {
            // A temporary control using the OpenCycleLandscape provider does the geocoding and is
            // disposed afterwards. Any status other than success returns the current position, so
            // the map stays put.
            using (CustomGMapControl temp = new CustomGMapControl())
            {
                temp.MapProvider = OpenCycleLandscapeMapProvider.Instance;
                GeoCoderStatusCode status = temp.SetPositionByKeywords(keywords);
                return status == GeoCoderStatusCode.G_GEO_SUCCESS ? temp.Position : Map.Position;
            }
        }

        private void ZoomIn()
        {
            // Only Scale changes here, kept within 2 to 23, and the attribution is refreshed;
            // Map.Zoom is not set.
            if (Scale < MAX_ZOOM)
            {
                Scale++;
                UpdateCopyrights();
            }
        }

        private void ZoomOut()
        {
            if (Scale > MIN_ZOOM)
            {
                Scale--;
                UpdateCopyrights();
            }
        }

        /// <summary>
        /// Returns early when the map bearing already equals the negated requested angle. Otherwise
        /// it wraps the angle once, so -90 becomes 270 and 360 becomes 0, stores it in Angle and
        /// sets the bearing to its negative.
        /// </summary>
        private void Rotate(float angle)
        {
            // Wird kein Rotation ausgelöst, wird es hier direkt abgefangen
            if (-1 * Map.Bearing == angle)
                return;

            Angle = angle < 0 ? angle = 360 + angle : angle >= 360 ? angle - 360 : angle;
            Map.Bearing = -1 * Angle;
        }

        // Helpers:
        #region Helpers
        private void OnPropertyChanged(string propertyname)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Dispose(false) only sets the flag; the handlers, map and bitmap are released only
        /// through Dispose().
        /// </summary>
        ~BackgroundMapViewModel()
        {
            Dispose(false);
        }
        // Dispose() wird aufgerufen:
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes repeated calls do nothing. The managed branch detaches the map handlers
        /// and disposes the map and the rendered bitmap.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!_isDisposed && (disposing))
            {
                Map.OnSelectionChange -= Map_OnSelectionChange;
                Map.OnMapZoomChanged -= Map_OnMapZoomChanged;
                Map.Loaded -= MapView_Loaded;
                Map.Dispose();
                Result?.Dispose();
            }

            _isDisposed = true; // Flag wird gesetzt
        }
        #endregion
    }
}
