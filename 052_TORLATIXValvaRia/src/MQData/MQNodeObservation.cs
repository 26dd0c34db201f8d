/*
 * Holds one node observation record as an MQEntity and moves it between in-memory properties, XML
 * messages and a set of YAML-named properties. Each transmitted value has a private backing field.
 * Its property setter stores the value and calls modified with the property's name. WriteFields
 * later asks IsFieldModified for that same name and writes only the flagged fields, after an RN
 * attribute it always writes. The two ParseField overloads fill the backing fields from an
 * XmlReader or a string and flag each one the same way, while the YAML-named properties and the
 * string indexer write through the transmitting setters, so their changes are flagged as well.
 */
using System;
using System.Xml;
using TORLATIX.ValvaRia.MQ;
using static TORLATIX.ValvaRia.MQ.MQData.Converter;

namespace TORLATIX.ValvaRia.MQData
{
	/// <summary>
	/// An observation is tied to an inspection through OBS_Inspection_FK. Its own key is the
	/// inherited m_id, exposed as OBS_PK.
	/// </summary>
	public class MQNodeObservation : MQEntity
	{
		/// <summary>
		/// GetXMLTag returns this value. Because the field is static, every instance reports the
		/// same tag.
		/// </summary>
		public static readonly string sXMLTag = "NodeObservation";
		/// <summary>
		/// GetTableName returns this value, shared by all instances.
		/// </summary>
		public static readonly string sTableName = "NODOBS";

		/// <summary>
		/// Assigns through the OBS_Shape_WKT setter rather than the field, so a shape set here is
		/// flagged and later written by WriteFields. GetShape reads the same property.
		/// </summary>
		public override void SetShape(string shapeWkt)
		{
			OBS_Shape_WKT = shapeWkt;
		}

		public MQNodeObservation()
		{ }

		public override string GetXMLTag()
		{
			return sXMLTag;
		}

		public override string GetTableName()
		{
			return sTableName;
		}

		/// <summary>
		/// Returns a new, empty instance typed as the base MQEntity. Nullable fields start as null,
		/// OBS_Inspection_FK as Guid.Empty and OBS_SortOrder as 0.
		/// </summary>
		public static MQEntity Factory()
		{
			return new MQNodeObservation();
		}

		#region member

		/// <summary>
		/// These backing fields hold the transmitted properties. ParseField fills them directly
		/// through out parameters, bypassing the setters, so it calls modified itself.
		/// </summary>
		private System.Guid m_OBS_Inspection_FK;
		private System.Nullable<decimal> m_OBS_Depth;
		private string m_OBS_OpCode;
		private string m_OBS_Observation;
		private System.Nullable<int> m_OBS_ClockPos1;
		private System.Nullable<int> m_OBS_ClockPos2;
		private System.Nullable<long> m_OBS_CodeTypeFlags;
		private System.Nullable<decimal> m_OBS_BendClkH;
		private System.Nullable<decimal> m_OBS_JointAngle;
		private string m_OBS_Q1_Value;
		private string m_OBS_Q2_Value;
		private string m_OBS_U1_Value;
		private string m_OBS_U2_Value;
		private string m_OBS_Shape_WKT;
		private System.Nullable<decimal> m_OBS_GradeH;
		private System.Nullable<decimal> m_OBS_GradeS;
		private System.Nullable<decimal> m_OBS_GradeO;
		private System.Nullable<decimal> m_OBS_ScoreO;
		private System.Nullable<decimal> m_OBS_RateValue;
		private string m_OBS_Memo;
		/// <summary>
		/// Unlike the other numeric fields, this one is not nullable, so an unset sort order reads
		/// as 0.
		/// </summary>
		private int m_OBS_SortOrder;

		#endregion member

		#region XML VALUES

		/// <summary>
		/// Maps onto the base key m_id. Unlike the properties below, its setter does not call
		/// modified, so assigning a key flags nothing. Neither WriteFields nor either ParseField
		/// handles this name.
		/// </summary>
		[MQCopy]
		public System.Guid OBS_PK {
			get { return m_id; }
			set { m_id = value; }
		}

