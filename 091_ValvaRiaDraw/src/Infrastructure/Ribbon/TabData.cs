/*
 * Bindable ribbon tab model holding a header, an optional contextual group header, a selection
 * flag and a collection of GroupData. The three scalar properties raise PropertyChanged with their
 * own name only when the new value differs. GroupDataCollection is a plain auto-property that
 * starts null and raises nothing when replaced.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;

namespace ValvaRia.Draw.Infrastructure.Ribbon
{
    /// <summary>
    /// Containes a header and an observable collection of GroupData to populate a Microsoft.Windows.Controls.Ribbon.RibbonTab.
    /// </summary>
    public class TabData : INotifyPropertyChanged
    {
        private string m_header;
        private string m_contextualTabGroupHeader;
        private bool m_isSelected;

        /// <summary>
        /// Chains to the header constructor with null; since the field already holds null, no
        /// PropertyChanged is raised.
        /// </summary>
        public TabData() : this(null)
        {
        }

        public TabData(string header)
        {
            Header = header;
        }

        public string Header
        {
            get { return m_header; }
            set
            {
                // String != compares contents, so assigning an equal string raises no event.
                if (m_header != value)
                {
                    m_header = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Header"));
                }
            }
        }

        public string ContextualTabGroupHeader
        {
            get { return m_contextualTabGroupHeader; }
            set
            {
                if (m_contextualTabGroupHeader != value)
                {
                    m_contextualTabGroupHeader = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ContextualTabGroupHeader"));
                }
            }
        }

        public bool IsSelected
        {
            get { return m_isSelected; }
            set
            {
                if (m_isSelected != value)
                {
                    m_isSelected = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsSelected"));
                }
            }
        }

        public ObservableCollection<GroupData> GroupDataCollection { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by each setter after the field is updated, so handlers that read the property see
        /// the new value.
        /// </summary>
        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
    }
}
