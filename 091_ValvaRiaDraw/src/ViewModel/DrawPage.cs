/*
 * View-model page that wraps the serializable page model so Name, Layout and Thumbnail raise
 * PropertyChanged for binding. Name and Layout hide the base properties with new, store through
 * base and notify on every set. Thumbnail is XmlIgnore, starts as the blank thumbnail and notifies
 * only when the value changes. Load rereads the project settings at the current project path and
 * copies over the saved page whose name matches this one.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;

using TORLATIX.Core.Models.ValvaRiaDraw;

using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.ViewModel
{
    public class DrawPage : DrawPageSerializableModel, INotifyPropertyChanged
    {
        ImageSource _thumbnail = ImageHandler.GetBlankThumbnail();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Because this hides the base member with new, code typed as the base model sets the name
        /// without raising the event.
        /// </summary>
        public new String Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
                OnPropertyChanged("Name");
            }
        }

        [XmlIgnore]
        public ImageSource Thumbnail
        {
            get
            {
                return _thumbnail;
            }
            set
            {
                if (_thumbnail != value)
                {
                    _thumbnail = value;
                    OnPropertyChanged("Thumbnail");
                }
            }
        }

        public new PageLayout Layout
        {
            get
            {
                return base.Layout;
            }
            set
            {
                base.Layout = value;
                OnPropertyChanged("Layout");
            }
        }

        public void Load()
        {
            string projectPath = ViewModelData.SettingsProjectSettings.ProjectPath;

            var projectSettings = ProjectSettingsManager.LoadProjectSettings(projectPath);
            var thisPage = projectSettings.Pages.FirstOrDefault(page => page.Name == Name);
            // If no saved page has this name, the page keeps its current values.
            if (thisPage == null) return;

            // Name and Layout go through this class's properties and raise events; HasBackground
            // and Order are set on the inherited members.
            this.Name = thisPage.Name;
            this.HasBackground = thisPage.HasBackground;
            this.Layout = thisPage.Layout;
            this.Order = thisPage.Order;
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