		/// <summary>
		/// Every transmitting setter below follows the same order: store the value, then flag it by
		/// the exact property name. That string must match the one IsFieldModified checks in
		/// WriteFields, or a changed value is silently never sent.
		/// </summary>
		[MQTransmit]
		public System.Guid OBS_Inspection_FK {
			get { return m_OBS_Inspection_FK; }
			set { m_OBS_Inspection_FK = value; modified("OBS_Inspection_FK"); }
		}

		/// <summary>
		/// This YAML alias reads the field directly but writes through OBS_Inspection_FK, so a
		/// change made here is still flagged.
		/// </summary>
		[MQYaml]
		public System.Guid inspection_ref {
			get { return m_OBS_Inspection_FK; }
			set { OBS_Inspection_FK = value; }
		}

		[MQTransmit]
		public System.Nullable<decimal> OBS_Depth {
			get { return m_OBS_Depth; }
			set { m_OBS_Depth = value; modified("OBS_Depth"); }
		}

		/// <summary>
		/// Exposes the nullable decimal as a plain double via to_double and converts back with
		/// to_decimal_null on write. What a null depth reads as is decided by Converter.
		/// </summary>
		[MQYaml]
		public double depth_Inspection {
			get { return to_double(m_OBS_Depth); }
			set { OBS_Depth = to_decimal_null(value); }
		}

		[MQTransmit]
		public string OBS_OpCode {
			get { return m_OBS_OpCode; }
			set { m_OBS_OpCode = value; modified("OBS_OpCode"); }
		}

		[MQYaml]
		public string observationCode {
			get { return m_OBS_OpCode; }
			set { OBS_OpCode = value; }
		}

		[MQTransmit]
		public string OBS_Observation {
			get { return m_OBS_Observation; }
			set { m_OBS_Observation = value; modified("OBS_Observation"); }
		}

		[MQYaml]
		public string observationText {
			get { return m_OBS_Observation; }
			set { OBS_Observation = value; }
		}

		[MQTransmit]
		public System.Nullable<int> OBS_ClockPos1 {
			get { return m_OBS_ClockPos1; }
			set { m_OBS_ClockPos1 = value; modified("OBS_ClockPos1"); }
		}

		/// <summary>
		/// Clock positions get the same non-nullable projection, using to_int on read and
		/// to_int_null on write.
		/// </summary>
		[MQYaml]
		public int clockPos1_Inspection {
			get { return to_int(m_OBS_ClockPos1); }
			set { OBS_ClockPos1 = to_int_null(value); }
		}

		[MQTransmit]
		public System.Nullable<int> OBS_ClockPos2 {
			get { return m_OBS_ClockPos2; }
			set { m_OBS_ClockPos2 = value; modified("OBS_ClockPos2"); }
		}

		[MQYaml]
		public int clockPos2_Inspection {
			get { return to_int(m_OBS_ClockPos2); }
			set { OBS_ClockPos2 = to_int_null(value); }
		}

		[MQTransmit]
		public System.Nullable<long> OBS_CodeTypeFlags {
			get { return m_OBS_CodeTypeFlags; }
			set { m_OBS_CodeTypeFlags = value; modified("OBS_CodeTypeFlags"); }
		}

		/// <summary>
		/// The nullable long flags are exposed as a plain long through to_long and to_long_null.
		/// </summary>
		[MQYaml]
		public long codeTypeFlags {
			get { return to_long(m_OBS_CodeTypeFlags); }
			set { OBS_CodeTypeFlags = to_long_null(value); }
		}

		[MQTransmit]
		public System.Nullable<decimal> OBS_BendClkH {
			get { return m_OBS_BendClkH; }
			set { m_OBS_BendClkH = value; modified("OBS_BendClkH"); }
		}

		[MQYaml]
		public double bendClockH {
			get { return to_double(m_OBS_BendClkH); }
			set { OBS_BendClkH = to_decimal_null(value); }
		}

		[MQTransmit]
		public System.Nullable<decimal> OBS_JointAngle {
			get { return m_OBS_JointAngle; }
			set { m_OBS_JointAngle = value; modified("OBS_JointAngle"); }
		}

		[MQYaml]
		public double jointAngle {
			get { return to_double(m_OBS_JointAngle); }
			set { OBS_JointAngle = to_decimal_null(value); }
		}

		[MQTransmit]
		public string OBS_Q1_Value {
			get { return m_OBS_Q1_Value; }
			set { m_OBS_Q1_Value = value; modified("OBS_Q1_Value"); }
		}

