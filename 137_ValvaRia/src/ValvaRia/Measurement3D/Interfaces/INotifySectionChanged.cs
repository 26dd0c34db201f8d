/*
 * Defines a section-changed event whose handler receives the affected Section model.
 */
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Interfaces
{
    public delegate void SectionChangedEventHandler(Section section);
    public interface INotifySectionChanged
    {
        event SectionChangedEventHandler SectionChanged;
    }
}
