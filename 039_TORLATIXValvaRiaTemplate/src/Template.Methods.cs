/*
 * Gives WCTemplate its XML persistence, cloning, and lookups of views and value lists. One
 * XmlSerializer and one set of writer settings are built lazily on first use and shared by all
 * instances. Both load paths run TemplateDefaultViews.DefaultMissingViews on the result, so a
 * loaded template gets any missing views filled in. Clone round-trips the template through Save
 * and Create in memory. The value-translation methods find a column, look up its value list by
 * name, and map a raw value to a caption or an internal key, falling back to the raw value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.Template
{
    // ReSharper disable once InconsistentNaming
    public partial class WCTemplate
    {
        private static XmlSerializer _serializer;
        private static XmlWriterSettings _writerSettings;

        /// <summary>
        /// Both statics are set together under the one null check, and every save and load path
        /// calls this first so they are ready.
        /// </summary>
        private static void InitializeSerializer()
        {
            if (_serializer == null)
            {
                _serializer = new XmlSerializer(typeof(WCTemplate));

                _writerSettings = new XmlWriterSettings();
                _writerSettings.Encoding = Encoding.UTF8;
                _writerSettings.NewLineChars = Environment.NewLine;
                _writerSettings.Indent = true;
                _writerSettings.IndentChars = "    ";
            }
        }

        public void SaveAsXml(string file)
        {
            InitializeSerializer();
            using (var xmlWriter = XmlWriter.Create(file, _writerSettings))
            {
                _serializer.Serialize(xmlWriter, this);
            }
        }

        /// <summary>
        /// Uses XmlWriter's default settings rather than _writerSettings. Those defaults leave the
        /// stream open when the writer is disposed, which Clone needs so it can rewind and read the
        /// stream back.
        /// </summary>
        internal void Save(Stream stream)
        {
            InitializeSerializer();
            using (var xmlWriter = XmlWriter.Create(stream))
            {
                _serializer.Serialize(xmlWriter, this);
            }
        }

        public static WCTemplate ReadFromXml(string file)
        {
            WCTemplate result = null;

            InitializeSerializer();
            using (var xmlReader = XmlReader.Create(file))
            {
                result = (WCTemplate)_serializer.Deserialize(xmlReader);
            }

            if (result != null)
            {
                TemplateDefaultViews.DefaultMissingViews(result);
            }

            return result;
        }

        public static WCTemplate Create(Stream stream)
        {
            WCTemplate result = null;

            InitializeSerializer();
            using (var xmlReader = XmlReader.Create(stream))
            {
                result = (WCTemplate)_serializer.Deserialize(xmlReader);
            }

            if (result != null)
            {
                TemplateDefaultViews.DefaultMissingViews(result);
            }

            return result;
        }


        public TemplateValueList GetValueList(string table, string columnName, string viewName = "")
        {
            // Operator precedence makes this read: the name equals viewName and the object equals
            // table, or viewName is empty and the object equals table. An empty viewName therefore
            // matches any view on the table. Only views containing the column qualify, and a miss
            // at any step yields a new empty TemplateValueList instead of null.
            var matchingView = Views.Where(
                view => view.Name == viewName && view.BoundObject.ObjectName == table ||
             (string.IsNullOrEmpty(viewName) && view.BoundObject.ObjectName == table)).Where(view => view.Columns.Any(col => col.BoundProperty.PropertyName == columnName)).FirstOrDefault();
            var column = matchingView?.Columns.Where(col => col.BoundProperty.PropertyName == columnName).FirstOrDefault();
            return ValueLists.Where(valueList => valueList.Name == column?.ValueListName).FirstOrDefault() ?? new TemplateValueList();
        }

        private readonly Dictionary<TemplateViewType, TemplateView> _viewsCache = new Dictionary<TemplateViewType, TemplateView>();

        /// <summary>
        /// Internally GetView uses dictionary instead of Linq.
        /// </summary>
        public TemplateView GetView(TemplateViewType viewType)
        {
            // The first lookup for each view type is stored, including a null result, and every
            // later call returns the stored entry.
            if (_viewsCache.TryGetValue(viewType, out var cachedView))
            {
                return cachedView;
            }

            // A view is matched by comparing its Name with the enum member's name as text.
            _viewsCache[viewType] = Views?.FirstOrDefault(v => v.Name == Enum.GetName(typeof(TemplateViewType), viewType));
            return  _viewsCache[viewType];
        }

        public object Clone()
        {
            WCTemplate template = null;

            using (var memStream = new MemoryStream())
            {
                Save(memStream);
                // Rewinds so that Create reads from the start of what Save just wrote.
                memStream.Position = 0;
                template = Create(memStream);
                template.IsCloned = true;
            }

            return template;
        }

        public string GetTemplateValue(string propertyName, string columnName, string value)
        {
            if (string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(columnName)) return value;

            // Searches every view bound to propertyName and takes the first column named
            // columnName across them, in view order. With no match a null column is passed on,
            // which returns value unchanged.
            var templateColumn = Views
                .Where(v => v.BoundObject.ObjectName == propertyName)
                .SelectMany(v => v.Columns)
                .FirstOrDefault(c => c.BoundProperty.PropertyName == columnName);

            return GetTemplateValueWithSpecificMethod(
                templateColumn,
                value,
                CheckListAndGetCaption);
        }

        public string GetTemplateInternalValue(string propertyName, string columnName, string value)
        {
            if (string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(columnName)) return value;

            var templateColumn = Views
                .Where(v => v.BoundObject.ObjectName == propertyName)
                .SelectMany(v => v.Columns)
                .FirstOrDefault(c => c.BoundProperty.PropertyName == columnName);

            return GetTemplateValueWithSpecificMethod(
                templateColumn,
                value,
                CheckListAndGetInternal);
        }

        public string GetTemplateValue(TemplateColumn column, string value)
        {
            return GetTemplateValueWithSpecificMethod(
                column,
                value,
                CheckListAndGetCaption);
        }

        public string GetTemplateInternalValue(TemplateColumn column, string value)
        {
            return GetTemplateValueWithSpecificMethod(
                column,
                value,
                CheckListAndGetInternal);
        }

        private string CheckListAndGetCaption(string value, IEnumerable<TemplateValueListItem> valueList)
        {
            // Matches an item whose Key equals value or whose first caption equals value, and
            // returns that first caption. Example: an item with Key "1" and first caption "Yes"
            // turns either "1" or "Yes" into "Yes". No match gives an empty string.
            return valueList.FirstOrDefault(i => i.Key == value || (i.Value.Items.FirstOrDefault()?.Value) == value)
                ?.Value.Items.FirstOrDefault()?.Value ?? ""; 
        }

        private string CheckListAndGetInternal(string value, IEnumerable<TemplateValueListItem> valueList)
        {
            // Uses the same match as the caption lookup but returns the item's InternalKey, or an
            // empty string when nothing matches.
            return valueList.FirstOrDefault(i => i.Key == value || (i.Value.Items.FirstOrDefault()?.Value) == value)
                ?.InternalKey ?? "";
        }

        private string GetTemplateValueWithSpecificMethod(TemplateColumn column, string value, Func<string,IEnumerable<TemplateValueListItem>, string> getFromTemplateMethod)
        { 
            if (column == null) return value;

            var templateValue = string.Empty;
            var valueList = ValueLists.FirstOrDefault(list => list.Name == column.ValueListName);
            if (valueList != null)
            {
                templateValue = getFromTemplateMethod(value, valueList.Items);
            }
            // A blank result, including the case where the column names no existing value list,
            // falls back to the original value, so an unknown value passes through unchanged.
            templateValue = string.IsNullOrWhiteSpace(templateValue) ? value : templateValue;
            return templateValue;
        }
    }
}