		/// <summary>
		/// Q1 is stored as text but surfaced here as a double: to_double parses the stored string
		/// on read, and to_string formats the double on write. After a YAML write, the transmitted
		/// OBS_Q1_Value therefore holds whatever text to_string produces, not the caller's original
		/// wording.
		/// </summary>
		[MQYaml]
		public double q1Value {
			get { return to_double(m_OBS_Q1_Value); }
			set { OBS_Q1_Value = to_string(value); }
		}

		[MQTransmit]
		public string OBS_Q2_Value {
			get { return m_OBS_Q2_Value; }
			set { m_OBS_Q2_Value = value; modified("OBS_Q2_Value"); }
		}

		[MQYaml]
		public double q2Value {
			get { return to_double(m_OBS_Q2_Value); }
			set { OBS_Q2_Value = to_string(value); }
		}

		[MQTransmit]
		public string OBS_U1_Value {
			get { return m_OBS_U1_Value; }
			set { m_OBS_U1_Value = value; modified("OBS_U1_Value"); }
		}

		/// <summary>
		/// The unit aliases pass strings through unchanged, with no conversion in either direction.
		/// </summary>
		[MQYaml]
		public string u1Unit {
			get { return m_OBS_U1_Value; }
			set { OBS_U1_Value = value; }
		}

		[MQTransmit]
		public string OBS_U2_Value {
			get { return m_OBS_U2_Value; }
			set { m_OBS_U2_Value = value; modified("OBS_U2_Value"); }
		}

		[MQYaml]
		public string u2Unit {
			get { return m_OBS_U2_Value; }
			set { OBS_U2_Value = value; }
		}

		[MQTransmit]
		public string OBS_Shape_WKT {
			get { return m_OBS_Shape_WKT; }
			set { m_OBS_Shape_WKT = value; modified("OBS_Shape_WKT"); }
		}

		/// <summary>
		/// This alias shares storage with OBS_Shape_WKT, SetShape and GetShape, so all four see the
		/// same text.
		/// </summary>
		[MQYaml]
		public string wkt {
			get { return m_OBS_Shape_WKT; }
			set { OBS_Shape_WKT = value; }
		}

		/// <summary>
		/// The grade, score, rate, memo and sort-order properties from here on have no MQYaml
		/// alias. They exist only under their OBS_ names.
		/// </summary>
		[MQTransmit]
		public System.Nullable<decimal> OBS_GradeH {
			get { return m_OBS_GradeH; }
			set { m_OBS_GradeH = value; modified("OBS_GradeH"); }
		}

		[MQTransmit]
		public System.Nullable<decimal> OBS_GradeS {
			get { return m_OBS_GradeS; }
			set { m_OBS_GradeS = value; modified("OBS_GradeS"); }
		}

		[MQTransmit]
		public System.Nullable<decimal> OBS_GradeO {
			get { return m_OBS_GradeO; }
			set { m_OBS_GradeO = value; modified("OBS_GradeO"); }
		}

		[MQTransmit]
		public System.Nullable<decimal> OBS_ScoreO {
			get { return m_OBS_ScoreO; }
			set { m_OBS_ScoreO = value; modified("OBS_ScoreO"); }
		}

		[MQTransmit]
		public System.Nullable<decimal> OBS_RateValue {
			get { return m_OBS_RateValue; }
			set { m_OBS_RateValue = value; modified("OBS_RateValue"); }
		}

		[MQTransmit]
		public string OBS_Memo {
			get { return m_OBS_Memo; }
			set { m_OBS_Memo = value; modified("OBS_Memo"); }
		}

		[MQTransmit]
		public int OBS_SortOrder {
			get { return m_OBS_SortOrder; }
			set { m_OBS_SortOrder = value; modified("OBS_SortOrder"); }
		}

		#endregion XML VALUES

