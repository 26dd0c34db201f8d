/*
 * A layer entry in which only Selected raises PropertyChanged, even when the value is unchanged;
 * that lets a BindingList holding the entry report selection changes.
 */
using System.ComponentModel;

namespace TileCacheBuilder.Model
{
    public class LayerInfo : INotifyPropertyChanged
    {
        public string Name { get; set; }
        public string Tile { get; set; }
        public string BaseLayer { get; set; }
        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Selected")); }
        }

        private bool _Selected;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
