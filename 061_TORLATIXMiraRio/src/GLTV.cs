/*
 * Plain data holders for a parallel-laser measurement: summary figures, an optional scan image and
 * per-sample points.
 */
using System.Collections.Generic;
using System.Drawing;

namespace TORLATIX.MiraRio
{
   public class ParallelLaserResult
   {
      /// <summary>
      /// Stays false from the constructor until the producer sets it.
      /// </summary>
      public bool MeasurementSuccessful;
      public string CameraName;
      public float CalculatedDiameter;
      public float MinimumDiameter;
      public float MaximumDiameter;
      public float AreaLoss;
      public float Ovality;
      public Bitmap ScanImage;
      /// <summary>
      /// The constructor starts this as an empty list so samples can be added without a null check.
      /// As a public field, though, it can be replaced.
      /// </summary>
      public List<ParallelLaserMesaurementData> MesaurementData;

      public ParallelLaserResult()
      {
         this.MeasurementSuccessful = false;
         this.CameraName = "";
         this.CalculatedDiameter = 0;
         this.MinimumDiameter = 0;
         this.MaximumDiameter = 0;
         this.AreaLoss = 0;
         this.Ovality = 0;
         this.ScanImage = null;
         this.MesaurementData = new List<ParallelLaserMesaurementData>();
      }
   }

   public class ParallelLaserMesaurementData
   {
      public double radius;
      public double angle;
      public int time;

      public ParallelLaserMesaurementData()
      {
         this.radius = 0;
         this.angle = 0;
         this.time = 0;
      }

      /// <summary>
      /// Fills all three fields from the arguments. The parameterless form sets them all to zero.
      /// </summary>
      public ParallelLaserMesaurementData(double radius, double angle, int time)
      {
         this.radius = radius;
         this.angle = angle;
         this.time = time;
      }
   }
}
