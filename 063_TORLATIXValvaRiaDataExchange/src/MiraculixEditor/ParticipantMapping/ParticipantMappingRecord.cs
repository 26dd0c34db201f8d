/*
 * Presents one MappingField to an editable grid row, reading and writing its custom field's tables
 * and columns and its catalog field directly on the wrapped object. One constructor starts a new
 * field prefilled from a participant, and the other wraps an existing field, as MetaRecordService
 * does for matched fields. The display properties turn nested objects into text and accept objects
 * back, and IsValid decides whether the row is complete.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping
{
    public class ParticipantMappingRecord : INotifyPropertyChanged
    {
        private readonly MetaRecord m_selectedParticipant;
        private readonly MappingField m_mappingField;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means a handler removed between the null check and the
            // call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public MappingField Field
        {
            get { return m_mappingField; }
        }

        public MiraculixField CatalogField
        {
            get { return m_mappingField.CatalogField; }
            set { m_mappingField.CatalogField = value; }
        }

        /// <summary>
        /// These pass-throughs dereference CustomField without a check, so a wrapped field must
        /// have one. MetaRecordService only hands over fields whose CustomField is not null.
        /// </summary>
        public VxObject ReferenceTable
        {
            get { return m_mappingField.CustomField.ReferenceTable; }
            set { m_mappingField.CustomField.ReferenceTable = value; }
        }

        public VxObject TargetTable
        {
            get { return m_mappingField.CustomField.TargetTable; }
            set { m_mappingField.CustomField.TargetTable = value; }
        }

        public VxObject TargetColumn
        {
            get { return m_mappingField.CustomField.TargetColumn; }
            set { m_mappingField.CustomField.TargetColumn = value; }
        }

        public ParticipantMappingRecord(MetaRecord selectedParticipant)
        {
            m_selectedParticipant = selectedParticipant;

            m_mappingField = new MappingField
            {
                CustomField = new CustomField(),
                CatalogField = new MiraculixField()
            };

            m_mappingField.CustomField.TargetTable = selectedParticipant.MetaTable;
            m_mappingField.CustomField.ReferenceTable = selectedParticipant.UserTable;
            // The reference column carries only the participant's meta type as its Name and is
            // given no Pk. IsValid accepts this because it checks only this column's Name.
            m_mappingField.CustomField.ReferenceColumn = new VxObject
            {
                Name = selectedParticipant.MetaType
            };
        }

        public ParticipantMappingRecord(MappingField mappingField)
        {
            // CustomField and CatalogField are used as they stand, and a null CatalogField shows
            // as an empty string in CatalogFieldDisplay.
            m_mappingField = mappingField;
        }

        [XmlIgnore]
        public object TargetColumnDisplay
        {
            get
            {
                if (m_mappingField.CustomField.TargetColumn == null)
                {
                    return string.Empty;
                }

                return m_mappingField.CustomField.TargetColumn.Name;
            }

            // Only a VxObject is stored. Any other value, including the Name string the getter
            // returns, sets TargetColumn to null.
            set { TargetColumn = value as VxObject; }
        }

        [XmlIgnore]
        public string MetaObjectType
        {
            get
            {
                if (m_mappingField.CustomField.ReferenceColumn == null)
                {
                    return string.Empty;
                }

                return m_mappingField.CustomField.ReferenceColumn.Name;
            }

            set
            {
                // Creates the reference column on demand, so a meta type can be entered for a
                // field that had none.
                if (m_mappingField.CustomField.ReferenceColumn == null)
                {
                    m_mappingField.CustomField.ReferenceColumn = new VxObject();
                }

                m_mappingField.CustomField.ReferenceColumn.Name = value;
            }
        }

        [XmlIgnore]
        public bool IsValid
        {
            get
            {
                // A record from the participant constructor fails here at first, because
                // TargetColumn stays null until a column with a non-blank Name and a non-empty Pk
                // is set. ReferenceTable is not checked.
                return TargetTableIsValid && TargetColumnIsValid &&
                m_mappingField.CustomField.ReferenceColumn != null &&
                (!string.IsNullOrWhiteSpace(m_mappingField.CustomField.ReferenceColumn.Name));
            }
        }

        [XmlIgnore]
        public object CatalogFieldDisplay
        {
            get
            {
                if (m_mappingField.CatalogField == null)
                {
                    return string.Empty;
                }

                return m_mappingField.CatalogField.Caption;
            }
            set
            {
                var catalogField = value as MiraculixField;
                // As with TargetColumnDisplay, a value that is not a MiraculixField sets
                // CatalogField to null.
                m_mappingField.CatalogField = catalogField;
            }
        }

        [XmlIgnore]
        private bool TargetTableIsValid
        {
            get
            {
                return m_mappingField.CustomField.TargetTable != null
                    && !string.IsNullOrWhiteSpace(m_mappingField.CustomField.TargetTable.Name)
                    && m_mappingField.CustomField.TargetTable.Pk != System.Guid.Empty;
            }
        }

        [XmlIgnore]
        private bool TargetColumnIsValid
        {
            get
            {
                return m_mappingField.CustomField.TargetColumn != null
                    && !string.IsNullOrWhiteSpace(m_mappingField.CustomField.TargetColumn.Name)
                    && m_mappingField.CustomField.TargetColumn.Pk != System.Guid.Empty;
            }
        }
    }
}
