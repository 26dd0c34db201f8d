/*
 * Reads template XML files into API model objects. GetTemplateInfo parses only the header part of
 * the file to build the name, the versions and the template identifiers, each linked to its
 * assigned catalogs. GetSchemaPropertiesUsed and GetColumnSettings load the full document and turn
 * BoundProperty elements into ColumnReference values through ToSchemaPropertyInfo. Column settings
 * can also get value providers, which are built once per value-list name and shared by the columns
 * that name the list. Captions and value-list texts are chosen by matching a TemplateIdentifier
 * attribute to the string form of the selected template id.
 */
using System.Xml;
using ValvaRia.API.GenericHelpers;
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Enums;
using ValvaRia.API.Templates.Models;

namespace ValvaRia.API.Templates
{
    internal class TemplatesHelper
    {
        internal static TemplateFileInfo GetTemplateInfo(string templateFile)
        {
            // The appended </Template> closes the root element so that LoadXml can parse the
            // header text as one document. If the combined text is not well-formed, LoadXml throws
            // an XmlException.
            var templateMetaInfo = XmlFileHelper.GetXmlHeaders(templateFile, "</SupportedIdentifiers>", "</AssignedCatalogs>") + "</Template>";
            var templateXMLDoc = new XmlDocument();

            templateXMLDoc.LoadXml(templateMetaInfo);

            var modelVersion = templateXMLDoc.DocumentElement.GetAttribute("ModelVersion");
            // The null-conditional operator leaves name and version null when the lookup finds no
            // element.
            var templateName = templateXMLDoc.DocumentElement.GetFirstElementWithTagNameAPI("Name")?.InnerText;
            var templateVersion = templateXMLDoc.DocumentElement.GetFirstElementWithTagNameAPI("Version")?.InnerText;

            // Each Catalog element is paired with the template identifier it belongs to.
            // GetAttribute returns an empty string for an absent attribute, so Guid.Parse throws a
            // FormatException when Id or TemplateIdentifier is missing or malformed. ToArray
            // builds the list once, so the filter for each identifier below does not walk the XML
            // again.
            var templateIdCatalogs = templateXMLDoc.DocumentElement.GetElementsByTagName("Catalog")?
                .OfType<XmlElement>().Select((t) => new
                {
                    Identifier = Guid.Parse(t.GetAttribute("TemplateIdentifier")),
                    CatInfo = new CatalogInfo
                    {
                        Id = Guid.Parse(t.GetAttribute("Id")),
                        BaseStandard = t.GetAttribute("BaseType"),
                        CustomStandard = t.GetAttribute("CustomType"),
                        Country = t.GetAttribute("Country"),
                        Language = t.GetAttribute("Language"),
                        ObjectType = t.GetAttribute("ObjectType")
                    }
                })
                .ToArray();

            // Each TemplateIdentifier element becomes one identifier, and it gets the catalogs
            // whose TemplateIdentifier Guid equals its Id. For example, two catalogs tagged with
            // identifier A and one tagged with B give A two catalogs and B one. IsMetric is true
            // only when SystemOfUnits is exactly "Metric".
            var templateIdentifiers = templateXMLDoc.DocumentElement.GetElementsByTagName("TemplateIdentifier")
                    .OfType<XmlElement>()
                    .Select((t) => new
                    {
                        Id = Guid.Parse(t.GetAttribute("Id")),
                        Element = t
                    })
                    .Select((t) =>
                    new TemplateIdentifier()
                    {
                        Id = t.Id,
                        IdentifierName = t.Element.GetAttribute("Description"),
                        IsMetric = t.Element.GetAttribute("SystemOfUnits") == "Metric",
                        TemplateName = templateName,
                        AssignedCatalogs = templateIdCatalogs
                                                .Where(x => x.Identifier == t.Id)
                                                .Select(x => x.CatInfo)
                                                .ToArray()
                    })
                    .ToArray();

            // Template information built here always has CanBeLoadedAsDataSet set to false.
            return new TemplateFileInfo()
            {
                Name = templateName,
                ModelVersion = modelVersion,
                Version = templateVersion,
                Identifiers = templateIdentifiers,
                CanBeLoadedAsDataSet = false
            };
        }

