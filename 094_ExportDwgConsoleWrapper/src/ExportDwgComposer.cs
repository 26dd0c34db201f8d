/*
 * Turns the export model read from JSON into the writer library's object graph. The public Compose
 * extension is the entry point. It walks every layer and builds each one through private Compose
 * overloads, which C# picks by argument type; these in turn build lines, points, properties and
 * labels from their fields and vertices. Optional input values reach the writer only when present,
 * because the matching setter is skipped when a value is null or empty.
 */
using System;

namespace ExportDwgConsoleWrapper
{
    internal static class ExportDwgComposer
    {

        /// <summary>
        /// The caller creates the writer and passes it in as result; layers are added in the order
        /// the input lists them, and an empty Layers list adds none.
        /// </summary>
        public static void Compose(this ExportHandler exportHandlerInput, TORLATIX.ValvaRia.ExportMap.ExportHandler result)
        {
            foreach ( ExportDwgModels.Layer layer in exportHandlerInput.Layers )
            {
                result.AddLayer(layer.Compose());
            }
        }

        /// <summary>
        /// Builds one layer in a fixed order: lines, then points, then properties, then labels, and
        /// the name last.
        /// </summary>
        private static TORLATIX.ValvaRia.ExportMap.Layer Compose(this ExportDwgModels.Layer layerInput)
        {
            var result = new TORLATIX.ValvaRia.ExportMap.Layer();
            
            foreach(ExportDwgModels.Line line in layerInput.lines)
            {
                result.AddLine(line.Compose());
            }

            foreach(ExportDwgModels.Point point in layerInput.points)
            {
                result.AddPoint(point.Compose());
            }

            // SetProperty is called once for each entry in list order, so a layer with several
            // properties passes each one to the writer in turn.
            foreach(ExportDwgModels.Property property in layerInput.Properties)
            {
                result.SetProperty(property.Compose());
            }

            foreach (ExportDwgModels.Label label in layerInput.Labels)
            {
                result.AddLabel(label.Compose());
            }

            // A null or empty name never reaches SetName.
            if (!string.IsNullOrEmpty(layerInput.Name))
            {
                result.SetName(layerInput.Name);
            }

            return result;
        }

        /// <summary>
        /// Fields are added before vertices here, while the point overload adds vertices first;
        /// both go through the IShape interface.
        /// </summary>
        private static TORLATIX.ValvaRia.ExportMap.Line Compose(this ExportDwgModels.Line lineInput)
        {
            var result = new TORLATIX.ValvaRia.ExportMap.Line();

            foreach (ExportDwgModels.Field field in lineInput.fields)
            {
                ((TORLATIX.ValvaRia.ExportMap.IShape)result).AddField(field.Compose());
            }

            foreach (ExportDwgModels.Vertex vertex in lineInput.vertices)
            {
                ((TORLATIX.ValvaRia.ExportMap.IShape)result).AddVertex(vertex.Compose());
            }

            return result;
        }

        /// <summary>
        /// Copies X, Y and Z unchanged into the writer's vertex.
        /// </summary>
        private static TORLATIX.ValvaRia.ExportMap.Vertex Compose(this ExportDwgModels.Vertex vertex)
        {
            return new TORLATIX.ValvaRia.ExportMap.Vertex(vertex.X, vertex.Y, vertex.Z);
        }

        /// <summary>
        /// Passes the key and value straight through as one field.
        /// </summary>
        private static TORLATIX.ValvaRia.ExportMap.Field Compose(this ExportDwgModels.Field field)
        {
            return new TORLATIX.ValvaRia.ExportMap.Field(field.Key, field.Value);
        }

        private static TORLATIX.ValvaRia.ExportMap.Point Compose(this ExportDwgModels.Point point)
        {
            var result = new TORLATIX.ValvaRia.ExportMap.Point();
            
            foreach(ExportDwgModels.Vertex vertex in point.vertices)
            {
                ((TORLATIX.ValvaRia.ExportMap.IShape)result).AddVertex(vertex.Compose());
            }

            foreach(ExportDwgModels.Field field in point.fields)
            {
                ((TORLATIX.ValvaRia.ExportMap.IShape)result).AddField(field.Compose());
            }

            return result;
        }

        /// <summary>
        /// A colour is set only when all three channels are present; for example R=255, G=0 and
        /// B=null leaves the colour unset. The outline colour follows the same rule, while width,
        /// outline width, size and style are each set on their own.
        /// </summary>
        private static TORLATIX.ValvaRia.ExportMap.Property Compose(this ExportDwgModels.Property property)
        {
            var result = new TORLATIX.ValvaRia.ExportMap.Property();

            if(property.R.HasValue && property.G.HasValue && property.B.HasValue)
            {
                result.SetColor(property.R.Value, property.G.Value, property.B.Value);
            }

            if(property.outlineR.HasValue && property.outlineG.HasValue && property.outlineB.HasValue)
            {
                result.SetOutlineColor(property.outlineR.Value, property.outlineG.Value, property.outlineB.Value);
            }

            if(property.Width.HasValue)
            {
                result.SetWidth(property.Width.Value);
            }

            if(property.OutlineWidth.HasValue)
            {
                result.SetOutlineWidth(property.OutlineWidth.Value);
            }

            if (property.Size.HasValue)
            {
                result.SetSize(property.Size.Value);
            }

            if (property.Style.HasValue)
            {
                // The style goes through the marker-style mapping, so Cross becomes byte 2.
                result.SetStyle(property.Style.Value.Compose());
            }

            return result;
        }

        /// <summary>
        /// Maps the marker style to the byte code the writer expects. Circle gives 1 and Cross
        /// gives 2. Any other value also falls back to 1, the same code as Circle.
        /// </summary>
        private static byte Compose(this ExportDwgModels.ValvaRiaMarkerStyle style)
        {
            switch (style)
            {
                case ExportDwgModels.ValvaRiaMarkerStyle.Circle:
                    return 1;
                case ExportDwgModels.ValvaRiaMarkerStyle.Cross:
                    return 2;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// The label codes run the other way from the names' order: Line gives 2 and Point gives
        /// 1. Any other value falls back to 1, the same code as Point.
        /// </summary>
        private static byte Compose(this ExportDwgModels.ValvaRiaLabelType style)
        {
            switch(style)
            {
                case ExportDwgModels.ValvaRiaLabelType.Line:
                    return 2;
                case ExportDwgModels.ValvaRiaLabelType.Point:
                    return 1;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Position and Direction are each copied only when not null, as three separate
        /// coordinates; the text is copied only when non-empty.
        /// </summary>
        private static TORLATIX.ValvaRia.ExportMap.Label Compose(this ExportDwgModels.Label label)
        {
            var result = new TORLATIX.ValvaRia.ExportMap.Label();

            if (label.Position != null)
            {
                result.SetPosition(label.Position.X, label.Position.Y, label.Position.Z);
            }

            if (label.Direction != null)
            {
                result.SetDirection(label.Direction.X, label.Direction.Y, label.Direction.Z);
            }

            if(!string.IsNullOrEmpty(label.Text))
            {
                result.SetText(label.Text);
            }

            if (label.Type.HasValue)
            {
                // The type goes through the label-type mapping, so a Line label becomes byte 2.
                result.SetType(label.Type.Value.Compose());
            }

            return result;
        }

    }
}
