// Entity Framework entity class of the WCSYS model (table PROGVIEW), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="PROGVIEW")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PROGVIEW : EntityObject
    {
        /// <summary>
        /// Entity key of PROGVIEW, a non-nullable Guid marked EntityKeyProperty=true. A newly
        /// constructed object holds Guid.Empty until the key is assigned, so code adding new rows
        /// has to set it before saving.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PV_PK
        {
            // Getters in this class return the backing field directly, with no loading or
            // conversion on read.
            get { return _PV_PK; }
            set
            {
                // Only the key setters compare before reporting. Reassigning the same Guid does
                // nothing, which matters because the change tracker throws when a key member of an
                // attached entity outside the Added state is reported as changing.
                if (_PV_PK != value)
                {
                    // ReportPropertyChanging has to precede the field write and
                    // ReportPropertyChanged has to follow it. The tracker captures the member on
                    // the first call and throws if Changed arrives without a matching Changing for
                    // the same name.
                    ReportPropertyChanging("PV_PK");
                    _PV_PK = StructuralObject.SetValidValue(value, "PV_PK");
                    ReportPropertyChanged("PV_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Assigning it directly from another part of this partial class
        /// skips both notifications, so the tracker does not see the change.
        /// </summary>
        private global::System.Guid _PV_PK;

        /// <summary>
        /// Non-nullable Guid (IsNullable=false) stored as a plain value. A new object carries
        /// Guid.Empty here until it is assigned, and the setter checks the value against no other
        /// row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PV_Program_FK
        {
            get { return _PV_Program_FK; }
            set
            {
                
                {
                    // There is no equality guard here. Every assignment, even of the value already
                    // held, raises both notifications, and on an attached entity the property is
                    // marked modified and included in the next update.
                    ReportPropertyChanging("PV_Program_FK");
                    // For a non-nullable Guid, SetValidValue has no null to reject and hands the
                    // value back as is.
                    _PV_Program_FK = StructuralObject.SetValidValue(value, "PV_Program_FK");
                    ReportPropertyChanged("PV_Program_FK");
                }
            }
        }
        private global::System.Guid _PV_Program_FK;

        /// <summary>
        /// Nullable Guid: null means no value is stored. A null and an explicit Guid.Empty are two
        /// different stored states, so tests on HasValue and comparisons with Guid.Empty give
        /// different answers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PV_ProgView_REF
        {
            get { return _PV_ProgView_REF; }
            set
            {
                
                {
                    // This setter reports unconditionally, like the other non-key setters.
                    // Clearing to null raises both notifications even when the field is already
                    // null.
                    ReportPropertyChanging("PV_ProgView_REF");
                    _PV_ProgView_REF = StructuralObject.SetValidValue(value, "PV_ProgView_REF");
                    ReportPropertyChanged("PV_ProgView_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PV_ProgView_REF;

        /// <summary>
        /// Held as a string, so ordering by it is text ordering: "10" sorts before "9". Code
        /// needing numeric order has to parse it, and that code has to handle null or non-numeric
        /// text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Ordinal
        {
            get { return _PV_Ordinal; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Ordinal");
                    // The true argument tells SetValidValue that null is allowed. Passing false
                    // would make it throw a ConstraintException on null instead of storing it.
                    _PV_Ordinal = StructuralObject.SetValidValue(value, true, "PV_Ordinal");
                    ReportPropertyChanged("PV_Ordinal");
                }
            }
        }
        private global::System.String _PV_Ordinal;

        /// <summary>
        /// Not part of the entity key despite the name. It has EntityKeyProperty=false, and only
        /// PV_PK identifies the object to the context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Key
        {
            get { return _PV_Key; }
            set
            {
                
                {
                    // Reporting uses the property name as a string. It must match the mapped
                    // member name exactly, or the tracker rejects the call.
                    ReportPropertyChanging("PV_Key");
                    _PV_Key = StructuralObject.SetValidValue(value, true, "PV_Key");
                    ReportPropertyChanged("PV_Key");
                }
            }
        }
        private global::System.String _PV_Key;

        /// <summary>
        /// String column with no list of allowed values in this class. The setter accepts any text,
        /// including null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Type
        {
            get { return _PV_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Type");
                    _PV_Type = StructuralObject.SetValidValue(value, true, "PV_Type");
                    ReportPropertyChanged("PV_Type");
                }
            }
        }
        private global::System.String _PV_Type;

        /// <summary>
        /// The setter stores the text exactly as passed, whitespace included.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Description
        {
            get { return _PV_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Description");
                    _PV_Description = StructuralObject.SetValidValue(value, true, "PV_Description");
                    ReportPropertyChanged("PV_Description");
                }
            }
        }
        private global::System.String _PV_Description;

        /// <summary>
        /// The string is stored unchanged, with no trimming or case change. Any comparison against
        /// it in reading code sees exactly what was assigned or loaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_DataArrayType
        {
            get { return _PV_DataArrayType; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_DataArrayType");
                    _PV_DataArrayType = StructuralObject.SetValidValue(value, true, "PV_DataArrayType");
                    ReportPropertyChanged("PV_DataArrayType");
                }
            }
        }
        private global::System.String _PV_DataArrayType;

        /// <summary>
        /// Nullable Guid like PV_ProgView_REF, though without a _REF or _FK suffix. The class only
        /// stores the value and attaches no relationship to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PV_MainTable
        {
            get { return _PV_MainTable; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_MainTable");
                    _PV_MainTable = StructuralObject.SetValidValue(value, "PV_MainTable");
                    ReportPropertyChanged("PV_MainTable");
                }
            }
        }
        private Nullable<global::System.Guid> _PV_MainTable;

        /// <summary>
        /// Left, Top, Width and Height are strings, not numbers. A stored "120" has to be parsed by
        /// the reader, and the setter also accepts text that does not parse at all.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Left
        {
            get { return _PV_Left; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Left");
                    _PV_Left = StructuralObject.SetValidValue(value, true, "PV_Left");
                    ReportPropertyChanged("PV_Left");
                }
            }
        }
        private global::System.String _PV_Left;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Top
        {
            get { return _PV_Top; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Top");
                    _PV_Top = StructuralObject.SetValidValue(value, true, "PV_Top");
                    ReportPropertyChanged("PV_Top");
                }
            }
        }
        private global::System.String _PV_Top;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Width
        {
            get { return _PV_Width; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Width");
                    // Width is stored as text. An assignment of "abc" succeeds here and only fails
                    // in whatever code parses it later.
                    _PV_Width = StructuralObject.SetValidValue(value, true, "PV_Width");
                    ReportPropertyChanged("PV_Width");
                }
            }
        }
        private global::System.String _PV_Width;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Height
        {
            get { return _PV_Height; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Height");
                    _PV_Height = StructuralObject.SetValidValue(value, true, "PV_Height");
                    ReportPropertyChanged("PV_Height");
                }
            }
        }
        private global::System.String _PV_Height;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Color
        {
            get { return _PV_Color; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Color");
                    _PV_Color = StructuralObject.SetValidValue(value, true, "PV_Color");
                    ReportPropertyChanged("PV_Color");
                }
            }
        }
        private global::System.String _PV_Color;

        /// <summary>
        /// PV_RowHeight and the three PV_ColWidth members are also strings. Each numbered width is
        /// its own column, so a fourth width has no place in this model.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_RowHeight
        {
            get { return _PV_RowHeight; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_RowHeight");
                    _PV_RowHeight = StructuralObject.SetValidValue(value, true, "PV_RowHeight");
                    ReportPropertyChanged("PV_RowHeight");
                }
            }
        }
        private global::System.String _PV_RowHeight;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_ColWidth1
        {
            get { return _PV_ColWidth1; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_ColWidth1");
                    _PV_ColWidth1 = StructuralObject.SetValidValue(value, true, "PV_ColWidth1");
                    ReportPropertyChanged("PV_ColWidth1");
                }
            }
        }
        private global::System.String _PV_ColWidth1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_ColWidth2
        {
            get { return _PV_ColWidth2; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_ColWidth2");
                    _PV_ColWidth2 = StructuralObject.SetValidValue(value, true, "PV_ColWidth2");
                    ReportPropertyChanged("PV_ColWidth2");
                }
            }
        }
        private global::System.String _PV_ColWidth2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_ColWidth3
        {
            get { return _PV_ColWidth3; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_ColWidth3");
                    // Third of the numbered widths. Setting it does not affect PV_ColWidth1 or
                    // PV_ColWidth2.
                    _PV_ColWidth3 = StructuralObject.SetValidValue(value, true, "PV_ColWidth3");
                    ReportPropertyChanged("PV_ColWidth3");
                }
            }
        }
        private global::System.String _PV_ColWidth3;

        /// <summary>
        /// The paper and printer members from here to PV_PrintProcess are all nullable strings.
        /// Each setter stores the string it is given, with no check against installed printers or
        /// known formats.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_PaperFormat
        {
            get { return _PV_PaperFormat; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_PaperFormat");
                    _PV_PaperFormat = StructuralObject.SetValidValue(value, true, "PV_PaperFormat");
                    ReportPropertyChanged("PV_PaperFormat");
                }
            }
        }
        private global::System.String _PV_PaperFormat;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_PaperOrientation
        {
            get { return _PV_PaperOrientation; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_PaperOrientation");
                    _PV_PaperOrientation = StructuralObject.SetValidValue(value, true, "PV_PaperOrientation");
                    ReportPropertyChanged("PV_PaperOrientation");
                }
            }
        }
        private global::System.String _PV_PaperOrientation;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Printer1
        {
            get { return _PV_Printer1; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Printer1");
                    _PV_Printer1 = StructuralObject.SetValidValue(value, true, "PV_Printer1");
                    ReportPropertyChanged("PV_Printer1");
                }
            }
        }
        private global::System.String _PV_Printer1;

        /// <summary>
        /// PV_Printer1 and PV_Printer2 are separate columns with no rule between them here. Setting
        /// one leaves the other untouched.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_Printer2
        {
            get { return _PV_Printer2; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_Printer2");
                    _PV_Printer2 = StructuralObject.SetValidValue(value, true, "PV_Printer2");
                    ReportPropertyChanged("PV_Printer2");
                }
            }
        }
        private global::System.String _PV_Printer2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_PrinterTray
        {
            get { return _PV_PrinterTray; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_PrinterTray");
                    _PV_PrinterTray = StructuralObject.SetValidValue(value, true, "PV_PrinterTray");
                    ReportPropertyChanged("PV_PrinterTray");
                }
            }
        }
        private global::System.String _PV_PrinterTray;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_PrintProcess
        {
            get { return _PV_PrintProcess; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_PrintProcess");
                    _PV_PrintProcess = StructuralObject.SetValidValue(value, true, "PV_PrintProcess");
                    ReportPropertyChanged("PV_PrintProcess");
                }
            }
        }
        private global::System.String _PV_PrintProcess;

        /// <summary>
        /// PV_NoOfCopies is a string, not an Int32. A caller wanting a count has to parse it:
        /// int.TryParse("2", out n) gives 2, while null or "two" fail and need a fallback in the
        /// reading code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_NoOfCopies
        {
            get { return _PV_NoOfCopies; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_NoOfCopies");
                    _PV_NoOfCopies = StructuralObject.SetValidValue(value, true, "PV_NoOfCopies");
                    ReportPropertyChanged("PV_NoOfCopies");
                }
            }
        }
        private global::System.String _PV_NoOfCopies;

        /// <summary>
        /// Three numbered font strings follow. As with the column widths, each number is its own
        /// column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_DefaultFont1
        {
            get { return _PV_DefaultFont1; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_DefaultFont1");
                    _PV_DefaultFont1 = StructuralObject.SetValidValue(value, true, "PV_DefaultFont1");
                    ReportPropertyChanged("PV_DefaultFont1");
                }
            }
        }
        private global::System.String _PV_DefaultFont1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_DefaultFont2
        {
            get { return _PV_DefaultFont2; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_DefaultFont2");
                    _PV_DefaultFont2 = StructuralObject.SetValidValue(value, true, "PV_DefaultFont2");
                    ReportPropertyChanged("PV_DefaultFont2");
                }
            }
        }
        private global::System.String _PV_DefaultFont2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_DefaultFont3
        {
            get { return _PV_DefaultFont3; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_DefaultFont3");
                    _PV_DefaultFont3 = StructuralObject.SetValidValue(value, true, "PV_DefaultFont3");
                    ReportPropertyChanged("PV_DefaultFont3");
                }
            }
        }
        private global::System.String _PV_DefaultFont3;

        /// <summary>
        /// PV_LogoFile and PV_LogoImage are both strings. PV_LogoImage is not a byte array, so any
        /// image data it holds has to be in text form.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_LogoFile
        {
            get { return _PV_LogoFile; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_LogoFile");
                    _PV_LogoFile = StructuralObject.SetValidValue(value, true, "PV_LogoFile");
                    ReportPropertyChanged("PV_LogoFile");
                }
            }
        }
        private global::System.String _PV_LogoFile;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_LogoImage
        {
            get { return _PV_LogoImage; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_LogoImage");
                    // The image string is stored as given. Whatever it holds stays in memory on
                    // every loaded PROGVIEW object and is part of its serialized form through
                    // DataMember.
                    _PV_LogoImage = StructuralObject.SetValidValue(value, true, "PV_LogoImage");
                    ReportPropertyChanged("PV_LogoImage");
                }
            }
        }
        private global::System.String _PV_LogoImage;

        /// <summary>
        /// Header, footer and promo texts are nullable strings with no length check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_HeaderText
        {
            get { return _PV_HeaderText; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_HeaderText");
                    _PV_HeaderText = StructuralObject.SetValidValue(value, true, "PV_HeaderText");
                    ReportPropertyChanged("PV_HeaderText");
                }
            }
        }
        private global::System.String _PV_HeaderText;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_FooterText
        {
            get { return _PV_FooterText; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_FooterText");
                    _PV_FooterText = StructuralObject.SetValidValue(value, true, "PV_FooterText");
                    ReportPropertyChanged("PV_FooterText");
                }
            }
        }
        private global::System.String _PV_FooterText;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_PromoText
        {
            get { return _PV_PromoText; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_PromoText");
                    _PV_PromoText = StructuralObject.SetValidValue(value, true, "PV_PromoText");
                    ReportPropertyChanged("PV_PromoText");
                }
            }
        }
        private global::System.String _PV_PromoText;

        /// <summary>
        /// Stored as free text. The class gives no parsing for it, so its format is fixed only by
        /// the code that writes and reads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PV_ColBehavior
        {
            get { return _PV_ColBehavior; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_ColBehavior");
                    _PV_ColBehavior = StructuralObject.SetValidValue(value, true, "PV_ColBehavior");
                    ReportPropertyChanged("PV_ColBehavior");
                }
            }
        }
        private global::System.String _PV_ColBehavior;

        /// <summary>
        /// Unlike PV_Ordinal, this is a nullable Int32, so ordering by it is numeric (9 before 10).
        /// Rows with null have no number, and their place in a sort is left to the query.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PV_SortOrder
        {
            get { return _PV_SortOrder; }
            set
            {
                
                {
                    // A nullable Int32 passes through SetValidValue unchanged, so null is stored
                    // as null, not zero.
                    ReportPropertyChanging("PV_SortOrder");
                    _PV_SortOrder = StructuralObject.SetValidValue(value, "PV_SortOrder");
                    ReportPropertyChanged("PV_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PV_SortOrder;

        /// <summary>
        /// Nullable Decimal. Null is a valid Nullable value, so SetValidValue has no null to
        /// reject, and the class puts no range on the number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PV_SysData
        {
            get { return _PV_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("PV_SysData");
                    _PV_SysData = StructuralObject.SetValidValue(value, "PV_SysData");
                    ReportPropertyChanged("PV_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PV_SysData;

        /// <summary>
        /// Nullable DateTime rather than a flag. The setter stores whatever is assigned, so setting
        /// or clearing it is left to callers, and reads that filter rows on it must test HasValue
        /// or null themselves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PV_Deleted
        {
            get { return _PV_Deleted; }
            set
            {
                
                {
                    // Assigning null clears the date and, on an attached entity, still marks the
                    // property modified.
                    ReportPropertyChanging("PV_Deleted");
                    _PV_Deleted = StructuralObject.SetValidValue(value, "PV_Deleted");
                    ReportPropertyChanged("PV_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PV_Deleted;

        /// <summary>
        /// The setter does not stamp the current time. PV_TimeStamp changes only when a caller
        /// assigns it or a row is loaded, so code that wants it current has to set it before
        /// saving.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PV_TimeStamp
        {
            get { return _PV_TimeStamp; }
            set
            {
                
                {
                    // As with PV_Deleted, every assignment is reported. Setting the same timestamp
                    // again still sends the column in the next update.
                    ReportPropertyChanging("PV_TimeStamp");
                    _PV_TimeStamp = StructuralObject.SetValidValue(value, "PV_TimeStamp");
                    ReportPropertyChanged("PV_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Last backing field. As with every field in this class, only its own property setter
        /// writes it.
        /// </summary>
        private Nullable<global::System.DateTime> _PV_TimeStamp;
    }
}
