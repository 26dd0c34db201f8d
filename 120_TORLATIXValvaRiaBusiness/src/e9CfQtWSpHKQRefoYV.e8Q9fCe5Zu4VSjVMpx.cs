namespace TORLATIX.ValvaRia.Business
{
    #region Usings

    using System;

    #endregion

    /// <summary>
    ///     Provides the node part columns and conditions for the query builder.
    /// </summary>
    public class QNODPART
    {
        #region Fields

        /// <summary>
        ///     The QueryBuilder instance.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="QNODPART" /> class.
        /// </summary>
        /// <param name="qb"> The query builder instance. </param>
        public QNODPART(QueryBuilder qb)
        {
            // The builder is held, not copied. All properties append to that builder's
            // m_sqlString, so one QNODPART must only be used with the query it was created for.
            this.m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the NOP_BearingDia.
        /// </summary>
        /// <value> The Nop bearing dia. </value>
        public ComparisonOperator NOP_BearingDia
        {
            // Reading this getter is not free. Every read appends the column name to m_sqlString
            // again, so two reads (including an inspection in a debugger watch) put the name into
            // the query twice.
            get
            {
                // Query type 2 requires table-qualified names, for example "Node_Part.BearingDia".
                // Any other value appends the bare column name "BearingDia".
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.BearingDia";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "BearingDia";
                }

                // The returned operator holds the same QueryBuilder, so the comparison it appends
                // continues directly after this column name. Nothing separates the two, so the
                // operator step must supply its own spacing.
                return new ComparisonOperator(this.m_queryBuilder);
            }

            // The setter discards the value. Assigning to this property has no effect on the query
            // being built.
            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_BearingWidth.
        /// </summary>
        /// <value> The Nop bearing width. </value>
        public ComparisonOperator NOP_BearingWidth
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.BearingWidth";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "BearingWidth";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_BenchPresent.
        /// </summary>
        /// <value> The Nop bench present. </value>
        public ComparisonOperator NOP_BenchPresent
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.BenchPresent";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "BenchPresent";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Brand.
        /// </summary>
        /// <value> The Nop brand. </value>
        public ComparisonOperator NOP_Brand
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Brand";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Brand";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Certificate.
        /// </summary>
        /// <value> The Nop certificate. </value>
        public ComparisonOperator NOP_Certificate
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Certificate";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Certificate";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_ChannelInstalled.
        /// </summary>
        /// <value> The Nop channel installed. </value>
        public ComparisonOperator NOP_ChannelInstalled
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.ChannelInstalled";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "ChannelInstalled";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Class.
        /// </summary>
        /// <value> The Nop class. </value>
        public ComparisonOperator NOP_Class
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Class";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Class";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Condition.
        /// </summary>
        /// <value> The Nop condition. </value>
        public ComparisonOperator NOP_Condition
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Condition";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Condition";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_ConstructionDate.
        /// </summary>
        /// <value> The Nop construction date. </value>
        public ComparisonOperator NOP_ConstructionDate
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // This is a date column, but the getter only appends its name. Formatting the
                    // date literal is left to the comparison step that follows.
                    this.m_queryBuilder.m_sqlString += "Node_Part.ConstructionDate";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "ConstructionDate";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_CoverType.
        /// </summary>
        /// <value> The Nop cover type. </value>
        public ComparisonOperator NOP_CoverType
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.CoverType";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "CoverType";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_DataState.
        /// </summary>
        /// <value> The Nop data state. </value>
        public ComparisonOperator NOP_DataState
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.DataState";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "DataState";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Deleted.
        /// </summary>
        /// <value> The Nop deleted. </value>
        public ComparisonOperator NOP_Deleted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Deleted";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Deleted";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_DepthTo.
        /// </summary>
        /// <value> The Nop depth to. </value>
        public ComparisonOperator NOP_DepthTo
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.DepthTo";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "DepthTo";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Description.
        /// </summary>
        /// <value> The Nop description. </value>
        public ComparisonOperator NOP_Description
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Description";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Description";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Document.
        /// </summary>
        /// <value> The Nop document. </value>
        public ComparisonOperator NOP_Document
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Document";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Document";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Entry.
        /// </summary>
        /// <value> The Nop entry. </value>
        public ComparisonOperator NOP_Entry
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Entry";
                }
                else
                {
                    // Entry and Exit are appended as plain identifiers with no quoting.
                    this.m_queryBuilder.m_sqlString += "Entry";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Exit.
        /// </summary>
        /// <value> The Nop exit. </value>
        public ComparisonOperator NOP_Exit
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Exit";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Exit";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Exposures.
        /// </summary>
        /// <value> The Nop exposures. </value>
        public ComparisonOperator NOP_Exposures
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Exposures";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Exposures";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Fender.
        /// </summary>
        /// <value> The Nop fender. </value>
        public ComparisonOperator NOP_Fender
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Fender";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Fender";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Foreign_REF.
        /// </summary>
        /// <value> The Nop foreign_ REF. </value>
        public ComparisonOperator NOP_Foreign_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Foreign_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Foreign_REF";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_FrameFit.
        /// </summary>
        /// <value> The Nop frame fit. </value>
        public ComparisonOperator NOP_FrameFit
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.FrameFit";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "FrameFit";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Gully.
        /// </summary>
        /// <value> The Nop gully. </value>
        public ComparisonOperator NOP_Gully
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Gully";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Gully";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Height.
        /// </summary>
        /// <value> The Nop height. </value>
        public ComparisonOperator NOP_Height
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Height";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Height";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_HoleDia.
        /// </summary>
        /// <value> The Nop hole dia. </value>
        public ComparisonOperator NOP_HoleDia
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.HoleDia";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "HoleDia";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_HoleSize.
        /// </summary>
        /// <value> The Nop hole size. </value>
        public ComparisonOperator NOP_HoleSize
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.HoleSize";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "HoleSize";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_InsertType.
        /// </summary>
        /// <value> The Nop insert type. </value>
        public ComparisonOperator NOP_InsertType
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.InsertType";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "InsertType";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_InvertLevel.
        /// </summary>
        /// <value> The Nop invert level. </value>
        public ComparisonOperator NOP_InvertLevel
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.InvertLevel";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "InvertLevel";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Joint.
        /// </summary>
        /// <value> The Nop joint. </value>
        public ComparisonOperator NOP_Joint
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Joint";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Joint";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Key.
        /// </summary>
        /// <value> The Nop key. </value>
        public ComparisonOperator NOP_Key
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // The property is named NOP_Key, but the column it appends is PartKey.
                    this.m_queryBuilder.m_sqlString += "Node_Part.PartKey";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "PartKey";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Lining.
        /// </summary>
        /// <value> The Nop lining. </value>
        public ComparisonOperator NOP_Lining
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Lining";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Lining";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Lining2.
        /// </summary>
        /// <value> The Nop lining2. </value>
        public ComparisonOperator NOP_Lining2
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Lining2 is a separate column from Lining and is appended independently.
                    this.m_queryBuilder.m_sqlString += "Node_Part.Lining2";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Lining2";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Load.
        /// </summary>
        /// <value> The Nop load. </value>
        public ComparisonOperator NOP_Load
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Load is appended verbatim, without quoting. In the bare form the database
                    // must accept it as a column name.
                    this.m_queryBuilder.m_sqlString += "Node_Part.Load";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Load";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Manufacturer_REF.
        /// </summary>
        /// <value> The Nop manufacturer_ REF. </value>
        public ComparisonOperator NOP_Manufacturer_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Manufacturer_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Manufacturer_REF";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Material.
        /// </summary>
        /// <value> The Nop material. </value>
        public ComparisonOperator NOP_Material
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Material";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Material";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Material2.
        /// </summary>
        /// <value> The Nop material2. </value>
        public ComparisonOperator NOP_Material2
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Material2 is a separate column from Material and is appended independently.
                    this.m_queryBuilder.m_sqlString += "Node_Part.Material2";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Material2";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Measuring.
        /// </summary>
        /// <value> The Nop measuring. </value>
        public ComparisonOperator NOP_Measuring
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Measuring";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Measuring";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Memo.
        /// </summary>
        /// <value> The Nop memo. </value>
        public ComparisonOperator NOP_Memo
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Memo";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Memo";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Mounting.
        /// </summary>
        /// <value> The Nop mounting. </value>
        public ComparisonOperator NOP_Mounting
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Mounting";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Mounting";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Node_FK.
        /// </summary>
        /// <value> The Nop node_ fk. </value>
        public ComparisonOperator NOP_Node_FK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Node_FK links the part to its node. Comparing it is how a query restricts
                    // parts to one node.
                    this.m_queryBuilder.m_sqlString += "Node_Part.Node_FK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Node_FK";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Number.
        /// </summary>
        /// <value> The Nop number. </value>
        public ComparisonOperator NOP_Number
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Number";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Number";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_PartType.
        /// </summary>
        /// <value> The Nop part type. </value>
        public ComparisonOperator NOP_PartType
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.PartType";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "PartType";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_PictureImage.
        /// </summary>
        /// <value> The Nop picture image. </value>
        public ComparisonOperator NOP_PictureImage
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.PictureImage";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "PictureImage";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_PK.
        /// </summary>
        /// <value> The Nop pk. </value>
        public ComparisonOperator NOP_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // The property is named NOP_PK, but the column it appends is PartPart_PK. This
                    // is the same key the V_ conditions use to join each part view to v_Node_Part.
                    this.m_queryBuilder.m_sqlString += "Node_Part.PartPart_PK";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "PartPart_PK";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Point_REF.
        /// </summary>
        /// <value> The Nop point_ REF. </value>
        public ComparisonOperator NOP_Point_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Point_REF";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Point_REF";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Profile.
        /// </summary>
        /// <value> The Nop profile. </value>
        public ComparisonOperator NOP_Profile
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Profile";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Profile";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Protection.
        /// </summary>
        /// <value> The Nop protection. </value>
        public ComparisonOperator NOP_Protection
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Protection";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Protection";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_RenewDate.
        /// </summary>
        /// <value> The Nop renew date. </value>
        public ComparisonOperator NOP_RenewDate
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.RenewDate";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "RenewDate";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_RingCount.
        /// </summary>
        /// <value> The Nop ring count. </value>
        public ComparisonOperator NOP_RingCount
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.RingCount";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "RingCount";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Sealing.
        /// </summary>
        /// <value> The Nop sealing. </value>
        public ComparisonOperator NOP_Sealing
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Sealing";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Sealing";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_SerialNo.
        /// </summary>
        /// <value> The Nop serial no. </value>
        public ComparisonOperator NOP_SerialNo
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.SerialNo";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "SerialNo";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Shape.
        /// </summary>
        /// <value> The Nop shape. </value>
        public ComparisonOperator NOP_Shape
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Shape";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Shape";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Size1.
        /// </summary>
        /// <value> The Nop size 1. </value>
        public ComparisonOperator NOP_Size1
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Size1 and Size2 are separate columns, each appended by its own property.
                    this.m_queryBuilder.m_sqlString += "Node_Part.Size1";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Size1";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Size2.
        /// </summary>
        /// <value> The Nop size 2. </value>
        public ComparisonOperator NOP_Size2
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Size2";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Size2";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_SortOrder.
        /// </summary>
        /// <value> The Nop sorting order. </value>
        public ComparisonOperator NOP_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // SortOrder is an ordinary column here. It is appended into the condition
                    // text, not into an ORDER BY.
                    this.m_queryBuilder.m_sqlString += "Node_Part.SortOrder";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "SortOrder";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_StartupDate.
        /// </summary>
        /// <value> The Nop startup date. </value>
        public ComparisonOperator NOP_StartupDate
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.StartupDate";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "StartupDate";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Steps.
        /// </summary>
        /// <value> The Nop steps. </value>
        public ComparisonOperator NOP_Steps
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Steps";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Steps";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_StepsMaterial.
        /// </summary>
        /// <value> The Nop material of the steps. </value>
        public ComparisonOperator NOP_StepsMaterial
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.StepsMaterial";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "StepsMaterial";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_SysData.
        /// </summary>
        /// <value> The Nop sys data. </value>
        public ComparisonOperator NOP_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.SysData";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "SysData";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_System.
        /// </summary>
        /// <value> The Nop system. </value>
        public ComparisonOperator NOP_System
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // System is appended unquoted, exactly like the other names.
                    this.m_queryBuilder.m_sqlString += "Node_Part.System";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "System";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_TimeStamp.
        /// </summary>
        /// <value> The Nop time stamp. </value>
        public ComparisonOperator NOP_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // TimeStamp is appended unquoted, like every other column here.
                    this.m_queryBuilder.m_sqlString += "Node_Part.TimeStamp";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "TimeStamp";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Type.
        /// </summary>
        /// <value> The Nop type. </value>
        public ComparisonOperator NOP_Type
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Type is appended unquoted. Outside query type 2 it is the bare word Type.
                    this.m_queryBuilder.m_sqlString += "Node_Part.Type";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Type";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Ventilation.
        /// </summary>
        /// <value> The Nop ventilation. </value>
        public ComparisonOperator NOP_Ventilation
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Ventilation";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Ventilation";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the NOP_Wall.
        /// </summary>
        /// <value> The Nop wall. </value>
        public ComparisonOperator NOP_Wall
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString += "Node_Part.Wall";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Wall";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_Condition.
        /// </summary>
        /// <value> The V_ Nop condition. </value>
        public ComparisonOperator V_NOP_Condition
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Unlike the NOP_ columns, this qualifies with the v_Node_Part view rather
                    // than the Node_Part table. It therefore only works where that view is part of
                    // the FROM clause.
                    this.m_queryBuilder.m_sqlString += "v_Node_Part.Condition";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString += "Condition";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverConditionBoltsMissing.
        /// </summary>
        /// <value> The V_ Nop cover condition bolts missing. </value>
        public ComparisonOperator V_NOP_CoverConditionBoltsMissing
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Every condition property appends a complete predicate, not just a column. It
                    // is wrapped in parentheses so that an AND or OR appended later cannot split
                    // the code test from the join test. Query type 2 wraps the column in the ODBC
                    // CONVERT scalar function with SQL_INTEGER, so the IN list is compared as
                    // integers.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.Condition, SQL_INTEGER) IN (21) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    // Outside query type 2 only the tested column is left unqualified, while the
                    // join still names v_COVER and v_Node_Part. Both names must therefore be
                    // resolvable in whatever query this text lands in.
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (21) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                // The predicate is already complete, yet a ComparisonOperator is still returned,
                // so the caller can go on comparing against the parenthesised expression.
                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverConditionBroken.
        /// </summary>
        /// <value> The V_ Nop cover condition broken. </value>
        public ComparisonOperator V_NOP_CoverConditionBroken
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // The fixed code 22 in the IN list decides which cover rows match. Changing
                    // the number changes the filter, with no other check in this class.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.Condition, SQL_INTEGER) IN (22) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (22) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverConditionCorroded.
        /// </summary>
        /// <value> The V_ Nop cover condition corroded. </value>
        public ComparisonOperator V_NOP_CoverConditionCorroded
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.Condition, SQL_INTEGER) IN (23) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (23) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverConditionCracked.
        /// </summary>
        /// <value> The V_ Nop cover condition cracked. </value>
        public ComparisonOperator V_NOP_CoverConditionCracked
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.Condition, SQL_INTEGER) IN (25) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (25) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverConditionMissing.
        /// </summary>
        /// <value> The V_ Nop cover condition missing. </value>
        public ComparisonOperator V_NOP_CoverConditionMissing
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.Condition, SQL_INTEGER) IN (26) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (26) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverConditionRestraintDefective.
        /// </summary>
        /// <value> The V_ Nop cover condition restraint defective. </value>
        public ComparisonOperator V_NOP_CoverConditionRestraintDefective
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Cover codes skip 24 and 27 between the listed properties. Each value stands
                    // alone.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.Condition, SQL_INTEGER) IN (28) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (28) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverConditionRestraintMissing.
        /// </summary>
        /// <value> The V_ Nop cover condition restraint missing. </value>
        public ComparisonOperator V_NOP_CoverConditionRestraintMissing
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.Condition, SQL_INTEGER) IN (29) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (29) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverConditionSound.
        /// </summary>
        /// <value> The V_ Nop cover condition sound. </value>
        public ComparisonOperator V_NOP_CoverConditionSound
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.Condition, SQL_INTEGER) IN (30) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (30) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverTypeBolted.
        /// </summary>
        /// <value> The V_ Nop cover type bolted. </value>
        public ComparisonOperator V_NOP_CoverTypeBolted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // CoverType properties follow the same pattern as the cover Condition
                    // properties, but test the CoverType column of v_COVER, with one fixed code
                    // each.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (9) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (9) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverTypeGasketed.
        /// </summary>
        /// <value> The V_ Nop cover type gasketed. </value>
        public ComparisonOperator V_NOP_CoverTypeGasketed
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (10) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (10) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverTypeHatchDouble.
        /// </summary>
        /// <value> The V_ Nop cover type hatch double. </value>
        public ComparisonOperator V_NOP_CoverTypeHatchDouble
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (11) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (11) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverTypeHatchSingle.
        /// </summary>
        /// <value> The V_ Nop cover type hatch single. </value>
        public ComparisonOperator V_NOP_CoverTypeHatchSingle
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (12) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (12) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverTypeInnerCover.
        /// </summary>
        /// <value> The V_ Nop cover type inner cover. </value>
        public ComparisonOperator V_NOP_CoverTypeInnerCover
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (13) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (13) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverTypeLamphole.
        /// </summary>
        /// <value> The V_ Nop cover type lamphole. </value>
        public ComparisonOperator V_NOP_CoverTypeLamphole
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (14) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (14) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverTypeLocking.
        /// </summary>
        /// <value> The V_ Nop cover type locking. </value>
        public ComparisonOperator V_NOP_CoverTypeLocking
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (15) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (15) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverTypeSolid.
        /// </summary>
        /// <value> The V_ Nop cover type solid. </value>
        public ComparisonOperator V_NOP_CoverTypeSolid
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (16) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (16) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_CoverTypeVented.
        /// </summary>
        /// <value> The V_ Nop cover type vented. </value>
        public ComparisonOperator V_NOP_CoverTypeVented
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (17) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (17) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_FrameConditionBroken.
        /// </summary>
        /// <value> The V_ Nop frame condition broken. </value>
        public ComparisonOperator V_NOP_FrameConditionBroken
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Frame conditions join v_FRAME to v_Node_Part on PartPart_PK. Only rows whose
                    // converted Condition equals the listed code match.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_FRAME.Condition, SQL_INTEGER) IN (52) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    // The unqualified Condition in this branch must resolve to v_FRAME. If several
                    // joined views expose a Condition column, the name becomes ambiguous in SQL.
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (52) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_FrameConditionCoated.
        /// </summary>
        /// <value> The V_ Nop frame condition coated. </value>
        public ComparisonOperator V_NOP_FrameConditionCoated
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_FRAME.Condition, SQL_INTEGER) IN (53) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (53) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_FrameConditionCorroded.
        /// </summary>
        /// <value> The V_ Nop frame condition corroded. </value>
        public ComparisonOperator V_NOP_FrameConditionCorroded
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_FRAME.Condition, SQL_INTEGER) IN (54) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (54) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_FrameConditionCracked.
        /// </summary>
        /// <value> The V_ Nop frame condition cracked. </value>
        public ComparisonOperator V_NOP_FrameConditionCracked
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_FRAME.Condition, SQL_INTEGER) IN (55) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (55) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_FrameConditionMissing.
        /// </summary>
        /// <value> The V_ Nop frame condition missing. </value>
        public ComparisonOperator V_NOP_FrameConditionMissing
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Frame codes are not contiguous: Missing uses 59 right after Cracked at 55.
                    // Each property carries its own code, and codes are never derived from a
                    // neighbour.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_FRAME.Condition, SQL_INTEGER) IN (59) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (59) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_FrameConditionSound.
        /// </summary>
        /// <value> The V_ Nop frame condition sound. </value>
        public ComparisonOperator V_NOP_FrameConditionSound
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_FRAME.Condition, SQL_INTEGER) IN (60) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (60) AND v_FRAME.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_HasCone.
        /// </summary>
        /// <value> The V_ Nop has cone. </value>
        public ComparisonOperator V_NOP_HasCone
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // The Has properties test Deleted IN (0) after converting to SQL_SMALLINT
                    // rather than SQL_INTEGER. A part counts as present only when its row exists,
                    // joins to the node part and has Deleted equal to 0.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_CONE.Deleted, SQL_SMALLINT) IN (0) AND v_CONE.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    // The bare Deleted column here must resolve to v_CONE in the surrounding
                    // query. Only the join half names the view explicitly.
                    this.m_queryBuilder.m_sqlString +=
                        "(Deleted IN (0) AND v_CONE.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_HasLanding.
        /// </summary>
        /// <value> The V_ Nop has landing. </value>
        public ComparisonOperator V_NOP_HasLanding
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // The Landing check works like V_NOP_HasCone but joins v_LANDING. A landing
                    // row with a nonzero Deleted value does not count.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_LANDING.Deleted, SQL_SMALLINT) IN (0) AND v_LANDING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Deleted IN (0) AND v_LANDING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_HasMudFlap.
        /// </summary>
        /// <value> The V_ Nop has mud flap. </value>
        public ComparisonOperator V_NOP_HasMudFlap
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // The MudFlap check works like V_NOP_HasCone but joins v_MUDFLAP.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_MUDFLAP.Deleted, SQL_SMALLINT) IN (0) AND v_MUDFLAP.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Deleted IN (0) AND v_MUDFLAP.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_HasPlate.
        /// </summary>
        /// <value> The V_ Nop has plate. </value>
        public ComparisonOperator V_NOP_HasPlate
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // The Plate check works like V_NOP_HasCone but joins v_PLATE.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_PLATE.Deleted, SQL_SMALLINT) IN (0) AND v_PLATE.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Deleted IN (0) AND v_PLATE.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_InsertConditionCorroded.
        /// </summary>
        /// <value> The V_ Nop insert condition corroded. </value>
        public ComparisonOperator V_NOP_InsertConditionCorroded
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Insert conditions use codes from their own range on v_INSERT. A code only
                    // has meaning together with the view named in the same predicate.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_INSERT.Condition, SQL_INTEGER) IN (153) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (153) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_InsertConditionCracked.
        /// </summary>
        /// <value> The V_ Nop insert condition cracked. </value>
        public ComparisonOperator V_NOP_InsertConditionCracked
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_INSERT.Condition, SQL_INTEGER) IN (154) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (154) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_InsertConditionInsertFell.
        /// </summary>
        /// <value> The V_ Nop insert condition insert fell. </value>
        public ComparisonOperator V_NOP_InsertConditionInsertFell
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_INSERT.Condition, SQL_INTEGER) IN (155) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (155) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_InsertConditionLeaking.
        /// </summary>
        /// <value> The V_ Nop insert condition leaking. </value>
        public ComparisonOperator V_NOP_InsertConditionLeaking
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_INSERT.Condition, SQL_INTEGER) IN (156) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (156) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_InsertConditionPoorlyFitting.
        /// </summary>
        /// <value> The V_ Nop insert condition poorly fitting. </value>
        public ComparisonOperator V_NOP_InsertConditionPoorlyFitting
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_INSERT.Condition, SQL_INTEGER) IN (157) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (157) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_InsertConditionSound.
        /// </summary>
        /// <value> The V_ Nop insert condition sound. </value>
        public ComparisonOperator V_NOP_InsertConditionSound
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_INSERT.Condition, SQL_INTEGER) IN (158) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (158) AND v_INSERT.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_RingConditionBroken.
        /// </summary>
        /// <value> The V_ Nop ring condition broken. </value>
        public ComparisonOperator V_NOP_RingConditionBroken
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Ring conditions join v_RING on PartPart_PK, with one fixed code per
                    // property.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_RING.Condition, SQL_INTEGER) IN (62) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (62) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_RingConditionCorroded.
        /// </summary>
        /// <value> The V_ Nop ring condition corroded. </value>
        public ComparisonOperator V_NOP_RingConditionCorroded
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_RING.Condition, SQL_INTEGER) IN (63) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (63) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_RingConditionCracked.
        /// </summary>
        /// <value> The V_ Nop ring condition cracked. </value>
        public ComparisonOperator V_NOP_RingConditionCracked
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_RING.Condition, SQL_INTEGER) IN (64) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (64) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_RingConditionLeaking.
        /// </summary>
        /// <value> The V_ Nop ring condition leaking. </value>
        public ComparisonOperator V_NOP_RingConditionLeaking
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_RING.Condition, SQL_INTEGER) IN (65) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (65) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_RingConditionPoorInstall.
        /// </summary>
        /// <value> The V_ Nop ring condition poor install. </value>
        public ComparisonOperator V_NOP_RingConditionPoorInstall
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_RING.Condition, SQL_INTEGER) IN (66) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (66) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_RingConditionSound.
        /// </summary>
        /// <value> The V_ Nop ring condition sound. </value>
        public ComparisonOperator V_NOP_RingConditionSound
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_RING.Condition, SQL_INTEGER) IN (67) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (67) AND v_RING.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_Screwed.
        /// </summary>
        /// <value> The V_ Nop screwed. </value>
        public ComparisonOperator V_NOP_Screwed
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // This property tests CoverType, not Condition, against code 30. The code
                    // shares its number with V_NOP_CoverConditionSound, but it is compared on a
                    // different column, so the two match different rows.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_COVER.CoverType, SQL_INTEGER) IN (30) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CoverType IN (30) AND v_COVER.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_SealConditionCracked.
        /// </summary>
        /// <value> The V_ Nop seal condition cracked. </value>
        public ComparisonOperator V_NOP_SealConditionCracked
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    // Seal conditions join v_SEAL on PartPart_PK, with one fixed code per
                    // property.
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_SEAL.Condition, SQL_INTEGER) IN (83) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (83) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_SealConditionLoose.
        /// </summary>
        /// <value> The V_ Nop seal condition loose. </value>
        public ComparisonOperator V_NOP_SealConditionLoose
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_SEAL.Condition, SQL_INTEGER) IN (84) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (84) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_SealConditionMissing.
        /// </summary>
        /// <value> The V_ Nop seal condition missing. </value>
        public ComparisonOperator V_NOP_SealConditionMissing
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_SEAL.Condition, SQL_INTEGER) IN (85) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (85) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_SealConditionOffset.
        /// </summary>
        /// <value> The V_ Nop seal condition offset. </value>
        public ComparisonOperator V_NOP_SealConditionOffset
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_SEAL.Condition, SQL_INTEGER) IN (86) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (86) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        ///     Gets or sets the V_NOP_SealConditionSound.
        /// </summary>
        /// <value> The V_ Nop seal condition sound. </value>
        public ComparisonOperator V_NOP_SealConditionSound
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(CONVERT(v_SEAL.Condition, SQL_INTEGER) IN (87) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }
                else
                {
                    this.m_queryBuilder.m_sqlString +=
                        "(Condition IN (87) AND v_SEAL.PartPart_PK = v_Node_Part.PartPart_PK)";
                }

                return new ComparisonOperator(this.m_queryBuilder);
            }

            set
            {
            }
        }

        #endregion
    }
}
