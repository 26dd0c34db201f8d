/*
 * Exposes the columns of tblSurveySectionObservationClass as properties that write into a shared
 * QueryBuilder's SQL text. Reading a property appends that column, qualified by its table, to the
 * builder's m_sqlString. It then returns a new ComparisonOperator constructed on the same builder,
 * so a caller reads a column and continues the expression through the returned object. The
 * builder's m_queryType is checked on every read: exactly 2 gives the prefix
 * tblSurveySectionObservationClass., and anything else gives [tblSurveySectionObservationClass].
 * with the table name in brackets. All state lives in the builder, and the order of property reads
 * is the order of the columns in the text.
 */
namespace TORLATIX.ValvaRia.Business
{
	public class QSECSOC
	{
		/// <summary>
		/// The only state here; several column objects sharing one builder all write into the same
		/// m_sqlString.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		/// <summary>
		///  Represents éÊ—Žé
		/// </summary>
		public ComparisonOperator SOC_Deleted
		{
			get
			{
				// m_queryType is read again on every access, not cached, so changing it between
				// two reads puts bracketed and unbracketed names into the same string.
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// Appended with no leading space or separator: "WHERE " with m_queryType 2
					// becomes "WHERE tblSurveySectionObservationClass.SOC_Deleted", and the caller
					// adds whatever comes next.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Deleted";
				}
				else
				{
					// Only the table name is bracketed, never the column: "WHERE " becomes "WHERE
					// [tblSurveySectionObservationClass].SOC_Deleted".
					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Deleted";
				}

				// Each read builds a new ComparisonOperator on this class's builder; nothing is
				// cached, so every read of a property appends its column again.
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents éÊ—Ž
		/// </summary>
		public ComparisonOperator SOC_InletBranches
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// Existing text in m_sqlString is kept and only extended, and the getter never
					// looks at what precedes it, so two columns read back to back run together
					// with nothing between them.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_InletBranches";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_InletBranches";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents éÊ—Ž
		/// </summary>
		public ComparisonOperator SOC_InletLists
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// Like every property here, only the column literal differs between getters;
					// the table prefix is written out in both branches of each getter, so renaming
					// the table means changing two literals per property.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_InletLists";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_InletLists";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents “à‹KŒa
		/// </summary>
		public ComparisonOperator SOC_InnerDiameter
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_InnerDiameter";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_InnerDiameter";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ‘Ş—¿
		/// </summary>
		public ComparisonOperator SOC_Material
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// In C# string concatenation a null m_sqlString behaves as empty, so on a
					// builder whose string is null this read leaves just the qualified column
					// name.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Material";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Material";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ”õl
		/// </summary>
		public ComparisonOperator SOC_Memo
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Memo";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Memo";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ŠO‹KŒa
		/// </summary>
		public ComparisonOperator SOC_OuterDiameter
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_OuterDiameter";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_OuterDiameter";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ƒpƒbƒJ[’·
		/// </summary>
		public ComparisonOperator SOC_PackerLength
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// Each += builds a new string of the old length plus the column text, so the
					// cost of a long chain of reads grows with the text already built.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_PackerLength";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_PackerLength";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents B¿‰æ
		/// </summary>
		public ComparisonOperator SOC_Picture
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Picture";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Picture";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents SOC‚pš
		/// </summary>
		public ComparisonOperator SOC_PK
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// The column text is a fixed literal, not derived from the property name, so
					// the property and the SQL column stay aligned only while both are edited
					// together.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_PK";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_PK";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ’n“_
		/// </summary>
		public ComparisonOperator SOC_Point_REF
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Point_REF";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Point_REF";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ˆÊ’u
		/// </summary>
		public ComparisonOperator SOC_Position
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// A read gives the same fragment whether the text being built is a SELECT
					// list, a WHERE clause or an ORDER BY, because the getter never checks which
					// clause it is extending.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Position";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Position";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		///  Represents ‹æŠÔ‚kš
		/// </summary>
		public ComparisonOperator SOC_Section_FK
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Section_FK";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Section_FK";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		///  Represents Œ`ó
		/// </summary>
		public ComparisonOperator SOC_Shape
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Shape";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Shape";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ‡
		/// </summary>
		public ComparisonOperator SOC_SortOrder
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_SortOrder";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_SortOrder";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		///  Represents –ÊÏ
		/// </summary>
		public ComparisonOperator SOC_Surface
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// SOC_Surface and the four properties after it append distinct columns that
					// share the SOC_Surface prefix; nothing here checks the choice, so picking the
					// wrong one silently changes the column.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Surface";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Surface";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents –ÊÏ (‘)
		/// </summary>
		public ComparisonOperator SOC_SurfaceExtra
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_SurfaceExtra";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_SurfaceExtra";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents –ÊÏ (‚»‚Ì‘¼) 
		/// </summary>
		public ComparisonOperator SOC_SurfaceOther
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_SurfaceOther";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_SurfaceOther";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents –ÊÏ (ƒZƒ“ƒT[)
		/// </summary>
		public ComparisonOperator SOC_SurfaceSensor
		{
			get
			{
				// For m_queryType values such as 1 or 3 the else branch runs, so only 2 yields the
				// unbracketed form.
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_SurfaceSensor";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_SurfaceSensor";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents –ÊÏ (’Ş‚İ) 
		/// </summary>
		public ComparisonOperator SOC_SurfaceTank
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_SurfaceTank";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_SurfaceTank";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ƒVƒXƒeƒ€ƒf[ƒ^
		/// </summary>
		public ComparisonOperator SOC_SysData
		{
			get
			{
				// Reading the property in a debugger watch or tooltip also runs this getter, which
				// appends SOC_SysData to the builder's text and changes the query being built.
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_SysData";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_SysData";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		///  Represents ƒ^ƒCƒ€ƒXƒ^ƒ“ƒv
		/// </summary>
		public ComparisonOperator SOC_TimeStamp
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_TimeStamp";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_TimeStamp";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		///  Represents ƒ`ƒ…[ƒu“à‹KŒa
		/// </summary>
		public ComparisonOperator SOC_TubeInnerDiameter
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_TubeInnerDiameter";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_TubeInnerDiameter";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ƒ`ƒ…[ƒu’·
		/// </summary>
		public ComparisonOperator SOC_TubeLength
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_TubeLength";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_TubeLength";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents Œ^
		/// </summary>
		public ComparisonOperator SOC_Type
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Type";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Type";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents “Š‚«‰Â”\’~—Ê
		/// </summary>
		public ComparisonOperator SOC_Volume
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// SOC_Volume, SOC_VolumeExtra and SOC_VolumnOther append three separate
					// columns under the same prefix rule.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_Volume";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_Volume";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents “Š‚«‰Â”\’~—Ê (‘)
		/// </summary>
		public ComparisonOperator SOC_VolumeExtra
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_VolumeExtra";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_VolumeExtra";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents “Š‚«‰Â”\’~—Ê (‚»‚Ì‘¼)
		/// </summary>
		public ComparisonOperator SOC_VolumnOther
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// Appended exactly as this literal spells it, SOC_VolumnOther; the SQL
					// resolves only if the database column has the same spelling.
					this.m_queryBuilder.m_sqlString += "tblSurveySectionObservationClass.SOC_VolumnOther";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblSurveySectionObservationClass].SOC_VolumnOther";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		/// Stores qb without a null check; a null builder goes unnoticed until the first property
		/// read throws NullReferenceException on m_queryBuilder.
		/// </summary>
		public QSECSOC(QueryBuilder qb)
		{
			this.m_queryBuilder = null;
			this.m_queryBuilder = qb;
		}
	}

}
