/*
 * Holds an XML-serializable copy of one FieldControl's state: checkbox, label text, field type,
 * stored key, data type and index. It also holds the settings of a GenericDataControl found three
 * parents up, if there is one. FieldControl.CreateSerializedObject builds it, Serialize writes it
 * to an XmlWriter, and FieldControl.ApplySettings reads it back.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.Core;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    [XmlRoot("PropertiesFieldControl")]
    public class PropertiesFieldControl : ACallLogger
    {
        #region Private variables

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator.PropertiesFieldControl";

        #endregion

        #region Public properties

        public int Index
        {
            get; set;
        }

        public bool Checked
        {
            get; set;
        }

        public Template.TemplateColumnDataType DataTypeNew
        {
            get; set;
        }

        public FieldType FieldType
        {
            get; set;
        }

        public string StoredObject
        {
            get; set;
        }

        public PropertiesGeneric Generic
        {
            get; set;
        }

        public string Text
        {
            get; set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild instances when reading.
        /// </summary>
        public PropertiesFieldControl()
        {
        }

        public PropertiesFieldControl(FieldControl control)
        {
            Checked = control.Checked;
            Text = control.Label.Text;
            FieldType = control.FieldType;
            StoredObject = control.StoredObject;
            // Walks up exactly three parent levels. Generic is null when any ancestor is missing
            // or the third one is not a GenericDataControl.
            Generic = (control.Parent?.Parent?.Parent is GenericDataControl) ? ((GenericDataControl)control.Parent.Parent.Parent).CreateSerializedObject() : null;
            DataTypeNew = control.DataType;
            Index = control.Index;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Serialize to xml file
        /// </summary>
        /// <param name="writer"></param>
        public void Serialize(XmlWriter writer)
        {
            using (tracelog(CLASS_NAME, nameof(Serialize)))
            {
                #region xml serialization

                // The serializer is built for this type, so every public read/write property goes
                // into the XML, Generic included.
                XmlSerializer xmlSer = new XmlSerializer(typeof(PropertiesFieldControl));
                xmlSer.Serialize(writer, this);

                #endregion
            }
        }

        #endregion
    }
}
