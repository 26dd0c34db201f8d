using System;

namespace TORLATIX.ValvaRia.Catalog
{
   /// <summary>
   /// Defines basic information about a parameter set from the catalog
   /// </summary>
   /// <example>
   /// Example of the part of a parameter xml structure, that is represented by this class:
   /// <code>
   /// &lt;PlaceholderInfoItem ID =&quot;xxxx-xxxx&quot; PlaceholderClass_ID=&quot;xxxx-xxxx&quot; DataType=&quot;TXT&quot; RangeFrom=&quot;0&quot; RangeTo=&quot;0&quot; StepCount=&quot;0&quot; 
   /// Length=&quot;0&quot; Ordinalnumber=&quot;7&quot; Mandatory=&quot;0&quot; Visible=&quot;1&quot; ClockType=&quot;0&quot; Precision=&quot;0&quot; 
   ///  ListClassID=&quot;0000-0000&quot;  TypeFlags= &quot;0&quot;  InputFmt=&quot;%-10.10s&quot; DisplayFmt=&quot;abc%-10.10s&quot; SortOrder=&quot;6&quot;&gt; 
   ///   &lt;ParameterDE Default=&quot;&quot; Prefix=&quot;&quot; Suffix=&quot;&quot;&gt; Automatic secondary component&lt;/ParameterDE&gt; 
   ///   &lt;ParameterENU Default=&quot;&quot; Prefix=&quot;&quot; Suffix=&quot;&quot;Automatic secondary component&lt;/ParameterENU&gt; 
   /// &lt;/PlaceholderInfoItem&gt;  
   /// OR
   /// &lt;ParameterItem ID="xxxx-xxxx" PlaceholderClass_ID="xxxx-xxxx" Column_ID="DDD" Placeholder="$(DDD)" DataType="TXT" 
   ///   RangeFrom="0" RangeTo="0" StepCount="0" Length="12" Ordinalnumber="8" Mandatory="0" Visible="1" ClockType="0" Precision="0" >
   ///   &lt;ParameterENU Default="" Prefix="" Suffix="" Unit="">Position of distance&lt;/ParameterENU >
   ///   &lt;ParameterDE Default="" Prefix="" Suffix="" Unit="">Distance Position&lt;/ParameterDE >
   ///   &lt;/ParameterItem>  
   /// </code>
   /// </example>
   public class CatalogParamInfo
   {
      /// <summary>
      /// Global unique ID of the parameter (valvaria and xml)
      /// </summary>
      public Guid Key
      {
         get;
         set;
      }
      /// <summary>
      /// Name of the db column assigned to this parameter (PInfoText1, PPosition etc.) 
      /// This field is empty, if the parameter is assigned only to a list field, because in this case the column to use depends
      /// on the selected field and not on parameter itself.
      /// </summary>
      public String Column_ID
      {
         get;
         set;
      }
      /// <summary>
      /// placeholder name for this parameter (i.e: $(PPT1))
      /// </summary>
      public String Placeholder
      {
         get;
         set;
      }
      /// <summary>
      /// Parameter data type:        TXT |LST |DAT |NUM |SKZ |KBY
      /// </summary>
      public String DataType
      {
         get;
         set;
      }
      /// <summary>
      /// Translated caption for the parameter
      /// </summary>
      public String Caption
      {
         get;
         set;
      }
      /// <summary>
      /// Prefix for the parameter
      /// </summary>
      public String Prefix
      {
         get;
         set;
      }
      /// <summary>
      /// Suffix for the parameter
      /// </summary>
      public String Suffix
      {
         get;
         set;
      }
      /// <summary>
      /// Unit for the parameter
      /// </summary>
      public String Unit
      {
         get;
         set;
      }
      /// <summary>
      /// Type flags for the parameter: NONE= 0, OBSTYPE_FIELD1=1, ... OBSTYPE_FIELD6=32 
      /// </summary>
      public Int64 TypeFlags
      {
         get;
         set;
      }
      /// <summary>
      /// Is value mandatory 
      /// </summary>
      public Boolean Mandatory
      {
         get;
         set;
      }
      /// <summary>
      /// If data type is SKZ contains maximum parameter length, otherwise length is null
      /// </summary>
      public Int32 Length
      {
         get;
         set;
      }
      /// <summary>
      ///  If data type is NUM or KBY contains a minimum valid value
      /// </summary>
      public Decimal RangeFrom
      {
         get;
         set;
      }
      /// <summary>
      ///  If data type is NUM or KBY contains a maximum valid value
      /// </summary>
      public Decimal RangeTo
      {
         get;
         set;
      }
      /// <summary>
      /// If data type is NUM or KBY contains a step size - value will be in  (RangeFrom - RangeTo) with Step distance
      /// </summary>
      public Decimal Steps
      {
         get;
         set;
      }
      /// <summary>
      /// If data type is NUM contains a number of decimal places (0 - 4)
      /// </summary>
      public Int32 Precision
      {
         get;
         set;
      }
      /// <summary>
      /// If data type is LST contains a default (non human readable :)) item key of a valvaria list
      /// </summary>
      public String Default
      {
         get;
         set;
      }
      /// <summary>
      /// If data type is DAT this indicates that valvaria should use local time
      /// Default = 0,Time, DateTime, SpecialTime, SpecialISOTime 
      /// </summary>
      public Int32 ClockType
      {
         get;
         set;
      }
      /// <summary>
      /// If data type is LST this contains the ID of the underlying valvaria list which corresponds to XCodeClassList.ID
      /// </summary>
      public String ListClass_ID
      {
         get;
         set;
      }
      /// <summary>
      /// Sortierschlüssel für die Reihenfolge in der die Platzhalter angezeigt werden
      /// </summary>
      public Int32 SortOrder { get; set; }
      /// <summary>
      /// Input format of the parameter
      /// </summary>
      public String InputFmt { get; set; }
      /// <summary>
      /// Display format of the parameter
      /// </summary>
      public String DisplayFmt { get; set; }
      /// <summary>
      /// Soll der Platzhalter in der Liste der zu erfassenden Werte angezeigt werden, oder nur als Platzhalter ?
      /// </summary>
      public Boolean Visible { get; set; } = true;
   }
}
