/*
 * Entity Framework entity for the JOBREPSTAT type of the WCUSERModel conceptual model, with scalar
 * values kept in private fields and exposed through properties. Every scalar setter wraps its
 * assignment between ReportPropertyChanging and ReportPropertyChanged, so an attached entity's
 * change tracker sees each write. The link to a JOBREPPOS entity is not stored in a field; both
 * navigation properties go through the RelationshipManager. Use the static factory to get an
 * instance with the three non-nullable values filled in.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Data.EF
{
	[EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBREPSTAT")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public class JOBREPSTAT : EntityObject
	{
		/// <summary>
		/// Only the non-nullable columns are set here; every nullable property starts as null. The
		/// object initializer goes through the public setters, so each assignment raises the change
		/// notifications.
		/// </summary>
		public static JOBREPSTAT CreateJOBREPSTAT(global::System.Guid jRS_PK, global::System.Guid jRS_JobRepPos_FK, global::System.Int32 jRS_Status)
		{
            return new JOBREPSTAT() {
				JRS_PK = jRS_PK, 
				JRS_JobRepPos_FK = jRS_JobRepPos_FK, 
				JRS_Status = jRS_Status
            };
		}
		#region Primitive Properties
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid JRS_PK
		{
			get
			{
				return _JRS_PK;
			}
			set
			{
				// Only the key setter compares first, so assigning the key its current value
				// raises no notification. The other setters report every assignment, even of an
				// equal value.
				if (_JRS_PK != value)
				{
					ReportPropertyChanging("JRS_PK");
					// Value-type overloads of SetValidValue take no nullability flag, because a
					// Guid cannot be null.
					_JRS_PK = StructuralObject.SetValidValue(value, "JRS_PK");
					ReportPropertyChanged("JRS_PK");
				}
			}
		}
		private global::System.Guid _JRS_PK;
		private global::System.Guid _JRS_JobRepPos_FK;
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid JRS_JobRepPos_FK
		{
			get
			{
				return _JRS_JobRepPos_FK;
			}
			set
			{
				// There is no equality check here, so writing the same Guid still reports a change
				// for this property.
				ReportPropertyChanging("JRS_JobRepPos_FK");
				_JRS_JobRepPos_FK = StructuralObject.SetValidValue(value, "JRS_JobRepPos_FK");
				ReportPropertyChanged("JRS_JobRepPos_FK");
			}
		}
		private global::System.Int32 _JRS_Status;
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 JRS_Status
		{
			get
			{
				return _JRS_Status;
			}
			set
			{
				ReportPropertyChanging("JRS_Status");
				_JRS_Status = StructuralObject.SetValidValue(value, "JRS_Status");
				ReportPropertyChanged("JRS_Status");
			}
		}
		private Nullable<global::System.DateTime> _JRS_Date;
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.DateTime> JRS_Date
		{
			get
			{
				return _JRS_Date;
			}
			set
			{
				ReportPropertyChanging("JRS_Date");
				// The Nullable overload accepts null, which matches IsNullable=true on the
				// attribute above.
				_JRS_Date = StructuralObject.SetValidValue(value, "JRS_Date");
				ReportPropertyChanged("JRS_Date");
			}
		}
		private global::System.String _JRS_Editor;
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String JRS_Editor
		{
			get
			{
				return _JRS_Editor;
			}
			set
			{
				ReportPropertyChanging("JRS_Editor");
				// The true argument marks the string as nullable, so SetValidValue passes null
				// through; with false it would throw a ConstraintException on null.
				_JRS_Editor = StructuralObject.SetValidValue(value, true, "JRS_Editor");
				ReportPropertyChanged("JRS_Editor");
			}
		}
		private global::System.String _JRS_Memo;
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String JRS_Memo
		{
			get
			{
				return _JRS_Memo;
			}
			set
			{
				ReportPropertyChanging("JRS_Memo");
				// Empty and null strings are both accepted, and the text is stored exactly as
				// given.
				_JRS_Memo = StructuralObject.SetValidValue(value, true, "JRS_Memo");
				ReportPropertyChanged("JRS_Memo");
			}
		}
		private Nullable<global::System.Int32> _JRS_SortOrder;
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> JRS_SortOrder
		{
			get
			{
				return _JRS_SortOrder;
			}
			set
			{
				ReportPropertyChanging("JRS_SortOrder");
				_JRS_SortOrder = StructuralObject.SetValidValue(value, "JRS_SortOrder");
				ReportPropertyChanged("JRS_SortOrder");
			}
		}
		private Nullable<global::System.Decimal> _JRS_SysData;
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Decimal> JRS_SysData
		{
			get
			{
				return _JRS_SysData;
			}
			set
			{
				ReportPropertyChanging("JRS_SysData");
				_JRS_SysData = StructuralObject.SetValidValue(value, "JRS_SysData");
				ReportPropertyChanged("JRS_SysData");
			}
		}
		private Nullable<global::System.DateTime> _JRS_Deleted;
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.DateTime> JRS_Deleted
		{
			get
			{
				return _JRS_Deleted;
			}
			set
			{
				ReportPropertyChanging("JRS_Deleted");
				_JRS_Deleted = StructuralObject.SetValidValue(value, "JRS_Deleted");
				ReportPropertyChanged("JRS_Deleted");
			}
		}
		private Nullable<global::System.DateTime> _JRS_TimeStamp;
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.DateTime> JRS_TimeStamp
		{
			get
			{
				return _JRS_TimeStamp;
			}
			set
			{
				ReportPropertyChanging("JRS_TimeStamp");
				_JRS_TimeStamp = StructuralObject.SetValidValue(value, "JRS_TimeStamp");
				ReportPropertyChanged("JRS_TimeStamp");
			}
		}
		#endregion
		
		#region Navigation Properties
		/// <summary>
		/// XML and SOAP serializers skip this property, but data contract serialization includes
		/// it. IsReference=true on the class keeps shared or cyclic entity references intact.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBREPSTAT_JOPREPORT", "JOBREPPOS")]
		public JOBREPPOS JOBREPPOS
		{
			get
			{
				// This yields null when no related JOBREPPOS is attached or loaded. Assigning
				// Value replaces the relationship, and assigning null removes it.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBREPPOS>("WCUSERModel.FK_JOBREPSTAT_JOPREPORT", "JOBREPPOS").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBREPPOS>("WCUSERModel.FK_JOBREPSTAT_JOPREPORT", "JOBREPPOS").Value = value;
			}
		}
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<JOBREPPOS> JOBREPPOSReference
		{
			get
			{
				// The EntityReference itself is returned, so callers can load the related entity
				// or read its key without touching Value.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBREPPOS>("WCUSERModel.FK_JOBREPSTAT_JOPREPORT", "JOBREPPOS");
			}
			set
			{
				// A null assignment is ignored and leaves the current reference in place. A
				// non-null reference is attached through InitializeRelatedReference, which is the
				// path a deserializer takes when it restores this data member.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOBREPPOS>("WCUSERModel.FK_JOBREPSTAT_JOPREPORT", "JOBREPPOS", value);
				}
			}
		}
		#endregion
	}
}
