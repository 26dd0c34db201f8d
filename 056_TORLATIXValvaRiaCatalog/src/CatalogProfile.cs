/*
 * A catalog profile read from and written to a Profile element. Each boolean attribute has a
 * matching Specified flag, and the profile holds its value lists as child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog
{
   [XmlRoot("Profile")]
   public class CatalogProfile
   {
      [XmlAttribute]
      public Guid Id { get; set; }
      //additional
      [XmlAttribute]
      public Boolean IsStart { get; set; }
      /// <summary>
      /// Each Specified flag decides whether XmlSerializer writes the boolean before it, and is set
      /// to true when that attribute is read.
      /// </summary>
      [XmlIgnore]
      public Boolean IsStartSpecified { get; set; }
      [XmlAttribute]
      public Boolean IsValvaRia { get; set; }
      [XmlIgnore]
      public Boolean IsValvaRiaSpecified { get; set; }
      [XmlAttribute]
      public Boolean Scored { get; set; }
      [XmlIgnore]
      public Boolean ScoredSpecified { get; set; }
      [XmlAttribute]
      public string Format { get; set; }
      //list item...
      public List<CatalogValueList> ValueLists { get; set; } = new List<CatalogValueList>();
   }
}
