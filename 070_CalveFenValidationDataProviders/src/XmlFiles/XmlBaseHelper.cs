/*
 * Chooses the helper class for an XML file at runtime. It finds every concrete subclass in the
 * assembly that has a static CanHandle(XmlReader) method. Each candidate is shown the file's first
 * element, and the first one that accepts it is constructed with the file path. If no candidate
 * accepts the file, the result is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.DataProviders.XmlFiles;

#region XmlBaseHelper

internal abstract class XmlBaseHelper
{
    public abstract IEnumerable<PipelineGeometry> GetPipelineGeometries();

    public static XmlBaseHelper? GetXmlHelper(string xmlFilePath)
    {
        // alle Klassen holen die von dieser Klasse erben
        var x = typeof(XmlBaseHelper).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && typeof(XmlBaseHelper).IsAssignableFrom(t))
            .Select(t => new
            {
                Type = t,
                CanHandleMethod = t.GetMethod(nameof(IsybauXmlHelper.CanHandle), new[] { typeof(XmlReader) })
            }).ToList();

        // wir geben jeder kindklasse das xml document und fragen sie, ob sie das xml verstehen kann
        XmlBaseHelper? xmlHelper = null;

        using (StreamReader streamReader = new StreamReader(xmlFilePath))
        using (XmlTextReader xmlTextReader = new XmlTextReader(streamReader))
        {
            // External resources referenced by the document are not resolved.
            xmlTextReader.XmlResolver = null;

            while (xmlTextReader.Read())
            {
                if (xmlTextReader.NodeType == XmlNodeType.Element)
                {
                    foreach (var mi in x.Where((t) => t.CanHandleMethod != null))
                    {
                        // Each candidate gets a subtree reader positioned on the first element,
                        // which matches CanHandle's check of the first element name.
                        var subXmlTextReader = xmlTextReader.ReadSubtree();
                        if (mi.CanHandleMethod!.Invoke(null, new object[] { subXmlTextReader }) is bool canHandle && canHandle == true)
                        {
                            xmlHelper = (XmlBaseHelper)Activator.CreateInstance(mi.Type, xmlFilePath)!;
                            break;
                        }
                    }

                    // Only the first element is offered to the candidates, whether or not one
                    // accepted it.
                    break;
                }
                else if (xmlHelper != null)
                {
                    break;
                }
            }

            xmlTextReader.Close();
        }

        return xmlHelper;
    }

    protected XmlBaseHelper(string xmlFilePath)
    {
        XmlFilePath = xmlFilePath;
    }

    public string XmlFilePath { get; private set; }
}

#endregion
