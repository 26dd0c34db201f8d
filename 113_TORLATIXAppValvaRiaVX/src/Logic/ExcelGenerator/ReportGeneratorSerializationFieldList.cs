/*
 * XML root element FieldControls holding a report title and two arrays of PropertiesFieldControl
 * snapshots, one for the report fields and one for the fields to sort by. The list constructor
 * turns each UI FieldControl into its snapshot via CreateSerializedObject, keeping collection
 * order. The parameterless constructor is used by XmlSerializer, which then fills the three
 * properties from XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    [XmlRoot("FieldControls")]
    public class ReportGeneratorSerializationFieldList
    {
        private PropertiesFieldControl[] fields;
        private PropertiesFieldControl[] fieldsToSort;
        private string title;

        //Need default contructo for Serilization
        public ReportGeneratorSerializationFieldList()
        { }

        public ReportGeneratorSerializationFieldList(string title, ICollection<UI.FieldControl> collection, ICollection<UI.FieldControl> fieldsToSort)
        {
            this.title = title;
            // Both collections are required; a null in either throws ArgumentNullException.
            if ((collection == null) || (fieldsToSort == null))
            {
                throw new ArgumentNullException("collection");
            }
            // Arrays are sized from the counts up front and filled through one index that is reset
            // to zero between the two loops.
            this.fields = new PropertiesFieldControl[collection.Count()];
            this.fieldsToSort = new PropertiesFieldControl[fieldsToSort.Count()];
            int index = 0;

            foreach (UI.FieldControl fieldControl in collection)
            {
                this.fields[index++] = fieldControl.CreateSerializedObject();
            }

            index = 0;
            foreach (UI.FieldControl fieldControl in fieldsToSort)
            {
                this.fieldsToSort[index++] = fieldControl.CreateSerializedObject();
            }
        }

        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        public PropertiesFieldControl[] Fields
        {
            get { return this.fields; }
            set { this.fields = value; }
        }

        public PropertiesFieldControl[] FieldsToSort
        {
            get { return this.fieldsToSort; }
            set { this.fieldsToSort = value; }
        }
    }
}
