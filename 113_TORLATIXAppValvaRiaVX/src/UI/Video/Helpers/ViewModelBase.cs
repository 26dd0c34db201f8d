/*
 * Base for view models that raise PropertyChanged; RaisePropertyChanged defaults to the calling
 * member's name, so a property setter can call it without arguments.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Helpers
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
