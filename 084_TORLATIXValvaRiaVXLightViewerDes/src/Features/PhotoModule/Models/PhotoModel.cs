/*
 * Holds one photo's metadata for display: plain settable data properties filled by the photo
 * services, a formatted distance string, and a TimeValid flag. Only TimeValid raises
 * PropertyChanged, so a bound view sees its changes but not later changes to the other properties.
 */
using System.ComponentModel;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Models
{
    public class PhotoModel : INotifyPropertyChanged
    {
        private bool _timeValid;

        #region DataProperty

        public int Id { get; set; }

        public string FileName { get; set; }

        public string FullPath { get; set; }

        public string Unit { get; set; }

        public decimal Distance { get; set; }

        public string TimeCtr { get; set; }

        public string Description { get; set; }

        public int SortOrder { get; set; }

        #endregion

        #region DisplayProperty


        /// <summary>
        /// Formats the distance with two decimals in the current culture and appends Unit with no
        /// space. For example, Distance 12.5 with Unit "m" gives "12.50m".
        /// </summary>
        public string DistanceWithUnit => Distance.ToString("F2") + Unit;

        public bool TimeValid
        {
            get => _timeValid;
            set
            {
                // Setting the same value again raises no event, so bindings are not updated
                // needlessly.
                if (_timeValid != value)
                {
                    _timeValid = value;
                    OnPropertyChanged(nameof(TimeValid));
                }
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
