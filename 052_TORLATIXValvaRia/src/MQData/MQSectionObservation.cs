/*
 * Holds one observation row as an MQEntity, with a backing field per column and a record of which
 * columns have changed. Every OBS_ property setter stores its value and then calls modified with
 * the property's own name. The two ParseField overloads fill the same backing fields from an
 * XmlReader or from a string and then call modified, so parsed values count as changed too.
 * WriteFields emits the RN flag and then only the columns that IsFieldModified reports, while the
 * string indexer reaches the same properties by column name through GetFieldValue and
 * SetFieldValue. The column name strings must match exactly across all of these places, because
 * each switch and each modified call compares them as plain strings.
 */
using System;
using System.Xml;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    /// <summary>
    /// Instances come from the parameterless constructor or from Factory, and the row identity
    /// lives in the base class's m_id, which is exposed here as OBS_PK.
    /// </summary>
    public class MQSectionObservation : MQEntity
    {
		/// <summary>
		/// Backing fields for the columns. A new instance starts with every nullable field null,
		/// OBS_Inspection_FK as Guid.Empty and OBS_SortOrder as 0.
		/// </summary>
		Guid m_OBS_Inspection_FK;
		Guid? m_OBS_LateralSection_REF;
		decimal? m_OBS_Distance;
		string m_OBS_OpCode;
		string m_OBS_Observation;
		int? m_OBS_ClockPos1;
		int? m_OBS_ClockPos2;
		long? m_OBS_CodeTypeFlags;
		decimal? m_OBS_BendClkH;
		decimal? m_OBS_JointAngle;
		string m_OBS_Q1_Value;
		string m_OBS_Q2_Value;
		string m_OBS_U1_Value;
		string m_OBS_U2_Value;
		string m_OBS_Shape_WKT;
		decimal? m_OBS_GradeH;
		decimal? m_OBS_GradeS;
		decimal? m_OBS_GradeO;
		decimal? m_OBS_ScoreO;
		decimal? m_OBS_ScoreS;
		decimal? m_OBS_ScoreH;
		decimal? m_OBS_RateValue;
		decimal? m_OBS_WaterLevel;
		string m_OBS_Memo;
		/// <summary>
		/// Unlike the other numeric columns this one is a plain int, so it can never be null and
		/// SetFieldValue converts it with 0 as the second argument.
		/// </summary>
		int m_OBS_SortOrder;
		Guid? m_OBS_Entry_REF;


        /// <summary>
        /// Goes through the OBS_Shape_WKT property rather than the field, so storing a shape also
        /// calls modified for OBS_Shape_WKT, and GetShape reads the same property back.
        /// </summary>
        public override void SetShape(string shapeWkt)
        {
            OBS_Shape_WKT = shapeWkt;
        }

        /// <summary>
        /// Sets no fields itself, so the defaults of the field declarations apply and this
        /// constructor calls modified for nothing.
        /// </summary>
        public MQSectionObservation() : base()
        {
        }


        /// <summary>
        /// Returns the shared static tag rather than a literal, so a change to sXMLTag changes what
        /// every instance reports.
        /// </summary>
        public override string GetXMLTag()
        {
            return sXMLTag;
        }
        /// <summary>
        /// Returns the shared static table name, set once in sTableName.
        /// </summary>
        public override string GetTableName()
        {
            return sTableName;
        }

        /// <summary>
        /// Static creator that takes no arguments and returns a fresh, unpopulated instance typed
        /// as the base MQEntity.
        /// </summary>
        public static MQEntity Factory()
        {
            return new MQSectionObservation();
        }

	/// <summary>
	/// Maps to the base class's m_id, and its setter does not call modified. WriteFields never
	/// writes it and neither ParseField overload has a case for it, though GetFieldValue and
	/// SetFieldValue do handle OBS_PK.
	/// </summary>
	[MQCopy]
	public Guid OBS_PK
	{
		get
		{
			return m_id;
		}
		set
		{
			m_id = value;
		}
	}



	[MQTransmit]
	public Guid OBS_Inspection_FK
	{
		get 
		{
			return m_OBS_Inspection_FK;
		}
		set 
		{
			// The name passed to modified must be the same string that WriteFields passes to
			// IsFieldModified for this column and that both ParseField switches match; every
			// setter below follows this pattern.
			m_OBS_Inspection_FK = value;
			modified("OBS_Inspection_FK");
		}
	}

	/// <summary>
	/// YAML alias for OBS_Inspection_FK (inspection_ref)
	/// </summary>
	[MQYaml]
	public Guid inspection_ref
	{
		// The getter reads the field directly, while the setter goes through OBS_Inspection_FK, so
		// setting this alias is tracked under the OBS_Inspection_FK name.
		get { return m_OBS_Inspection_FK; }
		set { OBS_Inspection_FK = value; }
	}

	[MQTransmit]
	public Guid? OBS_LateralSection_REF
	{
		get 
		{
			return m_OBS_LateralSection_REF;
		}
		set 
		{
			m_OBS_LateralSection_REF = value;
			modified("OBS_LateralSection_REF");
		}
	}

	/// <summary>
	/// YAML alias for OBS_LateralSection_REF (lateralSection_ref)
	/// </summary>
	[MQYaml]
	public Guid lateralSection_ref
	{
		// Exposes the nullable reference as a plain Guid, using to_Guid and to_Guid_null for the
		// two directions. The setter passes through OBS_LateralSection_REF, so the change is
		// tracked under that name.
		get { return to_Guid(m_OBS_LateralSection_REF); }
		set { OBS_LateralSection_REF = to_Guid_null(value); }
	}

	[MQTransmit]
	public decimal? OBS_Distance
	{
		get 
		{
			return m_OBS_Distance;
		}
		set 
		{
			m_OBS_Distance = value;
			modified("OBS_Distance");
		}
	}

	/// <summary>
	/// YAML alias for OBS_Distance (distance_Inspection)
	/// </summary>
	[MQYaml]
	public double distance_Inspection
	{
		// The column is decimal? but this alias is double, so each read and write crosses between
		// decimal and double through to_double and to_decimal_null, and a value may not round-trip
		// exactly through double.
		get { return to_double(m_OBS_Distance); }
		set { OBS_Distance = to_decimal_null(value); }
	}

	[MQTransmit]
	public string OBS_OpCode
	{
		get 
		{
			return m_OBS_OpCode;
		}
		set 
		{
			m_OBS_OpCode = value;
			modified("OBS_OpCode");
		}
	}

	/// <summary>
	/// YAML alias for OBS_OpCode (observationCode)
	/// </summary>
	[MQYaml]
	public string observationCode
	{
		get { return m_OBS_OpCode; }
		set { OBS_OpCode = value; }
	}

	[MQTransmit]
	public string OBS_Observation
	{
		get 
		{
			return m_OBS_Observation;
		}
		set 
		{
			m_OBS_Observation = value;
			modified("OBS_Observation");
		}
	}

	/// <summary>
	/// YAML alias for OBS_Observation (observationText)
	/// </summary>
	[MQYaml]
	public string observationText
	{
		get { return m_OBS_Observation; }
		set { OBS_Observation = value; }
	}

	[MQTransmit]
	public int? OBS_ClockPos1
	{
		get 
		{
			return m_OBS_ClockPos1;
		}
		set 
		{
			m_OBS_ClockPos1 = value;
			modified("OBS_ClockPos1");
		}
	}

	/// <summary>
	/// YAML alias for OBS_ClockPos1 (clockPos1_Inspection)
	/// </summary>
	[MQYaml]
	public int clockPos1_Inspection
	{
		// Gives a plain int view of the nullable clock position through to_int and to_int_null,
		// and clockPos2_Inspection does the same for OBS_ClockPos2.
		get { return to_int(m_OBS_ClockPos1); }
		set { OBS_ClockPos1 = to_int_null(value); }
	}

	[MQTransmit]
	public int? OBS_ClockPos2
	{
		get 
		{
			return m_OBS_ClockPos2;
		}
		set 
		{
			m_OBS_ClockPos2 = value;
			modified("OBS_ClockPos2");
		}
	}

	/// <summary>
	/// YAML alias for OBS_ClockPos2 (clockPos2_Inspection)
	/// </summary>
	[MQYaml]
	public int clockPos2_Inspection
	{
		get { return to_int(m_OBS_ClockPos2); }
		set { OBS_ClockPos2 = to_int_null(value); }
	}

	[MQTransmit]
	public long? OBS_CodeTypeFlags
	{
		get 
		{
			return m_OBS_CodeTypeFlags;
		}
		set 
		{
			m_OBS_CodeTypeFlags = value;
			modified("OBS_CodeTypeFlags");
		}
	}

	/// <summary>
	/// YAML alias for OBS_CodeTypeFlags (codeTypeFlags)
	/// </summary>
	[MQYaml]
	public long codeTypeFlags
	{
		// Gives a long view of the nullable flags through to_long and to_long_null, and the setter
		// still goes through OBS_CodeTypeFlags.
		get { return to_long(m_OBS_CodeTypeFlags); }
		set { OBS_CodeTypeFlags = to_long_null(value); }
	}

	[MQTransmit]
	public decimal? OBS_BendClkH
	{
		get 
		{
			return m_OBS_BendClkH;
		}
		set 
		{
			m_OBS_BendClkH = value;
			modified("OBS_BendClkH");
		}
	}

	/// <summary>
	/// YAML alias for OBS_BendClkH (bendClockH)
	/// </summary>
	[MQYaml]
	public double bendClockH
	{
		get { return to_double(m_OBS_BendClkH); }
		set { OBS_BendClkH = to_decimal_null(value); }
	}

	[MQTransmit]
	public decimal? OBS_JointAngle
	{
		get 
		{
			return m_OBS_JointAngle;
		}
		set 
		{
			m_OBS_JointAngle = value;
			modified("OBS_JointAngle");
		}
	}

	/// <summary>
	/// YAML alias for OBS_JointAngle (jointAngle)
	/// </summary>
	[MQYaml]
	public double jointAngle
	{
		get { return to_double(m_OBS_JointAngle); }
		set { OBS_JointAngle = to_decimal_null(value); }
	}

	[MQTransmit]
	public string OBS_Q1_Value
	{
		get 
		{
			return m_OBS_Q1_Value;
		}
		set 
		{
			m_OBS_Q1_Value = value;
			modified("OBS_Q1_Value");
		}
	}

	/// <summary>
	/// YAML alias for OBS_Q1_Value (q1Value)
	/// </summary>
	[MQYaml]
	public double q1Value
	{
		// The stored column is a string but this alias is a double, so the getter converts through
		// to_double and the setter formats through to_string. q2Value does the same for
		// OBS_Q2_Value, while u1Unit and u2Unit pass their strings through unchanged.
		get { return to_double(m_OBS_Q1_Value); }
		set { OBS_Q1_Value = to_string(value); }
	}

	[MQTransmit]
	public string OBS_Q2_Value
	{
		get 
		{
			return m_OBS_Q2_Value;
		}
		set 
		{
			m_OBS_Q2_Value = value;
			modified("OBS_Q2_Value");
		}
	}

	/// <summary>
	/// YAML alias for OBS_Q2_Value (q2Value)
	/// </summary>
	[MQYaml]
	public double q2Value
	{
		get { return to_double(m_OBS_Q2_Value); }
		set { OBS_Q2_Value = to_string(value); }
	}

	[MQTransmit]
	public string OBS_U1_Value
	{
		get 
		{
			return m_OBS_U1_Value;
		}
		set 
		{
			m_OBS_U1_Value = value;
			modified("OBS_U1_Value");
		}
	}

	/// <summary>
	/// YAML alias for OBS_U1_Value (u1Unit)
	/// </summary>
	[MQYaml]
	public string u1Unit
	{
		get { return m_OBS_U1_Value; }
		set { OBS_U1_Value = value; }
	}

	[MQTransmit]
	public string OBS_U2_Value
	{
		get 
		{
			return m_OBS_U2_Value;
		}
		set 
		{
			m_OBS_U2_Value = value;
			modified("OBS_U2_Value");
		}
	}

	/// <summary>
	/// YAML alias for OBS_U2_Value (u2Unit)
	/// </summary>
	[MQYaml]
	public string u2Unit
	{
		get { return m_OBS_U2_Value; }
		set { OBS_U2_Value = value; }
	}

	[MQTransmit]
	public string OBS_Shape_WKT
	{
		get 
		{
			return m_OBS_Shape_WKT;
		}
		set 
		{
			m_OBS_Shape_WKT = value;
			modified("OBS_Shape_WKT");
		}
	}

	/// <summary>
	/// YAML alias for OBS_Shape_WKT (wkt)
	/// </summary>
	[MQYaml]
	public string wkt
	{
		// Holds the same string that GetShape returns, and setting wkt, setting OBS_Shape_WKT or
		// calling SetShape all end in the one setter that marks OBS_Shape_WKT modified.
		get { return m_OBS_Shape_WKT; }
		set { OBS_Shape_WKT = value; }
	}

	/// <summary>
	/// The grade and score columns, OBS_RateValue, OBS_WaterLevel, OBS_Memo and OBS_SortOrder have
	/// no lower-case alias property, so code reaches them only by their OBS_ names or through the
	/// indexer.
	/// </summary>
	[MQTransmit]
	public decimal? OBS_GradeH
	{
		get 
		{
			return m_OBS_GradeH;
		}
		set 
		{
			m_OBS_GradeH = value;
			modified("OBS_GradeH");
		}
	}

	[MQTransmit]
	public decimal? OBS_GradeS
	{
		get 
		{
			return m_OBS_GradeS;
		}
		set 
		{
			m_OBS_GradeS = value;
			modified("OBS_GradeS");
		}
	}

	[MQTransmit]
	public decimal? OBS_GradeO
	{
		get 
		{
			return m_OBS_GradeO;
		}
		set 
		{
			m_OBS_GradeO = value;
			modified("OBS_GradeO");
		}
	}

	[MQTransmit]
	public decimal? OBS_ScoreO
	{
		get 
		{
			return m_OBS_ScoreO;
		}
		set 
		{
			m_OBS_ScoreO = value;
			modified("OBS_ScoreO");
		}
	}

	[MQTransmit]
	public decimal? OBS_ScoreS
	{
		get 
		{
			return m_OBS_ScoreS;
		}
		set 
		{
			m_OBS_ScoreS = value;
			modified("OBS_ScoreS");
		}
	}

	[MQTransmit]
	public decimal? OBS_ScoreH
	{
		get 
		{
			return m_OBS_ScoreH;
		}
		set 
		{
			m_OBS_ScoreH = value;
			modified("OBS_ScoreH");
		}
	}

	[MQTransmit]
	public decimal? OBS_RateValue
	{
		get 
		{
			return m_OBS_RateValue;
		}
		set 
		{
			m_OBS_RateValue = value;
			modified("OBS_RateValue");
		}
	}

	[MQTransmit]
	public decimal? OBS_WaterLevel
	{
		get 
		{
			return m_OBS_WaterLevel;
		}
		set 
		{
			m_OBS_WaterLevel = value;
			modified("OBS_WaterLevel");
		}
	}

	[MQTransmit]
	public string OBS_Memo
	{
		get 
		{
			return m_OBS_Memo;
		}
		set 
		{
			m_OBS_Memo = value;
			modified("OBS_Memo");
		}
	}

	[MQTransmit]
	public int OBS_SortOrder
	{
		get 
		{
			return m_OBS_SortOrder;
		}
		set 
		{
			m_OBS_SortOrder = value;
			modified("OBS_SortOrder");
		}
	}

	[MQTransmit]
	public Guid? OBS_Entry_REF
	{
		get 
		{
			return m_OBS_Entry_REF;
		}
		set 
		{
			m_OBS_Entry_REF = value;
			modified("OBS_Entry_REF");
		}
	}

	/// <summary>
	/// YAML alias for OBS_Entry_REF (entry_ref)
	/// </summary>
	[MQYaml]
	public Guid entry_ref
	{
		// Same pattern as lateralSection_ref: a plain Guid view over the nullable OBS_Entry_REF,
		// with the setter routed through the tracked property.
		get { return to_Guid(m_OBS_Entry_REF); }
		set { OBS_Entry_REF = to_Guid_null(value); }
	}

        /// <summary>
        /// Writes one attribute per changed column onto the message. RN is always written from
        /// RecalculationNeeded, and each column is written only if IsFieldModified reports its
        /// name. For example, after setting only OBS_Memo and OBS_SortOrder, the calls write RN,
        /// then OBS_Memo, then OBS_SortOrder, following the order of this listing rather than the
        /// order of the sets.
        /// </summary>
        public override void WriteFields(XMLMessage xmlMessage)
        {
            xmlMessage.WriteAttribute("RN", (object)RecalculationNeeded);
            // Adding a column takes a test-and-write pair here, a case in both ParseField
            // overloads and cases in GetFieldValue and SetFieldValue, all spelled with the same
            // name string.
            if (IsFieldModified("OBS_Inspection_FK"))
                xmlMessage.WriteAttribute ("OBS_Inspection_FK", (object)OBS_Inspection_FK);
            if (IsFieldModified("OBS_LateralSection_REF"))
                xmlMessage.WriteAttribute ("OBS_LateralSection_REF", (object)OBS_LateralSection_REF);
            // Some arguments are cast to object and some, like this nullable decimal, are not. C#
            // picks the WriteAttribute overload from each argument's static type, so the form of
            // each call decides which overload runs.
            if (IsFieldModified("OBS_Distance"))
                xmlMessage.WriteAttribute ("OBS_Distance", OBS_Distance);
            if (IsFieldModified("OBS_OpCode"))
                xmlMessage.WriteAttribute ("OBS_OpCode", (object)OBS_OpCode);
            if (IsFieldModified("OBS_Observation"))
                xmlMessage.WriteAttribute ("OBS_Observation", (object)OBS_Observation);
            if (IsFieldModified("OBS_ClockPos1"))
                xmlMessage.WriteAttribute ("OBS_ClockPos1", OBS_ClockPos1);
            if (IsFieldModified("OBS_ClockPos2"))
                xmlMessage.WriteAttribute ("OBS_ClockPos2", OBS_ClockPos2);
            if (IsFieldModified("OBS_CodeTypeFlags"))
                xmlMessage.WriteAttribute ("OBS_CodeTypeFlags", OBS_CodeTypeFlags);
            if (IsFieldModified("OBS_BendClkH"))
                xmlMessage.WriteAttribute ("OBS_BendClkH", OBS_BendClkH);
            if (IsFieldModified("OBS_JointAngle"))
                xmlMessage.WriteAttribute ("OBS_JointAngle", OBS_JointAngle);
            if (IsFieldModified("OBS_Q1_Value"))
                xmlMessage.WriteAttribute ("OBS_Q1_Value", (object)OBS_Q1_Value);
            if (IsFieldModified("OBS_Q2_Value"))
                xmlMessage.WriteAttribute ("OBS_Q2_Value", (object)OBS_Q2_Value);
            if (IsFieldModified("OBS_U1_Value"))
                xmlMessage.WriteAttribute ("OBS_U1_Value", (object)OBS_U1_Value);
            if (IsFieldModified("OBS_U2_Value"))
                xmlMessage.WriteAttribute ("OBS_U2_Value", (object)OBS_U2_Value);
            if (IsFieldModified("OBS_Shape_WKT"))
                xmlMessage.WriteAttribute ("OBS_Shape_WKT", (object)OBS_Shape_WKT);
            if (IsFieldModified("OBS_GradeH"))
                xmlMessage.WriteAttribute ("OBS_GradeH", OBS_GradeH);
            if (IsFieldModified("OBS_GradeS"))
                xmlMessage.WriteAttribute ("OBS_GradeS", OBS_GradeS);
            if (IsFieldModified("OBS_GradeO"))
                xmlMessage.WriteAttribute ("OBS_GradeO", OBS_GradeO);
            if (IsFieldModified("OBS_ScoreO"))
                xmlMessage.WriteAttribute ("OBS_ScoreO", OBS_ScoreO);
            if (IsFieldModified("OBS_ScoreS"))
                xmlMessage.WriteAttribute ("OBS_ScoreS", OBS_ScoreS);
            if (IsFieldModified("OBS_ScoreH"))
                xmlMessage.WriteAttribute ("OBS_ScoreH", OBS_ScoreH);
            if (IsFieldModified("OBS_RateValue"))
                xmlMessage.WriteAttribute ("OBS_RateValue", OBS_RateValue);
            if (IsFieldModified("OBS_WaterLevel"))
                xmlMessage.WriteAttribute ("OBS_WaterLevel", OBS_WaterLevel);
            if (IsFieldModified("OBS_Memo"))
                xmlMessage.WriteAttribute ("OBS_Memo", (object)OBS_Memo);
            if (IsFieldModified("OBS_SortOrder"))
                xmlMessage.WriteAttribute ("OBS_SortOrder", OBS_SortOrder);
            if (IsFieldModified("OBS_Entry_REF"))
                xmlMessage.WriteAttribute ("OBS_Entry_REF", (object)OBS_Entry_REF);
        }

        /// <summary>
        /// Reads one named column from the reader into its backing field and then marks that column
        /// modified, so a later WriteFields would send it on. Names that are not listed, OBS_PK
        /// among them, fall through the switch without any effect.
        /// </summary>
        public override void ParseField(string fieldName, XmlReader reader)
        {
            switch (fieldName)
            {
                // RN is read into a local and assigned to RecalculationNeeded, and unlike the
                // columns it is not passed to modified, because WriteFields writes RN every time
                // without a check.
                case "RN": { bool rn; ReadContentAs(out rn, reader); RecalculationNeeded = rn; break; }
					// The out argument writes the field directly and skips the property setter,
					// which is why modified is called here explicitly after each read.
					case "OBS_Inspection_FK": { ReadContentAs(out m_OBS_Inspection_FK, reader); modified("OBS_Inspection_FK"); break; }
					case "OBS_LateralSection_REF": { ReadContentAs(out m_OBS_LateralSection_REF, reader); modified("OBS_LateralSection_REF"); break; }
					case "OBS_Distance": { ReadContentAs(out m_OBS_Distance, reader); modified("OBS_Distance"); break; }
					case "OBS_OpCode": { ReadContentAs(out m_OBS_OpCode, reader); modified("OBS_OpCode"); break; }
					case "OBS_Observation": { ReadContentAs(out m_OBS_Observation, reader); modified("OBS_Observation"); break; }
					case "OBS_ClockPos1": { ReadContentAs(out m_OBS_ClockPos1, reader); modified("OBS_ClockPos1"); break; }
					case "OBS_ClockPos2": { ReadContentAs(out m_OBS_ClockPos2, reader); modified("OBS_ClockPos2"); break; }
					case "OBS_CodeTypeFlags": { ReadContentAs(out m_OBS_CodeTypeFlags, reader); modified("OBS_CodeTypeFlags"); break; }
					case "OBS_BendClkH": { ReadContentAs(out m_OBS_BendClkH, reader); modified("OBS_BendClkH"); break; }
					case "OBS_JointAngle": { ReadContentAs(out m_OBS_JointAngle, reader); modified("OBS_JointAngle"); break; }
					case "OBS_Q1_Value": { ReadContentAs(out m_OBS_Q1_Value, reader); modified("OBS_Q1_Value"); break; }
					case "OBS_Q2_Value": { ReadContentAs(out m_OBS_Q2_Value, reader); modified("OBS_Q2_Value"); break; }
					case "OBS_U1_Value": { ReadContentAs(out m_OBS_U1_Value, reader); modified("OBS_U1_Value"); break; }
					case "OBS_U2_Value": { ReadContentAs(out m_OBS_U2_Value, reader); modified("OBS_U2_Value"); break; }
					case "OBS_Shape_WKT": { ReadContentAs(out m_OBS_Shape_WKT, reader); modified("OBS_Shape_WKT"); break; }
					case "OBS_GradeH": { ReadContentAs(out m_OBS_GradeH, reader); modified("OBS_GradeH"); break; }
					case "OBS_GradeS": { ReadContentAs(out m_OBS_GradeS, reader); modified("OBS_GradeS"); break; }
					case "OBS_GradeO": { ReadContentAs(out m_OBS_GradeO, reader); modified("OBS_GradeO"); break; }
					case "OBS_ScoreO": { ReadContentAs(out m_OBS_ScoreO, reader); modified("OBS_ScoreO"); break; }
					case "OBS_ScoreS": { ReadContentAs(out m_OBS_ScoreS, reader); modified("OBS_ScoreS"); break; }
					case "OBS_ScoreH": { ReadContentAs(out m_OBS_ScoreH, reader); modified("OBS_ScoreH"); break; }
					case "OBS_RateValue": { ReadContentAs(out m_OBS_RateValue, reader); modified("OBS_RateValue"); break; }
					case "OBS_WaterLevel": { ReadContentAs(out m_OBS_WaterLevel, reader); modified("OBS_WaterLevel"); break; }
					case "OBS_Memo": { ReadContentAs(out m_OBS_Memo, reader); modified("OBS_Memo"); break; }
					case "OBS_SortOrder": { ReadContentAs(out m_OBS_SortOrder, reader); modified("OBS_SortOrder"); break; }
					case "OBS_Entry_REF": { ReadContentAs(out m_OBS_Entry_REF, reader); modified("OBS_Entry_REF"); break; }
            }
        }

        /// <summary>
        /// Uses the same mapping as the XmlReader overload but reads from a string that has already
        /// been extracted. A column added to only one of the two switches is parsed from one source
        /// and skipped without error from the other.
        /// </summary>
        public override void ParseField(string fieldName, string content)
        {
            switch (fieldName)
            {
                // Follows the same rule as the reader overload: RN sets RecalculationNeeded and is
                // not passed to modified.
                case "RN": { bool rn; ReadContentAs(out rn, content); RecalculationNeeded = rn; break; }
 					case "OBS_Inspection_FK": { ReadContentAs(out m_OBS_Inspection_FK, content); modified("OBS_Inspection_FK"); break; }
					case "OBS_LateralSection_REF": { ReadContentAs(out m_OBS_LateralSection_REF, content); modified("OBS_LateralSection_REF"); break; }
					case "OBS_Distance": { ReadContentAs(out m_OBS_Distance, content); modified("OBS_Distance"); break; }
					case "OBS_OpCode": { ReadContentAs(out m_OBS_OpCode, content); modified("OBS_OpCode"); break; }
					case "OBS_Observation": { ReadContentAs(out m_OBS_Observation, content); modified("OBS_Observation"); break; }
					case "OBS_ClockPos1": { ReadContentAs(out m_OBS_ClockPos1, content); modified("OBS_ClockPos1"); break; }
					case "OBS_ClockPos2": { ReadContentAs(out m_OBS_ClockPos2, content); modified("OBS_ClockPos2"); break; }
					case "OBS_CodeTypeFlags": { ReadContentAs(out m_OBS_CodeTypeFlags, content); modified("OBS_CodeTypeFlags"); break; }
					case "OBS_BendClkH": { ReadContentAs(out m_OBS_BendClkH, content); modified("OBS_BendClkH"); break; }
					case "OBS_JointAngle": { ReadContentAs(out m_OBS_JointAngle, content); modified("OBS_JointAngle"); break; }
					case "OBS_Q1_Value": { ReadContentAs(out m_OBS_Q1_Value, content); modified("OBS_Q1_Value"); break; }
					case "OBS_Q2_Value": { ReadContentAs(out m_OBS_Q2_Value, content); modified("OBS_Q2_Value"); break; }
					case "OBS_U1_Value": { ReadContentAs(out m_OBS_U1_Value, content); modified("OBS_U1_Value"); break; }
					case "OBS_U2_Value": { ReadContentAs(out m_OBS_U2_Value, content); modified("OBS_U2_Value"); break; }
					case "OBS_Shape_WKT": { ReadContentAs(out m_OBS_Shape_WKT, content); modified("OBS_Shape_WKT"); break; }
					case "OBS_GradeH": { ReadContentAs(out m_OBS_GradeH, content); modified("OBS_GradeH"); break; }
					case "OBS_GradeS": { ReadContentAs(out m_OBS_GradeS, content); modified("OBS_GradeS"); break; }
					case "OBS_GradeO": { ReadContentAs(out m_OBS_GradeO, content); modified("OBS_GradeO"); break; }
					case "OBS_ScoreO": { ReadContentAs(out m_OBS_ScoreO, content); modified("OBS_ScoreO"); break; }
					case "OBS_ScoreS": { ReadContentAs(out m_OBS_ScoreS, content); modified("OBS_ScoreS"); break; }
					case "OBS_ScoreH": { ReadContentAs(out m_OBS_ScoreH, content); modified("OBS_ScoreH"); break; }
					case "OBS_RateValue": { ReadContentAs(out m_OBS_RateValue, content); modified("OBS_RateValue"); break; }
					case "OBS_WaterLevel": { ReadContentAs(out m_OBS_WaterLevel, content); modified("OBS_WaterLevel"); break; }
					case "OBS_Memo": { ReadContentAs(out m_OBS_Memo, content); modified("OBS_Memo"); break; }
					case "OBS_SortOrder": { ReadContentAs(out m_OBS_SortOrder, content); modified("OBS_SortOrder"); break; }
					case "OBS_Entry_REF": { ReadContentAs(out m_OBS_Entry_REF, content); modified("OBS_Entry_REF"); break; }
            }
        }

        /// <summary>
        /// Returns the WKT text held in OBS_Shape_WKT, which is null until a shape has been set or
        /// parsed.
        /// </summary>
        public override string GetShape()
        {
			return OBS_Shape_WKT;
        }

        /// <summary>
        /// Gives access by name: reads go to GetFieldValue and writes go to SetFieldValue, both
        /// keyed by the OBS_ column names only.
        /// </summary>
        public override object this[string fieldName]
        {
            get { return GetFieldValue(fieldName); }
            set { SetFieldValue(fieldName, value); }
        }

        /// <summary>
        /// Returns the property value boxed as object. A nullable column without a value boxes to
        /// null, so an unset OBS_Distance gives null, while an OBS_Distance of 1.5 gives a boxed
        /// decimal 1.5.
        /// </summary>
        private object? GetFieldValue(string fieldName)
        {
            switch (fieldName)
            {
                case "OBS_PK":
                    return OBS_PK;
                case "OBS_Inspection_FK":
                    return OBS_Inspection_FK;
                case "OBS_LateralSection_REF":
                    return OBS_LateralSection_REF;
                case "OBS_Distance":
                    return OBS_Distance;
                case "OBS_OpCode":
                    return OBS_OpCode;
                case "OBS_Observation":
                    return OBS_Observation;
                case "OBS_ClockPos1":
                    return OBS_ClockPos1;
                case "OBS_ClockPos2":
                    return OBS_ClockPos2;
                case "OBS_CodeTypeFlags":
                    return OBS_CodeTypeFlags;
                case "OBS_BendClkH":
                    return OBS_BendClkH;
                case "OBS_JointAngle":
                    return OBS_JointAngle;
                case "OBS_Q1_Value":
                    return OBS_Q1_Value;
                case "OBS_Q2_Value":
                    return OBS_Q2_Value;
                case "OBS_U1_Value":
                    return OBS_U1_Value;
                case "OBS_U2_Value":
                    return OBS_U2_Value;
                case "OBS_Shape_WKT":
                    return OBS_Shape_WKT;
                case "OBS_GradeH":
                    return OBS_GradeH;
                case "OBS_GradeS":
                    return OBS_GradeS;
                case "OBS_GradeO":
                    return OBS_GradeO;
                case "OBS_ScoreO":
                    return OBS_ScoreO;
                case "OBS_ScoreS":
                    return OBS_ScoreS;
                case "OBS_ScoreH":
                    return OBS_ScoreH;
                case "OBS_RateValue":
                    return OBS_RateValue;
                case "OBS_WaterLevel":
                    return OBS_WaterLevel;
                case "OBS_Memo":
                    return OBS_Memo;
                case "OBS_SortOrder":
                    return OBS_SortOrder;
                case "OBS_Entry_REF":
                    return OBS_Entry_REF;
                // Unknown names, including the lower-case alias names and RN, give null, which
                // cannot be told apart from a column that is set to null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Converts the untyped value to each column's type and assigns it through the property, so
        /// every handled name except OBS_PK is marked modified. A name with no case is ignored, and
        /// nothing is assigned or marked.
        /// </summary>
        private void SetFieldValue(string fieldName, object? value)
        {
            switch (fieldName)
            {
                case "OBS_PK":
                    // OBS_PK is the one case here whose setter does not call modified.
                    OBS_PK = Converter.ToGuidOrEmpty(value);
                    break;
                case "OBS_Inspection_FK":
                    OBS_Inspection_FK = Converter.ToGuidOrEmpty(value);
                    break;
                case "OBS_LateralSection_REF":
                    // The nullable references pass default(Guid?), which is null, as the second
                    // argument to Converter.ToGuid, while the non-nullable keys use ToGuidOrEmpty
                    // instead.
                    OBS_LateralSection_REF = Converter.ToGuid(value, default(Guid?));
                    break;
                case "OBS_Distance":
                    // Every decimal column goes through Converter.ToDecimalNullable with the same
                    // second argument, 4.
                    OBS_Distance = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_OpCode":
                    // The as cast yields null for anything that is not already a string, so
                    // this["OBS_OpCode"] = 42 stores null rather than "42" and still marks the
                    // column modified.
                    OBS_OpCode = value as string;
                    break;
                case "OBS_Observation":
                    OBS_Observation = value as string;
                    break;
                case "OBS_ClockPos1":
                    OBS_ClockPos1 = Converter.ToIntNullable(value);
                    break;
                case "OBS_ClockPos2":
                    OBS_ClockPos2 = Converter.ToIntNullable(value);
                    break;
                case "OBS_CodeTypeFlags":
                    OBS_CodeTypeFlags = Converter.ToLongNullable(value);
                    break;
                case "OBS_BendClkH":
                    OBS_BendClkH = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_JointAngle":
                    OBS_JointAngle = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_Q1_Value":
                    OBS_Q1_Value = value as string;
                    break;
                case "OBS_Q2_Value":
                    OBS_Q2_Value = value as string;
                    break;
                case "OBS_U1_Value":
                    OBS_U1_Value = value as string;
                    break;
                case "OBS_U2_Value":
                    OBS_U2_Value = value as string;
                    break;
                case "OBS_Shape_WKT":
                    OBS_Shape_WKT = value as string;
                    break;
                case "OBS_GradeH":
                    OBS_GradeH = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_GradeS":
                    OBS_GradeS = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_GradeO":
                    OBS_GradeO = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_ScoreO":
                    OBS_ScoreO = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_ScoreS":
                    OBS_ScoreS = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_ScoreH":
                    OBS_ScoreH = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_RateValue":
                    OBS_RateValue = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_WaterLevel":
                    OBS_WaterLevel = Converter.ToDecimalNullable(value, 4);
                    break;
                case "OBS_Memo":
                    OBS_Memo = value as string;
                    break;
                case "OBS_SortOrder":
                    // OBS_SortOrder is non-nullable, so its conversion takes 0 as the second
                    // argument and the result is a plain int, never null.
                    OBS_SortOrder = Converter.ToInt(value, 0);
                    break;
                case "OBS_Entry_REF":
                    OBS_Entry_REF = Converter.ToGuid(value, default(Guid?));
                    break;
            }
        }

        /// <summary>
        /// Both values are static readonly, so all instances share them, they are set once, and
        /// GetXMLTag and GetTableName return them.
        /// </summary>
        public static readonly string sXMLTag = "SectionObservation";
        public static readonly string sTableName = "SECOBS";
    }
}