        /// <summary>
        /// Loads the whole template and makes a reference for every BoundProperty element at any
        /// depth in the document, whichever view contains it.
        /// </summary>
        internal static ColumnReference[] GetSchemaPropertiesUsed(string templateFile)
        {
            var list = new List<ColumnReference>();

            XmlDocument templateXml = new XmlDocument();
            templateXml.Load(templateFile);

            foreach (var boundPropertyEle in templateXml.DocumentElement.GetElementsByTagName("BoundProperty").OfType<XmlElement>())
            {
                list.Add(ToSchemaPropertyInfo(boundPropertyEle));
            }

            return list.ToDistinctArrayAndCleanUpCollectionAPI();
        }

        private static ColumnReference ToSchemaPropertyInfo(XmlElement boundPropertyEle)
        {
            var attrObjectName = boundPropertyEle.GetAttribute("ObjectName");
            if (string.IsNullOrEmpty(attrObjectName))
            {
                // object name is to be fetched from the enclosing BoundObject, as it's not set on the bound property
                attrObjectName = ((XmlElement)boundPropertyEle.ParentNode.ParentNode)?.GetFirstElementWithTagNameAPI("BoundObject")?.GetAttribute("ObjectName");
            }

            return new ColumnReference()
            {
                ObjectName = attrObjectName,
                PropertyName = boundPropertyEle.GetAttribute("PropertyName")
            }.UpdateWithSchema();
        }

        /// <summary>
        /// Builds one setting for each Column element under each selected View.
        /// GetElementsByTagName searches all descendants, so columns at any depth inside a view are
        /// included.
        /// </summary>
        internal static TemplateColumnSetting[] GetColumnSettings(string templateUri, Guid templateId, IEnumerable<string> viewNames, bool withValueProvider)
        {
            var settings = new List<TemplateColumnSetting>();

            XmlDocument templateXml = new XmlDocument();
            templateXml.Load(templateUri);

            // View-s
            var views = templateXml.DocumentElement.GetElementsByTagName("View").OfType<XmlElement>();
            // A null list and an empty list are treated the same way: no filter is applied and
            // every view is used.
            if (viewNames?.Any() == true)
            {
                // Where is evaluated lazily, so the Name filter runs as the foreach below
                // enumerates the views.
                views = views.Where(t => viewNames.Contains(t.GetAttribute("Name")));
            }

            foreach (var eleView in views)
            {
                var viewName = eleView.GetAttribute("Name");
                var eleObject = eleView.GetFirstElementWithTagNameAPI("BoundObject"); // not used!

                // DataColumn
                foreach (var eleColumn in eleView.GetElementsByTagName("Column").OfType<XmlElement>())
                {
                    // The column's BoundProperty is resolved through ToSchemaPropertyInfo, which
                    // includes the BoundObject fallback when the property has no ObjectName.
                    var elePropRef = eleColumn.GetFirstElementWithTagNameAPI("BoundProperty");

                    var eleRefersTo = elePropRef.GetFirstElementWithTagNameAPI("RefersTo");

                    // An unrecognised DataType attribute leaves the mapping at its default value
                    // instead of failing the whole call.
                    settings.Add(new TemplateColumnSetting
                    {
                        TemplateViewName = viewName,
                        ValueListName = eleColumn.GetFirstElementWithTagNameAPI("ValueListName")?.InnerText,
                        Caption = GetColumnCaption(eleColumn, templateId),
                        DataType = NamedDataTypeMappings.Get(eleColumn.GetAttribute("DataType")).IsSuccess(out var dataTypeMapping) ? dataTypeMapping : default,
                        Field = ToSchemaPropertyInfo(elePropRef)
                    });
                }
            }

            // Providers are attached only after every setting exists, because they depend on each
            // column's ValueListName and DataType.
            if (withValueProvider)
            {
                AddValueProviders(settings, templateId, templateXml);
            }

            return settings.ToArrayAndCleanUpCollectionAPI();
        }

        /// <summary>
        /// Guid.ToString yields the lowercase hyphenated form, so the attribute must match that
        /// exact text and an uppercase Guid in the XML does not match. The method returns null when
        /// there is no Caption element or no matching TextItem.
        /// </summary>
        private static string GetColumnCaption(XmlElement eleColumn, Guid templateId)
        {
            var templateIdentifier = templateId.ToString();
            var textItems = eleColumn.GetFirstElementWithTagNameAPI("Caption")?.GetElementsByTagName("TextItem");
            if (textItems == null)
            {
                return null;
            }
            foreach (XmlElement eleText in textItems)
            {
                // Get the caption corresponding to the selected template-identifier
                if (eleText.GetAttribute("TemplateIdentifier") == templateIdentifier)
                {
                    return eleText.InnerText;
                }
            }
            return null;
        }

