/*
 * Holds one node-part record and keeps track of which of its fields have changed, so that only
 * those fields are sent on. Values can come in several ways: through the NOP_ properties, their
 * lower-case YAML aliases, the string indexer, or the two ParseField overloads. All of them end by
 * passing the field name to modified. WriteFields later asks IsFieldModified for each name and
 * writes only the flagged attributes, plus RN every time. The key NOP_PK is the exception: it
 * lives in the base class's m_id and is never flagged or written here.
 */
using System;
using TORLATIX.ValvaRia.MQ;
using Converter = TORLATIX.ValvaRia.MQ.MQData.Converter;

namespace TORLATIX.ValvaRia.MQData;

/// <summary>
/// Represents a node part entity.
/// Each node part refers to a node via <see cref="NOP_Node_FK"/>;
/// the geometry is stored as WKT in <see cref="NOP_Shape_WKT"/>.
/// </summary>
public class MQNodePart : MQEntity
{
	/// <summary>
	/// Backing fields for the NOP_ properties. ParseField writes into them directly through out
	/// arguments and then flags the name itself, because writing the field alone would not mark it
	/// modified.
	/// </summary>
	private Guid m_NOP_Node_FK;
	private string m_NOP_Type;
	private string m_NOP_Shape;
	private string m_NOP_Material;
	private decimal? m_NOP_Size1;
	private decimal? m_NOP_Size2;
	private decimal? m_NOP_Height;
	private int? m_NOP_RingCount;
	private int? m_NOP_SortOrder;
	private string m_NOP_Concentricity;
	private string m_NOP_InsertType;
	private string m_NOP_HoleShape;
	private decimal? m_NOP_HoleDia;
	private decimal? m_NOP_HoleWidth;
	private int? m_NOP_ClockPosition;
	/// <summary>
	/// Holds the WKT text that SetShape and GetShape read and write, so the shape accessors and the
	/// NOP_Shape_WKT column share one value.
	/// </summary>
	private string m_NOP_Shape_WKT;
	private decimal? m_NOP_DepthTo;

	/// <summary>
	/// Returned by GetXMLTag and GetTableName; because they are static, every instance reports the
	/// same tag and table name.
	/// </summary>
	public static readonly string sXMLTag = "NodePart";
	public static readonly string sTableName = "NODPART";

	/// <summary>
	/// Assigns through the NOP_Shape_WKT property rather than the field, so a shape set this way is
	/// flagged and goes out in the next WriteFields.
	/// </summary>
	public override void SetShape(string shapeWkt)
	{
		NOP_Shape_WKT = shapeWkt;
	}

	/// <summary>
	/// Initialisiert <see cref="MQNodePart"/>.
	/// </summary>
	public MQNodePart() {}

	public override string GetXMLTag()
	{
		return sXMLTag;
	}

	public override string GetTableName()
	{
		return sTableName;
	}

	/// <summary>
	/// Factory method to create a new <see cref="MQNodePart"/> instance.
	/// </summary>
	public static MQEntity Factory()
	{
		// Returns the new instance typed as the base MQEntity, so a caller can create one without
		// naming this class.
		return new MQNodePart();
	}

	#region mq-model properties
	/// <summary>
	/// Maps straight onto the base class's m_id and does not call modified, so changing the key
	/// never makes WriteFields emit it.
	/// </summary>
	[MQCopyAttribute]
	public Guid NOP_PK
	{
		get { return m_id; }
		set { m_id = value; }
	}

	/// <summary>
	/// Each NOP_ setter stores the value and then records the field name; WriteFields checks that
	/// exact string, so a name typed differently here would leave the change unsent.
	/// </summary>
	[MQTransmit]
	public Guid NOP_Node_FK
	{
		get { return m_NOP_Node_FK; }
		set { m_NOP_Node_FK = value; modified("NOP_Node_FK"); }
	}

	/// <summary>
	/// Alias for the YAML form. The getter reads the backing field, but the setter goes through
	/// NOP_Node_FK, so a value loaded from YAML is flagged just as a direct assignment would be.
	/// </summary>
	[MQYaml]
	public Guid node_ref
	{
		get { return m_NOP_Node_FK; }
		set { NOP_Node_FK = value; }
	}

	[MQTransmit]
	public string NOP_Type
	{
		get { return m_NOP_Type; }
		set { m_NOP_Type = value; modified("NOP_Type"); }
	}

	[MQYaml]
	public string typePart
	{
		get { return m_NOP_Type; }
		set { NOP_Type = value; }
	}

