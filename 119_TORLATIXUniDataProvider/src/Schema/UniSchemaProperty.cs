/*
 * Describes one property of a schema object as an XML Property element. It covers the CLR type,
 * key and nullability flags, foreign-key target and names, and text and numeric sizes. The type is
 * stored by name: DataTypeName writes the Type's short Name and, on reading, resolves it with
 * Type.GetType, adding a System prefix when the name has no dot. The ShouldSerialize methods are
 * called by XmlSerializer by naming convention. They omit sizes still at -1, false flags, and
 * referential actions of properties with no referenced object, and TextIsUnicode is never written.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.UniDataProvider.Schema
{
    [XmlType("Property")]
    public sealed class UniSchemaProperty
    {        
        public UniSchemaProperty() { }
        public UniSchemaProperty(UniSchemaObject schemaObject, string name)
        {
            this.SchemaObject = schemaObject;
            this.Name = name;
        }

        [XmlIgnore]
        public UniSchemaObject SchemaObject { get; private set; }

        [XmlAttribute]
        public string Name { get; set; }
        public string Description { get; set; }
        public string DefaultValue { get; set; }

        [XmlIgnore]
        public string Fullname
        {
            // Gives "Order.Id" when linked to an object named Order and just "Id" without an
            // object.
            get { return (SchemaObject != null) ? SchemaObject.Name + "." + Name : Name; }            
        }

        [XmlIgnore]
        public Type DataType { get; set; }
        
        [XmlAttribute]
        public string DataTypeName
        {
            // Only the short type name is written. For example, typeof(byte[]) becomes "Byte[]",
            // which reads back as System.Byte[].
            get { return DataType?.Name; }
            set {
                if (value == null)
                {
                    DataType = null;
                }
                else
                {
                    // A dotted name is passed to Type.GetType unchanged. Any name it cannot
                    // resolve leaves DataType null.
                    if (value.Contains("."))
                    {
                        DataType = Type.GetType(value);                        
                    }
                    else
                    {
                        DataType = Type.GetType("System." + value);
                    }
                }
            }
        }
        
        [XmlAttribute]
        public bool IsPrimaryKey { get; set; }
        [XmlAttribute]
        public bool IsNullable { get; set; }
        [XmlAttribute]
        public bool IsForeignKey { get; set; }

        public string RefersToObjectName { get; set; }
        public string RefersToPropertyName { get; set; }
        public string FKConstraintName { get; set; }
        
        public UniSchemaOnUpdateOrDeleteAction RefOnUpdateAction { get; set; }
        public UniSchemaOnUpdateOrDeleteAction RefOnDeleteAction { get; set; }

        /// <summary>
        /// -1 marks precision, scale and lengths as not set; the matching ShouldSerialize methods
        /// skip such values.
        /// </summary>
        public int NumPrecision { get; set; } = -1;
        public int NumScale { get; set; } = -1;

        public int TextMaxLength { get; set; } = -1;
        public int TextLength { get; set; } = -1;
        public bool TextUseLargestAvailable { get; set; } = false;
        public bool TextIsUnicode { get; set; } = false;

        public bool ShouldSerializeNumPrecision()
        {
            return (NumPrecision != -1);
        }

        public bool ShouldSerializeNumScale()
        {
            return (NumScale != -1);
        }

        public bool ShouldSerializeTextMaxLength() { return (TextMaxLength != -1); }
        public bool ShouldSerializeTextLength() { return (TextLength != -1); }
        public bool ShouldSerializeIsPrimaryKey() { return IsPrimaryKey; }
        /// <summary>
        /// A false IsNullable is left out, and reading it back gives the default false, so the
        /// value survives a round trip.
        /// </summary>
        public bool ShouldSerializeIsNullable() { return IsNullable; }
        public bool ShouldSerializeIsForeignKey() { return IsForeignKey; }
        public bool ShouldSerializeTextUseLargestAvailable() { return TextUseLargestAvailable; }
        public bool ShouldSerializeRefOnDeleteAction() { return !string.IsNullOrEmpty(RefersToObjectName); }
        public bool ShouldSerializeRefOnUpdateAction() { return !string.IsNullOrEmpty(RefersToObjectName); }
        /// <summary>
        /// TextIsUnicode is never written, so it is false after any XML round trip.
        /// </summary>
        public bool ShouldSerializeTextIsUnicode() { return false; }
    }
}
