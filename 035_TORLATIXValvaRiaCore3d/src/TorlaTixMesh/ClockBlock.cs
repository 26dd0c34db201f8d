/*
 * Builds an Eyeshot Block named "clock" that draws a dial of the given radius: a DimGray circle,
 * the labels 12, 3, 6 and 9 just outside it, and tick boxes every 30°. MakeClockBlock adds the
 * text and circle first, then calls ClockBox once per tick; ClockBox builds, places and colours
 * one box inside the block.
 */
using TORLATIX.ValvaRia.Core3d.Infrastructure;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;

namespace TORLATIX.ValvaRia.Core3d.TorlaTixMesh
{
  /// <summary>
  /// Represents a clock as a 3D block.
  /// </summary>
  public class ClockBlock
  {
    public static Block MakeClockBlock(double radius)
    {
      Block clockBlock = new Block("clock");

      // Labels sit 0.1 outside the circle, aligned so the text extends away from it. Their height
      // is radius/5 and they are raised to z 0.01.
      double textOffset = (radius + 0.1);
      clockBlock.Entities.Add(new Text(0, textOffset, 0.01, "12", radius / 5, Text.alignmentType.BottomCenter));
      clockBlock.Entities.Add(new Text(textOffset, 0, 0.01, "3", radius / 5, Text.alignmentType.MiddleLeft));
      clockBlock.Entities.Add(new Text(0, -textOffset, 0.01, "6", radius / 5, Text.alignmentType.TopCenter));
      clockBlock.Entities.Add(new Text(-textOffset, 0, 0.01, "9", radius / 5, Text.alignmentType.MiddleRight));

      Circle clockCircle = new Circle(0, 0, 0, radius)
      {
        Color = System.Drawing.Color.DimGray,
        ColorMethod = colorMethodType.byLayer
      };

      clockBlock.Entities.Add(clockCircle);


      // Quarter ticks use scale 1 and the others 0.5. Angle 0 is the +X axis where "3" sits, and
      // angles increase counterclockwise.
      ClockBox(clockBlock, radius, 0, 1);
      ClockBox(clockBlock, radius, 90, 1);
      ClockBox(clockBlock, radius, 180, 1);
      ClockBox(clockBlock, radius, 270, 1);

      ClockBox(clockBlock, radius, 30, 0.5);
      ClockBox(clockBlock, radius, 60, 0.5);
      ClockBox(clockBlock, radius, 120, 0.5);
      ClockBox(clockBlock, radius, 150, 0.5);
      ClockBox(clockBlock, radius, 210, 0.5);
      ClockBox(clockBlock, radius, 240, 0.5);
      ClockBox(clockBlock, radius, 300, 0.5);
      ClockBox(clockBlock, radius, 330, 0.5);

      return clockBlock;
    }

    /// <summary>
    /// Creates a mark in the clock at the specified angle in degrees.
    /// </summary>
    private static void ClockBox(Block clockBlock, double radius, double angleDeg, double scale = 1)
    {
      double angleRad = angleDeg * Math.PI / 180.0;
      double xpos = radius * Math.Cos(angleRad);
      double ypos = radius * Math.Sin(angleRad);
      // Tick length is 0.1·radius and width 0.05·radius, both times scale, with a thickness of
      // 0.01.
      double sizeX = scale * radius * 0.1;
      double sizeY = scale * radius * 0.05;

      Solid box = Solid.CreateBox(sizeX, sizeY, 0.01);

      // Centers the box on the X axis, rotates it by angle + π so its length points from the rim
      // toward the center, then moves it to the rim point. Rotating before translating keeps the
      // rotation about the origin.
      box.Translate(0, -sizeY / 2);
      box.Rotate(angleRad + Math.PI, Vector3D.AxisZ);
      box.Translate(xpos, ypos);
      box.Color = System.Drawing.Color.DimGray;
      box.ColorMethod = colorMethodType.byLayer;
      clockBlock.Entities.Add(box);
    }
  }
}