	[MQTransmit]
	public string NOP_Shape
	{
		get { return m_NOP_Shape; }
		set { m_NOP_Shape = value; modified("NOP_Shape"); }
	}

	[MQYaml]
	public string shape
	{
		get { return m_NOP_Shape; }
		set { NOP_Shape = value; }
	}

	[MQTransmit]
	public string NOP_Material
	{
		get { return m_NOP_Material; }
		set { m_NOP_Material = value; modified("NOP_Material"); }
	}

	[MQYaml]
	public string material
	{
		get { return m_NOP_Material; }
		set { NOP_Material = value; }
	}

	[MQTransmit]
	public decimal? NOP_Size1
	{
		get { return m_NOP_Size1; }
		set { m_NOP_Size1 = value; modified("NOP_Size1"); }
	}

	/// <summary>
	/// Exposes the nullable decimal as a plain double through the base helpers to_double and
	/// to_decimal_null. This makes the YAML view non-nullable, while the stored NOP_Size1 stays
	/// decimal?.
	/// </summary>
	[MQYaml]
	public double size1
	{
		get { return to_double(m_NOP_Size1); }
		set { NOP_Size1 = to_decimal_null(value); }
	}

	[MQTransmit]
	public decimal? NOP_Size2
	{
		get { return m_NOP_Size2; }
		set { m_NOP_Size2 = value; modified("NOP_Size2"); }
	}

	[MQYaml]
	public double size2
	{
		get { return to_double(m_NOP_Size2); }
		set { NOP_Size2 = to_decimal_null(value); }
	}

	[MQTransmit]
	public decimal? NOP_Height
	{
		get { return m_NOP_Height; }
		set { m_NOP_Height = value; modified("NOP_Height"); }
	}

	[MQYaml]
	public double height
	{
		get { return to_double(m_NOP_Height); }
		set { NOP_Height = to_decimal_null(value); }
	}

	[MQTransmit]
	public int? NOP_RingCount
	{
		get { return m_NOP_RingCount; }
		set { m_NOP_RingCount = value; modified("NOP_RingCount"); }
	}

	/// <summary>
	/// Integer aliases follow the same pattern with to_int and to_int_null, writing through
	/// NOP_RingCount so the change is flagged.
	/// </summary>
	[MQYaml]
	public int ringCount
	{
		get { return to_int(m_NOP_RingCount); }
		set { NOP_RingCount = to_int_null(value); }
	}

	[MQTransmit]
	public int? NOP_SortOrder
	{
		get { return m_NOP_SortOrder; }
		set { m_NOP_SortOrder = value; modified("NOP_SortOrder"); }
	}

	[MQYaml]
	public int sortOrder
	{
		get { return to_int(m_NOP_SortOrder); }
		set { NOP_SortOrder = to_int_null(value); }
	}

	[MQTransmit]
	public string NOP_Concentricity
	{
		get { return m_NOP_Concentricity; }
		set { m_NOP_Concentricity = value; modified("NOP_Concentricity"); }
	}

	[MQYaml]
	public string concentricity
	{
		get { return m_NOP_Concentricity; }
		set { NOP_Concentricity = value; }
	}

	[MQTransmit]
	public string NOP_InsertType
	{
		get { return m_NOP_InsertType; }
		set { m_NOP_InsertType = value; modified("NOP_InsertType"); }
	}

	[MQTransmit]
	public string NOP_HoleShape
	{
		get { return m_NOP_HoleShape; }
		set { m_NOP_HoleShape = value; modified("NOP_HoleShape"); }
	}

	[MQYaml]
	public string holeShape
	{
		get { return m_NOP_HoleShape; }
		set { NOP_HoleShape = value; }
	}

	[MQTransmit]
	public decimal? NOP_HoleDia
	{
		get { return m_NOP_HoleDia; }
		set { m_NOP_HoleDia = value; modified("NOP_HoleDia"); }
	}

	[MQYaml]
	public double holeSize1
	{
		get { return to_double(m_NOP_HoleDia); }
		set { NOP_HoleDia = to_decimal_null(value); }
	}

	[MQTransmit]
	public decimal? NOP_HoleWidth
	{
		get { return m_NOP_HoleWidth; }
		set { m_NOP_HoleWidth = value; modified("NOP_HoleWidth"); }
	}

	[MQYaml]
	public double holeSize2
	{
		get { return to_double(m_NOP_HoleWidth); }
		set { NOP_HoleWidth = to_decimal_null(value); }
	}

	[MQTransmit]
	public int? NOP_ClockPosition
	{
		get { return m_NOP_ClockPosition; }
		set { m_NOP_ClockPosition = value; modified("NOP_ClockPosition"); }
	}

