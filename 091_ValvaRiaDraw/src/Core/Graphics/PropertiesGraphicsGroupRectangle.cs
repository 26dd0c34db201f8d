/*
 * Snapshot of a group rectangle: it stores the bounds and the rotation, and its children are held
 * as their own snapshots. The constructor turns each child into a snapshot, and CreateGraphics
 * rebuilds the children in the same order. Scaling goes down the tree, so the whole group resizes
 * as one unit.
 */
using System;
using System.Linq;
using System.Windows;

namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesGraphicsGroupRectangle : PropertiesGraphicsBase
    {
        public PropertiesGraphicsGroupRectangle()
            : base(0, new Point())
        {

        }

        public PropertiesGraphicsGroupRectangle(GraphicsGroupRectangle group)
            : base(group.RotationAngle, group.RotationCenter)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group cannot be null");
            }

            Left = group.Left;
            Top = group.Top;
            Right = group.Right;
            Bottom = group.Bottom;
            ID = group.Id;
            // Each child makes its own serialized form, so groups nest to any depth, each level
            // through its own CreateSerializedObject.
            NestedGraphics = group.NestedGraphics.Select(childGraphic => childGraphic.CreateSerializedObject()).ToArray();
            actualScale = group.ActualScale;
            selected = group.IsSelected;
        }

        public override GraphicsBase CreateGraphics()
        {
            var rectangle = new GraphicsGroupRectangle(Left, Top, Right, Bottom, actualScale, RotationAngle, RotationCenter);
            // An ID of 0 means none was recorded, as after loading from XML, where ID is ignored;
            // then the new group keeps the ID and selection it was built with.
            if (ID != 0)
            {
                rectangle.Id = ID;
                rectangle.IsSelected = selected;
            }

            // NestedGraphics has to be set, even to an empty array; each child is rebuilt before
            // being added, so the order is kept.
            foreach (PropertiesGraphicsBase graphics in this.NestedGraphics)
            {
                var childGraphics = graphics.CreateGraphics();
                rectangle.NestedGraphics.Add(childGraphics);
            }

            return rectangle;
        }

        /// <summary>
        /// Child.Scale also scales each child's rotation center, so nested items stay aligned with
        /// the group's scaled bounds.
        /// </summary>
        protected override void ScaleInternal(double scale)
        {
            Left = Left * scale;
            Right = Right * scale;
            Top = Top * scale;
            Bottom = Bottom * scale;
            foreach (var child in NestedGraphics)
            {
                child.Scale(scale);
            }
        }

        public PropertiesGraphicsBase[] NestedGraphics { get; set; }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}
