/*
 * Defines the marker attributes that select properties for copying and Yaml output, and the
 * abstract base for MQ entities. The base keeps an optional dictionary of modified field names.
 * When the dictionary is null every field counts as modified; when it exists, only names recorded
 * by modified() count. CopyProperties, Merge and subclass WriteFields overrides consult that
 * state, while ToYaml ignores it. Conversion helpers map between nullable values and the sentinel
 * constants of XMLParseTagWithFields.
 */
using TORLATIX.ValvaRia.MQ;
using System;
using System.Collections.Generic;
using System.Reflection;
using TORLATIX.ValvaRia.MQ.Serialization;

namespace TORLATIX.ValvaRia.MQData
{
    /** Attribute to mark all necessary copy operations **/
    [AttributeUsage(AttributeTargets.Property)]
    public class MQCopyAttribute : System.Attribute
    {
        public MQCopyAttribute()
        {
        }
    }

    /** Attribute to mark fields that should be transmitted **/
    [AttributeUsage(AttributeTargets.Property)]
    public class MQTransmitAttribute : MQCopyAttribute
    {
        /// <summary>
        /// Because this derives from MQCopyAttribute, Attribute.IsDefined with MQCopyAttribute also
        /// matches properties marked only MQTransmit. Transmitted properties are therefore included
        /// in CopyProperties and in Merge's reflection branch.
        /// </summary>
        public MQTransmitAttribute()
        {
        }
    }

    /** Attribute to mark fields to be included in generated Yaml files **/
    [AttributeUsage(AttributeTargets.Property)]
    public class MQYamlAttribute : System.Attribute
    {
        /// <summary>
        /// Not related to MQCopyAttribute, so a property marked only with this is ignored by
        /// copying and merging.
        /// </summary>
        public MQYamlAttribute()
        {
        }
    }

    /** Base class for any data to be transmitted via MQ **/
    public abstract class MQEntity : WCEntity
    {
        /** Indicates if recalculation is needed                        **/
        public bool RecalculationNeeded = false;

        /** Helper functions to convert values **/
        protected decimal? to_decimal_null(double value) { return (value != XMLParseTagWithFields.sDOUBLE_NULL ? new decimal?((decimal)value) : null); }
        /// <summary>
        /// Takes a real nullable, so it does not check the double sentinel: a sentinel value passed
        /// here is cast rather than mapped to null. A (decimal) cast throws OverflowException for
        /// NaN or for values outside decimal's range.
        /// </summary>
        protected decimal? to_decimal_null(double? value) { return (value.HasValue ? new decimal?((decimal)value.Value) : null); }
        protected decimal to_decimal(double value) { return (decimal)value; }

        protected double? to_double_null(decimal? value) { return (value != null ? new double?((double)value.Value) : null); }
        protected double to_double(decimal? value) { return (value != null ? (double)value.Value : XMLParseTagWithFields.sDOUBLE_NULL); }
        protected double to_double(decimal value) { return (double)value; }
        /// <summary>
        /// Null, blank and unparsable text all give the double sentinel instead of throwing.
        /// Double.TryParse uses the current culture, so text such as "1,5" parses differently
        /// depending on locale.
        /// </summary>
        protected double to_double(string value) { if (String.IsNullOrWhiteSpace(value)) return XMLParseTagWithFields.sDOUBLE_NULL; if (!Double.TryParse(value, out var dvalue)) return XMLParseTagWithFields.sDOUBLE_NULL; return dvalue; }
        /// <summary>
        /// The sentinel becomes null; any other value becomes its current-culture ToString text.
        /// </summary>
        protected string to_string(double value) { return (value != XMLParseTagWithFields.sDOUBLE_NULL ? value.ToString() : null); }

        protected int? to_int_null(int value) { return (value != XMLParseTagWithFields.sINT_NULL ? new int?(value) : null); }
        protected int to_int(int? value) { return (value != null ? value.Value : XMLParseTagWithFields.sINT_NULL); }

        protected long? to_long_null(long value) { return (value != XMLParseTagWithFields.sLONG_NULL ? new long?(value) : null); }
        protected long to_long(long? value) { return (value != null ? value.Value : XMLParseTagWithFields.sLONG_NULL); }

        /// <summary>
        /// Guid.Empty plays the sentinel role in both directions, so an empty Guid and null cannot
        /// be told apart after a round trip.
        /// </summary>
        protected Guid? to_Guid_null(Guid value) { return (value != Guid.Empty ? new Guid?(value) : null); }
        protected Guid to_Guid(Guid? value) { return (value != null ? value.Value : Guid.Empty); }

        protected DateTime? to_DateTime_null(DateTime value) { return (value != XMLParseTagWithFields.sDATETIME_NULL ? new DateTime?(value) : null); }
        protected DateTime to_DateTime(DateTime? value) { return (value != null ? value.Value : XMLParseTagWithFields.sDATETIME_NULL); }

        /** Constructor **/
        protected MQEntity()
        {
        }

        /** Indexer: Access a field value by its field name                          **/
        public abstract object this[string fieldName] { get; set; }

        /** Mark field name as modified                                              **/
        protected void modified(string fieldName)
        {
            // Does nothing while OnlyModified is off. Setting a field twice leaves one key, and
            // only ContainsKey is ever checked, so the dictionary works as a set of names.
            if (m_modified != null)
                m_modified[fieldName] = true;
        }

        /** Set/get if only modified values should be transmitted                    **/
        public bool OnlyModified
        {
            get
            {
                return (m_modified != null);
            }
            // Always discards the current dictionary first, so setting true again starts a fresh,
            // empty record. Example: turn tracking on, assign DOC_Type, then turn it on again;
            // IsFieldModified("DOC_Type") is now false until the field is set again.
            set
            {
                m_modified = null;
                if (value)
                    m_modified = new Dictionary<string, bool>();
            }
        }

