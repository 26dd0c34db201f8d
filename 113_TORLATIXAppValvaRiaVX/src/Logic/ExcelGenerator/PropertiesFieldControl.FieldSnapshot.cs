/*
 * Serializable snapshot of a UI FieldControl: field type, checked state, stored object, label text
 * and data type. The FieldControl constructor copies these from a live control, and the empty
 * constructor lets XmlSerializer rebuild it. DataType is the string form written to XML and also
 * accepts older short codes when read back; DataTypeNew exposes the same backing field as the enum
 * and is skipped by XML.
 */
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.ValvaRia.Template;
using System;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    public class PropertiesFieldControl
    {
        private FieldType m_fieldType;
        private bool m_checked;
        private string m_storedObject;
        private string m_labelText;
        private TemplateColumnDataType m_dataType;

        public PropertiesFieldControl()
        { }

        /// <summary>
        /// Reads fieldControl.Label.Text, so both the control and its label must be non-null.
        /// </summary>
        public PropertiesFieldControl(FieldControl fieldControl)
        {
            m_fieldType = fieldControl.FieldType;
            m_checked = fieldControl.Checked;
            m_storedObject = fieldControl.StoredObject;
            m_labelText = fieldControl.Label.Text;
            m_dataType = fieldControl.DataType;
        }

        public string StoredObject
        {
            get { return m_storedObject; }
            set { m_storedObject = value; }
        }

        public FieldType FieldType
        {
            get { return m_fieldType; }
            set { m_fieldType = value; }
        }

        /// <summary>
        /// The getter always yields the enum name, so a value read from an old short code is saved
        /// back in the new form.
        /// </summary>
        public string DataType
        {
            get { return m_dataType.ToString(); }
            set
            {
                // Konverze starých hodnot na novou verzi
                if (!Enum.TryParse(value, out m_dataType))
                {
                    // Reached only when value is not an enum name, e.g. "DEC" becomes Decimal and
                    // any unrecognised text becomes Unknown.
                    switch (value.ToString())
                    {
                        case "TXT":
                            m_dataType = TemplateColumnDataType.Text;
                            break;
                        case "DEC":
                            m_dataType = TemplateColumnDataType.Decimal;
                            break;
                        case "INT":
                            m_dataType = TemplateColumnDataType.Int;
                            break;
                        case "DAT":
                            m_dataType = TemplateColumnDataType.DateTime;
                            break;
                        default:
                            m_dataType = TemplateColumnDataType.Unknown;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// XmlIgnore keeps the enum from being written a second time, since DataType already
        /// carries it.
        /// </summary>
        [XmlIgnore]
        public TemplateColumnDataType DataTypeNew
        {
            get { return m_dataType; }
            set { m_dataType = value; }
        }

        public bool Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        public string Text
        {
            get { return m_labelText; }
            set { m_labelText = value; }
        }
    }
}
