/*
 * Base class that raises PropertyChanged for bindable view-model and drawing objects.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValvaRia.Draw.Core.Binding
{
    public class NotifyBase : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a setter can call this with no
        /// argument.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {

            // The null-conditional call skips raising when nothing is subscribed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        #endregion

    }
}
