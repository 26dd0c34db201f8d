/*
 * Builds 2D outlines, as lists of Point2D in the XY plane, for a set of cross-section shapes from
 * a width and height, and returns the highest Y reached through an out parameter. Most public
 * methods walk a single angle counter upward from 0 to 2π in steps of 2π/AccuracyFactor. They
 * sample circle or ellipse arcs through CreateEllipsePointSlice and CreateCirclePointSlice, and
 * insert explicit edge points between the arcs. Every point goes through AddToPointsAndReturnMaxY,
 * which appends it and folds its Y into the running maximum, so maxY is reassigned at each call.
 * OvalXY_private supplies full ellipses and the semicircular bumps of the channel and open-mouth
 * shapes, raising maxY through ref.
 */
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using System;

namespace TORLATIX.ValvaRia.Core3d.Infrastructure
{
  static public class ObjectShapeGenerator
  {
    /// <summary>
    /// Fixed radius of every small rounded corner, in the same units as width and height. It is not
    /// scaled with the shape, so on small shapes the corners take a larger share of each edge.
    /// </summary>
    static double cornerRadius = 1 / 32.0f;
    /// <summary>
    /// Number of angle steps per full turn, used by every method except BarrelXY_Points; with 20
    /// the step is 2π/20 = π/10, or 18°. It is mutable static state, so changing it affects every
    /// later call.
    /// </summary>
    static public int AccuracyFactor = 20;

    #region circular & oval

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> CircleXY_Points(double width, out double maxY)
    {
      // Uses width for both axes, so the result is the OvalXY_Points sampling of a circle with
      // diameter width.
      return OvalXY_Points(width, width, out maxY);
    }


    public static System.Collections.Generic.List<devDept.Geometry.Point2D> OvalXY_Points(double width, double height, out double maxY)
    {
      double angleStep = 2 * Math.PI / AccuracyFactor;
      double radiusX = width / 2;
      double radiusY = height / 2;
      maxY = double.MinValue;
      // Samples from angle 0 up to but not including 2π, so the start point is not repeated at the
      // end. maxY starts at double.MinValue because OvalXY_private only ever raises it.
      return OvalXY_private(angleStep, radiusX, radiusY, 2 * Math.PI, ref maxY);
    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> EggXY_Points(double width, double height, out double maxY)
    {
      double bigRadius = width / 2;
      double smallRadius = bigRadius / 2;
      // The stem gap makes the total span equal height. The small circle (radius width/4) is
      // centered at the origin and the big circle (radius width/2) at y = 0.75·width - height. For
      // example, width 4 and height 8 give a stem of 2 and a big center at y -5, so the outline
      // runs from -7 to 1.
      var heightOfStem = (height - (width + bigRadius));

      var points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();
      double angleStep = 2 * Math.PI / AccuracyFactor;
      double baseStemShift = bigRadius * 1.5;
      maxY = double.MinValue;
      // The point at angle 2π lies at X = +bigRadius and the one at π at -bigRadius. The outline
      // therefore climbs the +X flank, passes over the small circle from 45° to 135°, descends the
      // -X flank and runs around the lower half of the big circle.
      var leftmostPointBigCircle = CreateCirclePointSlice(2 * Math.PI, bigRadius, -(baseStemShift) - heightOfStem);
      var leftmostPointSmallCircle = CreateCirclePointSlice(Math.PI / 4.0f, smallRadius);
      var rightmostPointBigCircle = CreateCirclePointSlice(Math.PI, bigRadius, -(baseStemShift) - heightOfStem);
      var rightmostPointSmallCircle = CreateCirclePointSlice(Math.PI * (0.75f), smallRadius);

      // dist is a third of the straight distance between the big circle's 2π point and the small
      // circle's 45° point, and it sets the Y of the two connector points. roundTen is a third of
      // their X gap, and each connector point sits half a roundTen further out in X than a
      // straight chord would place it.
      double dist = (leftmostPointBigCircle.DistanceTo(leftmostPointSmallCircle)) / 3.0f;
      double roundTen = Math.Abs(leftmostPointBigCircle.X - leftmostPointSmallCircle.X) / 3;

      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(leftmostPointBigCircle.X - roundTen / 2, leftmostPointBigCircle.Y + dist), maxY);
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(leftmostPointSmallCircle.X + 3 * roundTen / 2, leftmostPointBigCircle.Y + 2 * dist), maxY);

