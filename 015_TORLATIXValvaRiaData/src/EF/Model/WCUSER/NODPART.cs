// Entity Framework entity class of the WCUSER model (table NODPART), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODPART")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NODPART : EntityObject
    {
        /// <summary>
        /// NOP_PK is the entity key (EntityKeyProperty=true, IsNullable=false), so the
        /// ObjectContext builds this row's EntityKey from this Guid. Among the scalars declared
        /// here it is the only key member, and its setter is the only one that compares the new
        /// value with the stored one before reporting a change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid NOP_PK
        {
            // The getter returns the backing field directly. Reads never notify the change tracker
            // and never reach the database.
            get { return _NOP_PK; }
            set
            {
                // The inequality test makes writing back the current key a no-op: no notifications
                // fire and the change tracker is not asked about a key change. ObjectContext
                // refuses key modifications on entities it tracks as Unchanged or Modified by
                // throwing from ReportPropertyChanging. Without this guard, even re-assigning the
                // same Guid to such an entity would throw.
                if (_NOP_PK != value)
                {
                    // This call must run before the field is written. At this point the tracker
                    // takes the still-stored value as the original, and PropertyChanging listeners
                    // can still read the old key.
                    ReportPropertyChanging("NOP_PK");
                    // The Guid overload of SetValidValue returns the value it is given, so this
                    // step stores exactly what the caller assigned.
                    _NOP_PK = StructuralObject.SetValidValue(value, "NOP_PK");
                    // This call pairs with the Changing call above. The tracker now records the
                    // property as changed, and PropertyChanged is raised with the new value
                    // already in the field. On a tracked entity, a Changed call without a matching
                    // earlier Changing call for the same member throws, so these two calls and
                    // their order must stay together.
                    ReportPropertyChanged("NOP_PK");
                }
            }
        }
        /// <summary>
        /// This is the backing store for NOP_PK. Because the class is [Serializable], binary
        /// serialization writes this private field directly. DataContract serialization goes
        /// through the public property marked DataMember instead.
        /// </summary>
        private global::System.Guid _NOP_PK;

        /// <summary>
        /// NOP_Node_FK is a non-nullable Guid scalar. It is not a key member, so unlike NOP_PK it
        /// may be changed on an entity the context already tracks. The shown setter treats it as an
        /// ordinary column and does not itself touch the NODE reference declared at the end of the
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid NOP_Node_FK
        {
            get { return _NOP_Node_FK; }
            // This setter has no equality test. Every assignment, even of the value already
            // stored, runs both notifications, so a tracked entity gets the property marked
            // modified and the column is included in the next SaveChanges update. Every setter
            // from here to the end of the scalars follows this same unguarded pattern.
            set
            {
                {
                    // The same ordering holds for every scalar: Changing first, so the tracker
                    // keeps the original value, then the write, then Changed, so listeners see the
                    // new value.
                    ReportPropertyChanging("NOP_Node_FK");
                    _NOP_Node_FK = StructuralObject.SetValidValue(value, "NOP_Node_FK");
                    ReportPropertyChanged("NOP_Node_FK");
                }
            }
        }
        /// <summary>
        /// This field is never null, being a Guid. A new instance keeps the type's default until a
        /// value is assigned or the context materializes the row.
        /// </summary>
        private global::System.Guid _NOP_Node_FK;

        /// <summary>
        /// NOP_Key is a nullable string scalar. Despite its name, it is not part of the EntityKey,
        /// which consists of NOP_PK alone. Changing it on a tracked entity is therefore allowed and
        /// never throws a key error.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Key
        {
            get { return _NOP_Key; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Key");
                    // The true argument tells SetValidValue that null is acceptable. With false, a
                    // null would raise a ConstraintException before the field is written, leaving
                    // the previous value in place.
                    _NOP_Key = StructuralObject.SetValidValue(value, true, "NOP_Key");
                    ReportPropertyChanged("NOP_Key");
                }
            }
        }
        private global::System.String _NOP_Key;

        /// <summary>
        /// NOP_Type is a nullable string. The setter applies no length or content check of its own.
        /// Any limits the store column may have are only met when SaveChanges sends the value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Type
        {
            get { return _NOP_Type; }
            // The string passed to ReportPropertyChanging and ReportPropertyChanged must match the
            // property name exactly. The change tracker looks the member up by this text, and a
            // misspelt name fails on a tracked entity.
            set
            {
                {
                    ReportPropertyChanging("NOP_Type");
                    _NOP_Type = StructuralObject.SetValidValue(value, true, "NOP_Type");
                    ReportPropertyChanged("NOP_Type");
                }
            }
        }
        private global::System.String _NOP_Type;

        /// <summary>
        /// NOP_System follows the same nullable-string pattern. Assigning null stores null, and
        /// that is written as NULL when the entity is saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_System
        {
            get { return _NOP_System; }
            set
            {
                {
                    ReportPropertyChanging("NOP_System");
                    _NOP_System = StructuralObject.SetValidValue(value, true, "NOP_System");
                    ReportPropertyChanged("NOP_System");
                }
            }
        }
        private global::System.String _NOP_System;

        /// <summary>
        /// NOP_Class is a nullable string. Its value is independent of NOP_Type, NOP_System and
        /// NOP_PartType; no setter in this class derives one from another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Class
        {
            get { return _NOP_Class; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Class");
                    _NOP_Class = StructuralObject.SetValidValue(value, true, "NOP_Class");
                    ReportPropertyChanged("NOP_Class");
                }
            }
        }
        private global::System.String _NOP_Class;

        /// <summary>
        /// NOP_Description is free text with null allowed. Setting it changes only the in-memory
        /// field and the tracker state. The database sees it only when the owning context saves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Description
        {
            get { return _NOP_Description; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Description");
                    _NOP_Description = StructuralObject.SetValidValue(value, true, "NOP_Description");
                    ReportPropertyChanged("NOP_Description");
                }
            }
        }
        private global::System.String _NOP_Description;

        /// <summary>
        /// NOP_Number is typed as a string, not a number. It keeps whatever formatting the caller
        /// supplies, and LINQ ordering or comparison on it works on text, so "10" sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Number
        {
            get { return _NOP_Number; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Number");
                    _NOP_Number = StructuralObject.SetValidValue(value, true, "NOP_Number");
                    ReportPropertyChanged("NOP_Number");
                }
            }
        }
        private global::System.String _NOP_Number;

        /// <summary>
        /// NOP_DepthTo is a nullable decimal; null stands for no value. The nullable value-type
        /// overload of SetValidValue returns the value unchanged, so no rounding happens in this
        /// class. Any precision limit is applied, if at all, by the store on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_DepthTo
        {
            get { return _NOP_DepthTo; }
            // Like the other numeric setters, this one stores negative numbers and zero the same
            // way as positive ones. No range is enforced here.
            set
            {
                {
                    ReportPropertyChanging("NOP_DepthTo");
                    _NOP_DepthTo = StructuralObject.SetValidValue(value, "NOP_DepthTo");
                    ReportPropertyChanged("NOP_DepthTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_DepthTo;

        /// <summary>
        /// NOP_PartType is a nullable string. It is a separate column from NOP_Type, and assigning
        /// one leaves the other untouched.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_PartType
        {
            get { return _NOP_PartType; }
            set
            {
                {
                    ReportPropertyChanging("NOP_PartType");
                    _NOP_PartType = StructuralObject.SetValidValue(value, true, "NOP_PartType");
                    ReportPropertyChanged("NOP_PartType");
                }
            }
        }
        private global::System.String _NOP_PartType;

        /// <summary>
        /// NOP_CoverType is an Int32? code rather than text, unlike its string neighbours. The
        /// setter does not check which integer values are meaningful, so any Int32 or null is
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOP_CoverType
        {
            get { return _NOP_CoverType; }
            set
            {
                {
                    ReportPropertyChanging("NOP_CoverType");
                    _NOP_CoverType = StructuralObject.SetValidValue(value, "NOP_CoverType");
                    ReportPropertyChanged("NOP_CoverType");
                }
            }
        }
        private Nullable<global::System.Int32> _NOP_CoverType;

        /// <summary>
        /// NOP_InsertType is a nullable string scalar with the standard notification pattern.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_InsertType
        {
            get { return _NOP_InsertType; }
            set
            {
                {
                    ReportPropertyChanging("NOP_InsertType");
                    _NOP_InsertType = StructuralObject.SetValidValue(value, true, "NOP_InsertType");
                    ReportPropertyChanged("NOP_InsertType");
                }
            }
        }
        private global::System.String _NOP_InsertType;

        /// <summary>
        /// NOP_Shape is a plain string. It is distinct from NOP_Shape_WKT further down, and setting
        /// either one never updates the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Shape
        {
            get { return _NOP_Shape; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Shape");
                    _NOP_Shape = StructuralObject.SetValidValue(value, true, "NOP_Shape");
                    ReportPropertyChanged("NOP_Shape");
                }
            }
        }
        private global::System.String _NOP_Shape;

        /// <summary>
        /// NOP_Size1 and NOP_Size2 are independent decimal? values. Nothing in this class relates
        /// them to each other or to NOP_Height, so callers must keep any relationship between them
        /// themselves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_Size1
        {
            get { return _NOP_Size1; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Size1");
                    _NOP_Size1 = StructuralObject.SetValidValue(value, "NOP_Size1");
                    ReportPropertyChanged("NOP_Size1");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_Size1;

        /// <summary>
        /// Null here and a value in NOP_Size1 is a valid combination as far as this setter is
        /// concerned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_Size2
        {
            get { return _NOP_Size2; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Size2");
                    _NOP_Size2 = StructuralObject.SetValidValue(value, "NOP_Size2");
                    ReportPropertyChanged("NOP_Size2");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_Size2;

        /// <summary>
        /// NOP_Height is a decimal?; null is preserved as NULL rather than being replaced by zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_Height
        {
            get { return _NOP_Height; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Height");
                    _NOP_Height = StructuralObject.SetValidValue(value, "NOP_Height");
                    ReportPropertyChanged("NOP_Height");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_Height;

        /// <summary>
        /// NOP_HoleSize is a string, while NOP_HoleDia and NOP_HoleWidth are decimal?. They are
        /// three separate columns, and none is computed from another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_HoleSize
        {
            get { return _NOP_HoleSize; }
            set
            {
                {
                    ReportPropertyChanging("NOP_HoleSize");
                    _NOP_HoleSize = StructuralObject.SetValidValue(value, true, "NOP_HoleSize");
                    ReportPropertyChanged("NOP_HoleSize");
                }
            }
        }
        private global::System.String _NOP_HoleSize;

        /// <summary>
        /// NOP_BearingDia is a decimal?. Like every nullable numeric scalar here, assigning null
        /// after a value marks the property modified and clears the column on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_BearingDia
        {
            get { return _NOP_BearingDia; }
            set
            {
                {
                    ReportPropertyChanging("NOP_BearingDia");
                    _NOP_BearingDia = StructuralObject.SetValidValue(value, "NOP_BearingDia");
                    ReportPropertyChanged("NOP_BearingDia");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_BearingDia;

        /// <summary>
        /// NOP_BearingWidth is a decimal? scalar independent of NOP_BearingDia.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_BearingWidth
        {
            get { return _NOP_BearingWidth; }
            set
            {
                {
                    ReportPropertyChanging("NOP_BearingWidth");
                    _NOP_BearingWidth = StructuralObject.SetValidValue(value, "NOP_BearingWidth");
                    ReportPropertyChanged("NOP_BearingWidth");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_BearingWidth;

        /// <summary>
        /// NOP_HoleDia is a numeric decimal?, unlike the text NOP_HoleSize above.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_HoleDia
        {
            get { return _NOP_HoleDia; }
            set
            {
                {
                    ReportPropertyChanging("NOP_HoleDia");
                    _NOP_HoleDia = StructuralObject.SetValidValue(value, "NOP_HoleDia");
                    ReportPropertyChanged("NOP_HoleDia");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_HoleDia;

        /// <summary>
        /// NOP_Steps is an Int32?. It is not kept in step with the string NOP_StepsExist further
        /// down: a row can carry a count here while that string holds anything, or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOP_Steps
        {
            get { return _NOP_Steps; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Steps");
                    _NOP_Steps = StructuralObject.SetValidValue(value, "NOP_Steps");
                    ReportPropertyChanged("NOP_Steps");
                }
            }
        }
        private Nullable<global::System.Int32> _NOP_Steps;

        /// <summary>
        /// NOP_StepsMaterial is a nullable string, separate from NOP_Material and NOP_Material2.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_StepsMaterial
        {
            get { return _NOP_StepsMaterial; }
            set
            {
                {
                    ReportPropertyChanging("NOP_StepsMaterial");
                    _NOP_StepsMaterial = StructuralObject.SetValidValue(value, true, "NOP_StepsMaterial");
                    ReportPropertyChanged("NOP_StepsMaterial");
                }
            }
        }
        private global::System.String _NOP_StepsMaterial;

        /// <summary>
        /// NOP_InvertLevel is a decimal?. No comparison with NOP_DepthTo or NOP_Height is made when
        /// it is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_InvertLevel
        {
            get { return _NOP_InvertLevel; }
            set
            {
                {
                    ReportPropertyChanging("NOP_InvertLevel");
                    _NOP_InvertLevel = StructuralObject.SetValidValue(value, "NOP_InvertLevel");
                    ReportPropertyChanged("NOP_InvertLevel");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_InvertLevel;

        /// <summary>
        /// NOP_Material and NOP_Material2 are two independent string columns. Material2 is not
        /// filled from Material, and either may be null while the other is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Material
        {
            get { return _NOP_Material; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Material");
                    _NOP_Material = StructuralObject.SetValidValue(value, true, "NOP_Material");
                    ReportPropertyChanged("NOP_Material");
                }
            }
        }
        private global::System.String _NOP_Material;

        /// <summary>
        /// NOP_Material2 is the second material string. It is stored and tracked exactly like
        /// NOP_Material.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Material2
        {
            get { return _NOP_Material2; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Material2");
                    _NOP_Material2 = StructuralObject.SetValidValue(value, true, "NOP_Material2");
                    ReportPropertyChanged("NOP_Material2");
                }
            }
        }
        private global::System.String _NOP_Material2;

        /// <summary>
        /// NOP_Lining and NOP_Lining2 mirror the Material pair: two separate nullable strings with
        /// no link between them in code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Lining
        {
            get { return _NOP_Lining; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Lining");
                    _NOP_Lining = StructuralObject.SetValidValue(value, true, "NOP_Lining");
                    ReportPropertyChanged("NOP_Lining");
                }
            }
        }
        private global::System.String _NOP_Lining;

        /// <summary>
        /// NOP_Lining2 is the second lining string and is set independently of NOP_Lining.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Lining2
        {
            get { return _NOP_Lining2; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Lining2");
                    _NOP_Lining2 = StructuralObject.SetValidValue(value, true, "NOP_Lining2");
                    ReportPropertyChanged("NOP_Lining2");
                }
            }
        }
        private global::System.String _NOP_Lining2;

        /// <summary>
        /// NOP_Protection is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Protection
        {
            get { return _NOP_Protection; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Protection");
                    _NOP_Protection = StructuralObject.SetValidValue(value, true, "NOP_Protection");
                    ReportPropertyChanged("NOP_Protection");
                }
            }
        }
        private global::System.String _NOP_Protection;

        /// <summary>
        /// NOP_Sealing is a nullable string scalar; null is accepted because of the true argument
        /// below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Sealing
        {
            get { return _NOP_Sealing; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Sealing");
                    _NOP_Sealing = StructuralObject.SetValidValue(value, true, "NOP_Sealing");
                    ReportPropertyChanged("NOP_Sealing");
                }
            }
        }
        private global::System.String _NOP_Sealing;

        /// <summary>
        /// NOP_RingCount is an Int32?. The setter does not reject negative counts; null and zero
        /// are different stored values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOP_RingCount
        {
            get { return _NOP_RingCount; }
            set
            {
                {
                    ReportPropertyChanging("NOP_RingCount");
                    _NOP_RingCount = StructuralObject.SetValidValue(value, "NOP_RingCount");
                    ReportPropertyChanged("NOP_RingCount");
                }
            }
        }
        private Nullable<global::System.Int32> _NOP_RingCount;

        /// <summary>
        /// NOP_FrameFit is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_FrameFit
        {
            get { return _NOP_FrameFit; }
            set
            {
                {
                    ReportPropertyChanging("NOP_FrameFit");
                    _NOP_FrameFit = StructuralObject.SetValidValue(value, true, "NOP_FrameFit");
                    ReportPropertyChanged("NOP_FrameFit");
                }
            }
        }
        private global::System.String _NOP_FrameFit;

        /// <summary>
        /// NOP_Gully is typed Int32?, not bool or string. Code reading it should compare integers
        /// and handle null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOP_Gully
        {
            get { return _NOP_Gully; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Gully");
                    _NOP_Gully = StructuralObject.SetValidValue(value, "NOP_Gully");
                    ReportPropertyChanged("NOP_Gully");
                }
            }
        }
        private Nullable<global::System.Int32> _NOP_Gully;

        /// <summary>
        /// NOP_Entry and NOP_Exit are separate decimal? values; no ordering or difference between
        /// them is enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_Entry
        {
            get { return _NOP_Entry; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Entry");
                    _NOP_Entry = StructuralObject.SetValidValue(value, "NOP_Entry");
                    ReportPropertyChanged("NOP_Entry");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_Entry;

        /// <summary>
        /// NOP_Exit follows the same decimal? pattern as NOP_Entry.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_Exit
        {
            get { return _NOP_Exit; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Exit");
                    _NOP_Exit = StructuralObject.SetValidValue(value, "NOP_Exit");
                    ReportPropertyChanged("NOP_Exit");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_Exit;

        /// <summary>
        /// NOP_ChannelInstalled is named like a flag but is a string. The setter accepts any text,
        /// so code that tests it must compare strings and handle null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_ChannelInstalled
        {
            get { return _NOP_ChannelInstalled; }
            set
            {
                {
                    ReportPropertyChanging("NOP_ChannelInstalled");
                    _NOP_ChannelInstalled = StructuralObject.SetValidValue(value, true, "NOP_ChannelInstalled");
                    ReportPropertyChanged("NOP_ChannelInstalled");
                }
            }
        }
        private global::System.String _NOP_ChannelInstalled;

        /// <summary>
        /// NOP_BenchPresent is also a string rather than a bool. It is independent of the
        /// NOP_BenchType string further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_BenchPresent
        {
            get { return _NOP_BenchPresent; }
            set
            {
                {
                    ReportPropertyChanging("NOP_BenchPresent");
                    _NOP_BenchPresent = StructuralObject.SetValidValue(value, true, "NOP_BenchPresent");
                    ReportPropertyChanged("NOP_BenchPresent");
                }
            }
        }
        private global::System.String _NOP_BenchPresent;

        /// <summary>
        /// NOP_Joint is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Joint
        {
            get { return _NOP_Joint; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Joint");
                    _NOP_Joint = StructuralObject.SetValidValue(value, true, "NOP_Joint");
                    ReportPropertyChanged("NOP_Joint");
                }
            }
        }
        private global::System.String _NOP_Joint;

        /// <summary>
        /// NOP_Profile is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Profile
        {
            get { return _NOP_Profile; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Profile");
                    _NOP_Profile = StructuralObject.SetValidValue(value, true, "NOP_Profile");
                    ReportPropertyChanged("NOP_Profile");
                }
            }
        }
        private global::System.String _NOP_Profile;

        /// <summary>
        /// NOP_CenterCoverSize is a decimal?. It is unrelated in code to NOP_CoverType or the
        /// Cover* strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_CenterCoverSize
        {
            get { return _NOP_CenterCoverSize; }
            set
            {
                {
                    ReportPropertyChanging("NOP_CenterCoverSize");
                    _NOP_CenterCoverSize = StructuralObject.SetValidValue(value, "NOP_CenterCoverSize");
                    ReportPropertyChanged("NOP_CenterCoverSize");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_CenterCoverSize;

        /// <summary>
        /// NOP_HoleWidth is a decimal?. Together with NOP_HoleDia it is one of two numeric hole
        /// measures stored side by side.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_HoleWidth
        {
            get { return _NOP_HoleWidth; }
            set
            {
                {
                    ReportPropertyChanging("NOP_HoleWidth");
                    _NOP_HoleWidth = StructuralObject.SetValidValue(value, "NOP_HoleWidth");
                    ReportPropertyChanged("NOP_HoleWidth");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_HoleWidth;

        /// <summary>
        /// NOP_SerialNo is a string, so leading zeros or letters survive as typed; uniqueness is
        /// not checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_SerialNo
        {
            get { return _NOP_SerialNo; }
            set
            {
                {
                    ReportPropertyChanging("NOP_SerialNo");
                    _NOP_SerialNo = StructuralObject.SetValidValue(value, true, "NOP_SerialNo");
                    ReportPropertyChanged("NOP_SerialNo");
                }
            }
        }
        private global::System.String _NOP_SerialNo;

        /// <summary>
        /// NOP_Certificate is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Certificate
        {
            get { return _NOP_Certificate; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Certificate");
                    _NOP_Certificate = StructuralObject.SetValidValue(value, true, "NOP_Certificate");
                    ReportPropertyChanged("NOP_Certificate");
                }
            }
        }
        private global::System.String _NOP_Certificate;

        /// <summary>
        /// NOP_Manufacturer_REF is a nullable Guid with no relationship attribute on it. It is a
        /// bare value, and null means nothing is referenced. Turning it into an entity is left to a
        /// separate query.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOP_Manufacturer_REF
        {
            get { return _NOP_Manufacturer_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Manufacturer_REF");
                    // The nullable Guid overload returns the value unchanged, so both null and any
                    // Guid are stored as given.
                    _NOP_Manufacturer_REF = StructuralObject.SetValidValue(value, "NOP_Manufacturer_REF");
                    ReportPropertyChanged("NOP_Manufacturer_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _NOP_Manufacturer_REF;

        /// <summary>
        /// NOP_Brand is a nullable string, set independently of NOP_Manufacturer_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Brand
        {
            get { return _NOP_Brand; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Brand");
                    _NOP_Brand = StructuralObject.SetValidValue(value, true, "NOP_Brand");
                    ReportPropertyChanged("NOP_Brand");
                }
            }
        }
        private global::System.String _NOP_Brand;

        /// <summary>
        /// NOP_Mounting is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Mounting
        {
            get { return _NOP_Mounting; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Mounting");
                    _NOP_Mounting = StructuralObject.SetValidValue(value, true, "NOP_Mounting");
                    ReportPropertyChanged("NOP_Mounting");
                }
            }
        }
        private global::System.String _NOP_Mounting;

        /// <summary>
        /// NOP_Document is a string column; the setter stores the text only and does not open or
        /// check anything it may name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Document
        {
            get { return _NOP_Document; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Document");
                    _NOP_Document = StructuralObject.SetValidValue(value, true, "NOP_Document");
                    ReportPropertyChanged("NOP_Document");
                }
            }
        }
        private global::System.String _NOP_Document;

        /// <summary>
        /// NOP_PictureImage holds binary data. The getter returns the field's array object itself,
        /// so changing its bytes in place never passes through the setter. No change is then
        /// reported and a tracked entity is not marked modified. To record a change, assign a new
        /// array.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] NOP_PictureImage
        {
            get { return _NOP_PictureImage; }
            set
            {
                {
                    ReportPropertyChanging("NOP_PictureImage");
                    // The byte[] overload with true accepts null, so the image can be cleared by
                    // assigning null.
                    _NOP_PictureImage = StructuralObject.SetValidValue(value, true, "NOP_PictureImage");
                    ReportPropertyChanged("NOP_PictureImage");
                }
            }
        }
        private global::System.Byte[] _NOP_PictureImage;

        /// <summary>
        /// NOP_Load is a decimal? scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_Load
        {
            get { return _NOP_Load; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Load");
                    _NOP_Load = StructuralObject.SetValidValue(value, "NOP_Load");
                    ReportPropertyChanged("NOP_Load");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_Load;

        /// <summary>
        /// NOP_Wall is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Wall
        {
            get { return _NOP_Wall; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Wall");
                    _NOP_Wall = StructuralObject.SetValidValue(value, true, "NOP_Wall");
                    ReportPropertyChanged("NOP_Wall");
                }
            }
        }
        private global::System.String _NOP_Wall;

        /// <summary>
        /// NOP_Fender is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Fender
        {
            get { return _NOP_Fender; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Fender");
                    _NOP_Fender = StructuralObject.SetValidValue(value, true, "NOP_Fender");
                    ReportPropertyChanged("NOP_Fender");
                }
            }
        }
        private global::System.String _NOP_Fender;

        /// <summary>
        /// NOP_Ventilation is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Ventilation
        {
            get { return _NOP_Ventilation; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Ventilation");
                    _NOP_Ventilation = StructuralObject.SetValidValue(value, true, "NOP_Ventilation");
                    ReportPropertyChanged("NOP_Ventilation");
                }
            }
        }
        private global::System.String _NOP_Ventilation;

        /// <summary>
        /// NOP_Measuring is an Int32? and, like NOP_Gully, is an integer rather than a boolean.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOP_Measuring
        {
            get { return _NOP_Measuring; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Measuring");
                    _NOP_Measuring = StructuralObject.SetValidValue(value, "NOP_Measuring");
                    ReportPropertyChanged("NOP_Measuring");
                }
            }
        }
        private Nullable<global::System.Int32> _NOP_Measuring;

        /// <summary>
        /// NOP_Point_REF is a second bare nullable Guid. Like NOP_Manufacturer_REF, it carries no
        /// relationship attribute, so no navigation is generated for it here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOP_Point_REF
        {
            get { return _NOP_Point_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Point_REF");
                    _NOP_Point_REF = StructuralObject.SetValidValue(value, "NOP_Point_REF");
                    ReportPropertyChanged("NOP_Point_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _NOP_Point_REF;

        /// <summary>
        /// NOP_Shape_WKT is a plain string. The setter neither parses nor validates the text, so
        /// malformed content is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Shape_WKT
        {
            get { return _NOP_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Shape_WKT");
                    _NOP_Shape_WKT = StructuralObject.SetValidValue(value, true, "NOP_Shape_WKT");
                    ReportPropertyChanged("NOP_Shape_WKT");
                }
            }
        }
        private global::System.String _NOP_Shape_WKT;

        /// <summary>
        /// The NOP_Geo_* properties are four independent nullable strings that share a prefix but
        /// no logic.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Geo_ProcessDescription
        {
            get { return _NOP_Geo_ProcessDescription; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Geo_ProcessDescription");
                    _NOP_Geo_ProcessDescription = StructuralObject.SetValidValue(value, true, "NOP_Geo_ProcessDescription");
                    ReportPropertyChanged("NOP_Geo_ProcessDescription");
                }
            }
        }
        private global::System.String _NOP_Geo_ProcessDescription;

        /// <summary>
        /// NOP_Geo_ObjectType is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Geo_ObjectType
        {
            get { return _NOP_Geo_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Geo_ObjectType");
                    _NOP_Geo_ObjectType = StructuralObject.SetValidValue(value, true, "NOP_Geo_ObjectType");
                    ReportPropertyChanged("NOP_Geo_ObjectType");
                }
            }
        }
        private global::System.String _NOP_Geo_ObjectType;

        /// <summary>
        /// NOP_Geo_PositionAccuracy is stored as text, not a number, so numeric comparison on it
        /// requires parsing by the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Geo_PositionAccuracy
        {
            get { return _NOP_Geo_PositionAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Geo_PositionAccuracy");
                    _NOP_Geo_PositionAccuracy = StructuralObject.SetValidValue(value, true, "NOP_Geo_PositionAccuracy");
                    ReportPropertyChanged("NOP_Geo_PositionAccuracy");
                }
            }
        }
        private global::System.String _NOP_Geo_PositionAccuracy;

        /// <summary>
        /// NOP_Geo_HeightAccuracy is likewise a string, separate from NOP_Geo_PositionAccuracy.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Geo_HeightAccuracy
        {
            get { return _NOP_Geo_HeightAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Geo_HeightAccuracy");
                    _NOP_Geo_HeightAccuracy = StructuralObject.SetValidValue(value, true, "NOP_Geo_HeightAccuracy");
                    ReportPropertyChanged("NOP_Geo_HeightAccuracy");
                }
            }
        }
        private global::System.String _NOP_Geo_HeightAccuracy;

        /// <summary>
        /// NOP_ConstructionDate is a DateTime?. It and NOP_ConstructionDateText are two separate
        /// columns, and setting one never fills or clears the other, so both can disagree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOP_ConstructionDate
        {
            get { return _NOP_ConstructionDate; }
            set
            {
                {
                    ReportPropertyChanging("NOP_ConstructionDate");
                    _NOP_ConstructionDate = StructuralObject.SetValidValue(value, "NOP_ConstructionDate");
                    ReportPropertyChanged("NOP_ConstructionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOP_ConstructionDate;

        /// <summary>
        /// NOP_ConstructionDateText is a free-text companion to the date above; no parsing into
        /// NOP_ConstructionDate takes place.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_ConstructionDateText
        {
            get { return _NOP_ConstructionDateText; }
            set
            {
                {
                    ReportPropertyChanging("NOP_ConstructionDateText");
                    _NOP_ConstructionDateText = StructuralObject.SetValidValue(value, true, "NOP_ConstructionDateText");
                    ReportPropertyChanged("NOP_ConstructionDateText");
                }
            }
        }
        private global::System.String _NOP_ConstructionDateText;

        /// <summary>
        /// NOP_RenewDate is a DateTime?. No order between it, NOP_ConstructionDate and
        /// NOP_StartupDate is checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOP_RenewDate
        {
            get { return _NOP_RenewDate; }
            set
            {
                {
                    ReportPropertyChanging("NOP_RenewDate");
                    _NOP_RenewDate = StructuralObject.SetValidValue(value, "NOP_RenewDate");
                    ReportPropertyChanged("NOP_RenewDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOP_RenewDate;

        /// <summary>
        /// NOP_StartupDate is a DateTime?; null is stored as NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOP_StartupDate
        {
            get { return _NOP_StartupDate; }
            set
            {
                {
                    ReportPropertyChanging("NOP_StartupDate");
                    _NOP_StartupDate = StructuralObject.SetValidValue(value, "NOP_StartupDate");
                    ReportPropertyChanged("NOP_StartupDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOP_StartupDate;

        /// <summary>
        /// NOP_DataState is a nullable string scalar; its allowed values are not checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_DataState
        {
            get { return _NOP_DataState; }
            set
            {
                {
                    ReportPropertyChanging("NOP_DataState");
                    _NOP_DataState = StructuralObject.SetValidValue(value, true, "NOP_DataState");
                    ReportPropertyChanged("NOP_DataState");
                }
            }
        }
        private global::System.String _NOP_DataState;

        /// <summary>
        /// NOP_Exposures is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Exposures
        {
            get { return _NOP_Exposures; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Exposures");
                    _NOP_Exposures = StructuralObject.SetValidValue(value, true, "NOP_Exposures");
                    ReportPropertyChanged("NOP_Exposures");
                }
            }
        }
        private global::System.String _NOP_Exposures;

        /// <summary>
        /// NOP_Condition is the only Int64 among these properties, so it holds values beyond the
        /// Int32 range that the other integer scalars use.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> NOP_Condition
        {
            get { return _NOP_Condition; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Condition");
                    _NOP_Condition = StructuralObject.SetValidValue(value, "NOP_Condition");
                    ReportPropertyChanged("NOP_Condition");
                }
            }
        }
        private Nullable<global::System.Int64> _NOP_Condition;

        /// <summary>
        /// NOP_Memo is a nullable string for free text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Memo
        {
            get { return _NOP_Memo; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Memo");
                    _NOP_Memo = StructuralObject.SetValidValue(value, true, "NOP_Memo");
                    ReportPropertyChanged("NOP_Memo");
                }
            }
        }
        private global::System.String _NOP_Memo;

        /// <summary>
        /// NOP_ClockPosition is an Int32? with no range check in the setter; any integer or null is
        /// stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOP_ClockPosition
        {
            get { return _NOP_ClockPosition; }
            set
            {
                {
                    ReportPropertyChanging("NOP_ClockPosition");
                    _NOP_ClockPosition = StructuralObject.SetValidValue(value, "NOP_ClockPosition");
                    ReportPropertyChanged("NOP_ClockPosition");
                }
            }
        }
        private Nullable<global::System.Int32> _NOP_ClockPosition;

        /// <summary>
        /// NOP_RequiresAttention is a string, not a bool, and is stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_RequiresAttention
        {
            get { return _NOP_RequiresAttention; }
            set
            {
                {
                    ReportPropertyChanging("NOP_RequiresAttention");
                    _NOP_RequiresAttention = StructuralObject.SetValidValue(value, true, "NOP_RequiresAttention");
                    ReportPropertyChanged("NOP_RequiresAttention");
                }
            }
        }
        private global::System.String _NOP_RequiresAttention;

        /// <summary>
        /// NOP_SegmentHeight is a decimal?, independent of NOP_Height.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_SegmentHeight
        {
            get { return _NOP_SegmentHeight; }
            set
            {
                {
                    ReportPropertyChanging("NOP_SegmentHeight");
                    _NOP_SegmentHeight = StructuralObject.SetValidValue(value, "NOP_SegmentHeight");
                    ReportPropertyChanged("NOP_SegmentHeight");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_SegmentHeight;

        /// <summary>
        /// NOP_Concentricity is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Concentricity
        {
            get { return _NOP_Concentricity; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Concentricity");
                    _NOP_Concentricity = StructuralObject.SetValidValue(value, true, "NOP_Concentricity");
                    ReportPropertyChanged("NOP_Concentricity");
                }
            }
        }
        private global::System.String _NOP_Concentricity;

        /// <summary>
        /// NOP_HoleShape is a string, separate from both NOP_Shape and the numeric hole measures.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_HoleShape
        {
            get { return _NOP_HoleShape; }
            set
            {
                {
                    ReportPropertyChanging("NOP_HoleShape");
                    _NOP_HoleShape = StructuralObject.SetValidValue(value, true, "NOP_HoleShape");
                    ReportPropertyChanged("NOP_HoleShape");
                }
            }
        }
        private global::System.String _NOP_HoleShape;

        /// <summary>
        /// NOP_BenchType is a string, kept independent of NOP_BenchPresent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_BenchType
        {
            get { return _NOP_BenchType; }
            set
            {
                {
                    ReportPropertyChanging("NOP_BenchType");
                    _NOP_BenchType = StructuralObject.SetValidValue(value, true, "NOP_BenchType");
                    ReportPropertyChanged("NOP_BenchType");
                }
            }
        }
        private global::System.String _NOP_BenchType;

        /// <summary>
        /// The four Cover* strings below are separate columns. None of them is derived from the
        /// integer NOP_CoverType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_CoverHinge
        {
            get { return _NOP_CoverHinge; }
            set
            {
                {
                    ReportPropertyChanging("NOP_CoverHinge");
                    _NOP_CoverHinge = StructuralObject.SetValidValue(value, true, "NOP_CoverHinge");
                    ReportPropertyChanged("NOP_CoverHinge");
                }
            }
        }
        private global::System.String _NOP_CoverHinge;

        /// <summary>
        /// NOP_CoverLock is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_CoverLock
        {
            get { return _NOP_CoverLock; }
            set
            {
                {
                    ReportPropertyChanging("NOP_CoverLock");
                    _NOP_CoverLock = StructuralObject.SetValidValue(value, true, "NOP_CoverLock");
                    ReportPropertyChanged("NOP_CoverLock");
                }
            }
        }
        private global::System.String _NOP_CoverLock;

        /// <summary>
        /// NOP_CoverGrating is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_CoverGrating
        {
            get { return _NOP_CoverGrating; }
            set
            {
                {
                    ReportPropertyChanging("NOP_CoverGrating");
                    _NOP_CoverGrating = StructuralObject.SetValidValue(value, true, "NOP_CoverGrating");
                    ReportPropertyChanged("NOP_CoverGrating");
                }
            }
        }
        private global::System.String _NOP_CoverGrating;

        /// <summary>
        /// NOP_CoverBars is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_CoverBars
        {
            get { return _NOP_CoverBars; }
            set
            {
                {
                    ReportPropertyChanging("NOP_CoverBars");
                    _NOP_CoverBars = StructuralObject.SetValidValue(value, true, "NOP_CoverBars");
                    ReportPropertyChanged("NOP_CoverBars");
                }
            }
        }
        private global::System.String _NOP_CoverBars;

        /// <summary>
        /// NOP_Model is a nullable string, independent of NOP_Brand.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Model
        {
            get { return _NOP_Model; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Model");
                    _NOP_Model = StructuralObject.SetValidValue(value, true, "NOP_Model");
                    ReportPropertyChanged("NOP_Model");
                }
            }
        }
        private global::System.String _NOP_Model;

        /// <summary>
        /// NOP_ConstructionStyle is a nullable string scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_ConstructionStyle
        {
            get { return _NOP_ConstructionStyle; }
            set
            {
                {
                    ReportPropertyChanging("NOP_ConstructionStyle");
                    _NOP_ConstructionStyle = StructuralObject.SetValidValue(value, true, "NOP_ConstructionStyle");
                    ReportPropertyChanged("NOP_ConstructionStyle");
                }
            }
        }
        private global::System.String _NOP_ConstructionStyle;

        /// <summary>
        /// NOP_StepsExist is a string flag-like column. It is not reconciled with NOP_Steps by any
        /// setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_StepsExist
        {
            get { return _NOP_StepsExist; }
            set
            {
                {
                    ReportPropertyChanging("NOP_StepsExist");
                    _NOP_StepsExist = StructuralObject.SetValidValue(value, true, "NOP_StepsExist");
                    ReportPropertyChanged("NOP_StepsExist");
                }
            }
        }
        private global::System.String _NOP_StepsExist;

        /// <summary>
        /// NOP_LaddersExist is a string, and NOP_Ladders below is an Int32?. The two are set
        /// independently, so a row may hold a count with any text here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_LaddersExist
        {
            get { return _NOP_LaddersExist; }
            set
            {
                {
                    ReportPropertyChanging("NOP_LaddersExist");
                    _NOP_LaddersExist = StructuralObject.SetValidValue(value, true, "NOP_LaddersExist");
                    ReportPropertyChanged("NOP_LaddersExist");
                }
            }
        }
        private global::System.String _NOP_LaddersExist;

        /// <summary>
        /// NOP_Ladders is an Int32?; negative numbers and zero pass the setter unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOP_Ladders
        {
            get { return _NOP_Ladders; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Ladders");
                    _NOP_Ladders = StructuralObject.SetValidValue(value, "NOP_Ladders");
                    ReportPropertyChanged("NOP_Ladders");
                }
            }
        }
        private Nullable<global::System.Int32> _NOP_Ladders;

        /// <summary>
        /// NOP_Foreign_REF is a string, unlike the Guid-typed *_REF properties, so it can hold any
        /// text identifier or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOP_Foreign_REF
        {
            get { return _NOP_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Foreign_REF");
                    _NOP_Foreign_REF = StructuralObject.SetValidValue(value, true, "NOP_Foreign_REF");
                    ReportPropertyChanged("NOP_Foreign_REF");
                }
            }
        }
        private global::System.String _NOP_Foreign_REF;

        /// <summary>
        /// NOP_SortOrder is an Int32? assigned only by callers. Nothing here generates it or
        /// prevents two rows from sharing a value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOP_SortOrder
        {
            get { return _NOP_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("NOP_SortOrder");
                    _NOP_SortOrder = StructuralObject.SetValidValue(value, "NOP_SortOrder");
                    ReportPropertyChanged("NOP_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _NOP_SortOrder;

        /// <summary>
        /// NOP_SysData is a decimal? scalar with the standard pattern.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOP_SysData
        {
            get { return _NOP_SysData; }
            set
            {
                {
                    ReportPropertyChanging("NOP_SysData");
                    _NOP_SysData = StructuralObject.SetValidValue(value, "NOP_SysData");
                    ReportPropertyChanged("NOP_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOP_SysData;

        /// <summary>
        /// NOP_Deleted is an ordinary DateTime? column. Setting it does not call DeleteObject or
        /// move the entity to the Deleted state; SaveChanges only updates the row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOP_Deleted
        {
            get { return _NOP_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("NOP_Deleted");
                    _NOP_Deleted = StructuralObject.SetValidValue(value, "NOP_Deleted");
                    ReportPropertyChanged("NOP_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOP_Deleted;

        /// <summary>
        /// NOP_TimeStamp is set only by assignment, like any other scalar. This setter does not
        /// fill in the current time, and nothing shown here updates it on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOP_TimeStamp
        {
            get { return _NOP_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("NOP_TimeStamp");
                    _NOP_TimeStamp = StructuralObject.SetValidValue(value, "NOP_TimeStamp");
                    ReportPropertyChanged("NOP_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOP_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep XmlSerializer and SOAP serialization from following this
        /// link into NODE. DataMember keeps it in DataContract serialization, where
        /// IsReference=true on the class lets graphs that lead back to this NODPART serialize
        /// without endless recursion.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODPART_NODE", "NODE")]
        public NODE NODE
        {
            // Each call fetches the EntityReference for role "NODE" of relationship
            // "WCUSERModel.FK_NODPART_NODE" from the relationship manager and returns its Value.
            // That is whatever NODE the reference currently holds, or null when it holds none.
            // Both names must match the model exactly.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE").Value; }
            // Assigning sets the reference's Value, so the relationship manager adds or replaces
            // the single related NODE. Assigning null removes the relationship rather than being
            // ignored.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE").Value = value; }
        }

        /// <summary>
        /// Browsable(false) hides this from property grids. The property exposes the
        /// EntityReference object itself, which gives callers Load, IsLoaded and the related
        /// EntityKey without reading Value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NODE> NODEReference
        {
            // This runs the same lookup as the NODE getter but stops at the reference object, so
            // the related entity is not read through Value.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE"); }
            // Being a DataMember with a setter, this lets DataContract deserialization hand in a
            // deserialized reference. InitializeRelatedReference then connects it to this entity's
            // relationship manager under the same relationship and role names as the getter.
            set
            {
                // A null assignment is skipped, leaving the existing reference untouched, and the
                // getter still returns a reference object afterwards.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE", value);
                }
            }
        }
    }
}
