/*
 * Raises property-change notifications for a named property so bindings on derived objects
 * refresh.
 */
using System.ComponentModel;

namespace ValvaRia.WPF
{
    public class NotifyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // Skipped when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