		/// <summary>
		/// After RN, emits one attribute per flagged field, in declaration order. A field that was
		/// never set, parsed or assigned produces no attribute. For example, if only OBS_Depth and
		/// OBS_Memo were assigned, the output holds RN, OBS_Depth and OBS_Memo.
		/// </summary>
		public override void WriteFields(XMLMessage xmlMessage)
		{
			// RecalculationNeeded is written on every call, whether or not any field changed.
			xmlMessage.WriteAttribute("RN", RecalculationNeeded);
			if (IsFieldModified("OBS_Inspection_FK")) {
				xmlMessage.WriteAttribute("OBS_Inspection_FK", OBS_Inspection_FK);
			}
			if (IsFieldModified("OBS_Depth")) {
				xmlMessage.WriteAttribute("OBS_Depth", OBS_Depth);
			}
			if (IsFieldModified("OBS_OpCode")) {
				xmlMessage.WriteAttribute("OBS_OpCode", OBS_OpCode);
			}
			if (IsFieldModified("OBS_Observation")) {
				xmlMessage.WriteAttribute("OBS_Observation", OBS_Observation);
			}
			if (IsFieldModified("OBS_ClockPos1")) {
				xmlMessage.WriteAttribute("OBS_ClockPos1", OBS_ClockPos1);
			}
			if (IsFieldModified("OBS_ClockPos2")) {
				xmlMessage.WriteAttribute("OBS_ClockPos2", OBS_ClockPos2);
			}
			if (IsFieldModified("OBS_CodeTypeFlags")) {
				xmlMessage.WriteAttribute("OBS_CodeTypeFlags", OBS_CodeTypeFlags);
			}
			if (IsFieldModified("OBS_BendClkH")) {
				xmlMessage.WriteAttribute("OBS_BendClkH", OBS_BendClkH);
			}
			if (IsFieldModified("OBS_JointAngle")) {
				xmlMessage.WriteAttribute("OBS_JointAngle", OBS_JointAngle);
			}
			if (IsFieldModified("OBS_Q1_Value")) {
				xmlMessage.WriteAttribute("OBS_Q1_Value", OBS_Q1_Value);
			}
			if (IsFieldModified("OBS_Q2_Value")) {
				xmlMessage.WriteAttribute("OBS_Q2_Value", OBS_Q2_Value);
			}
			if (IsFieldModified("OBS_U1_Value")) {
				xmlMessage.WriteAttribute("OBS_U1_Value", OBS_U1_Value);
			}
			if (IsFieldModified("OBS_U2_Value")) {
				xmlMessage.WriteAttribute("OBS_U2_Value", OBS_U2_Value);
			}
			if (IsFieldModified("OBS_Shape_WKT")) {
				xmlMessage.WriteAttribute("OBS_Shape_WKT", OBS_Shape_WKT);
			}
			if (IsFieldModified("OBS_GradeH")) {
				xmlMessage.WriteAttribute("OBS_GradeH", OBS_GradeH);
			}
			if (IsFieldModified("OBS_GradeS")) {
				xmlMessage.WriteAttribute("OBS_GradeS", OBS_GradeS);
			}
			if (IsFieldModified("OBS_GradeO")) {
				xmlMessage.WriteAttribute("OBS_GradeO", OBS_GradeO);
			}
			if (IsFieldModified("OBS_ScoreO")) {
				xmlMessage.WriteAttribute("OBS_ScoreO", OBS_ScoreO);
			}
			if (IsFieldModified("OBS_RateValue")) {
				xmlMessage.WriteAttribute("OBS_RateValue", OBS_RateValue);
			}
			if (IsFieldModified("OBS_Memo")) {
				xmlMessage.WriteAttribute("OBS_Memo", OBS_Memo);
			}
			if (IsFieldModified("OBS_SortOrder")) {
				xmlMessage.WriteAttribute("OBS_SortOrder", OBS_SortOrder);
			}
		}

