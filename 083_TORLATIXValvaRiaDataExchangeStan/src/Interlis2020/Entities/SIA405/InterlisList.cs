/*
 * A list of SIA405 entities that can also be filled from raw XML elements, deserializing each
 * matching element into T.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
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
            var elementType = typeof(T);
            var root = Attribute.GetCustomAttribute(elementType, typeof(XmlRootAttribute)) as XmlRootAttribute;
            var deserializer = new XmlSerializer(elementType);
            List<string> elementNames = new List<string>();
            elementNames.Add(root.ElementName);
            if (elementType == typeof(Normschacht))
            {
                elementNames.Add("Spezialbauwerk");
                elementNames.Add("Versickerungsanlage");
            }

            foreach (var elementName in elementNames)
            {
                // Matching is on the last dotted segment, so an element named
                // SIA405_Abwasser.Haltung is taken for Haltung, but SIA405_Abwasser.Haltungspunkt
                // is not.
                foreach (var e in list.Where(x => x.Name.LocalName.EndsWith("." + elementName)))
                {
                    // The caller's element is renamed in place to the class name, which equals the
                    // XmlRoot name of every shown entity, so the serializer for T accepts it.
                    e.Name = e.Name.Namespace + elementType.Name;
                    var reader = new StringReader(e.ToString());
                    var obj = (T)deserializer.Deserialize(reader);
                    // A TID attribute overrides any OBJ_ID child, so objects read this way end up
                    // with equal ObjId and Tid.
                    if (e.Attributes().Count(t => t.Name == "TID") > 0)
                    {
                        System.Xml.Linq.XAttribute tid = e.Attribute("TID");
                        obj.ObjId = tid.Value;
                    }

                    Add(obj);
                }
            }
        }
    }
}