	[MQYaml]
	public int clockPosition
	{
		get { return to_int(m_NOP_ClockPosition); }
		set { NOP_ClockPosition = to_int_null(value); }
	}

	[MQTransmit]
	public string NOP_Shape_WKT
	{
		get { return m_NOP_Shape_WKT; }
		set { m_NOP_Shape_WKT = value; modified("NOP_Shape_WKT"); }
	}

	[MQYaml]
	public string wkt
	{
		get { return m_NOP_Shape_WKT; }
		set { NOP_Shape_WKT = value; }
	}

	[MQTransmit]
	public decimal? NOP_DepthTo
	{
		get { return m_NOP_DepthTo; }
		set { m_NOP_DepthTo = value; modified("NOP_DepthTo"); }
	}

	[MQYaml]
	public double depthTo
	{
		get { return to_double(m_NOP_DepthTo); }
		set { NOP_DepthTo = to_decimal_null(value); }
	}
	#endregion

	#region implementation

	/// <summary>
	/// RN is written unconditionally before the field checks, so every message carries
	/// RecalculationNeeded even when no data field changed.
	/// </summary>
	public override void WriteFields(XMLMessage xmlMessage)
	{
		// Writes modified fields to the XML message
		xmlMessage.WriteAttribute("RN", (object)RecalculationNeeded);
		// Guid and string values are cast to object to select the object overload of
		// WriteAttribute. The nullable numeric values are passed uncast, so overload resolution
		// picks whichever overload matches decimal? or int?.
		if (IsFieldModified("NOP_Node_FK")) { xmlMessage.WriteAttribute("NOP_Node_FK", (object)NOP_Node_FK); }
		if (IsFieldModified("NOP_Type")) { xmlMessage.WriteAttribute("NOP_Type", (object)NOP_Type); }
		if (IsFieldModified("NOP_Shape")) { xmlMessage.WriteAttribute("NOP_Shape", (object)NOP_Shape); }
		if (IsFieldModified("NOP_Material")) { xmlMessage.WriteAttribute("NOP_Material", (object)NOP_Material); }
		// Each line writes one attribute only when its name was flagged by a setter, a ParseField
		// call or the indexer. For example, after only NOP_Height = 2.5m, the output holds RN and
		// NOP_Height and nothing else.
		if (IsFieldModified("NOP_Size1")) { xmlMessage.WriteAttribute("NOP_Size1", NOP_Size1); }
		if (IsFieldModified("NOP_Size2")) { xmlMessage.WriteAttribute("NOP_Size2", NOP_Size2); }
		if (IsFieldModified("NOP_Height")) { xmlMessage.WriteAttribute("NOP_Height", NOP_Height); }
		if (IsFieldModified("NOP_RingCount")) { xmlMessage.WriteAttribute("NOP_RingCount", NOP_RingCount); }
		if (IsFieldModified("NOP_SortOrder")) { xmlMessage.WriteAttribute("NOP_SortOrder", NOP_SortOrder); }
		if (IsFieldModified("NOP_Concentricity")) { xmlMessage.WriteAttribute("NOP_Concentricity", (object)NOP_Concentricity); }
		if (IsFieldModified("NOP_InsertType")) { xmlMessage.WriteAttribute("NOP_InsertType", (object)NOP_InsertType); }
		if (IsFieldModified("NOP_HoleShape")) { xmlMessage.WriteAttribute("NOP_HoleShape", (object)NOP_HoleShape); }
		if (IsFieldModified("NOP_HoleDia")) { xmlMessage.WriteAttribute("NOP_HoleDia", NOP_HoleDia); }
		if (IsFieldModified("NOP_HoleWidth")) { xmlMessage.WriteAttribute("NOP_HoleWidth", NOP_HoleWidth); }
		if (IsFieldModified("NOP_ClockPosition")) { xmlMessage.WriteAttribute("NOP_ClockPosition", NOP_ClockPosition); }
		if (IsFieldModified("NOP_Shape_WKT")) { xmlMessage.WriteAttribute("NOP_Shape_WKT", (object)NOP_Shape_WKT); }
		if (IsFieldModified("NOP_DepthTo")) { xmlMessage.WriteAttribute("NOP_DepthTo", NOP_DepthTo); }
	}

