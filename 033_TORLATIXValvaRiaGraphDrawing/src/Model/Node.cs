/*
 * Models a graph node with its identity, drawing shape and size, and the connections that link it
 * to sections. AddConnection builds each Connection through CreateConnection and files it into
 * InLets or OutLets by a type code. IsStartNode is computed from InLets on every read, so any
 * connection filed as an inlet, including one of unknown type, makes the node a non-start node. A
 * new node is a circle of type "NOD".
 */
namespace TORLATIX.ValvaRia.GraphDrawing.Model;

using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public class Node
{
    public enum NodeShape
    {
        Circle,
        Rectangle,
        Square,
        Oval
    }

		public Guid Key { get; set; }

		public string Name { get; set; }

		public string Type { get; set; }

		public NodeShape Shape { get; set; }

		public ShapeWKT ShapeWkt { get; set; }

		public double WidthSize { get; set; }

		public double HeightSize { get; set; }

		public double Height { get; set; }

		/// <summary>
		/// Both lists start empty and only AddConnection fills them. Observations, by contrast,
		/// stays null until it is assigned.
		/// </summary>
		public List<Connection> InLets = new List<Connection>();
		public List<Connection> OutLets = new List<Connection>();

		public bool IsStartNode
		{
			get
			{
				return (InLets.Count == 0);
			}
		}

		public int RadialRef { get; set; }

		public int? NorthDirection { get; set; }

		public int LongSideRef { get; set; }

		public bool NorthUp { get; set; }

		public List<NodeObservation> Observations { get; set; }

		public Node()
		{
			Shape = NodeShape.Circle;
			Type = "NOD";
		}

		/// <summary>
		/// The entry keys are set only when entryPk is non-empty; in that case a null
		/// entrySectionRefPk becomes Guid.Empty.
		/// </summary>
		private Connection CreateConnection(Section section, Guid entryPk, Guid? entrySectionRefPk, float clockPosition, float angle, float size1, float size2, float position, float backdrop, float backdropSize1, EShape shape)
		{
			Connection lcnIn = new Connection();

			lcnIn.Node = this;
			lcnIn.Section = section;

			if (entryPk != Guid.Empty)
			{
				lcnIn.NodeEntry_PK = entryPk;
				lcnIn.NodeEntry_Section_REF = (!entrySectionRefPk.HasValue ? Guid.Empty : entrySectionRefPk.Value);
			}

			lcnIn.ClockPosition = clockPosition;
			lcnIn.Angle = angle;
			lcnIn.Size1 = size1;
			lcnIn.Size2 = size2;
			lcnIn.Position = position;
			lcnIn.BackDrop = backdrop;
			lcnIn.BackDropSize1 = backdropSize1;
			lcnIn.Shape = shape;

			return lcnIn;
		}

		public void AddConnection(string type, Section section, Guid entryPk, Guid? entrySectionRefPk, float clockPosition, float angle, float size1, float size2, float position, float backdrop, float backdropSize1, EShape shape)
		{
			Connection lcn = this.CreateConnection(section, entryPk, entrySectionRefPk, clockPosition, angle, size1, size2, position, backdrop, backdropSize1, shape);

			// Codes must match exactly and case-sensitively, so "inl" or a null type falls to
			// default and is stored as an inlet with unknown flow.
			switch (type)
			{
				case "INL":
					lcn.FlowDirection = FlowDirection.ToNode;
					InLets.Add(lcn);
					break;
				case "OUL":
					lcn.FlowDirection = FlowDirection.FromNode;
					OutLets.Add(lcn);
					break;
				default:
					lcn.FlowDirection = FlowDirection.Unknown;
					InLets.Add(lcn);
					break;
			}
		}
}
