/*
 * Holds one inspection of a section; IsAbandoned starts as false.
 */
using System;

namespace ValvaRia.Measurement3D.Models 
{
   public class SectionInspection
   {
      public Guid PK { get; set; }
      public int? InspectionDirection { get; set; }
      public DateTime? StartDate { get; set; }
      public bool IsAbandoned { get; set; } = false;
   }
}