		/// <summary>
		/// Reads one attribute's content from the reader into the matching backing field, keyed by
		/// the same names WriteFields emits. Any name not listed, including OBS_PK, falls through
		/// the switch and is ignored without error.
		/// </summary>
		public override void ParseField(string fieldName, XmlReader reader)
		{
			switch (fieldName) {
				// RN updates RecalculationNeeded but flags no field, which matches WriteFields
				// sending it unconditionally.
				case "RN": {
					ReadContentAs(out bool value, reader);
					RecalculationNeeded = value;
					break;
				}
				case "OBS_Inspection_FK": {
					// Writing through out skips the property setter, so modified must be called
					// explicitly after each read. Without that call, parsed values would not be
					// written on by WriteFields.
					ReadContentAs(out m_OBS_Inspection_FK, reader);
					modified("OBS_Inspection_FK");
					break;
				}
				case "OBS_Depth": {
					ReadContentAs(out m_OBS_Depth, reader);
					modified("OBS_Depth");
					break;
				}
				case "OBS_OpCode": {
					ReadContentAs(out m_OBS_OpCode, reader);
					modified("OBS_OpCode");
					break;
				}
				case "OBS_Observation": {
					ReadContentAs(out m_OBS_Observation, reader);
					modified("OBS_Observation");
					break;
				}
				case "OBS_ClockPos1": {
					ReadContentAs(out m_OBS_ClockPos1, reader);
					modified("OBS_ClockPos1");
					break;
				}
				case "OBS_ClockPos2": {
					ReadContentAs(out m_OBS_ClockPos2, reader);
					modified("OBS_ClockPos2");
					break;
				}
				case "OBS_CodeTypeFlags": {
					ReadContentAs(out m_OBS_CodeTypeFlags, reader);
					modified("OBS_CodeTypeFlags");
					break;
				}
				case "OBS_BendClkH": {
					ReadContentAs(out m_OBS_BendClkH, reader);
					modified("OBS_BendClkH");
					break;
				}
				case "OBS_JointAngle": {
					ReadContentAs(out m_OBS_JointAngle, reader);
					modified("OBS_JointAngle");
					break;
				}
				case "OBS_Q1_Value": {
					ReadContentAs(out m_OBS_Q1_Value, reader);
					modified("OBS_Q1_Value");
					break;
				}
				case "OBS_Q2_Value": {
					ReadContentAs(out m_OBS_Q2_Value, reader);
					modified("OBS_Q2_Value");
					break;
				}
				case "OBS_U1_Value": {
					ReadContentAs(out m_OBS_U1_Value, reader);
					modified("OBS_U1_Value");
					break;
				}
				case "OBS_U2_Value": {
					ReadContentAs(out m_OBS_U2_Value, reader);
					modified("OBS_U2_Value");
					break;
				}
				case "OBS_Shape_WKT": {
					ReadContentAs(out m_OBS_Shape_WKT, reader);
					modified("OBS_Shape_WKT");
					break;
				}
				case "OBS_GradeH": {
					ReadContentAs(out m_OBS_GradeH, reader);
					modified("OBS_GradeH");
					break;
				}
				case "OBS_GradeS": {
					ReadContentAs(out m_OBS_GradeS, reader);
					modified("OBS_GradeS");
					break;
				}
				case "OBS_GradeO": {
					ReadContentAs(out m_OBS_GradeO, reader);
					modified("OBS_GradeO");
					break;
				}
				case "OBS_ScoreO": {
					ReadContentAs(out m_OBS_ScoreO, reader);
					modified("OBS_ScoreO");
					break;
				}
				case "OBS_RateValue": {
					ReadContentAs(out m_OBS_RateValue, reader);
					modified("OBS_RateValue");
					break;
				}
				case "OBS_Memo": {
					ReadContentAs(out m_OBS_Memo, reader);
					modified("OBS_Memo");
					break;
				}
				case "OBS_SortOrder": {
					ReadContentAs(out m_OBS_SortOrder, reader);
					modified("OBS_SortOrder");
					break;
				}
			}
		}

