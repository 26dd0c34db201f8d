using System;

namespace TORLATIX.ValvaRia.Catalog
{
   /// <summary>
   /// Defines basic information about a code data set from the catalog
   /// </summary>
   public class CatalogCharExtInfo
   {
      /// <summary>
      /// Global unique ID of the code (valvaria and xml)
      /// </summary>
      public Guid Key { get; set; }
      /// <summary>
      /// Valvaria code text
      /// </summary>
      public String Code { get; set; }
      /// <summary>
      /// Translated text of the Code
      /// </summary>
      public String Item { get; set; }
      /// <summary>
      /// Additional remarks about the code
      /// </summary>
      public String Remarks { get; set; }
      /// <summary>
      /// Code type flags (StructuralDefect, OperationalDefect ...)
      /// </summary>
      public Int64 TypeFlags { get; set; }
      /// <summary>
      /// Virtual codes are not intended to be used for inspections and operations
      /// </summary>
      public Boolean IsVirtual { get; set; }
      /// <summary>
      /// WICLD process code (BRAREZA, ISYBAU...)
      /// </summary>
      public String MetaCode { get; set; }
      /// <summary>
      /// Code, that should be added after this code
      /// </summary>
      public String Follower { get; set; }
      /// <summary>
      /// Stop code, used by ValvaRia to describe stop of a code (I.E.: EP -> "STOP"...
      /// </summary>
      public String CloseCode { get; set; }
      /// <summary>
      /// (...)  Additional description of a BaseCode parameter (SPA2)
      /// </summary>
      public String ObsText { get; set; }
      /// <summary>
      /// Additional description of a BaseCode parameter (SPA3)
      /// </summary>
      public String ObsText2 { get; set; }
      /// <summary>
      /// if the Code should be assigned automatically
      /// </summary>
      public Boolean AutoPicture { get; set; }
   }
}
