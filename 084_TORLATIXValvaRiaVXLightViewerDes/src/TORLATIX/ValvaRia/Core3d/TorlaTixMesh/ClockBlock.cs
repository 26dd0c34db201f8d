namespace TORLATIX.ValvaRia.Core3d.TorlaTixMesh
{
    using devDept.Eyeshot.Entities;
    using devDept.Graphics;
    using System;
    using System.Drawing;

    /// <summary>
    /// Clock dial with hours and markers for directional orientation.
    /// </summary>
    public class ClockBlock
    {
        /// <summary>
        /// Creates the clock dial with hours and big markers for 12/3/6/9 o'clock.
        /// </summary>
        public static devDept.Eyeshot.Block MakeClockBlock(double radius)
        {
            var block = new devDept.Eyeshot.Block("clock");

            // Hour labels sit 0.1 beyond the dial so they do not cover the markers at the rim.
            var hoursRadius = radius + 0.1;

            // entity1 - 12
            block.Entities.Add(new devDept.Eyeshot.Entities.Text(0, hoursRadius, 0.01, "12", 1, Text.alignmentType.BottomCenter));

            // entity2 - 3
            block.Entities.Add(new devDept.Eyeshot.Entities.Text(hoursRadius, 0, 0.01, "3", 1, Text.alignmentType.MiddleLeft));

            // entity3 - 6
            block.Entities.Add(new devDept.Eyeshot.Entities.Text(0, -hoursRadius, 0.01, "6", 1, Text.alignmentType.TopCenter));

            // entity4 - 9
            block.Entities.Add(new devDept.Eyeshot.Entities.Text(-hoursRadius, 0, 0.01, "9", 1, Text.alignmentType.MiddleRight));

            // entity5 - background circle
            Circle circle1 = new Circle(0, 0, 0, radius) { Color = Color.DimGray, ColorMethod = colorMethodType.byLayer };
            block.Entities.Add(circle1);

            // BIG ONES
            ClockBox(block, radius, 0, 1);
            // Angles go counterclockwise from +X, so 90 is 12 o'clock and 0 is 3 o'clock.
            ClockBox(block, radius, 90, 1);
            ClockBox(block, radius, 180, 1);
            ClockBox(block, radius, 270, 1);

            // SMALL ONES
            ClockBox(block, radius, 30, 1 / 2f);
            // Half-size markers for the other eight hours, every 30 degrees.
            ClockBox(block, radius, 60, 1 / 2f);
            ClockBox(block, radius, 120, 1 / 2f);
            ClockBox(block, radius, 150, 1 / 2f);
            ClockBox(block, radius, 210, 1 / 2f);
            ClockBox(block, radius, 240, 1 / 2f);
            ClockBox(block, radius, 300, 1 / 2f);
            ClockBox(block, radius, 330, 1 / 2f);

            return block;
        }

        private static void ClockBox(
            devDept.Eyeshot.Block clockBlock,
            double radius,
            double angleDeg,
            double scale = 1f)
        {
            var phi = angleDeg * Math.PI / 180; // convert to radians
            var boxX = radius * Math.Cos(phi);     // x position on clocks border
            var boxY = radius * Math.Sin(phi);     // y position on clocks border

            var hourboxX = scale * radius * 0.100;
            var hourboxY = scale * radius * 0.050;
            // With radius 1 a large marker is 0.1 by 0.05 by 0.01 and a small one is 0.05 by
            // 0.025.
            var hourClock = devDept.Eyeshot.Entities.Solid.CreateBox(hourboxX, hourboxY, 0.01);       // create box
            // Centring on the X axis before rotating keeps the marker on its radius line; swapping
            // the order moves it off the line.
            hourClock.Translate(0, -hourboxY / 2, 0.0);               // shift vertically to center the box
            // Turning by phi plus pi makes the box reach inward from the rim to the centre.
            hourClock.Rotate(phi + Math.PI, devDept.Geometry.Vector3D.AxisZ);       // rotation so that it is pointing at the center
            hourClock.Translate(boxX, boxY, 0.0);                     // translate to the correct position on the dial border
            hourClock.Color = Color.DimGray;
            hourClock.ColorMethod = colorMethodType.byLayer;
            clockBlock.Entities.Add(hourClock);
        }
    }
}