		/// <summary>
		/// Uses the same name-to-field mapping as the XmlReader overload but converts from a string
		/// already extracted. When a field is added, both switches and WriteFields must gain a
		/// matching case.
		/// </summary>
		public override void ParseField(string fieldName, string content)
		{
			switch (fieldName) {
				case "RN": {
					ReadContentAs(out bool value, content);
					RecalculationNeeded = value;
					break;
				}
				case "OBS_Inspection_FK": {
					ReadContentAs(out m_OBS_Inspection_FK, content);
					modified("OBS_Inspection_FK");
					break;
				}
				case "OBS_Depth": {
					ReadContentAs(out m_OBS_Depth, content);
					modified("OBS_Depth");
					break;
				}
				case "OBS_OpCode": {
					ReadContentAs(out m_OBS_OpCode, content);
					modified("OBS_OpCode");
					break;
				}
				case "OBS_Observation": {
					ReadContentAs(out m_OBS_Observation, content);
					modified("OBS_Observation");
					break;
				}
				case "OBS_ClockPos1": {
					ReadContentAs(out m_OBS_ClockPos1, content);
					modified("OBS_ClockPos1");
					break;
				}
				case "OBS_ClockPos2": {
					ReadContentAs(out m_OBS_ClockPos2, content);
					modified("OBS_ClockPos2");
					break;
				}
				case "OBS_CodeTypeFlags": {
					ReadContentAs(out m_OBS_CodeTypeFlags, content);
					modified("OBS_CodeTypeFlags");
					break;
				}
				case "OBS_BendClkH": {
					ReadContentAs(out m_OBS_BendClkH, content);
					modified("OBS_BendClkH");
					break;
				}
				case "OBS_JointAngle": {
					ReadContentAs(out m_OBS_JointAngle, content);
					modified("OBS_JointAngle");
					break;
				}
				case "OBS_Q1_Value": {
					ReadContentAs(out m_OBS_Q1_Value, content);
					modified("OBS_Q1_Value");
					break;
				}
				case "OBS_Q2_Value": {
					ReadContentAs(out m_OBS_Q2_Value, content);
					modified("OBS_Q2_Value");
					break;
				}
				case "OBS_U1_Value": {
					ReadContentAs(out m_OBS_U1_Value, content);
					modified("OBS_U1_Value");
					break;
				}
				case "OBS_U2_Value": {
					ReadContentAs(out m_OBS_U2_Value, content);
					modified("OBS_U2_Value");
					break;
				}
				case "OBS_Shape_WKT": {
					ReadContentAs(out m_OBS_Shape_WKT, content);
					modified("OBS_Shape_WKT");
					break;
				}
				case "OBS_GradeH": {
					ReadContentAs(out m_OBS_GradeH, content);
					modified("OBS_GradeH");
					break;
				}
				case "OBS_GradeS": {
					ReadContentAs(out m_OBS_GradeS, content);
					modified("OBS_GradeS");
					break;
				}
				case "OBS_GradeO": {
					ReadContentAs(out m_OBS_GradeO, content);
					modified("OBS_GradeO");
					break;
				}
				case "OBS_ScoreO": {
					ReadContentAs(out m_OBS_ScoreO, content);
					modified("OBS_ScoreO");
					break;
				}
				case "OBS_RateValue": {
					ReadContentAs(out m_OBS_RateValue, content);
					modified("OBS_RateValue");
					break;
				}
				case "OBS_Memo": {
					ReadContentAs(out m_OBS_Memo, content);
					modified("OBS_Memo");
					break;
				}
				case "OBS_SortOrder": {
					// The sort order is read into a non-nullable int, unlike the nullable numeric
					// fields above.
					ReadContentAs(out m_OBS_SortOrder, content);
					modified("OBS_SortOrder");
					break;
				}
			}
		}

		/// <summary>
		/// Returns the WKT text as stored; it is null if no shape was ever set or parsed.
		/// </summary>
		public override string GetShape()
		{
			return OBS_Shape_WKT;
		}

