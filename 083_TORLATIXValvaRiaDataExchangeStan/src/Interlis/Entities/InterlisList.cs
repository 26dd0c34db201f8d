/*
 * List that fills itself from raw XElements. It keeps those whose local name ends in "." plus T's
 * XmlRoot element name, renames each to T's class name, and deserializes it with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    public class InterlisList<T> : List<T> where T : InterlisAbwasserBase, new()
    {
        public InterlisList()
        {
        }

        public InterlisList(IEnumerable<XElement> list)
        {
            AddRange(list);
        }

        public void AddRange(IEnumerable<XElement> list)
        {
            var type = typeof(T);
            // T must carry XmlRootAttribute; without it, root is null and root.ElementName throws
            // NullReferenceException.
            var root = Attribute.GetCustomAttribute(type, typeof(XmlRootAttribute)) as XmlRootAttribute;
            var xz = new XmlSerializer(type);

            var elementNames = new List<string> { root.ElementName };

            // Normschacht also takes Spezialbauwerk and Versickerungsanlage elements, so all three
            // kinds land in one list.
            if (type == typeof(Normschacht))
            {
                elementNames.Add("Spezialbauwerk");
                elementNames.Add("Versickerungsanlage");
            }

            foreach (var elementName in elementNames)
            {
                foreach (var elem in list.Where((XElement x) => x.Name.LocalName.EndsWith("." + elementName)))
                {
                    // Keeps the namespace but swaps the name, so for example a name ending
                    // ".Spezialbauwerk" becomes Normschacht, the root the serializer expects. The
                    // source element itself is changed.
                    elem.Name = elem.Name.Namespace + type.Name;
                    var textReader = new StringReader(elem.ToString());
                    var node = (T)xz.Deserialize(textReader);

                    // A TID attribute, when present, overwrites the ObjId read from OBJ_ID.
                    if (elem.Attributes().Count(t => t.Name == "TID") > 0)
                    {
                        var xAttribute = elem.Attribute("TID");
                        {
                            node.ObjId = xAttribute.Value;
                        }
                    }

                    Add(node);
                }
            }
        }
    }
}
