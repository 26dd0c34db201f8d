/*
 * A named list of value items. Sorting is a flags enum that reaches the XML only through the
 * Xml_Sorting attribute text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   [XmlType("ValueList")]
   public class CatalogValueList
   {
      [XmlAttribute]
      public String Name { get; set; }
      [XmlIgnore]
      public CatalogValueListSorting Sorting { get; set; }

      [XmlAttribute("Sorting")]
      public String Xml_Sorting
      {
         // Writes every set flag by name, joined with commas, except a zero value and Ascending.
         // When nothing remains, the result is null and the attribute is left out. For example,
         // Descending alone gives "Descending".
         get
         {
            List<String> flagStrings = new List<String>();
            foreach (var e in Enum.GetValues(typeof(CatalogValueListSorting)))
            {
               if (((int)(CatalogValueListSorting)e != 0) && ((CatalogValueListSorting)e != CatalogValueListSorting.Ascending) && (Sorting.HasFlag((CatalogValueListSorting)e)))
               {
                  flagStrings.Add(Convert.ToString(e));
               }
            }
            if (flagStrings.Count == 0)
               return null;
            return String.Join(",", flagStrings);
         }
         set
         {
            // Starts from Unknown and ORs in every name that parses; unknown names are skipped. A
            // non-empty value without Descending also gets Ascending, so Ascending dropped on
            // write comes back on read. An empty or null value gives only Unknown.
            Sorting = CatalogValueListSorting.Unknown;
            if (!String.IsNullOrEmpty(value))
            {
               foreach (String textItem in value.Split(','))
               {
                  CatalogValueListSorting item;
                  if (Enum.TryParse(textItem.Trim(), out item))
                     Sorting |= item;
               }
               if (!Sorting.HasFlag(CatalogValueListSorting.Descending))
                  Sorting |= CatalogValueListSorting.Ascending;
            }
         }
      }

      public override string ToString()
      {
         // Shows a fixed placeholder when Name is null.
         return Name ?? "{NameNotSpecified}";
      }

      [XmlElement("ValueListItem")]
      public List<CatalogValueListItem> Items { get; set; } = new List<CatalogValueListItem>();
   }
}