		///
		/// This is an simple, but not very performant accessor, giving easy access to all information,
		/// primarily useful for debugging.
		/// Attention/note: fieldName must exactly match property names since this is not checked;
		/// unknown names return null on read and are ignored on write.
		///
		public override object this[string fieldName] {
			// Returns each property boxed, so a nullable member with no value comes back as null.
			// OBS_PK can be read here even though WriteFields never writes it.
			get {
				return fieldName switch {
					"OBS_PK" => OBS_PK,
					"OBS_Inspection_FK" => OBS_Inspection_FK,
					"OBS_Depth" => OBS_Depth,
					"OBS_OpCode" => OBS_OpCode,
					"OBS_Observation" => OBS_Observation,
					"OBS_ClockPos1" => OBS_ClockPos1,
					"OBS_ClockPos2" => OBS_ClockPos2,
					"OBS_CodeTypeFlags" => OBS_CodeTypeFlags,
					"OBS_BendClkH" => OBS_BendClkH,
					"OBS_JointAngle" => OBS_JointAngle,
					"OBS_Q1_Value" => OBS_Q1_Value,
					"OBS_Q2_Value" => OBS_Q2_Value,
					"OBS_U1_Value" => OBS_U1_Value,
					"OBS_U2_Value" => OBS_U2_Value,
					"OBS_Shape_WKT" => OBS_Shape_WKT,
					"OBS_GradeH" => OBS_GradeH,
					"OBS_GradeS" => OBS_GradeS,
					"OBS_GradeO" => OBS_GradeO,
					"OBS_ScoreO" => OBS_ScoreO,
					"OBS_RateValue" => OBS_RateValue,
					"OBS_Memo" => OBS_Memo,
					"OBS_SortOrder" => OBS_SortOrder,
					_ => null,
				};
			}
			// Converts the incoming object and then assigns through the property setters, so every
			// write here except OBS_PK is flagged for WriteFields.
			set {
				switch (fieldName) {
					// Both Guid members use ToGuidOrEmpty. Assigning OBS_PK here still flags
					// nothing, because its setter does not call modified.
					case "OBS_PK": OBS_PK = TORLATIX.ValvaRia.MQ.MQData.Converter.ToGuidOrEmpty(value); break;
					case "OBS_Inspection_FK": OBS_Inspection_FK = TORLATIX.ValvaRia.MQ.MQData.Converter.ToGuidOrEmpty(value); break;
					// Every decimal member is converted with ToDecimalNullable, passing the same
					// second argument of 4.
					case "OBS_Depth": OBS_Depth = TORLATIX.ValvaRia.MQ.MQData.Converter.ToDecimalNullable(value, 4); break;
					// The "as string" cast turns any non-string value, such as a boxed number,
					// into null instead of converting it to text.
					case "OBS_OpCode": OBS_OpCode = value as string; break;
					case "OBS_Observation": OBS_Observation = value as string; break;
					case "OBS_ClockPos1": OBS_ClockPos1 = TORLATIX.ValvaRia.MQ.MQData.Converter.ToIntNullable(value); break;
					case "OBS_ClockPos2": OBS_ClockPos2 = TORLATIX.ValvaRia.MQ.MQData.Converter.ToIntNullable(value); break;
					// Code type flags convert through ToLongNullable, keeping the field nullable.
					case "OBS_CodeTypeFlags": OBS_CodeTypeFlags = TORLATIX.ValvaRia.MQ.MQData.Converter.ToLongNullable(value); break;
					case "OBS_BendClkH": OBS_BendClkH = TORLATIX.ValvaRia.MQ.MQData.Converter.ToDecimalNullable(value, 4); break;
					case "OBS_JointAngle": OBS_JointAngle = TORLATIX.ValvaRia.MQ.MQData.Converter.ToDecimalNullable(value, 4); break;
					case "OBS_Q1_Value": OBS_Q1_Value = value as string; break;
					case "OBS_Q2_Value": OBS_Q2_Value = value as string; break;
					case "OBS_U1_Value": OBS_U1_Value = value as string; break;
					case "OBS_U2_Value": OBS_U2_Value = value as string; break;
					case "OBS_Shape_WKT": OBS_Shape_WKT = value as string; break;
					case "OBS_GradeH": OBS_GradeH = TORLATIX.ValvaRia.MQ.MQData.Converter.ToDecimalNullable(value, 4); break;
					case "OBS_GradeS": OBS_GradeS = TORLATIX.ValvaRia.MQ.MQData.Converter.ToDecimalNullable(value, 4); break;
					case "OBS_GradeO": OBS_GradeO = TORLATIX.ValvaRia.MQ.MQData.Converter.ToDecimalNullable(value, 4); break;
					case "OBS_ScoreO": OBS_ScoreO = TORLATIX.ValvaRia.MQ.MQData.Converter.ToDecimalNullable(value, 4); break;
					case "OBS_RateValue": OBS_RateValue = TORLATIX.ValvaRia.MQ.MQData.Converter.ToDecimalNullable(value, 4); break;
					case "OBS_Memo": OBS_Memo = value as string; break;
					// Unlike the other numerics, the sort order uses ToInt with 0 as its second
					// argument rather than a nullable conversion, matching its non-nullable field.
					case "OBS_SortOrder": OBS_SortOrder = TORLATIX.ValvaRia.MQ.MQData.Converter.ToInt(value, 0); break;
				}
			}
		}
	}
}
