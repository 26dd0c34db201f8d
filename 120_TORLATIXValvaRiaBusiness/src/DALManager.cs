/*
 * Builds SQL text column by column: reading a property appends one bracketed column name to a
 * QueryBuilder's m_sqlString and returns a ComparisonOperator constructed over that same builder.
 * QJOBPX exposes the JPX_ columns and QNODSOC the SOC_ columns. Both classes hold only a reference
 * to the builder, so all their reads write into its one shared string. The builder's m_queryType
 * decides the form of each append: when it equals 2 the name is written as " AND T.[column]", and
 * otherwise as the bare "[column]". Because the work happens in getters, the names appear in the
 * SQL text in the order the properties are read.
 */
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Column accessors for the JPX_ columns. An instance keeps no text of its own; every read
    /// edits the builder passed to the constructor, so two instances over the same builder write
    /// into one string.
    /// </summary>
    public class QJOBPX
    {
        /// <summary>
        /// The builder whose m_queryType is tested and whose m_sqlString is extended on every
        /// property read; it is set once in the constructor and not replaced afterwards.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// qb is not checked for null. A null builder is stored as it is, and the first property
        /// read then throws NullReferenceException when it dereferences m_queryBuilder.
        /// </summary>
        public QJOBPX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Each read has a side effect: the column name is appended again every time. Reading the
        /// property twice, for example from a debugger watch or a logging call, writes the name
        /// twice.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator JPX_Job_FK
        {
            get
            {
                // With m_queryType equal to 2 and m_sqlString equal to S, this read leaves S + "
                // AND T.[JPX_Job_FK]". With any other m_queryType it leaves S + "[JPX_Job_FK]",
                // with no space or keyword before the name.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[JPX_Job_FK]";
                else
                    m_queryBuilder.m_sqlString += "[JPX_Job_FK]";

                // A new ComparisonOperator is created on every read and nothing is cached. It is
                // constructed over m_queryBuilder, the builder whose text now ends with this
                // column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column name is a fixed literal and is neither looked up nor escaped, so renaming the
        /// column means editing both string literals in this getter.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator JPX_Participant_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[JPX_Participant_REF]";
                else
                    m_queryBuilder.m_sqlString += "[JPX_Participant_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// In mode 2 every read supplies its own leading " AND ". Two reads in a row with nothing
        /// appended between them give S + " AND T.[JPX_PK] AND T.[JPX_TimeStamp]", so code adding a
        /// condition this way must not write its own AND as well.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator JPX_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[JPX_PK]";
                else
                    m_queryBuilder.m_sqlString += "[JPX_PK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// m_queryType is tested on every read, not once at construction. Changing the builder's
        /// m_queryType between reads changes the form of later appends and leaves earlier text as
        /// it was written.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator JPX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[JPX_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "[JPX_TimeStamp]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The getter reads no column value and writes no operator or compared value; it writes
        /// only the column name.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator JPX_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[JPX_Type]";
                else
                    m_queryBuilder.m_sqlString += "[JPX_Type]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Column accessors for the SOC_ columns, with the same shape as QJOBPX: each property read
    /// writes one bracketed SOC_ name into the shared builder text and returns a fresh
    /// ComparisonOperator.
    /// </summary>
    public class QNODSOC
    {
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// QJOBPX and QNODSOC instances may be built over one builder. Their reads then interleave
        /// in that builder's single string in the order they happen.
        /// </summary>
        public QNODSOC(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        public TORLATIX.Data.ComparisonOperator SOC_Deleted
        {
            get
            {
                // Outside mode 2 nothing separates consecutive names. Reading SOC_Deleted and then
                // SOC_Memo with no other append between them yields S + "[SOC_Deleted][SOC_Memo]",
                // so any spacing or operator between them has to come from other code that writes
                // to m_sqlString.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Deleted]";
                else
                m_queryBuilder.m_sqlString += "[SOC_Deleted]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_InletBranches
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_InletBranches]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_InletBranches]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_InletLists
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_InletLists]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_InletLists]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_InnerDiameter
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_InnerDiameter]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_InnerDiameter]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_Material
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Material]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_Material]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Memo]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_Memo]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Nothing here checks what m_sqlString already holds. In mode 2 with an empty string, the
        /// result starts with " AND T.[SOC_Node_FK]". A null m_sqlString acts as empty under string
        /// concatenation, so in other modes it becomes "[SOC_Node_FK]".
        /// </summary>
        public TORLATIX.Data.ComparisonOperator SOC_Node_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Node_FK]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_Node_FK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_OuterDiameter
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_OuterDiameter]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_OuterDiameter]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_PackerLength
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_PackerLength]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_PackerLength]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_Picture
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Picture]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_Picture]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Strings are immutable, so each += builds a new string and assigns it back to
        /// m_sqlString. A long run of reads therefore copies the growing text once per read.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator SOC_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_PK]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_PK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_Point_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Point_REF]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_Point_REF]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_Position
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Position]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_Position]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Discarding the returned ComparisonOperator does not undo the append; "[SOC_Shape]" stays
        /// in m_sqlString whether or not the result is used.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator SOC_Shape
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Shape]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_Shape]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_SortOrder]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_Surface
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Surface]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_Surface]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_SurfaceExtra
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_SurfaceExtra]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_SurfaceExtra]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_SurfaceOther
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_SurfaceOther]";
                else
                m_queryBuilder.m_sqlString += "[SOC_SurfaceOther]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_SurfaceSensor
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_SurfaceSensor]";
                else
                m_queryBuilder.m_sqlString += "[SOC_SurfaceSensor]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_SurfaceTank
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_SurfaceTank]";
                else
                m_queryBuilder.m_sqlString += "[SOC_SurfaceTank]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_SysData]";
                else
                m_queryBuilder.m_sqlString += "[SOC_SysData]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Only the name is written, never a timestamp value. Any value to compare against has to
        /// be supplied after this read by other code working on the same builder.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator SOC_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_TimeStamp]";
                else
                m_queryBuilder.m_sqlString += "[SOC_TimeStamp]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_TubeInnerDiameter
        {
            get
            {
                // This literal and the one in SOC_InnerDiameter are distinct columns. Reading the
                // wrong property still succeeds here and only puts the other name into the SQL
                // text.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_TubeInnerDiameter]";
                else
                    m_queryBuilder.m_sqlString += "[SOC_TubeInnerDiameter]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_TubeLength
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_TubeLength]";
                else
                m_queryBuilder.m_sqlString += "[SOC_TubeLength]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The mode test is an exact equality with 2. Every other value, including 0 and negative
        /// numbers, takes the bare-name branch.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator SOC_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Type]";
                else
                m_queryBuilder.m_sqlString += "[SOC_Type]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_Volume
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_Volume]";
                else
                m_queryBuilder.m_sqlString += "[SOC_Volume]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public TORLATIX.Data.ComparisonOperator SOC_VolumeExtra
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_VolumeExtra]";
                else
                m_queryBuilder.m_sqlString += "[SOC_VolumeExtra]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The property name and the column literal are the same text, SOC_VolumnOther, so the SQL
        /// names the column exactly as it is spelled here. Changing the spelling in one place and
        /// not the other makes the property name and the emitted name differ.
        /// </summary>
        public TORLATIX.Data.ComparisonOperator SOC_VolumnOther
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " AND T." + "[SOC_VolumnOther]";
                else
                m_queryBuilder.m_sqlString += "[SOC_VolumnOther]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