        /* Merge fields of both objects by only using "modified" ones              **/
        internal void Merge(MQEntity entity)
        {
            // If the other entity is untracked, every MQCopy or MQTransmit property of this type
            // is copied by name through reflection, skipping names the other type lacks. Otherwise
            // only the names in its dictionary are replayed through the indexers. In MQDocu both
            // paths end in the tracked setters, so merged fields also become marked here when this
            // entity tracks changes.
            if (entity.m_modified == null)
            {
                // Other entity has OnlyModified off: all its copyable properties count as modified.
                var otherType = entity.GetType();
                foreach (var thisProp in this.GetType().GetProperties())
                {
                    if (!Attribute.IsDefined(thisProp, typeof(MQCopyAttribute)))
                        continue;
                    var otherProp = otherType.GetProperty(thisProp.Name);
                    if (otherProp != null)
                        thisProp.SetValue(this, otherProp.GetValue(entity, null), null);
                }
                return;
            }
            /* Only consider modified ones ... */
            foreach (var key in entity.m_modified.Keys)
            {
                // Relies on the indexer keys matching the names passed to modified().
                this[key] = entity[key];
            }
        }

        /** Move attributes from other into this object                             **/
        private MQEntity CopyProperties(object other, bool fromOther)
        {
            // A null other leaves everything untouched and returns this. Filtering uses this
            // entity's record, not other's, in both directions. Properties are matched by name on
            // other's runtime type, so other can be any object; PropertyInfo.SetValue throws
            // ArgumentException when types do not fit or there is no setter.
            if (other == null)
                return this;

            var MQCopyAttribute = typeof(MQCopyAttribute);
            var thisProperties = this.GetType().GetProperties();
            var otherProperties = other.GetType();

            foreach (var thisProp in thisProperties)
            {
                if (
                    !Attribute.IsDefined(thisProp, MQCopyAttribute))    // marked with attribute
                    continue;
                if (!IsFieldModified(thisProp.Name))
                    continue;
                var otherProp = otherProperties.GetProperty(thisProp.Name);
                if (otherProp == null)
                    continue;
                if (fromOther)
                    thisProp.SetValue(this, otherProp.GetValue(other, null), null);
                else
                    otherProp.SetValue(other, thisProp.GetValue(this, null), null);
            }
            return this;
        }

        /** Copy from source                                                         **/
        public MQEntity CopyPropertiesFrom(object source)
        {
            // Direction other to this.
            return CopyProperties(source, true);
        }

        /** Copy to destination                                                      **/
        public MQEntity CopyPropertiesTo(object dest)
        {
            // Direction this to other; still returns this, not dest.
            return CopyProperties(dest, false);
        }

        internal bool IsFieldModified(string fieldName)
        {
            // With tracking off, every name counts as modified; this is how WriteFields and
            // CopyProperties fall back to all fields.
            if (!OnlyModified)
                return true;
            return m_modified.ContainsKey(fieldName);
        }

        /// <summary>
        /// The default writes no attributes; subclasses such as MQDocu override it.
        /// </summary>
        public virtual void WriteFields(XMLMessage xmlMessage) { }

        [Obsolete("Use IMessageSerializer.SerializeEntity instead")]
        public XMLMessage ToXML(string action)
        {
            // Wraps this entity in a one-element array for the params overload below.
            return ToXML(action, this);
        }

        public static XMLMessage ToXML(string action, params MQEntity[] mqEntities)
        {
            return MQMessageConverter.AsXmlMessage(MessageSerializerFactory
                .Create(MessageSerializerFactory.SerializationType.Xml)
                .SerializeEntities(action, mqEntities));
        }

        public static XMLMessage ToXML(string action, IEnumerable<MQEntity> mqEntities)
        {
            return MQMessageConverter.AsXmlMessage(MessageSerializerFactory
                .Create(MessageSerializerFactory.SerializationType.Xml)
                .SerializeEntities(action, mqEntities));
        }

        /// <summary>
        /// Batch variant: the argument order differs from the overloads above, and the optional
        /// batchId is passed unchanged to SerializeBatch.
        /// </summary>
        public static XMLMessage ToXML(IEnumerable<MQEntity> mqEntities, string action, string batchId = null)
        {
            return MQMessageConverter.AsXmlMessage(MessageSerializerFactory
                .Create(MessageSerializerFactory.SerializationType.Xml)
                .SerializeBatch(mqEntities, action, batchId));
        }

        public static string BatchIdTag(string batchId)
        {
            // Plain concatenation: "7" gives <BatchId>7</BatchId>, and null gives
            // <BatchId></BatchId> because concatenation treats null as empty.
            return "<BatchId>" + batchId + "</BatchId>";
        }

        /**** Converts this object to Yaml                                               ****/
        public override string ToYaml()
        {
            // Appends one indented field per MQYaml property to the base output. Values are read
            // regardless of OnlyModified, so untouched fields are emitted too. Field order follows
            // GetProperties, which does not guarantee declaration order.
            const string indent = "  ";

            var YamlAttribute = typeof(MQYamlAttribute);
            var thisProperties = this.GetType().GetProperties();
            var yaml = base.ToYaml();

            foreach (var thisProp in thisProperties)
            {
                if (!Attribute.IsDefined(thisProp, YamlAttribute))  // marked with attribute
                    continue;
                yaml += YamlField(thisProp.Name, thisProp.GetValue(this, null), indent);
            }

            return yaml;
        }

        // Dictionary of modified fields (or null, if all)
        protected Dictionary<string, bool> m_modified;
    }
}