        private static void AddValueProviders(List<TemplateColumnSetting> columns, Guid templateId, XmlDocument doc)
        {
            var templateIdentifier = templateId.ToString();
            // ValueList elements are grouped by their Name attribute, and only the first element
            // of each name is kept when names repeat.
            var valueLists = doc.GetElementsByTagName("ValueList").OfType<XmlElement>().GroupBy((t) => t.GetAttribute("Name")).ToDictionary((t) => t.Key, (t) => t.FirstOrDefault());
            // The cache keyed by list name makes columns that share a list share one provider
            // instance. That provider is built with the DataType of the first column that names
            // the list.
            var textToValueListItems = new Dictionary<string, TemplateColumnValueProvider>();
            for (var i = 0; i < columns.Count; i++)
            {
                // TemplateColumnSetting is a struct, so this is a copy. The change only takes
                // effect because the copy is written back into the list afterwards.
                var column = columns[i];
                if (!string.IsNullOrEmpty(column.ValueListName) && valueLists.TryGetValue(column.ValueListName, out XmlElement eleValueList))
                {
                    if (!textToValueListItems.TryGetValue(column.ValueListName, out TemplateColumnValueProvider valueProvider))
                    {
                        TemplateColumnValueListProvider newValueProvider = TemplateColumnValueProvider.CreateValueListProvider(column.DataType.DataType);
                        // ListType decides which values are converted. "UseKey" converts Key,
                        // "UseInternal" converts InternalKey, and any other value keeps both as
                        // raw strings.
                        newValueProvider.UseKey = (eleValueList.GetAttribute("ListType") == "UseKey");
                        newValueProvider.UseInternal = (eleValueList.GetAttribute("ListType") == "UseInternal");
                        foreach (XmlElement eleValueListItem in eleValueList.GetElementsByTagName("ValueListItem").OfType<XmlElement>())
                        {
                            // For example, with UseKey set and a bool column, Key "1" becomes
                            // true. With UseKey not set, the raw attribute string is stored as the
                            // key.
                            object enumKey = (newValueProvider.UseKey ? GetObjectValue(eleValueListItem.GetAttribute("Key"), column.DataType.DataType) : eleValueListItem.GetAttribute("Key"));

                            // An absent InternalKey stays null, and GetObjectValue turns null into
                            // null as well.
                            var attrIntKey = eleValueListItem.HasAttribute("InternalKey") ? eleValueListItem.GetAttribute("InternalKey") : null;
                            var enumInternalKey = (newValueProvider.UseInternal ? GetObjectValue(attrIntKey, column.DataType.DataType) : attrIntKey);

                            // Get the caption corresponding to the selected template-identifier
                            var displayText = eleValueListItem.GetFirstElementWithTagNameAPI("TextItem", "TemplateIdentifier", templateIdentifier)?.InnerText;
                            
                            // Add pair to list
                            newValueProvider.Add(enumKey, displayText, enumInternalKey);
                        }
                        textToValueListItems.Add(column.ValueListName, newValueProvider);
                        valueProvider = newValueProvider;
                    }
                    column.ValueProvider = valueProvider;
                    columns[i] = column;
                }
            }
            valueLists.Clear();
            textToValueListItems.Clear();
        }

        /// <summary>
        /// Empty or null text gives null. For bool targets, "1" and "-1" become "True" and "0"
        /// becomes "False" before conversion. Guid goes through TryParse, while other types use
        /// Convert.ChangeType with the invariant culture. Any conversion exception is swallowed and
        /// the value stays null; for example, "abc" converted to int gives null.
        /// </summary>
        private static object GetObjectValue(string textValue, Type targetType)
        {
            object value = null;
            if (!string.IsNullOrEmpty(textValue))
            {
                if (targetType == typeof(bool) && (textValue == "1" || textValue == "-1"))
                {
                    textValue = true.ToString();
                }
                else if (targetType == typeof(bool) && textValue == "0")
                {
                    textValue = false.ToString();
                }
                try
                {
                    if (targetType == typeof(Guid))
                    {
                        if (Guid.TryParse(textValue, out var guid))
                        {
                            value = guid;
                        }
                    }
                    else
                    {
                        value = Convert.ChangeType(textValue, targetType, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception)
                {
                }
            }
            return value;
        }
    }
}
