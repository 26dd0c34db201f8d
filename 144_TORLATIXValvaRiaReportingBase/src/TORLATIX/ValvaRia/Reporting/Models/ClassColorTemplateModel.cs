/*
 * Holds the editable settings of a class color template: a class key, a description and three
 * flags. Every setter stores its value and then raises PropertyChanged with that property's name,
 * even when the value is unchanged, so bound views refresh on each assignment.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Reporting.Models;

public class ClassColorTemplateModel : INotifyPropertyChanged
{
    private string m_description;
    private string m_classKey;

    private bool m_isDefault;

    public bool IsDefault
    {
        get { return m_isDefault; }
        set
        {
            m_isDefault = value;
            FirePropertyChanged(nameof(IsDefault));
        }
    }


    public string ClassKey
    {
        get { return m_classKey; }
        set
        {
            m_classKey = value;
            FirePropertyChanged(nameof(ClassKey));
        }
    }

    public string Description
    {
        get { return m_description; }
        set
        {
            m_description = value;
            FirePropertyChanged(nameof(Description));
        }
    }

    private bool m_saveAsDefault;

    public bool SaveAsDefault
    {
        get { return m_saveAsDefault; }
        set
        {
            m_saveAsDefault = value;
            FirePropertyChanged(nameof(SaveAsDefault));
        }
    }

    private bool m_applyToCurrentTemplate;

    public bool ApplyToCurrentTemplate
    {
        get { return m_applyToCurrentTemplate; }
        set
        {
            m_applyToCurrentTemplate = value;
            FirePropertyChanged(nameof(ApplyToCurrentTemplate));
        }
    }
    
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Public, so callers can also raise a notification for any property name. Does nothing while
    /// no handler is subscribed.
    /// </summary>
    public void FirePropertyChanged(string name)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
