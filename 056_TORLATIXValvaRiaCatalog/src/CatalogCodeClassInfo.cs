using System;

namespace TORLATIX.ValvaRia.Catalog
{
   public class CatalogCodeClassInfo
   {
      public static class IconConsts
      {
         public const String Struct = "CLS_ICO_STRUCT";
         public const String Oper = "CLS_ICO_OPER";
         public const String Constr = "CLS_ICO_CONSTR";
         public const String Misc = "CLS_ICO_MISC";
      }
      /// <summary>
      /// Global unique ID of the code class (valvaria and xml)
      /// </summary>
      public Guid Key { get; set; }
      /// <summary>
      /// Translated text of the CodeClass
      /// </summary>
      public String Item { get; set; }
      /// <summary>
      /// Additional remarks about the codeclass
      /// </summary>
      public String Remarks { get; set; }
      /// <summary>
      /// Virtual codeclasses are not intended to be used for inspections and operations
      /// </summary>
      public Boolean IsVirtual { get; set; }
      /// <summary>
      /// Icon for code class, used by ValvaRia
      /// </summary>
      public String Icon_ID { get; set; }
      // Additional properties
      public Boolean IsStructuralClass
      {
         get { return Icon_ID == IconConsts.Struct; }
      }
      public Boolean IsOperationalClass
      {
         get { return Icon_ID == IconConsts.Oper; }
      }
   }
}
