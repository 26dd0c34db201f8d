namespace ValvaRia.Measurement3D.Models 
{
   /// <summary>
   /// Holds an angle that is either absolute or relative to a parent; GlobalAngle adds the parent
   /// angle only when IsRelative is set, e.g. 300 + 90 gives 30.
   /// </summary>
   public class Direction
   {
      public bool RequiresRecalculation { get; set; } = false;

      /// <summary>
      /// Gets or sets the angle relative to parent's coordinate system in degrees from 0 - 360.
      /// </summary>
      public double ParentAngle
      {
         get => _parentAngle;
         set
         {
            // Adding 3600 lifts inputs down to -3600 into the positive range before the modulo, so
            // -90 becomes 270; values below -3600 stay negative.
            _parentAngle = (value + 3600) % 360;
            // Rounding to three decimals keeps stored angles stable, so 359.9996 becomes 360.0
            // rather than wrapping to 0.
            _parentAngle = System.Math.Round(_parentAngle, 3);
         }
      }

      /// <summary>
      /// Gets or sets the angle relative to parent's coordinate system in degrees from 0 - 360.
      /// </summary>
      public double Angle
      {
         get => _angle;
         set
         {
            // Same normalisation as ParentAngle: 370 becomes 10 and -45 becomes 315.
            _angle = (value + 3600) % 360;
            _angle = System.Math.Round(_angle, 3);
         }
      }

      /// <summary>
      /// Gets the angle absolute angle of the point to x axis in degrees from 0 - 360.
      /// </summary>
      public double GlobalAngle => IsRelative ? (ParentAngle + Angle) % 360 : Angle;

      /// <summary>
      /// Gets or sets the angle relative to z axis in degrees from 0 - 180. Used only for 3D points.
      /// </summary>
      public double AngleZ { get; set; }

      /// <summary>
      /// Gets whether the point is relative to another point
      /// </summary>
      public bool IsRelative { get; set; } = false;

      private double _parentAngle = 0;
      private double _angle = 0;
   }
}
