using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Common.ViewModels
{
    /// <summary>Base of the viewer's view models: tells bound views that a property changed.</summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