      // Snaps the start to the first multiple of angleStep at or above π/4, so the samples stay on
      // the shared angle grid. With 20 steps the samples are 54, 72, 90, 108 and 126°, and the
      // loop stops because 144° exceeds 135°.
      for (double smallCirleAngle = Math.Ceiling(Math.PI / 4.0f / angleStep) * angleStep; smallCirleAngle <= Math.PI * 3.0f / 4.0f; smallCirleAngle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(smallCirleAngle, smallRadius), maxY);
      }

      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(rightmostPointSmallCircle.X - 3 * roundTen / 2, leftmostPointBigCircle.Y + 2 * dist), maxY);
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(rightmostPointBigCircle.X + roundTen / 2, leftmostPointBigCircle.Y + dist), maxY);
      maxY = AddToPointsAndReturnMaxY(points, rightmostPointBigCircle, maxY);

      // Lower half of the big circle, starting at the first grid angle at or above π.
      for (double bigCirleAngle = Math.Ceiling(Math.PI / angleStep) * angleStep; bigCirleAngle <= 2 * Math.PI; bigCirleAngle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(bigCirleAngle, bigRadius, -(baseStemShift) - heightOfStem), maxY);
      }
      // Ends the outline explicitly at the big circle's +X point, which the first connector point
      // leads up from.
      maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(2 * Math.PI, bigRadius, -(baseStemShift) - heightOfStem), maxY);
      return points;
    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> ArchedXY_Points(double width, double height, out double maxY)
    {
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      double angleStep = 2 * Math.PI / AccuracyFactor;
      // Both values are used as Y radii, not offsets. The upper half (0 to before π) is an ellipse
      // of half-height height/6 and the lower half one of 5·height/6, so the outline spans height.
      // For example, height 6 puts the top at y 1 and the bottom at y -5, giving maxY 1.
      double secondCircleZOffset = height / 6.0f;
      double firstCircleZOffset = height - secondCircleZOffset;
      double radius1 = width / 2.0f;

      double angle = 0;
      maxY = double.MinValue;
      for (; angle < Math.PI; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateEllipsePointSlice(angle, radius1, secondCircleZOffset), maxY);
      }

      // angle is not reset, so the lower half resumes at the first step at or past π.
      for (; angle <= 2 * Math.PI; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateEllipsePointSlice(angle, radius1, firstCircleZOffset), maxY);
      }

      return points;
    }


    public static System.Collections.Generic.List<devDept.Geometry.Point2D> UFlatTopXY_Points(double width, double height, out double maxY)
    {
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      double angleStep = 2 * Math.PI / AccuracyFactor;
      double heightZ = height / 2.0f;
      double radiusX = width / 2.0f;

      double angle = 0;
      maxY = double.MinValue;
      // Upper half-ellipse of width/2 by height/2 with both end angles included; the bottom is
      // flat with two cornerRadius arcs.
      for (; angle <= Math.PI; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateEllipsePointSlice(angle, radiusX, heightZ), maxY);
      }

      // Start of the bottom-left corner arc, so the left side drops straight from the ellipse's π
      // point.
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(-radiusX, -heightZ + cornerRadius), maxY);

      // The angle counter is shared across loops and never reset, so each arc resumes one step
      // after the previous loop stopped. The arc center sits cornerRadius inward in X and Y from
      // the corner (-radiusX, -heightZ).
      for (; angle <= 3 * Math.PI / 2.0f; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, -heightZ + cornerRadius, -radiusX + cornerRadius), maxY);
      }

      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(radiusX - cornerRadius, -heightZ), maxY);
      for (; angle <= 2 * Math.PI; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, -heightZ + cornerRadius, +radiusX - cornerRadius), maxY);
      }

      return points;
    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> HorseshoeXY_Points(double width, double height, out double maxY)
    {
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      double angleStep = 2 * Math.PI / AccuracyFactor;
      // The ellipse half-height is 3/4·height - cornerRadius/2, and the top is cut flat where the
      // first loop stops. The outline therefore reaches down to -heightZ but up only to pointZ +
      // cornerRadius.
      double heightZ = height / 2.0f + height / 4 - cornerRadius / 2.0f;
      double radiusX = width / 2.0f;

      double angle = 0;
      double pointZ = 0;
      double pointX = 0;
      maxY = double.MinValue;
      // Remembers the last ellipse point below π/6, which is 18° with 20 steps. For example,
      // height 4 gives heightZ ≈ 2.984 and pointZ ≈ 0.922. If only angle 0 is emitted, pointZ
      // stays 0.
      for (; angle < Math.PI / 6.0f; angle += angleStep)
      {
        var newPoint = CreateEllipsePointSlice(angle, radiusX, heightZ);
        pointX = newPoint.X;
        pointZ = newPoint.Y;
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }

      for (; angle <= Math.PI / 2.0f; angle += angleStep)
      {
        // Right corner arc of cornerRadius, centered cornerRadius left of the remembered point,
        // continuing from the current angle up to π/2.
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, pointZ, pointX - cornerRadius), maxY);
      }

      // Left end of the flat top, placed using the X of the mirrored corner center.
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(-pointX + cornerRadius, pointZ + cornerRadius), maxY);

      for (; angle < (5 * Math.PI / 6.0f); angle += angleStep)
      {
        // Left corner arc, centered at the mirrored X -pointX + cornerRadius at the same height.
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, pointZ, -pointX + cornerRadius), maxY);
      }

      for (; angle <= 2 * Math.PI; angle += angleStep)
      {
        // The rest of the ellipse, from below the left corner round to 2π.
        maxY = AddToPointsAndReturnMaxY(points, CreateEllipsePointSlice(angle, radiusX, heightZ), maxY);
      }

      return points;
    }


    public static System.Collections.Generic.List<devDept.Geometry.Point2D> RectangularXY_Points(double width, double height, out double maxY)
    {
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      double angleStep = 2 * Math.PI / AccuracyFactor;
      double heightZ = height / 2.0f;
      double radiusX = width / 2.0f;

      double angle = 0;
      maxY = double.MinValue;
      // Four cornerRadius arcs, each centered cornerRadius inside its corner and joined by
      // explicit edge-end points. The shared angle counter walks them top-right, top-left,
      // bottom-left, bottom-right.
      for (; angle <= Math.PI / 2.0f; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, heightZ - cornerRadius, radiusX - cornerRadius), maxY);
      }

      // Left end of the top edge, exactly at heightZ, so maxY equals heightZ even if no arc sample
      // lands on π/2.
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(-radiusX + cornerRadius, heightZ), maxY);

      for (; angle <= 1 * Math.PI; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, heightZ - cornerRadius, -radiusX + cornerRadius), maxY);
      }

      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(-radiusX, -heightZ + cornerRadius), maxY);

      for (; angle <= 3 * Math.PI / 2.0f; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, -heightZ + cornerRadius, -radiusX + cornerRadius), maxY);
      }

      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(radiusX - cornerRadius, -heightZ), maxY);
      for (; angle <= 2 * Math.PI; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, -heightZ + cornerRadius, +radiusX - cornerRadius), maxY);
      }

      return points;
    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> SquareXY_Points(double width, out double maxY)
    {
      return RectangularXY_Points(width, width, out maxY);
    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> TrapezoidalXY_Points(double width, double height, out double maxY)
    {
      double slopeAngle = Math.PI / 12.0f; // 15 degrees

      // Horizontal inset of the top edge for the sloped sides. Top corners are centered at
      // ±midXSmall and bottom corners at ±midXBig. For example, width 2 and height 1 give an inset
      // ≈ 0.268, midXSmall ≈ 0.701 and midXBig ≈ 0.969.
      double diffFromCornerRadius = Math.Tan(slopeAngle) * height;
      double heightZ = height / 2.0f;
      double midXSmall = width / 2.0f - diffFromCornerRadius - cornerRadius;
      double midXBig = width / 2.0f - cornerRadius;


      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      double angleStep = 2 * Math.PI / AccuracyFactor;
      // Starting at slopeAngle begins the top-right arc where the sloped right side meets it. The
      // last loop stops just below 2π + slopeAngle, so this first point is not repeated.
      double angle = slopeAngle;
      maxY = double.MinValue;

      maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, heightZ - cornerRadius, midXSmall), maxY);
      for (angle += angleStep; angle < Math.PI / 2.0f; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, heightZ - cornerRadius, midXSmall), maxY);
      }

      // The top edge runs between these two points at exactly heightZ, which also fixes maxY.
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(midXSmall, heightZ), maxY);
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(-midXSmall, heightZ), maxY);

      for (; angle < Math.PI - slopeAngle; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, heightZ - cornerRadius, -midXSmall), maxY);
      }

      for (; angle < 3 * Math.PI / 2.0f; angle += angleStep)
      {
        // The jump from the top-left center (-midXSmall) to the bottom-left center (-midXBig)
        // forms the sloped left side; no separate side points are added.
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, -heightZ + cornerRadius, -midXBig), maxY);
      }

      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(midXBig, -heightZ), maxY);
      for (; angle < 2 * Math.PI + slopeAngle; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, -heightZ + cornerRadius, midXBig), maxY);
      }
      return points;
    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> BarrelXY_Points(double width, double height, out double maxY)
    {
      // Uses its own 20-step count, so AccuracyFactor has no effect on this outline.
      int segments = 20;
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      // sin(π/4) ≈ 0.707. pointXTan is the 45° share of cornerRadius, used to place each corner
      // center diagonally inward from the ellipse point where the flat edge cuts in.
      double distWhereIsTanget = Math.Sin(Math.PI / 4.0f);
      double pointXTan = cornerRadius * distWhereIsTanget;

      double angleStep = 2 * Math.PI / segments;
      // The ellipse half-height is raised to (1 + 0.707)·height/2 - cornerRadius/2 so that cutting
      // at 45° leaves a flat top and bottom. For example, height 2 gives ≈ 1.707 - cornerRadius/2.
      double heightZ = height / 2.0f + distWhereIsTanget * height / 2.0f - cornerRadius / 2.0f;
      double radiusX = width / 2.0f;

      double angle = 0;
      maxY = double.MinValue;
      double pointZ = 0;
      double pointX = 0;

      double pointYOut1 = 0;
      double pointXOut1 = 0;
      double pointXIn1 = 0;
      double pointYIn1 = 0;
      double pointYOut2 = 0;
      double pointXOut2 = 0;




      // newPoint is never reset between loops. If a loop emits nothing, the recorded values come
      // from the previous loop's last point, or stay 0 when no point exists yet.
      devDept.Geometry.Point2D newPoint = null;

      // With 20 steps this loop stops at 36°, the last grid angle at or below 45°.
      for (; angle <= (Math.PI / 4.0f); angle += angleStep)
      {
        newPoint = CreateEllipsePointSlice(angle, radiusX, heightZ);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }
      if (newPoint != null)
      {
        pointX = newPoint.X;
        pointZ = newPoint.Y;
      }


      for (; angle <= Math.PI / 2.0f; angle += angleStep)
      {
        newPoint = CreateCirclePointSlice(angle, cornerRadius, pointZ - pointXTan, pointX - pointXTan);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }
      if (newPoint != null)
      {
        pointXOut1 = newPoint.X;
        pointYOut1 = newPoint.Y;
      }
      // Mirrors the last top-right corner point to -X, giving the flat top edge between the two.
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(-pointXOut1, pointYOut1), maxY);


      for (; angle <= 3 * Math.PI / 4.0f; angle += angleStep)
      {
        // Top-left corner arc, centered at X -pointXOut1 and at the height of the top-right corner
        // center.
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, pointZ - pointXTan, -pointXOut1), maxY);
      }

      for (; angle <= 5 * Math.PI / 4.0f; angle += angleStep)
      {
        newPoint = CreateEllipsePointSlice(angle, radiusX, heightZ);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }
      if (newPoint != null)
      {
        pointXIn1 = newPoint.X;
        pointYIn1 = newPoint.Y;
      }


      for (; angle <= 3 * Math.PI / 2.0f; angle += angleStep)
      {
        // Bottom-left corner, centered diagonally up and right by pointXTan from the last ellipse
        // point at or below 5π/4.
        newPoint = CreateCirclePointSlice(angle, cornerRadius, pointYIn1 + pointXTan, pointXIn1 + pointXTan);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }
      if (newPoint != null)
      {
        pointXOut2 = newPoint.X;
        pointYOut2 = newPoint.Y;
      }
      // Mirrors the last bottom-left corner point to +X, giving the flat bottom edge.
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(-pointXOut2, pointYOut2), maxY);


      for (; angle <= 7 * Math.PI / 4.0f; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, pointYIn1 + pointXTan, -pointXOut2), maxY);
      }

      for (; angle <= (2 * Math.PI); angle += angleStep)
      {
        newPoint = CreateEllipsePointSlice(angle, radiusX, heightZ);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }

      return points;
    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> KerbBlockXY_Points(double width, double height, out double maxY)
    {
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      double angleStep = 2 * Math.PI / AccuracyFactor;
      // Two semicircles of radius width/2 centered at y = ±height/4, joined by vertical sides, so
      // the Y span is height/2 + width. For example, width 2 and height 4 put the centers at ±1
      // and give an extent of -2 to 2.
      double heightZ = height / 4.0f;
      double radiusX = width / 2.0f;

      double angle = 0;
      maxY = double.MinValue;
      double pointX = 0;
      devDept.Geometry.Point2D newPoint = null;
      for (; angle <= 1 * Math.PI; angle += angleStep)
      {
        newPoint = CreateCirclePointSlice(angle, radiusX, heightZ);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }
      if (newPoint != null)
      {
        pointX = newPoint.X;
      }

      // Drops from the upper semicircle's last point straight down to the lower center's height,
      // forming the left side.
      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(pointX, -heightZ), maxY);

      for (; angle <= (2 * Math.PI); angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, radiusX, -heightZ), maxY);
      }
      return points;

    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> CircularChannelCscXY_Points(double width, out double maxY)
    {
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      double angleStep = 2 * Math.PI / AccuracyFactor;
      double bottomStepRadius = width / 8;
      double originalRadius = width / 2;
      // r·sin(75°) - r is negative (about -0.034·r), so subtracting it slightly enlarges width
      // before the bump radius width/8 is taken off. For example, width 8 gives a bump of 1,
      // bottomDepth ≈ -0.136 and bigRadius ≈ 3.568.
      double bottomDepth = (originalRadius * Math.Sin(5 * Math.PI / 12.0f)) - originalRadius;
      width = width - bottomDepth - bottomStepRadius;
      double bigRadius = width / 2;

      double angle = 0;
      maxY = double.MinValue;
      double z = 0;
      devDept.Geometry.Point2D newPoint = null;
      // Big circle up to 75°, keeping the Y of its last sample as the bump level. With 20 steps
      // that sample is at 72°, giving ≈ 3.394 in the example.
      for (; angle <= (5 * Math.PI / 12.0f); angle += angleStep)
      {
        newPoint = CreateCirclePointSlice(angle, bigRadius);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }
      if (newPoint != null)
      {
        z = newPoint.Y;
      }

      // Semicircle of radius width/8 on the Y axis at that level, swept from 0 to π.
      // OvalXY_private raises maxY through ref, which AddRange alone would not do.
      points.AddRange(OvalXY_private(angleStep, bottomStepRadius, bottomStepRadius, Math.PI, ref maxY, z));

      // Resumes at the first grid angle at or above 105°, which is 108° with 20 steps and mirrors
      // the 72° stop.
      angle = Math.Ceiling((7 * Math.PI / 12.0f) / angleStep) * angleStep;
      for (; angle <= 2 * Math.PI; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, bigRadius), maxY);
      }

      return points;
    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> RectangularChannelRscXY_Points(double width, double height, out double maxY)
    {
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      double angleStep = 2 * Math.PI / AccuracyFactor;
      double bottomStepRadius = width / 8;
      // Height is reduced by the bump radius so the rectangle plus the bump spans the full height.
      // For example, width 8 and height 6 give a bump of 1, heightZ 2.5 and a bump top at 3.5.
      height = height - bottomStepRadius;
      double heightZ = height / 2.0f;
      double radiusX = width / 2.0f;

      double angle = 0;
      maxY = double.MinValue;
      for (; angle <= Math.PI / 2.0f; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, heightZ - cornerRadius, radiusX - cornerRadius), maxY);
      }

      // The bump sits on the top edge, between the top-right arc and the top edge's left end.
      points.AddRange(OvalXY_private(angleStep, bottomStepRadius, bottomStepRadius, Math.PI, ref maxY, heightZ));

      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(-radiusX + cornerRadius, heightZ), maxY);

      for (; angle <= 1 * Math.PI; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, heightZ - cornerRadius, -radiusX + cornerRadius), maxY);
      }

      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(-radiusX, -heightZ + cornerRadius), maxY);

      for (; angle <= 3 * Math.PI / 2.0f; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, -heightZ + cornerRadius, -radiusX + cornerRadius), maxY);
      }

      maxY = AddToPointsAndReturnMaxY(points, new devDept.Geometry.Point2D(radiusX - cornerRadius, -heightZ), maxY);
      for (; angle <= 2 * Math.PI; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(angle, cornerRadius, -heightZ + cornerRadius, +radiusX - cornerRadius), maxY);
      }
      // Ends the outline exactly at (radiusX, -heightZ + cornerRadius), the bottom of the right
      // side.
      maxY = AddToPointsAndReturnMaxY(points, CreateCirclePointSlice(2 * Math.PI, cornerRadius, -heightZ + cornerRadius, +radiusX - cornerRadius), maxY);

      return points;
    }

    public static System.Collections.Generic.List<devDept.Geometry.Point2D> OpenMouthXY_Points(double width, double height, out double maxY)
    {
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();

      double angleStep = 2 * Math.PI / AccuracyFactor;

      // The same negative depth, taken against height/2. Height gains |bottomDepth|, loses the
      // bump width/8, and is then split as in ArchedXY_Points into half-heights of height/6 and
      // 5·height/6.
      double bottomDepth = (height / 2.0f * Math.Sin(5 * Math.PI / 12.0f)) - height / 2.0f;
      double bottomWidth = width / 8;
      height = height - bottomDepth - bottomWidth;

      double secondCircleZOffset = height / 6.0f;
      double firstCircleZOffset = height - secondCircleZOffset;
      double radius1 = width / 2.0f;

      double angle = 0;
      double z = 0;
      maxY = double.MinValue;
      devDept.Geometry.Point2D newPoint = null;
      for (; angle <= 5 * Math.PI / 12.0f; angle += angleStep)
      {
        newPoint = CreateEllipsePointSlice(angle, radius1, secondCircleZOffset);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }
      if (newPoint != null)
      {
        z = newPoint.Y;
      }

      // The bump is placed at the height of the last upper-half sample at or below 75°.
      points.AddRange(OvalXY_private(angleStep, bottomWidth, bottomWidth, Math.PI, ref maxY, z));

      // Resumes at the first grid angle at or above 105° on the upper ellipse, then completes the
      // lower half.
      angle = Math.Ceiling((7 * Math.PI / 12.0f) / angleStep) * angleStep;
      for (; angle <= (Math.PI); angle += angleStep)
      {
        newPoint = CreateEllipsePointSlice(angle, radius1, secondCircleZOffset);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }
      for (; angle <= (2 * Math.PI); angle += angleStep)
      {
        newPoint = CreateEllipsePointSlice(angle, radius1, firstCircleZOffset);
        maxY = AddToPointsAndReturnMaxY(points, newPoint, maxY);
      }
      return points;
    }
    #endregion



    #region private

    private static devDept.Geometry.Point2D CreateEllipsePointSlice(
      double angle,
      double radiusX,
      double radiusY,
      double offsetY = 0,
      double offsetX = 0
    )
    {
      // Returns (radiusX·cos + offsetX, radiusY·sin + offsetY); note that offsetY comes before
      // offsetX in the parameter list.
      return new devDept.Geometry.Point2D(
        (radiusX) * Math.Cos(angle) + offsetX,
        (radiusY) * Math.Sin(angle) + offsetY
      );
    }

    private static devDept.Geometry.Point2D CreateCirclePointSlice(double angle, double radius, double offsetZ = 0, double offsetX = 0)
    {
      // offsetZ is applied to Y, matching the Y offsets that callers name with Z.
      return CreateEllipsePointSlice(angle, radius, radius, offsetZ, offsetX);
    }

    private static double AddToPointsAndReturnMaxY(System.Collections.Generic.List<devDept.Geometry.Point2D> points, devDept.Geometry.Point2D newPoint, double currentMaxY)
    {
      points.Add(newPoint);
      // Changes the list in place; the caller must assign the result back to maxY.
      return Math.Max(newPoint.Y, currentMaxY);
    }

    private static System.Collections.Generic.List<devDept.Geometry.Point2D> OvalXY_private(
      double angleStep,
      double radiusX,
      double radiusY,
      double toAngle,
      ref double maxY,
      double offsetY = 0,
      double offsetX = 0
    )
    {
      System.Collections.Generic.List<devDept.Geometry.Point2D> points = new System.Collections.Generic.List<devDept.Geometry.Point2D>();
      // Samples from 0 up to, but not including, toAngle.
      for (double angle = 0; angle < toAngle; angle += angleStep)
      {
        maxY = AddToPointsAndReturnMaxY(points, CreateEllipsePointSlice(angle, radiusX, radiusY, offsetY, offsetX), maxY);
      }

      // Full turns compare equal because OvalXY_Points passes the same 2 * Math.PI expression, so
      // they get no closing point and the start is not duplicated.
      if (toAngle != 2 * Math.PI)
      {
        if (points.Count > 0)
        {
          double lastY = radiusY * Math.Sin(toAngle) + offsetY;
          double lastX = radiusX * Math.Cos(toAngle) + offsetX;
          // The end point is added only when both X and Y differ from the last sample; a match in
          // either coordinate skips it.
          if (points[points.Count - 1].X != lastX && points[points.Count - 1].Y != lastY)
          {
            points.Add(new devDept.Geometry.Point2D(lastX, lastY));
          }
        }

      }

      return points;
    }
    #endregion


  }
}
