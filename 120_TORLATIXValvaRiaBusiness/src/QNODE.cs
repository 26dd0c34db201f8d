/*
 * Builds SQL text by appending column references and correlated subqueries to a QueryBuilder's
 * shared m_sqlString, one property read at a time. Each getter checks the builder's m_queryType
 * and picks a table alias for that case. It then appends the column or subquery and returns a new
 * ComparisonOperator bound to the same builder, so the caller can continue the expression. Plain
 * columns are qualified with s. or m. when m_queryType is 2, and with o. otherwise; the computed
 * V_ properties correlate their subqueries on s.ID or so.ID. Because every read changes the
 * builder, the order of reads is the order of the text in the query, and nothing here resets or
 * removes what was appended.
 */
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Serves as a vocabulary of filterable fields: every public member is a ComparisonOperator
	/// property whose getter writes into the builder and whose setter does nothing. The class holds
	/// no query text of its own; all state lives in the QueryBuilder passed to the constructor.
	/// </summary>
	public class QNODE
	{
		/// <summary>
		/// The builder whose m_queryType is read and whose m_sqlString is extended by every getter.
		/// It is assigned only in the constructor, so a QNODE stays bound to one builder for its
		/// whole lifetime.
		/// </summary>
		private QueryBuilder m_queryBuilder = null;

		/// <summary>
		/// Stores the builder without checking it. Passing null lets construction succeed, but
		/// every later property read throws a NullReferenceException when it touches m_queryType.
		/// </summary>
		public QNODE(QueryBuilder qb)
		{
			m_queryBuilder = qb;
		}

		/// <summary>
		/// Pattern shared by the plain column properties: the getter appends one qualified column
		/// name with no leading space or separator, so the text already built must end with
		/// whatever should come before the column. For example, with m_queryType 2 and m_sqlString
		/// "where ", reading OBJ_Access leaves "where s.Vorhang". With any other type, the same
		/// read leaves "where o.Vorhang".
		/// </summary>
		public ComparisonOperator OBJ_Access
		{
			get
			{
				// Only the exact value 2 selects the s alias; every other value, including 0 and
				// negative numbers, falls through to the o alias.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Vorhang";
				else
					m_queryBuilder.m_sqlString += "o.Vorhang";
				// A fresh ComparisonOperator is created on each read but wraps the same builder
				// instance, so whatever it appends lands directly after the column just added.
				return new ComparisonOperator(m_queryBuilder);
			}
			// Assignments are accepted and discarded. The setter only makes the member a
			// read-write property; it never touches the builder or the SQL text.
			set { }
		}

		/// <summary>
		/// Reading a property twice, for instance from a debugger watch or a logging call, appends
		/// the column twice, because the getter has no guard against repeated reads.
		/// </summary>
		public ComparisonOperator OBJ_AccessCount
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.VorhangAnzahl";
				else
					m_queryBuilder.m_sqlString += "o.VorhangAnzahl";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Accessible
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Zugaenglichkeit";
				else
					m_queryBuilder.m_sqlString += "o.Zugaenglichkeit";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_AssetNumber
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Anlagennummer";
				else
					m_queryBuilder.m_sqlString += "o.Anlagennummer";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Benching
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Auflager";
				else
					m_queryBuilder.m_sqlString += "o.Auflager";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Catchment
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Catchment";
				else
					m_queryBuilder.m_sqlString += "o.Catchment";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// In the type 2 case this column comes from the m alias rather than s, while the other
		/// case still uses o. Several properties in this class do the same, so type 2 query text
		/// that uses any of them needs both an s and an m alias in scope.
		/// </summary>
		public ComparisonOperator OBJ_Certificate
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Zertifikat";
				else
					m_queryBuilder.m_sqlString += "o.Zertifikat";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OBJ_Condition
		{
			get
			{
				// The appended column is Misc1. Property names and column names differ throughout
				// this class, so the string literal, not the property name, decides which column
				// is filtered; check the literal before renaming anything.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Misc1";
				else
					m_queryBuilder.m_sqlString += "o.Misc1";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OBJ_ConnectionType
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Anschlussart";
				else
					m_queryBuilder.m_sqlString += "o.Anschlussart";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_ConstrGrossCost
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.AnschaffungKosten";
				else
					m_queryBuilder.m_sqlString += "o.AnschaffungKosten";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_ConstructionDate
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Errichtungsjahr";
				else
					m_queryBuilder.m_sqlString += "o.Errichtungsjahr";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Control
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Kontrolle";
				else
					m_queryBuilder.m_sqlString += "o.Kontrolle";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// OBJ_DataState appends Zustand, while OBJ_State further down appends Status; the two
		/// properties filter different columns.
		/// </summary>
		public ComparisonOperator OBJ_DataState
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Zustand";
				else
					m_queryBuilder.m_sqlString += "o.Zustand";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Deleted
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Deleted";
				else
					m_queryBuilder.m_sqlString += "o.Deleted";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_DepthToInvert
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.TiefeUnterDeckel";
				else
					m_queryBuilder.m_sqlString += "o.TiefeUnterDeckel";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Drainage
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Entwaesserung";
				else
					m_queryBuilder.m_sqlString += "o.Entwaesserung";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_EntryCount
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.EinstiegAnzahl";
				else
					m_queryBuilder.m_sqlString += "o.EinstiegAnzahl";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_FloodArea
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.UeberflutungsAreal";
				else
					m_queryBuilder.m_sqlString += "o.UeberflutungsAreal";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_FlowControl
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Abflusskontrolle";
				else
					m_queryBuilder.m_sqlString += "o.Abflusskontrolle";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// Like the other _REF and _FK properties, this appends the raw key column, so the
		/// comparison that follows must be against a key value of the matching type.
		/// </summary>
		public ComparisonOperator OBJ_Foreign_REF
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Fremd_ID";
				else
					m_queryBuilder.m_sqlString += "o.Fremd_ID";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_FromBottom
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.VonUnten";
				else
					m_queryBuilder.m_sqlString += "o.VonUnten";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_FunctionMask
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.FunktionsMaske";
				else
					m_queryBuilder.m_sqlString += "o.FunktionsMaske";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Geo_Comment
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.GeoBemerkung";
				else
					m_queryBuilder.m_sqlString += "o.GeoBemerkung";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Geo_HeightAccuracy
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.GeoHoehenGenauigkeit";
				else
					m_queryBuilder.m_sqlString += "o.GeoHoehenGenauigkeit";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Geo_ObjArt
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.GeoOBJART";
				else
					m_queryBuilder.m_sqlString += "o.GeoOBJART";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Geo_ObjectType
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.GeoObjectType";
				else
					m_queryBuilder.m_sqlString += "o.GeoObjectType";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Geo_PositionAccuracy
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.GeoLageGenauigkeit";
				else
					m_queryBuilder.m_sqlString += "o.GeoLageGenauigkeit";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Geo_ProcessDescription
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.GeoVerfahrensbeschreibung";
				else
					m_queryBuilder.m_sqlString += "o.GeoVerfahrensbeschreibung";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_GradeToInvert
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.GelaendeUnterDeckel";
				else
					m_queryBuilder.m_sqlString += "o.GelaendeUnterDeckel";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_GroundWater
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Grundwasser";
				else
					m_queryBuilder.m_sqlString += "o.Grundwasser";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Importance
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Bedeutung";
				else
					m_queryBuilder.m_sqlString += "o.Bedeutung";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{ }
		}

		public ComparisonOperator OBJ_Key
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Schluessel";
				else
					m_queryBuilder.m_sqlString += "o.Schluessel";
				return new ComparisonOperator(m_queryBuilder);
			}
			set {}
		}

		public ComparisonOperator OBJ_LabelX
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.LabelX";
				else
					m_queryBuilder.m_sqlString += "o.LabelX";
				return new ComparisonOperator(m_queryBuilder);
			}
			set {}
		}

		public ComparisonOperator OBJ_LabelY
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.LabelY";
				else
					m_queryBuilder.m_sqlString += "o.LabelY";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_LandOwner
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Flurstueckseigentuemer";
				else
					m_queryBuilder.m_sqlString += "o.Flurstueckseigentuemer";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OBJ_Leg_FK
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Strasse";
				else
					m_queryBuilder.m_sqlString += "o.Strasse";
				return new ComparisonOperator(m_queryBuilder);
			}
			set {}
		}

		public ComparisonOperator OBJ_Locality
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Haltung";
				else
					m_queryBuilder.m_sqlString += "o.Haltung";
				return new ComparisonOperator(m_queryBuilder);
			}
			set {}
		}

		/// <summary>
		/// Appends Abzweig_ID on the chosen alias.
		/// </summary>
		public ComparisonOperator OBJ_Location_REF
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Abzweig_ID";
				else
					m_queryBuilder.m_sqlString += "o.Abzweig_ID";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Appends the same Abzweig_ID column as OBJ_Location_REF, so a filter through either
		/// property tests the same data.
		/// </summary>
		public ComparisonOperator OBJ_Map
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Abzweig_ID";
				else
					m_queryBuilder.m_sqlString += "o.Abzweig_ID";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Material
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Material";
				else
					m_queryBuilder.m_sqlString += "o.Material";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Measuring
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Vermessung";
				else
					m_queryBuilder.m_sqlString += "o.Vermessung";
				return new ComparisonOperator(m_queryBuilder);
			}
			set {}
		}

		public ComparisonOperator OBJ_Memo
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Memo";
				else
					m_queryBuilder.m_sqlString += "o.Memo";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Node_REF
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Knoten_ID";
				else
					m_queryBuilder.m_sqlString += "o.Knoten_ID";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_NodeType
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Knotenpunkt";
				else
					m_queryBuilder.m_sqlString += "o.Knotenpunkt";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Number
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Nummer";
				else
					m_queryBuilder.m_sqlString += "o.Nummer";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_ObjectSubClass_FK
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.ObjektunterklasseId";
				else
					m_queryBuilder.m_sqlString += "o.ObjektunterklasseId";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// ALT_Schluessel is also the column that V_OBJ_HasMultiInspections matches against
		/// protocol numbers, both by equality and by prefix.
		/// </summary>
		public ComparisonOperator OBJ_OldKey
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.ALT_Schluessel";
				else
					m_queryBuilder.m_sqlString += "o.ALT_Schluessel";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Ownership
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Eigentuemer";
				else
					m_queryBuilder.m_sqlString += "o.Eigentuemer";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Appends the ID column of the chosen alias. In the type 2 case, this is the same s.ID
		/// that the V_ subqueries correlate on.
		/// </summary>
		public ComparisonOperator OBJ_PK
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.ID";
				else
					m_queryBuilder.m_sqlString += "o.ID";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Point_REF
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Punkt_ID";
				else
					m_queryBuilder.m_sqlString += "o.Punkt_ID";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
		public ComparisonOperator OBJ_Profile
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Profilart";
				else
					m_queryBuilder.m_sqlString += "o.Profilart";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// ProfilZustand is read from s in the type 2 case, while the related OBJ_Profile reads
		/// Profilart from m.
		/// </summary>
		public ComparisonOperator OBJ_ProfileState
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.ProfilZustand";
				else
					m_queryBuilder.m_sqlString += "o.ProfilZustand";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Project_FK
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Project_ID";
				else
					m_queryBuilder.m_sqlString += "o.Project_ID";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// Grundstueck_ID is read from s, although the neighbouring protection properties read from
		/// m in the type 2 case; the alias is chosen per column, not per group.
		/// </summary>
		public ComparisonOperator OBJ_Property_REF
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Grundstueck_ID";
				else
					m_queryBuilder.m_sqlString += "o.Grundstueck_ID";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Protection
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Baumschutz";
				else
					m_queryBuilder.m_sqlString += "o.Baumschutz";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_ProtectionArea
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Schutzgebiet";
				else
					m_queryBuilder.m_sqlString += "o.Schutzgebiet";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OBJ_ProtectionMaterial
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Schutzeinbau";
				else
					m_queryBuilder.m_sqlString += "o.Schutzeinbau";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Rating
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Bewertung";
				else
					m_queryBuilder.m_sqlString += "o.Bewertung";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}

		}

		public ComparisonOperator OBJ_ReducingSlab
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Gefaelleplatte";
				else
					m_queryBuilder.m_sqlString += "o.Gefaelleplatte";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_RehabDemand
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Handlungsbedarf";
				else
					m_queryBuilder.m_sqlString += "o.Handlungsbedarf";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_RenewDate
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Wiederherstellung";
				else
					m_queryBuilder.m_sqlString += "o.Wiederherstellung";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OBJ_RetainIncidence
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Haltungsuebergang";
				else
					m_queryBuilder.m_sqlString += "o.Haltungsuebergang";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_RimToGrade
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.OberkanteUnterDeckel";
				else
					m_queryBuilder.m_sqlString += "o.OberkanteUnterDeckel";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_RimToInvert
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.OkUeberSohle";
				else
					m_queryBuilder.m_sqlString += "o.OkUeberSohle";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Sealing
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Dichtungen";
				else
					m_queryBuilder.m_sqlString += "o.Dichtungen";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Shape
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Shape";
				else
					m_queryBuilder.m_sqlString += "o.Shape";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Appends Shape_WKT on the object alias. A column with the same name on tbl_Kanalistungen
		/// is the one that the last term of V_OBJ_HasMultiInspections checks for NULL.
		/// </summary>
		public ComparisonOperator OBJ_Shape_WKT
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Shape_WKT";
				else
					m_queryBuilder.m_sqlString += "o.Shape_WKT";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Situation
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Lagesituation";
				else
					m_queryBuilder.m_sqlString += "o.Lagesituation";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OBJ_Size1
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Groesse1";
				else
					m_queryBuilder.m_sqlString += "o.Groesse1";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Size2
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Groesse2";
				else
					m_queryBuilder.m_sqlString += "o.Groesse2";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_SoilType
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Bodenart";
				else
					m_queryBuilder.m_sqlString += "o.Bodenart";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_SortOrder
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.SortierFolge";
				else
					m_queryBuilder.m_sqlString += "o.SortierFolge";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// Each SpareN property maps to column SpareN. The properties appear in alphabetical order,
		/// so Spare10 follows Spare1 rather than Spare9.
		/// </summary>
		public ComparisonOperator OBJ_Spare1
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare1";
				else
					m_queryBuilder.m_sqlString += "o.Spare1";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Spare10
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare10";
				else
					m_queryBuilder.m_sqlString += "o.Spare10";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Spare2
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare2";
				else
					m_queryBuilder.m_sqlString += "o.Spare2";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Spare3
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare3";
				else
					m_queryBuilder.m_sqlString += "o.Spare3";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Spare4
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare4";
				else
					m_queryBuilder.m_sqlString += "o.Spare4";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Spare5
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare5";
				else
					m_queryBuilder.m_sqlString += "o.Spare5";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Spare6
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare6";
				else
					m_queryBuilder.m_sqlString += "o.Spare6";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Spare7
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare7";
				else
					m_queryBuilder.m_sqlString += "o.Spare7";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Spare8
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare8";
				else
					m_queryBuilder.m_sqlString += "o.Spare8";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Spare9
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Spare9";
				else
					m_queryBuilder.m_sqlString += "o.Spare9";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_StartupDate
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Inbetriebnahmedatum";
				else
					m_queryBuilder.m_sqlString += "o.Inbetriebnahmedatum";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// Appends Status, a different column from the Zustand used by OBJ_DataState.
		/// </summary>
		public ComparisonOperator OBJ_State
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Status";
				else
					m_queryBuilder.m_sqlString += "o.Status";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_StateSubsidies
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Standsicherheit";
				else
					m_queryBuilder.m_sqlString += "o.Standsicherheit";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Surface
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Oberflaeche";
				else
					m_queryBuilder.m_sqlString += "o.Oberflaeche";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_SurfaceInflow
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Oberflaechen_Zufluss";
				else
					m_queryBuilder.m_sqlString += "o.Oberflaechen_Zufluss";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_SurfaceType
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.OberflaechenArt";
				else
					m_queryBuilder.m_sqlString += "o.OberflaechenArt";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// In the type 2 case, SystemaenderungKontrolle comes from m, while OBJ_SysData and
		/// OBJ_System take their Systemaenderung columns from s. The three related columns
		/// therefore span two aliases.
		/// </summary>
		public ComparisonOperator OBJ_SysControl
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.SystemaenderungKontrolle";
				else
					m_queryBuilder.m_sqlString += "o.SystemaenderungKontrolle";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_SysData
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.SystemaenderungDaten";
				else
					m_queryBuilder.m_sqlString += "o.SystemaenderungDaten";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OBJ_System
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.SystemaenderungKarte";
				else
					m_queryBuilder.m_sqlString += "o.SystemaenderungKarte";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_TechAsst_FK
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Techn_Hilfsmittel_ID";
				else
					m_queryBuilder.m_sqlString += "o.Techn_Hilfsmittel_ID";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_TimeStamp
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.TimeStamp";
				else
					m_queryBuilder.m_sqlString += "o.TimeStamp";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Transfer
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.Gelaendeuebergang";
				else
					m_queryBuilder.m_sqlString += "o.Gelaendeuebergang";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Appends Kunde_Art from m for type 2.
		/// </summary>
		public ComparisonOperator OBJ_Type
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Kunde_Art";
				else
					m_queryBuilder.m_sqlString += "o.Kunde_Art";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OBJ_Unit
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Einheit";
				else
					m_queryBuilder.m_sqlString += "o.Einheit";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_Usage
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Nutzung";
				else
					m_queryBuilder.m_sqlString += "o.Nutzung";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator OBJ_WasteWaterType
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "m.Abwasserart";
				else
					m_queryBuilder.m_sqlString += "o.Abwasserart";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// Last plain column property. After it, the V_ properties append parenthesized subqueries
		/// instead of single column names.
		/// </summary>
		public ComparisonOperator OBJ_WaterLevelProtection
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "s.HochwasserschutzHoehe";
				else
					m_queryBuilder.m_sqlString += "o.HochwasserschutzHoehe";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		//Object properties
		public ComparisonOperator V_OBJ_HasCombinedOrAbandoned
		{
			// The V_ properties append a whole parenthesized scalar subquery, so the following
			// ComparisonOperator compares against that subquery's single value. The outer query
			// must have s in scope for type 2 and so otherwise; so differs from the o alias used
			// by the plain columns.
			get
			{
				// Yields the object's own ID when a tbl_Op_Misc1 row for it has Text equal to
				// StringToSql.D_KI_SM_Misc_VALUE_COMBINED_ABANDONED. When no such row exists, the
				// subquery yields NULL, so the result works as a presence test.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = s.ID and om.Text = \'"+ StringToSql.D_KI_SM_Misc_VALUE_COMBINED_ABANDONED + "\')";
				else
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = so.ID and om.Text = \'" + StringToSql.D_KI_SM_Misc_VALUE_COMBINED_ABANDONED + "\')";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator V_OBJ_HasMeasurement
		{
			get
			{
				// Picks the Vermessung_ID of the object's misc row with the earliest UpdateTime.
				// The result is NULL both when the object has no misc row and when that earliest
				// row's Vermessung_ID is NULL.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(select top 1 km.Vermessung_ID from tbl_Kanalistungen_Misc1 km where km.ParentObject_ID = s.ID order by UpdateTime asc)";
				else
					m_queryBuilder.m_sqlString += "(select top 1 km.Vermessung_ID from tbl_Kanalistungen_Misc1 km where km.ParentObject_ID = so.ID order by UpdateTime asc)";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// Produces a count rather than an ID: the sum of five COUNT subqueries, each returning 0
		/// when nothing matches, so the total is never NULL and can be compared with a number
		/// directly. The date cutoff is computed in the application each time the getter runs. It
		/// is the current local time minus 365 days, formatted as yyyy-MM-dd, so the time of day is
		/// dropped and the generated text changes from day to day.
		/// </summary>
		public ComparisonOperator V_OBJ_HasMultiInspections
		{
			get
			{
				// The terms, in order, count: misc rows for the object; inspections of type
				// D_KI_SM_CHNLINSP_TYP_LOCATION attached directly to it; inspections of that type
				// whose project is a protocol whose ProtokollNummer equals ALT_Schluessel;
				// inspections of that type whose protocol number is a prefix of ALT_Schluessel or
				// NULL, and whose EndTime is NULL or after the cutoff; and misc rows whose owning
				// inspection has no Shape_WKT. For example, with the prefix test, protocol number
				// A1 matches keys A1 and A12.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString +=
						"(select COUNT(*) from tbl_Kanalistungen_Misc1 as m where m.ParentObject_ID = s.ID) " +
						"+ (select COUNT(*) from tbl_Kanalistungen as k where k.ParentObject_ID = s.ID and k.KANALISTUNG_TYP = \'" + StringToSql.D_KI_SM_CHNLINSP_TYP_LOCATION + "\') " +
						"+ (select COUNT(*) from tbl_Kanalistungen as k where k.Projekt_ID IN (Select ID from tbl_Protokolle as Protokolle where Protokolle.ProtokollNummer = s.ALT_Schluessel) and k.KANALISTUNG_TYP = \'" + StringToSql.D_KI_SM_CHNLINSP_TYP_LOCATION + "\') " +
						"+ (Select count(*) from tbl_Kanalistungen as k  where k.Projekt_ID IN (Select ID from tbl_Protokolle as Protokolle where (s.ALT_Schluessel like Protokolle.ProtokollNummer + \'%\' OR Protokolle.ProtokollNummer IS NULL) AND (Protokolle.EndTime IS NULL OR Protokolle.EndTime > \'" + DateTime.Now.Subtract(new TimeSpan(365, 0, 0, 0)).ToString("yyyy-MM-dd") + "\'))and k.KANALISTUNG_TYP = \'" + StringToSql.D_KI_SM_CHNLINSP_TYP_LOCATION + "\')" +
						"+ (Select Count(*) from tbl_Kanalistungen AS k1, tbl_Kanalistungen_Misc1 km where s.ID = km.ParentObject_ID And k1.Kanalistung_ID = km.ParentOwner_ID and k1.Shape_WKT is null)";
				else
					m_queryBuilder.m_sqlString +=
						"(select COUNT(*) from tbl_Kanalistungen_Misc1 as m where m.ParentObject_ID = so.ID) " +
						"+ (select COUNT(*) from tbl_Kanalistungen as k where k.ParentObject_ID = so.ID and k.KANALISTUNG_TYP = \'" + StringToSql.D_KI_SM_CHNLINSP_TYP_LOCATION + "\') " +
						"+ (select COUNT(*) from tbl_Kanalistungen as k where k.Projekt_ID IN (Select ID from tbl_Protokolle as Protokolle where Protokolle.ProtokollNummer = so.ALT_Schluessel) and k.KANALISTUNG_TYP = \'" + StringToSql.D_KI_SM_CHNLINSP_TYP_LOCATION + "\') " +
						"+ (Select count(*) from tbl_Kanalistungen as k  where k.Projekt_ID IN (Select ID from tbl_Protokolle as Protokolle where (so.ALT_Schluessel like Protokolle.ProtokollNummer + \'%\' OR Protokolle.ProtokollNummer IS NULL) AND (Protokolle.EndTime IS NULL OR Protokolle.EndTime > \'" + DateTime.Now.Subtract(new TimeSpan(365, 0, 0, 0)).ToString("yyyy-MM-dd") + "\'))and k.KANALISTUNG_TYP = \'" + StringToSql.D_KI_SM_CHNLINSP_TYP_LOCATION + "\')" +
						"+ (Select Count(*) from tbl_Kanalistungen AS k1, tbl_Kanalistungen_Misc1 km where so.ID = km.ParentObject_ID And k1.Kanalistung_ID = km.ParentOwner_ID and k1.Shape_WKT is null)";
				// The two branches differ only in s versus so, so any change to one term has to be
				// made in both strings.
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator V_OBJ_HasScans
		{
			get
			{
				// Yields an inspection ID only for inspections of this object whose Kanalistung
				// column is not NULL; with no such row, the result is NULL. TOP 1 has no ORDER BY
				// here, so when several rows qualify, the server chooses which ID comes back.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(select top 1 k.Kanalistung_ID from tbl_Kanalistungen k where k.ParentObject_ID = s.ID and k.Kanalistung is not null)";
				else
					m_queryBuilder.m_sqlString += "(select top 1 k.Kanalistung_ID from tbl_Kanalistungen k where k.ParentObject_ID = so.ID and k.Kanalistung is not null)";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator V_OBJ_HasVideo
		{
			get
			{
				// Returns the Video value of one misc row of the object, with no filter on Video.
				// A NULL result can therefore mean either that no misc row exists or that the
				// chosen row has no video.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(select top 1 km.Video from tbl_Kanalistungen_Misc1 km where km.ParentObject_ID = s.ID)";
				else
					m_queryBuilder.m_sqlString += "(select top 1 km.Video from tbl_Kanalistungen_Misc1 km where km.ParentObject_ID = so.ID)";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// The V_OBJ_SurfaceType properties share one shape: they yield the object's own ID when a
		/// tbl_Op_Misc1 row for it has Info5 in the listed set, and NULL otherwise. Info5 is
		/// compared against quoted literals, one equality per code.
		/// </summary>
		public ComparisonOperator V_OBJ_SurfaceTypeAsphalt
		{
			get
			{
				// Accepts only the single code '1'.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = s.ID and om.Info5 = \'1\')";
				else
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = so.ID and om.Info5 = \'1\')";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator V_OBJ_SurfaceTypeCCollar
		{
			get
			{
				// Accepts the nine codes '8' through '16', each written as its own equality test.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = s.ID and (om.Info5 = \'8\' or om.info5 = \'9\' or om.info5 = \'10\' or om.info5 = \'11\' or om.info5 = \'12\' or om.info5 = \'13\' or om.info5 = \'14\' or om.info5 = \'15\' or om.info5 = \'16\'))";
				else
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = so.ID and (om.Info5 = \'8\' or om.info5 = \'9\' or om.info5 = \'10\' or om.info5  = \'11\' or om.info5= \'12\' or om.info5= \'13\' or om.info5= \'14\' or om.info5= \'15\' or om.info5= \'16\'))";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator V_OBJ_SurfaceTypeCPavement
		{
			get
			{
				// Accepts seven codes: '2' through '7' plus '17'. Across the surface-type
				// properties, the listed sets do not overlap: '1'; '2'-'7' and '17'; '8'-'16';
				// '18'; '19'; and '0' or NULL.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = s.ID and (om.Info5 = \'2\' or om.Info5 = \'3\' or om.Info5 = \'4\' or om.info5 = \'5\' or om.info5 = \'6\' or om.info5 = \'7\' or om.info5 = \'17\'))";
				else
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = so.ID and (om.Info5 = \'2\' or om.Info5 = \'3\' or om.Info5 = \'4\' or om.info5 = \'5\' or om.info5 = \'6\' or om.info5 = \'7\' or om.info5 = \'17\'))";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		/// <summary>
		/// Accepts only '18'; the gravel variant below accepts only '19'.
		/// </summary>
		public ComparisonOperator V_OBJ_SurfaceTypeGrassDirt
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = s.ID and om.Info5 = \'18\')";
				else
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = so.ID and om.Info5 = \'18\')";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator V_OBJ_SurfaceTypeGravel
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = s.ID and om.Info5 = \'19\')";
				else
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = so.ID and om.Info5 = \'19\')";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator V_OBJ_SurfaceTypeOther
		{
			get
			{
				// The only variant that also matches a row whose Info5 is NULL, in addition to
				// '0'. An object with no tbl_Op_Misc1 row at all still yields NULL here, just like
				// an object whose row carries some other code.
				if(m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = s.ID AND (om.Info5 = \'0\' OR om.Info5 IS NULL))";
				else
					m_queryBuilder.m_sqlString += "(Select ParentObject_ID from tbl_Op_Misc1 om where om.ParentObject_ID = so.ID AND (om.Info5 = \'0\' OR om.Info5 IS NULL))";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}
	}
}
