/*
 * Stores one observation: its position figures, clock position, shape text and the id of its
 * inspection.
 */
using System;

namespace ValvaRia.Measurement3D.Models
{
   public class Observation
   {
      public Guid PK { get; set; }
      public double Distance { get; set; }
      public bool IsLateralObservation { get; set; }
      public double DistanceToGo { get; set; }
      public int? ClockPosition { get; set; }
      public string ShapeWkt { get; set; }
      public Guid InspectionId { get; set; }
   }
}
