/*
 * Bindable state for the assistant window: the Defects and Parameters collections feed its lists,
 * and the Show* flags plus WaterLevel drive what the view shows. Each property with a backing
 * field raises PropertyChanged through OnPropertyRaised, so bound controls refresh when the
 * controller assigns it. ToolMode is the exception: it is a plain auto-property and assigning it
 * notifies nobody.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.AI.UI.WPF.Model
{
    public class MainViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// LIVE and FREEZE are the two values of ToolMode; the constructor starts in LIVE.
        /// </summary>
        public enum Mode
        {
            LIVE,
            FREEZE
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised on every assignment, even when the new value equals the old one, so bindings
        /// refresh on repeated sets too.
        /// </summary>
        private void OnPropertyRaised(String propertyname)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }

        public ObservableCollection<Defect> Defects { get; set; }
        public ObservableCollection<Parameter> Parameters { get; set; }

        /// <summary>
        /// Starting state: info shown, results, parameters and help hidden, and the polygon icon
        /// shown rather than the no-polygon one. Both collections are created once here; the window
        /// binds its lists to these instances, so replacing them through the public setters would
        /// leave those lists on the old ones.
        /// </summary>
        public MainViewModel()
        {
            ShowResults = false;
            ShowParameters = false;
            ShowInfo = true;
            ToolMode = Mode.LIVE;
            this.Defects = new ObservableCollection<Defect>();
            this.Parameters = new ObservableCollection<Parameter>();
            ShowPolygonIcon = true;
            ShowNoPolygonIcon = false;
            ShowHelp = false;
        }

        /// <summary>
        /// Assigning ToolMode raises no PropertyChanged, so a view bound to it is not told of
        /// changes.
        /// </summary>
        public Mode ToolMode
        {
            get;
            set;
        }

        /// <summary>
        /// Held as text for display only; nothing here parses or checks it.
        /// </summary>
        private string _waterLevel;
        public string WaterLevel
        {
            get
            {
                return _waterLevel;
            }
            set
            {
                _waterLevel = value;
                OnPropertyRaised(nameof(WaterLevel));
            }
        }

        private bool _showHelp;
        public bool ShowHelp
        {
            get
            {
                return _showHelp;
            }
            set
            {
                _showHelp = value;
                OnPropertyRaised(nameof(ShowHelp));
            }
        }

        private bool _showResults;
        public bool ShowResults
        {
            get
            {
                return _showResults;
            }
            set
            {
                _showResults = value;
                OnPropertyRaised(nameof(ShowResults));
            }
        }

        /// <summary>
        /// ShowPolygonIcon and ShowNoPolygonIcon are separate flags; nothing in this class keeps
        /// them opposite.
        /// </summary>
        private bool _showPolygonIcon;
        public bool ShowPolygonIcon
        {
            get
            {
                return _showPolygonIcon;
            }
            set
            {
                _showPolygonIcon = value;
                OnPropertyRaised(nameof(ShowPolygonIcon));
            }
        }

        private bool _showNoPolygonIcon;
        public bool ShowNoPolygonIcon
        {
            get
            {
                return _showNoPolygonIcon;
            }
            set
            {
                _showNoPolygonIcon = value;
                OnPropertyRaised(nameof(ShowNoPolygonIcon));
            }
        }

        private bool _showInfo;
        public bool ShowInfo
        {
            get
            {
                return _showInfo;
            }
            set
            {
                _showInfo = value;
                OnPropertyRaised(nameof(ShowInfo));
            }
        }

        private bool _showParameters;
        public bool ShowParameters
        {
            get
            {
                return _showParameters;
            }
            set
            {
                _showParameters = value;
                OnPropertyRaised(nameof(ShowParameters));
            }
        }
    }
}
