/*
 * Pairs one catalog field with its target, either a template field or a custom field. It raises
 * PropertyChanged whenever one of the three is replaced, so bound views can refresh. The display
 * properties give text for the views, and CatalogFieldDisplay is left out of XML serialization.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    [Serializable]
    public class MappingField : INotifyPropertyChanged
    {
        /// <summary>
        /// Shows the template field caption first, then the custom field caption, and otherwise an
        /// empty string.
        /// </summary>
        public string TemplateFieldDisplay => TemplateField == null ? CustomField == null ? string.Empty : CustomField.Caption : TemplateField.Caption;

        [XmlIgnore]
        public object CatalogFieldDisplay
        {
            get => CatalogField == null ? string.Empty : CatalogField.Caption;
            // Accepts only a MiraculixField. Any other value, including a string, sets
            // CatalogField to null through the "as" cast.
            set
            {
                var @field = value as MiraculixField;
                CatalogField = @field;
            }
        }

        private TemplateField m_templateField;

        public TemplateField TemplateField
        {
            get => m_templateField;
            set
            {
                m_templateField = value;
                OnPropertyChanged(nameof(TemplateField));
            }
        }

        private CustomField m_customField;

        public CustomField CustomField
        {
            get => m_customField;
            set
            {
                m_customField = value;
                OnPropertyChanged(nameof(CustomField));
            }
        }

        private MiraculixField m_catalogField;

        public MiraculixField CatalogField
        {
            get => m_catalogField;
            set
            {
                m_catalogField = value;
                OnPropertyChanged(nameof(CatalogField));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Reads the event into a local once, so the null check and the call use the same
            // handler list.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
