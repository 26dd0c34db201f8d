/*
 * Holds a section's data. The commands compare UpstreamNodeFK and DownstreamNodeFK with a node's
 * PK to decide whether the From or To end depth and invert are written.
 */
using System;

namespace ValvaRia.Measurement3D.Models
{
   public class Section
   {
      public Guid PK { get; set; }

      public Guid? UpstreamNodeFK { get; set; }

      public Guid? DownstreamNodeFK { get; set; }

      public string Key { get; set; }

      public decimal? Length { get; set; }

      public bool IsLateral { get; set; }

      public double? FromNodeDepth { get; set; }

      public double? ToNodeDepth { get; set; }

      public double? FromOffset { get; set; }

      public double? ToOffset { get; set; }

      public double? Size1 { get; set; }

      public string Shape_WKT { get; set; }

      public string Shape { get; set; }
      
      public Guid? ParentSectionId { get; set; }
   }
}