	/// <summary>
	/// Reads one attribute's value from the reader into the matching backing field and flags it. A
	/// name matched by no case is silently ignored, and NOP_PK is not among the cases.
	/// </summary>
	public override void ParseField(string fieldName, System.Xml.XmlReader reader)
	{
		// Parses a field from the XML reader
		switch (fieldName)
		{
			// RN sets RecalculationNeeded through a temporary and is not passed to modified, so
			// reading it never adds a field to the next write.
			case "RN": ReadContentAs(out bool bRN, reader); RecalculationNeeded = bRN; break;
			// The out argument's type picks the ReadContentAs overload: Guid here, string,
			// decimal? or int? in the cases below.
			case "NOP_Node_FK": ReadContentAs(out m_NOP_Node_FK, reader); modified("NOP_Node_FK"); break;
			case "NOP_Type": ReadContentAs(out m_NOP_Type, reader); modified("NOP_Type"); break;
			case "NOP_Shape": ReadContentAs(out m_NOP_Shape, reader); modified("NOP_Shape"); break;
			case "NOP_Material": ReadContentAs(out m_NOP_Material, reader); modified("NOP_Material"); break;
			case "NOP_Size1": ReadContentAs(out m_NOP_Size1, reader); modified("NOP_Size1"); break;
			case "NOP_Size2": ReadContentAs(out m_NOP_Size2, reader); modified("NOP_Size2"); break;
			case "NOP_Height": ReadContentAs(out m_NOP_Height, reader); modified("NOP_Height"); break;
			case "NOP_RingCount": ReadContentAs(out m_NOP_RingCount, reader); modified("NOP_RingCount"); break;
			case "NOP_SortOrder": ReadContentAs(out m_NOP_SortOrder, reader); modified("NOP_SortOrder"); break;
			case "NOP_Concentricity": ReadContentAs(out m_NOP_Concentricity, reader); modified("NOP_Concentricity"); break;
			case "NOP_InsertType": ReadContentAs(out m_NOP_InsertType, reader); modified("NOP_InsertType"); break;
			case "NOP_HoleShape": ReadContentAs(out m_NOP_HoleShape, reader); modified("NOP_HoleShape"); break;
			case "NOP_HoleDia": ReadContentAs(out m_NOP_HoleDia, reader); modified("NOP_HoleDia"); break;
			case "NOP_HoleWidth": ReadContentAs(out m_NOP_HoleWidth, reader); modified("NOP_HoleWidth"); break;
			case "NOP_ClockPosition": ReadContentAs(out m_NOP_ClockPosition, reader); modified("NOP_ClockPosition"); break;
			case "NOP_Shape_WKT": ReadContentAs(out m_NOP_Shape_WKT, reader); modified("NOP_Shape_WKT"); break;
			case "NOP_DepthTo": ReadContentAs(out m_NOP_DepthTo, reader); modified("NOP_DepthTo"); break;
		}
	}

	/// <summary>
	/// Mirrors the reader-based overload case for case, taking the value from a string instead. The
	/// two switches must keep the same names for both input paths to fill the same fields.
	/// </summary>
	public override void ParseField(string fieldName, string content)
	{
		// Parses a field from a given string content
		switch (fieldName)
		{
			case "RN": ReadContentAs(out bool bRN, content); RecalculationNeeded = bRN; break;
			case "NOP_Node_FK": ReadContentAs(out m_NOP_Node_FK, content); modified("NOP_Node_FK"); break;
			case "NOP_Type": ReadContentAs(out m_NOP_Type, content); modified("NOP_Type"); break;
			case "NOP_Shape": ReadContentAs(out m_NOP_Shape, content); modified("NOP_Shape"); break;
			case "NOP_Material": ReadContentAs(out m_NOP_Material, content); modified("NOP_Material"); break;
			case "NOP_Size1": ReadContentAs(out m_NOP_Size1, content); modified("NOP_Size1"); break;
			case "NOP_Size2": ReadContentAs(out m_NOP_Size2, content); modified("NOP_Size2"); break;
			case "NOP_Height": ReadContentAs(out m_NOP_Height, content); modified("NOP_Height"); break;
			case "NOP_RingCount": ReadContentAs(out m_NOP_RingCount, content); modified("NOP_RingCount"); break;
			case "NOP_SortOrder": ReadContentAs(out m_NOP_SortOrder, content); modified("NOP_SortOrder"); break;
			case "NOP_Concentricity": ReadContentAs(out m_NOP_Concentricity, content); modified("NOP_Concentricity"); break;
			case "NOP_InsertType": ReadContentAs(out m_NOP_InsertType, content); modified("NOP_InsertType"); break;
			case "NOP_HoleShape": ReadContentAs(out m_NOP_HoleShape, content); modified("NOP_HoleShape"); break;
			case "NOP_HoleDia": ReadContentAs(out m_NOP_HoleDia, content); modified("NOP_HoleDia"); break;
			case "NOP_HoleWidth": ReadContentAs(out m_NOP_HoleWidth, content); modified("NOP_HoleWidth"); break;
			case "NOP_ClockPosition": ReadContentAs(out m_NOP_ClockPosition, content); modified("NOP_ClockPosition"); break;
			case "NOP_Shape_WKT": ReadContentAs(out m_NOP_Shape_WKT, content); modified("NOP_Shape_WKT"); break;
			case "NOP_DepthTo": ReadContentAs(out m_NOP_DepthTo, content); modified("NOP_DepthTo"); break;
		}
	}

