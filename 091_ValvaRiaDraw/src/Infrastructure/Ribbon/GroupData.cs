using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;

namespace ValvaRia.Draw.Infrastructure.Ribbon
{
    /// <summary>
    /// Containes a header and an observable collection of ControlData to populate a Microsoft.Windows.Controls.Ribbon.RibbonGroup.
    /// </summary>
    public class GroupData : ControlData
    {
        /// <summary>
        /// The header is stored in Label.
        /// </summary>
        public GroupData(string header)
        {
            Label = header;
        }

        /// <summary>
        /// Stays null until assigned, because the constructor never creates it; Content
        /// serialization lets a designer fill the items.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ObservableCollection<ControlData> ControlDataCollection { get; set; }
    }
}
