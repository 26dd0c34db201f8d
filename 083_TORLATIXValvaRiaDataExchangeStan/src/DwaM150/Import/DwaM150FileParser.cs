/*
 * Reads one XML file into a DATA object with XmlSerializer, then replaces null values in eight
 * text fields of every HG item with empty strings, so later code gets strings rather than nulls.
 * ParseXmlInputFile is the public entry point and always loads before it cleans up.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    public class DwaM150FileParser
    {

        public DATA ParseXmlInputFile(string file)
        {
            DATA result = LoadXml(file);
            ChangeNullValuesToEmptyString(result);

            return result;
        }

        private void ChangeNullValuesToEmptyString(DATA result)
        {
            // With no HG items there is nothing to change; the other item lists are left as
            // deserialized.
            if (!result.ItemsHg.Any())
            {
                return;
            }

            // Each field gets its own pass, so an item with several null fields is touched once
            // per field; HG fields not listed here keep their nulls.
            foreach (DATAHG hg in result.ItemsHg.Where(x => x.HG303 == null))
            {
                hg.HG303 = String.Empty;
            }

            foreach (DATAHG hg in result.ItemsHg.Where(hg => hg.HG306 == null))
            {
                hg.HG306 = String.Empty;
            }

            foreach (DATAHG hg in result.ItemsHg.Where(hg => hg.HG307 == null))
            {
                hg.HG307 = String.Empty;
            }

            foreach (DATAHG hg in result.ItemsHg.Where(x => x.HG310 == null))
            {
                hg.HG310 = String.Empty;
            }

            foreach (DATAHG hg in result.ItemsHg.Where(x => x.HG311 == null))
            {
                hg.HG311 = String.Empty;
            }

            foreach (DATAHG hg in result.ItemsHg.Where(x => x.HG312 == null))
            {
                hg.HG312 = String.Empty;
            }

            foreach (DATAHG hg in result.ItemsHg.Where(x => x.HG314 == null))
            {
                hg.HG314 = String.Empty;
            }

            foreach (DATAHG hg in result.ItemsHg.Where(x => x.HG316 == null))
            {
                hg.HG316 = String.Empty;
            }
        }

        private static DATA LoadXml(string file)
        {
            // XmlReader.Create accepts a path or URI, and the using block disposes the reader even
            // when Deserialize throws on XML that does not match DATA.
            using (XmlReader reader = XmlReader.Create(file))
            {
                var serializer = new XmlSerializer(typeof (DATA));
                return (DATA) serializer.Deserialize(reader);
            }
        }
    }
}
