/*
 * Holds one transfer list entry: its selection flag, a type of "DIR" or "FILE" as set by the list
 * builders, its name and path, and date, size, completion, plan and database fields.
 */
using System;

namespace TORLATIX.ValvaRia.Transfer
{
   public class TransferItem
   {
      public Boolean Selected
      {
         get; set;

      }
      public String Type
      {
         get; set;
      }
      public String Name
      {
         get; set;
      }
      public String Path
      {
         get; set;
      }
      public String Date
      {
         get; set;
      }
      public Int64 Size
      {
         get; set;
      }
      public Int32 Completed
      {
         get; set; 
      }
      public String PlanAttached
      {
         get; set;
      }

      public Boolean ForceDbUpload
      {
         get; set;
      }
   }
}
