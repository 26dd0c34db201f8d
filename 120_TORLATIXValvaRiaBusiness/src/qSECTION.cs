/*
 * Builds the column-name part of SQL condition text on a shared QueryBuilder. A QSECTION holds one
 * QueryBuilder; each property getter reads the builder's m_queryType and appends one fixed column
 * name to its m_sqlString. The name is wrapped in double quotes when m_queryType is 2 and written
 * bare for any other value. The getter then returns a new ComparisonOperator built on the same
 * builder, so the next step of the expression works on that builder's text. Because reading a
 * property is what writes the text, the order of reads fixes the order of names in the string, and
 * every read appends again; setters ignore what they are given.
 */
using System;
using System.Data.SqlServerCe;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no text of its own; every getter writes into the m_sqlString of the builder passed to
    /// the constructor, so several QSECTION or other helper objects built on one QueryBuilder all
    /// add to the same string, in the order their properties are read.
    /// </summary>
    public class QSECTION
    {
        //------------------------------------------------
        private QueryBuilder m_queryBuilder;

        //------------------------------------------------
        public QSECTION(QueryBuilder qb)
        {
            m_queryBuilder = null;

            // QueryBuilder is a reference type, since the line above assigns it null, so only the
            // reference is stored and every append below changes the caller's builder. Nothing
            // checks qb; a null here passes silently, and the first property read then throws
            // NullReferenceException when it reads m_queryType.
            m_queryBuilder = qb;
        }

        //------------------------------------------------
        //Indicates one SECTION's AlternativeCoordinate1 attribute
        public ComparisonOperator OBJ_AltCoord1
        {
            // Reading this getter writes to the shared builder, so evaluating it in a watch window
            // or logging it also changes the SQL. With m_sqlString empty and m_queryType 2 the
            // result is the 11 characters "AltCoord1" including both quote marks, or the 9 bare
            // characters otherwise.
            get
            {
                // Only the exact value 2 selects the quoted form; 0, 1, 3 or a negative value all
                // fall to the bare branch. The quote character is the SQL-standard delimiter for
                // identifiers, so in quoted mode the name is taken as a column name even where it
                // could clash with a keyword.
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "AltCoord1" + "\"";
                else
                    m_queryBuilder.m_sqlString += "AltCoord1";

                // A fresh ComparisonOperator is created on every read and gets the same builder
                // reference, which is how the step that follows can reach the string that was just
                // extended; the object is not cached, so two reads return two distinct objects.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter body is empty: assigning to the property compiles but discards the value
            // and leaves the builder's text unchanged.
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's AlternativeCoordinate2 attribute
        public ComparisonOperator OBJ_AltCoord2
        {
            // Same pattern as the coordinate property above, with "AltCoord2" written instead; no
            // separator is added, so if m_sqlString ends with "WHERE" and no space, a bare read
            // gives "WHEREAltCoord2".
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "AltCoord2" + "\"";
                else
                    m_queryBuilder.m_sqlString += "AltCoord2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's AlternativeNode1_REF attribute
        public ComparisonOperator OBJ_AltNode1
        {
            // The text written is "AltNode1_REF", so the _REF suffix is part of the column name
            // even though the property is called OBJ_AltNode1; in quoted mode that is 14
            // characters added.
            get
            {
                // The test reads m_queryType at the moment of the read, not at construction, so if
                // the builder's type changes between two reads, one name can come out quoted and
                // the next bare within the same string.
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "AltNode1_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "AltNode1_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's AlternativeNode2_REF attribute
        public ComparisonOperator OBJ_AltNode2
        {
            // Writes "AltNode2_REF", again with the _REF suffix that the property name leaves out.
            // Reading it twice in a row appends the name twice, giving "AltNode2_REFAltNode2_REF"
            // in bare mode.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "AltNode2_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "AltNode2_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's AreaFixed attribute
        public ComparisonOperator OBJ_AreaFixed
        {
            // Appends "AreaFixed", 9 characters bare or 11 quoted. The += builds a new string each
            // time, because .NET strings are immutable, and stores it back in the builder's field.
            get
            {
                // If m_sqlString is still null when this runs, C# string concatenation treats the
                // null as empty, so the field becomes just the column name rather than failing.
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "AreaFixed" + "\"";
                else
                    m_queryBuilder.m_sqlString += "AreaFixed";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's AreaRoof attribute
        public ComparisonOperator OBJ_AreaRoof
        {
            // Appends "AreaRoof"; with m_sqlString "(" and m_queryType 2 the field becomes the
            // opening parenthesis followed by the quoted name, 11 characters in all.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "AreaRoof" + "\"";
                else
                    m_queryBuilder.m_sqlString += "AreaRoof";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's AreaTotal attribute
        public ComparisonOperator OBJ_AreaTotal
        {
            // Appends "AreaTotal". Where this name lands in the final SQL depends only on when the
            // caller reads it relative to the other properties on the same builder.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "AreaTotal" + "\"";
                else
                    m_queryBuilder.m_sqlString += "AreaTotal";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's AssetNumber attribute
        public ComparisonOperator OBJ_AssetNumber
        {
            // Appends "AssetNumber", 11 characters bare, 13 quoted; the returned operator is the
            // only handle for continuing the condition on this column.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "AssetNumber" + "\"";
                else
                    m_queryBuilder.m_sqlString += "AssetNumber";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's AxialAngle attribute
        public ComparisonOperator OBJ_AxialAngle
        {
            // Appends "AxialAngle". Reading it from two threads on one builder at once is
            // unsynchronized: both += steps read and write the same field, so one append can be
            // lost.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "AxialAngle" + "\"";
                else
                    m_queryBuilder.m_sqlString += "AxialAngle";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Catchment attribute
        public ComparisonOperator OBJ_Catchment
        {
            // Appends "Catchment"; in quoted mode the two added quote marks raise the added length
            // from 9 to 11 characters.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Catchment" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Catchment";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Certificate attribute
        public ComparisonOperator OBJ_Certificate
        {
            // Appends "Certificate", 11 characters bare. The property has no other effect on the
            // builder besides this single append.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Certificate" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Certificate";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ChannelGully attribute
        public ComparisonOperator OBJ_ChannelGully
        {
            // Appends "ChannelGully"; as with every getter here, the caller supplies any spaces,
            // operators or commas around it.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ChannelGully" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ChannelGully";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's ChannelType attribute
        public ComparisonOperator OBJ_ChannelType
        {
            // Appends "ChannelType", 11 characters bare, 13 quoted. m_queryType is only read here,
            // never changed.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ChannelType" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ChannelType";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's CleanOut attribute
        public ComparisonOperator OBJ_CleanOut
        {
            // Appends "CleanOut". The column name is a fixed literal, so no caller input reaches
            // the SQL text through this property.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "CleanOut" + "\"";
                else
                    m_queryBuilder.m_sqlString += "CleanOut";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's CleanOutRimInvert attribute
        public ComparisonOperator OBJ_CleanOutRimInvert
        {
            // Appends "CleanOutRimInvert", the longest name in this stretch at 17 characters bare,
            // 19 quoted.
            get
            {
                // Both branches write the same name; they differ only in the two quote characters
                // added around it when m_queryType equals 2.
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "CleanOutRimInvert" + "\"";
                else
                    m_queryBuilder.m_sqlString += "CleanOutRimInvert";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ClockPos attribute
        public ComparisonOperator OBJ_ClockPos
        {
            // Appends "ClockPos"; with m_sqlString "A = 1 AND " and bare mode the result is "A = 1
            // AND ClockPos".
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ClockPos" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ClockPos";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's CMPLength attribute
        public ComparisonOperator OBJ_CMPLength
        {
            // Appends "CMPLength" with the capital letters as written; in quoted mode that exact
            // casing becomes part of the identifier the database compares against.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "CMPLength" + "\"";
                else
                    m_queryBuilder.m_sqlString += "CMPLength";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ConnectionName attribute
        public ComparisonOperator OBJ_ConnectionName
        {
            // Appends "ConnectionName", 14 characters bare, 16 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ConnectionName" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ConnectionName";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ConnectionType attribute
        public ComparisonOperator OBJ_ConnectionType
        {
            // Appends "ConnectionType". Reading this and then ConnectionName with nothing between
            // them joins the two names with no separator.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ConnectionType" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ConnectionType";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ConstructionDate attribute
        public ComparisonOperator OBJ_ConstructionDate
        {
            // Appends "ConstructionDate", 16 characters bare; the getter does no formatting for
            // dates, it only writes the column name.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ConstructionDate" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ConstructionDate";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Control attribute
        public ComparisonOperator OBJ_Control
        {
            // Appends "Control", 7 characters bare or 9 quoted; a word like this that a SQL
            // dialect may also use as a keyword is delimited only in quoted mode.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Control" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Control";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Coverage attribute
        public ComparisonOperator OBJ_Coverage
        {
            // Appends "Coverage"; the returned ComparisonOperator gets the builder, not the column
            // name, so the name lives only in the builder's string.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Coverage" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Coverage";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Criticality attribute
        public ComparisonOperator OBJ_Criticality
        {
            // Appends "Criticality", 11 characters bare, 13 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Criticality" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Criticality";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's DataState attribute
        public ComparisonOperator OBJ_DataState
        {
            // Appends "DataState". As with every getter, evaluating it for display or debugging
            // counts as a read and adds the name to the SQL.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "DataState" + "\"";
                else
                    m_queryBuilder.m_sqlString += "DataState";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Declination attribute
        public ComparisonOperator OBJ_Declination
        {
            // Appends "Declination"; with m_queryType 2 the text added starts and ends with the
            // double quote character.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Declination" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Declination";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Deleted attribute
        public ComparisonOperator OBJ_Deleted
        {
            // Appends "Deleted", 7 characters bare. The getter writes only the name, so any test
            // value for this column comes from later calls on the returned operator.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Deleted" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Deleted";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Distance attribute
        public ComparisonOperator OBJ_Distance
        {
            // Appends "Distance", 8 characters bare or 10 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Distance" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Distance";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Drainage attribute
        public ComparisonOperator OBJ_Drainage
        {
            // Appends "Drainage"; reading DrainageArea right after it in bare mode gives
            // "DrainageDrainageArea", since no separator is inserted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Drainage" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Drainage";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's DrainageArea attribute
        public ComparisonOperator OBJ_DrainageArea
        {
            // Appends "DrainageArea", 12 characters bare, 14 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "DrainageArea" + "\"";
                else
                    m_queryBuilder.m_sqlString += "DrainageArea";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FinalCategory attribute
        public ComparisonOperator OBJ_FinalCategory
        {
            // Appends "FinalCategory", 13 characters bare. The branch on m_queryType is taken
            // fresh on each read.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FinalCategory" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FinalCategory";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Fixing attribute
        public ComparisonOperator OBJ_Fixing
        {
            // Appends "Fixing", 6 characters bare or 8 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Fixing" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Fixing";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FloodArea attribute
        public ComparisonOperator OBJ_FloodArea
        {
            // Appends "FloodArea". The getter never inspects what m_sqlString already holds, so it
            // appends whether or not the text before it is complete.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FloodArea" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FloodArea";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FlowDir attribute
        public ComparisonOperator OBJ_FlowDir
        {
            // Appends "FlowDir", 7 characters bare, 9 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FlowDir" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FlowDir";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FlushInterval attribute
        public ComparisonOperator OBJ_FlushInterval
        {
            // Appends "FlushInterval", 13 characters bare or 15 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FlushInterval" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FlushInterval";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Foreign_REF attribute
        public ComparisonOperator OBJ_Foreign_REF
        {
            // Appends "Foreign_REF", where the underscore and suffix are part of the written name;
            // 11 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Foreign_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Foreign_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ForeignWater attribute
        public ComparisonOperator OBJ_ForeignWater
        {
            // Appends "ForeignWater", a different column from Foreign_REF above; 12 characters
            // bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ForeignWater" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ForeignWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FrictionCoefficient attribute
        public ComparisonOperator OBJ_FrictionCoefficient
        {
            // Appends "FrictionCoefficient", 19 characters bare, 21 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FrictionCoefficient" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FrictionCoefficient";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FromLocation_REF attribute
        public ComparisonOperator OBJ_FromLocation_REF
        {
            // Appends "FromLocation_REF", 16 characters bare; the name is written exactly as in
            // the literal, including the _REF suffix.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FromLocation_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FromLocation_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FromMap attribute
        public ComparisonOperator OBJ_FromMap
        {
            // Appends "FromMap", 7 characters bare. Like each getter, it returns a new operator
            // rather than this QSECTION, so a chain moves on from the column to the comparison.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FromMap" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FromMap";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FromNode_REF attribute
        public ComparisonOperator OBJ_FromNode_REF
        {
            // Appends "FromNode_REF", 12 characters bare, 14 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FromNode_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FromNode_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FromNodeDepth attribute
        public ComparisonOperator OBJ_FromNodeDepth
        {
            // Appends "FromNodeDepth"; in bare mode with m_sqlString "X > 0 OR " the field becomes
            // "X > 0 OR FromNodeDepth".
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FromNodeDepth" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FromNodeDepth";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's FromPoint_REF attribute
        public ComparisonOperator OBJ_FromPoint_REF
        {
            // Appends "FromPoint_REF", 13 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FromPoint_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FromPoint_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's FunctionMask attribute
        public ComparisonOperator OBJ_FunctionMask
        {
            // Appends "FunctionMask", 12 characters bare or 14 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "FunctionMask" + "\"";
                else
                    m_queryBuilder.m_sqlString += "FunctionMask";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Geo_Comment attribute
        public ComparisonOperator OBJ_Geo_Comment
        {
            // Appends "Geo_Comment"; the Geo_ prefix is part of the column name that is written,
            // not added by the code.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Geo_Comment" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Geo_Comment";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Geo_HeightAccuracy attribute
        public ComparisonOperator OBJ_Geo_HeightAccuracy
        {
            // Appends "Geo_HeightAccuracy", 18 characters bare, 20 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Geo_HeightAccuracy" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Geo_HeightAccuracy";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Geo_ObjArt attribute
        public ComparisonOperator OBJ_Geo_ObjArt
        {
            // Appends "Geo_ObjArt", 10 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Geo_ObjArt" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Geo_ObjArt";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Geo_ObjectType attribute
        public ComparisonOperator OBJ_Geo_ObjectType
        {
            // Appends "Geo_ObjectType", 14 characters bare, 16 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Geo_ObjectType" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Geo_ObjectType";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Geo_PositionAccuracy attribute
        public ComparisonOperator OBJ_Geo_PositionAccuracy
        {
            // Appends "Geo_PositionAccuracy", 20 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Geo_PositionAccuracy" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Geo_PositionAccuracy";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Geo_ProcessDescription attribute
        public ComparisonOperator OBJ_Geo_ProcessDescription
        {
            // Appends "Geo_ProcessDescription", the longest name among the OBJ_ properties at 22
            // characters bare, 24 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Geo_ProcessDescription" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Geo_ProcessDescription";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's GroundWater attribute
        public ComparisonOperator OBJ_GroundWater
        {
            // Appends "GroundWater", 11 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "GroundWater" + "\"";
                else
                    m_queryBuilder.m_sqlString += "GroundWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Importance attribute
        public ComparisonOperator OBJ_Importance
        {
            // Appends "Importance", 10 characters bare or 12 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Importance" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Importance";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's InflowCraftWater attribute
        public ComparisonOperator OBJ_InflowCraftWater
        {
            // Appends "InflowCraftWater", 16 characters bare. This and the Inflow properties that
            // follow differ only in the literal written.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "InflowCraftWater" + "\"";
                else
                    m_queryBuilder.m_sqlString += "InflowCraftWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's InflowDomesticWater attribute
        public ComparisonOperator OBJ_InflowDomesticWater
        {
            // Appends "InflowDomesticWater", 19 characters bare, 21 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "InflowDomesticWater" + "\"";
                else
                    m_queryBuilder.m_sqlString += "InflowDomesticWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's InflowDryWater attribute
        public ComparisonOperator OBJ_InflowDryWater
        {
            // Appends "InflowDryWater", 14 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "InflowDryWater" + "\"";
                else
                    m_queryBuilder.m_sqlString += "InflowDryWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's InflowForeignWater attribute
        public ComparisonOperator OBJ_InflowForeignWater
        {
            // Appends "InflowForeignWater", 18 characters bare; note the separate ForeignWater and
            // Foreign_REF columns above.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "InflowForeignWater" + "\"";
                else
                    m_queryBuilder.m_sqlString += "InflowForeignWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's InflowIndustryWater attribute
        public ComparisonOperator OBJ_InflowIndustryWater
        {
            // Appends "InflowIndustryWater", 19 characters bare or 21 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "InflowIndustryWater" + "\"";
                else
                    m_queryBuilder.m_sqlString += "InflowIndustryWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's InflowRainWater attribute
        public ComparisonOperator OBJ_InflowRainWater
        {
            // Appends "InflowRainWater", 15 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "InflowRainWater" + "\"";
                else
                    m_queryBuilder.m_sqlString += "InflowRainWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's InflowWasteWater attribute
        public ComparisonOperator OBJ_InflowWasteWater
        {
            // Appends "InflowWasteWater", 16 characters bare, 18 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "InflowWasteWater" + "\"";
                else
                    m_queryBuilder.m_sqlString += "InflowWasteWater";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's InspInterval attribute
        public ComparisonOperator OBJ_InspInterval
        {
            // Appends "InspInterval", 12 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "InspInterval" + "\"";
                else
                    m_queryBuilder.m_sqlString += "InspInterval";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's JointingMethod attribute
        public ComparisonOperator OBJ_JointingMethod
        {
            // Appends "JointingMethod", 14 characters bare or 16 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "JointingMethod" + "\"";
                else
                    m_queryBuilder.m_sqlString += "JointingMethod";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Key attribute
        public ComparisonOperator OBJ_Key
        {
            // Appends "Key", only 3 characters bare or 5 quoted. KEY is a keyword in standard SQL,
            // so in the bare branch the database may not read it as a column name; the quoted
            // branch delimits it.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Key" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Key";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Leg_FK attribute
        public ComparisonOperator OBJ_Leg_FK
        {
            // Appends "Leg_FK", 6 characters bare or 8 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Leg_FK" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Leg_FK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's LegOrder attribute
        public ComparisonOperator OBJ_LegOrder
        {
            // Appends "LegOrder", 8 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "LegOrder" + "\"";
                else
                    m_queryBuilder.m_sqlString += "LegOrder";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Length attribute
        public ComparisonOperator OBJ_Length
        {
            // Appends "Length"; with m_sqlString empty and m_queryType 2 the field becomes 8
            // characters, the word between two double quotes.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Length" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Length";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's LengthRef attribute
        public ComparisonOperator OBJ_LengthRef
        {
            // Appends "LengthRef", a separate column from Length; reading Length then LengthRef in
            // bare mode yields "LengthLengthRef".
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "LengthRef" + "\"";
                else
                    m_queryBuilder.m_sqlString += "LengthRef";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's LibraryID attribute
        public ComparisonOperator OBJ_LibraryID
        {
            // Appends "LibraryID", 9 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "LibraryID" + "\"";
                else
                    m_queryBuilder.m_sqlString += "LibraryID";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Lining attribute
        public ComparisonOperator OBJ_Lining
        {
            // Appends "Lining", 6 characters bare or 8 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Lining" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Lining";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's LiningMaterial attribute
        public ComparisonOperator OBJ_LiningMaterial
        {
            // Appends "LiningMaterial", 14 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "LiningMaterial" + "\"";
                else
                    m_queryBuilder.m_sqlString += "LiningMaterial";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's LiningSelfSupporting attribute
        public ComparisonOperator OBJ_LiningSelfSupporting
        {
            // Appends "LiningSelfSupporting", 20 characters bare, 22 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "LiningSelfSupporting" + "\"";
                else
                    m_queryBuilder.m_sqlString += "LiningSelfSupporting";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's LiningType attribute
        public ComparisonOperator OBJ_LiningType
        {
            // Appends "LiningType", 10 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "LiningType" + "\"";
                else
                    m_queryBuilder.m_sqlString += "LiningType";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Locality attribute
        public ComparisonOperator OBJ_Locality
        {
            // Appends "Locality", 8 characters bare or 10 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Locality" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Locality";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Material attribute
        public ComparisonOperator OBJ_Material
        {
            // Appends "Material", 8 characters bare; the LiningMaterial and ProtectionMaterial
            // columns are written by their own properties.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Material" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Material";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Measuring attribute
        public ComparisonOperator OBJ_Measuring
        {
            // Appends "Measuring", 9 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Measuring" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Measuring";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Memo attribute
        public ComparisonOperator OBJ_Memo
        {
            // Appends "Memo", 4 characters bare or 6 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Memo" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Memo";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's MidDepth attribute
        public ComparisonOperator OBJ_MidDepth
        {
            // Appends "MidDepth", 8 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "MidDepth" + "\"";
                else
                    m_queryBuilder.m_sqlString += "MidDepth";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's MidPoint_REF attribute
        public ComparisonOperator OBJ_MidPoint_REF
        {
            // Appends "MidPoint_REF", 12 characters bare, 14 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "MidPoint_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "MidPoint_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Number attribute
        public ComparisonOperator OBJ_Number
        {
            // Appends "Number", 6 characters bare. Unlike OBJ_AssetNumber, which writes
            // "AssetNumber", this writes only the single word.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Number" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Number";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ObjectSubClass_FK attribute
        public ComparisonOperator OBJ_ObjectSubClass_FK
        {
            // Appends "ObjectSubClass_FK", 17 characters bare or 19 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ObjectSubClass_FK" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ObjectSubClass_FK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Offset attribute
        public ComparisonOperator OBJ_Offset
        {
            // Appends "Offset", 6 characters bare; the bare branch leaves it undelimited in
            // dialects that treat it as a keyword.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Offset" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Offset";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's OldKey attribute
        public ComparisonOperator OBJ_OldKey
        {
            // Appends "OldKey", 6 characters bare, a different column from the one OBJ_Key writes.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "OldKey" + "\"";
                else
                    m_queryBuilder.m_sqlString += "OldKey";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's OverallCostFactor attribute
        public ComparisonOperator OBJ_OverallCostFactor
        {
            // Appends "OverallCostFactor", 17 characters bare or 19 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "OverallCostFactor" + "\"";
                else
                    m_queryBuilder.m_sqlString += "OverallCostFactor";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Ownership attribute
        public ComparisonOperator OBJ_Ownership
        {
            // Appends "Ownership", 9 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Ownership" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Ownership";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's PipeCount attribute
        public ComparisonOperator OBJ_PipeCount
        {
            // Appends "PipeCount", 9 characters bare or 11 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PipeCount" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PipeCount";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's PipeHeightOrDia attribute
        public ComparisonOperator OBJ_PipeHeightOrDia
        {
            // Appends "PipeHeightOrDia", 15 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PipeHeightOrDia" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PipeHeightOrDia";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's PipeJointLength attribute
        public ComparisonOperator OBJ_PipeJointLength
        {
            // Appends "PipeJointLength", 15 characters bare, 17 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PipeJointLength" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PipeJointLength";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's PipeLength attribute
        public ComparisonOperator OBJ_PipeLength
        {
            // Appends "PipeLength", 10 characters bare; Length, RealLength, CMPLength and
            // PipeJointLength are each separate properties with their own literal.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PipeLength" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PipeLength";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's PipeThickness attribute
        public ComparisonOperator OBJ_PipeThickness
        {
            // Appends "PipeThickness", 13 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PipeThickness" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PipeThickness";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's PipeType attribute
        public ComparisonOperator OBJ_PipeType
        {
            // Appends "PipeType", 8 characters bare or 10 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PipeType" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PipeType";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's PK attribute
        public ComparisonOperator OBJ_PK
        {
            // Appends "PK", the shortest name in the class at 2 characters bare or 4 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PK" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's PLRSuffix attribute
        public ComparisonOperator OBJ_PLRSuffix
        {
            // Appends "PLRSuffix" with its capital letters unchanged, 9 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PLRSuffix" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PLRSuffix";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Population attribute
        public ComparisonOperator OBJ_Population
        {
            // Appends "Population", 10 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Population" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Population";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's PressTestProcess attribute
        public ComparisonOperator OBJ_PressTestProcess
        {
            // Appends "PressTestProcess", 16 characters bare or 18 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PressTestProcess" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PressTestProcess";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Profile attribute
        public ComparisonOperator OBJ_Profile
        {
            // Appends "Profile"; reading ProfileState right after it in bare mode gives
            // "ProfileProfileState".
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Profile" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Profile";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ProfileState attribute
        public ComparisonOperator OBJ_ProfileState
        {
            // Appends "ProfileState", 12 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ProfileState" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ProfileState";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Project_FK attribute
        public ComparisonOperator OBJ_Project_FK
        {
            // Appends "Project_FK", 10 characters bare, 12 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Project_FK" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Project_FK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Property_REF attribute
        public ComparisonOperator OBJ_Property_REF
        {
            // Appends "Property_REF", 12 characters bare; PropertyLine below is a different name
            // of the same length.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Property_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Property_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's PropertyLine attribute
        public ComparisonOperator OBJ_PropertyLine
        {
            // Appends "PropertyLine", 12 characters bare or 14 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "PropertyLine" + "\"";
                else
                    m_queryBuilder.m_sqlString += "PropertyLine";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Protection attribute
        public ComparisonOperator OBJ_Protection
        {
            // Appends "Protection", 10 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Protection" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Protection";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's ProtectionArea attribute
        public ComparisonOperator OBJ_ProtectionArea
        {
            // Appends "ProtectionArea", 14 characters bare, 16 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ProtectionArea" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ProtectionArea";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ProtectionMaterial attribute
        public ComparisonOperator OBJ_ProtectionMaterial
        {
            // Appends "ProtectionMaterial", 18 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ProtectionMaterial" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ProtectionMaterial";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's RatedPressure attribute
        public ComparisonOperator OBJ_RatedPressure
        {
            // Appends "RatedPressure", 13 characters bare or 15 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "RatedPressure" + "\"";
                else
                    m_queryBuilder.m_sqlString += "RatedPressure";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Rating attribute
        public ComparisonOperator OBJ_Rating
        {
            // Appends "Rating", 6 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Rating" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Rating";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's RealLength attribute
        public ComparisonOperator OBJ_RealLength
        {
            // Appends "RealLength", 10 characters bare, 12 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "RealLength" + "\"";
                else
                    m_queryBuilder.m_sqlString += "RealLength";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's RenewDate attribute
        public ComparisonOperator OBJ_RenewDate
        {
            // Appends "RenewDate", 9 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "RenewDate" + "\"";
                else
                    m_queryBuilder.m_sqlString += "RenewDate";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's RepairCostFactor attribute
        public ComparisonOperator OBJ_RepairCostFactor
        {
            // Appends "RepairCostFactor", 16 characters bare; OverallCostFactor is written by its
            // own property.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "RepairCostFactor" + "\"";
                else
                    m_queryBuilder.m_sqlString += "RepairCostFactor";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's RetainIncidence attribute
        public ComparisonOperator OBJ_RetainIncidence
        {
            // Appends "RetainIncidence", 15 characters bare or 17 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "RetainIncidence" + "\"";
                else
                    m_queryBuilder.m_sqlString += "RetainIncidence";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's RoughnessCoefficient attribute
        public ComparisonOperator OBJ_RoughnessCoefficient
        {
            // Appends "RoughnessCoefficient", 20 characters bare, a different column from
            // FrictionCoefficient.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "RoughnessCoefficient" + "\"";
                else
                    m_queryBuilder.m_sqlString += "RoughnessCoefficient";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Section_REF attribute
        public ComparisonOperator OBJ_Section_REF
        {
            // Appends "Section_REF", 11 characters bare, 13 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Section_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Section_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's SectionType attribute
        public ComparisonOperator OBJ_SectionType
        {
            // Appends "SectionType", also 11 characters bare, so the lengths added by this and
            // Section_REF match.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "SectionType" + "\"";
                else
                    m_queryBuilder.m_sqlString += "SectionType";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Shape attribute
        public ComparisonOperator OBJ_Shape
        {
            // Appends "Shape", 5 characters bare or 7 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Shape" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Shape";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Shape_WKT attribute
        public ComparisonOperator OBJ_Shape_WKT
        {
            // Appends "Shape_WKT", 9 characters bare; Shape above is a separate column.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Shape_WKT" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Shape_WKT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Situation attribute
        public ComparisonOperator OBJ_Situation
        {
            // Appends "Situation", 9 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Situation" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Situation";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Size1 attribute
        public ComparisonOperator OBJ_Size1
        {
            // Appends "Size1", 5 characters bare or 7 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Size1" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Size1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Size2 attribute
        public ComparisonOperator OBJ_Size2
        {
            // Appends "Size2"; reading Size1 then Size2 in bare mode gives "Size1Size2", 10
            // characters.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Size2" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Size2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's SoilType attribute
        public ComparisonOperator OBJ_SoilType
        {
            // Appends "SoilType", 8 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "SoilType" + "\"";
                else
                    m_queryBuilder.m_sqlString += "SoilType";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's SortOrder attribute
        public ComparisonOperator OBJ_SortOrder
        {
            // Appends "SortOrder", 9 characters bare. The name only enters the string at the
            // position where it is read; this getter does not itself add any ordering clause.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "SortOrder" + "\"";
                else
                    m_queryBuilder.m_sqlString += "SortOrder";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Spare1 attribute
        public ComparisonOperator OBJ_Spare1
        {
            // Appends "Spare1", 6 characters bare or 8 quoted. The properties Spare1 to Spare10
            // each write only their own numbered literal.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare1" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Spare10 attribute
        public ComparisonOperator OBJ_Spare10
        {
            // Appends "Spare10", 7 characters bare. Its place between Spare1 and Spare2 in the
            // class has no effect; only the order of reads decides the order in the string.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare10" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare10";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Spare2 attribute
        public ComparisonOperator OBJ_Spare2
        {
            // Appends "Spare2", 6 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare2" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Spare3 attribute
        public ComparisonOperator OBJ_Spare3
        {
            // Appends "Spare3", 6 characters bare or 8 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare3" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare3";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Spare4 attribute
        public ComparisonOperator OBJ_Spare4
        {
            // Appends "Spare4", 6 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare4" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare4";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's Spare5 attribute
        public ComparisonOperator OBJ_Spare5
        {
            // Appends "Spare5"; with m_sqlString "Spare4 = 1 AND " in bare mode the result is
            // "Spare4 = 1 AND Spare5".
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare5" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare5";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Spare6 attribute
        public ComparisonOperator OBJ_Spare6
        {
            // Appends "Spare6", 6 characters bare or 8 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare6" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare6";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Spare7 attribute
        public ComparisonOperator OBJ_Spare7
        {
            // Appends "Spare7", 6 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare7" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare7";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Spare8 attribute
        public ComparisonOperator OBJ_Spare8
        {
            // Appends "Spare8", 6 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare8" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare8";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Spare9 attribute
        public ComparisonOperator OBJ_Spare9
        {
            // Appends "Spare9", 6 characters bare or 8 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Spare9" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Spare9";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's SpecialPipe attribute
        public ComparisonOperator OBJ_SpecialPipe
        {
            // Appends "SpecialPipe", 11 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "SpecialPipe" + "\"";
                else
                    m_queryBuilder.m_sqlString += "SpecialPipe";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's StartupDate attribute
        public ComparisonOperator OBJ_StartupDate
        {
            // Appends "StartupDate", 11 characters bare, 13 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "StartupDate" + "\"";
                else
                    m_queryBuilder.m_sqlString += "StartupDate";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's State attribute
        public ComparisonOperator OBJ_State
        {
            // Appends "State", 5 characters bare; DataState and ProfileState are written by their
            // own properties.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "State" + "\"";
                else
                    m_queryBuilder.m_sqlString += "State";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Steep attribute
        public ComparisonOperator OBJ_Steep
        {
            // Appends "Steep", 5 characters bare or 7 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Steep" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Steep";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Storage attribute
        public ComparisonOperator OBJ_Storage
        {
            // Appends "Storage", 7 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Storage" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Storage";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Surface attribute
        public ComparisonOperator OBJ_Surface
        {
            // Appends "Surface", 7 characters bare or 9 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Surface" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Surface";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's SysControl attribute
        public ComparisonOperator OBJ_SysControl
        {
            // Appends "SysControl", 10 characters bare; Control above is a separate name.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "SysControl" + "\"";
                else
                    m_queryBuilder.m_sqlString += "SysControl";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's SysData attribute
        public ComparisonOperator OBJ_SysData
        {
            // Appends "SysData", 7 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "SysData" + "\"";
                else
                    m_queryBuilder.m_sqlString += "SysData";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's System attribute
        public ComparisonOperator OBJ_System
        {
            // Appends "System", 6 characters bare or 8 quoted; like the other single common words
            // here, it is delimited only in quoted mode.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "System" + "\"";
                else
                    m_queryBuilder.m_sqlString += "System";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's TakeOffReference attribute
        public ComparisonOperator OBJ_TakeOffReference
        {
            // Appends "TakeOffReference", 16 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "TakeOffReference" + "\"";
                else
                    m_queryBuilder.m_sqlString += "TakeOffReference";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's TangentAngle attribute
        public ComparisonOperator OBJ_TangentAngle
        {
            // Appends "TangentAngle", 12 characters bare, 14 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "TangentAngle" + "\"";
                else
                    m_queryBuilder.m_sqlString += "TangentAngle";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's TapLocation attribute
        public ComparisonOperator OBJ_TapLocation
        {
            // Appends "TapLocation", 11 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "TapLocation" + "\"";
                else
                    m_queryBuilder.m_sqlString += "TapLocation";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's TechAsst_FK attribute
        public ComparisonOperator OBJ_TechAsst_FK
        {
            // Appends "TechAsst_FK", 11 characters bare or 13 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "TechAsst_FK" + "\"";
                else
                    m_queryBuilder.m_sqlString += "TechAsst_FK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's TimeStamp attribute
        public ComparisonOperator OBJ_TimeStamp
        {
            // Appends "TimeStamp", 9 characters bare. TIMESTAMP is a standard SQL keyword, so only
            // the quoted branch marks it as a column name.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "TimeStamp" + "\"";
                else
                    m_queryBuilder.m_sqlString += "TimeStamp";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's ToLocation_REF attribute
        public ComparisonOperator OBJ_ToLocation_REF
        {
            // Appends "ToLocation_REF", 14 characters bare, the counterpart name to
            // FromLocation_REF.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ToLocation_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ToLocation_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's ToMap attribute
        public ComparisonOperator OBJ_ToMap
        {
            // Appends "ToMap", 5 characters bare or 7 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ToMap" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ToMap";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ToNode_REF attribute
        public ComparisonOperator OBJ_ToNode_REF
        {
            // Appends "ToNode_REF", 10 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ToNode_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ToNode_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ToNodeDepth attribute
        public ComparisonOperator OBJ_ToNodeDepth
        {
            // Appends "ToNodeDepth", 11 characters bare, 13 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ToNodeDepth" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ToNodeDepth";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's ToPoint_REF attribute
        public ComparisonOperator OBJ_ToPoint_REF
        {
            // Appends "ToPoint_REF", 11 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "ToPoint_REF" + "\"";
                else
                    m_queryBuilder.m_sqlString += "ToPoint_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's TransformMatrix attribute
        public ComparisonOperator OBJ_TransformMatrix
        {
            // Appends "TransformMatrix", 15 characters bare or 17 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "TransformMatrix" + "\"";
                else
                    m_queryBuilder.m_sqlString += "TransformMatrix";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Type attribute
        public ComparisonOperator OBJ_Type
        {
            // Appends "Type", 4 characters bare. ChannelType, PipeType and the other names ending
            // in Type are written by separate properties.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Type" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Type";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Unit attribute
        public ComparisonOperator OBJ_Unit
        {
            // Appends "Unit", 4 characters bare or 6 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Unit" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Unit";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's Usage attribute
        public ComparisonOperator OBJ_Usage
        {
            // Appends "Usage", 5 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "Usage" + "\"";
                else
                    m_queryBuilder.m_sqlString += "Usage";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's WasteWaterType attribute
        public ComparisonOperator OBJ_WasteWaterType
        {
            // Appends "WasteWaterType", 14 characters bare, 16 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "WasteWaterType" + "\"";
                else
                    m_queryBuilder.m_sqlString += "WasteWaterType";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's WaterConsumption attribute
        public ComparisonOperator OBJ_WaterConsumption
        {
            // Appends "WaterConsumption", 16 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "WaterConsumption" + "\"";
                else
                    m_queryBuilder.m_sqlString += "WaterConsumption";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's WaterFlow attribute
        public ComparisonOperator OBJ_WaterFlow
        {
            // Appends "WaterFlow", 9 characters bare or 11 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "WaterFlow" + "\"";
                else
                    m_queryBuilder.m_sqlString += "WaterFlow";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's WaterLevelProtection attribute
        public ComparisonOperator OBJ_WaterLevelProtection
        {
            // Appends "WaterLevelProtection", 20 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "WaterLevelProtection" + "\"";
                else
                    m_queryBuilder.m_sqlString += "WaterLevelProtection";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's V_OBJ_HasCombinedOrAbandoned attribute
        public ComparisonOperator V_OBJ_HasCombinedOrAbandoned
        {
            // Unlike the OBJ_ properties, whose OBJ_ prefix is not part of the written name, the
            // V_OBJ_ properties write their full property name, prefix included. Here that is
            // "V_OBJ_HasCombinedOrAbandoned", 28 characters bare and 30 quoted, the longest name
            // in the class.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "V_OBJ_HasCombinedOrAbandoned" + "\"";
                else
                    m_queryBuilder.m_sqlString += "V_OBJ_HasCombinedOrAbandoned";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's V_OBJ_HasMeasurement attribute
        public ComparisonOperator V_OBJ_HasMeasurement
        {
            // Appends "V_OBJ_HasMeasurement" in full, 20 characters bare or 22 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "V_OBJ_HasMeasurement" + "\"";
                else
                    m_queryBuilder.m_sqlString += "V_OBJ_HasMeasurement";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's V_OBJ_HasMHProtocol attribute
        public ComparisonOperator V_OBJ_HasMHProtocol
        {
            // Appends "V_OBJ_HasMHProtocol", 19 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "V_OBJ_HasMHProtocol" + "\"";
                else
                    m_queryBuilder.m_sqlString += "V_OBJ_HasMHProtocol";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's V_OBJ_HasMultiInspections attribute
        public ComparisonOperator V_OBJ_HasMultiInspections
        {
            // Appends "V_OBJ_HasMultiInspections", 25 characters bare, 27 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "V_OBJ_HasMultiInspections" + "\"";
                else
                    m_queryBuilder.m_sqlString += "V_OBJ_HasMultiInspections";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        //------------------------------------------------
        //Indicates one SECTION's V_OBJ_HasSat attribute
        public ComparisonOperator V_OBJ_HasSat
        {
            // Appends "V_OBJ_HasSat", 12 characters bare.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "V_OBJ_HasSat" + "\"";
                else
                    m_queryBuilder.m_sqlString += "V_OBJ_HasSat";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's V_OBJ_HasScans attribute
        public ComparisonOperator V_OBJ_HasScans
        {
            // Appends "V_OBJ_HasScans", 14 characters bare or 16 quoted.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "V_OBJ_HasScans" + "\"";
                else
                    m_queryBuilder.m_sqlString += "V_OBJ_HasScans";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        //------------------------------------------------
        //Indicates one SECTION's V_OBJ_HasVideo attribute
        public ComparisonOperator V_OBJ_HasVideo
        {
            // Appends "V_OBJ_HasVideo", 14 characters bare; like every getter above, each read
            // adds the name once more to the shared builder.
            get
            {
                if (m_queryBuilder.m_queryType == 2)  //Command builder
                    m_queryBuilder.m_sqlString += "\"" + "V_OBJ_HasVideo" + "\"";
                else
                    m_queryBuilder.m_sqlString += "V_OBJ_HasVideo";

                return new ComparisonOperator(m_queryBuilder);
            }
            // As with every property in this class, assignment is accepted and ignored, so only
            // reading the property has any effect on the builder.
            set
            {
            }
        }
    }
}