	/// <summary>
	/// Returns the same WKT text that SetShape stores.
	/// </summary>
	public override string GetShape()
	{
		return NOP_Shape_WKT;
	}

	/// <summary>
	/// Field access by the column name used in WriteFields and ParseField.
	/// </summary>
	public override object this[string fieldName]
	{
		get
		{
			// Nullable numbers are boxed on return, so an unset decimal? or int? comes back as a
			// null reference, the same result a caller gets for an unknown name.
			switch (fieldName)
			{
				case "NOP_PK": return NOP_PK;
				case "NOP_Node_FK": return NOP_Node_FK;
				case "NOP_Type": return NOP_Type;
				case "NOP_Shape": return NOP_Shape;
				case "NOP_Material": return NOP_Material;
				case "NOP_Size1": return NOP_Size1;
				case "NOP_Size2": return NOP_Size2;
				case "NOP_Height": return NOP_Height;
				case "NOP_RingCount": return NOP_RingCount;
				case "NOP_SortOrder": return NOP_SortOrder;
				case "NOP_Concentricity": return NOP_Concentricity;
				case "NOP_InsertType": return NOP_InsertType;
				case "NOP_HoleShape": return NOP_HoleShape;
				case "NOP_HoleDia": return NOP_HoleDia;
				case "NOP_HoleWidth": return NOP_HoleWidth;
				case "NOP_ClockPosition": return NOP_ClockPosition;
				case "NOP_Shape_WKT": return NOP_Shape_WKT;
				case "NOP_DepthTo": return NOP_DepthTo;
			}
			// Reached for any name matched by no case above.
			return null;
		}
		// Assigns through the NOP_ properties, so every case except NOP_PK flags the field for
		// WriteFields. Names matched by no case are ignored.
		set
		{
			switch (fieldName)
			{
				// Guid columns go through Converter.ToGuidOrEmpty, which by its name turns an
				// unconvertible value into Guid.Empty rather than null.
				case "NOP_PK": NOP_PK = Converter.ToGuidOrEmpty(value); break;
				case "NOP_Node_FK": NOP_Node_FK = Converter.ToGuidOrEmpty(value); break;
				// Uses as string, so a value that is not a string, such as a boxed number, sets
				// the field to null instead of throwing.
				case "NOP_Type": NOP_Type = value as string; break;
				case "NOP_Shape": NOP_Shape = value as string; break;
				case "NOP_Material": NOP_Material = value as string; break;
				// Decimal columns all go through Converter.ToDecimalNullable with the same second
				// argument 4, so the indexer applies one conversion to every decimal column.
				case "NOP_Size1": NOP_Size1 = Converter.ToDecimalNullable(value, 4); break;
				case "NOP_Size2": NOP_Size2 = Converter.ToDecimalNullable(value, 4); break;
				case "NOP_Height": NOP_Height = Converter.ToDecimalNullable(value, 4); break;
				// Integer columns go through Converter.ToIntNullable, so an input it cannot
				// convert can still leave the nullable field null.
				case "NOP_RingCount": NOP_RingCount = Converter.ToIntNullable(value); break;
				case "NOP_SortOrder": NOP_SortOrder = Converter.ToIntNullable(value); break;
				case "NOP_Concentricity": NOP_Concentricity = value as string; break;
				case "NOP_InsertType": NOP_InsertType = value as string; break;
				case "NOP_HoleShape": NOP_HoleShape = value as string; break;
				case "NOP_HoleDia": NOP_HoleDia = Converter.ToDecimalNullable(value, 4); break;
				case "NOP_HoleWidth": NOP_HoleWidth = Converter.ToDecimalNullable(value, 4); break;
				case "NOP_ClockPosition": NOP_ClockPosition = Converter.ToIntNullable(value); break;
				case "NOP_Shape_WKT": NOP_Shape_WKT = value as string; break;
				case "NOP_DepthTo": NOP_DepthTo = Converter.ToDecimalNullable(value, 4); break;
			}
		}
	}

	#endregion
}
