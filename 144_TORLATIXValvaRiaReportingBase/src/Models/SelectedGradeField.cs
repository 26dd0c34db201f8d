/*
 * Pairs a field and a name with a selection flag, and notifies bound views when the flag is
 * assigned through IsSelected.
 */
using System.ComponentModel;

namespace TORLATIX.ValvaRia.Reporting.Base.Models;

public class SelectedGradeField : INotifyPropertyChanged
{
    public SelectedGradeField() { }

    /// <summary>
    /// Sets the backing field directly, so construction raises no PropertyChanged.
    /// </summary>
    public SelectedGradeField(string field, string name, bool isSelected)
    {
        m_isSelected = isSelected;
        Field = field;
        Name = name;
    }
    public string Field { get; set; }
    public string Name { get; set; }

    private bool m_isSelected;
    public bool IsSelected
    {
        get
        {
            return m_isSelected;
        }
        // Raises PropertyChanged on every assignment, even when the value is unchanged.
        set
        {
            m_isSelected = value;
            FirePropertyChanged("IsSelected");
        }
    }


    public event PropertyChangedEventHandler PropertyChanged;
    public void FirePropertyChanged(string name)
    {
        // Fire Event
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
