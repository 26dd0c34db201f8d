using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.Data.EF
{
	#region Entities
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CATTRASH")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class CATTRASH : EntityObject
	{
		#region Factory Method
		/// <summary>
		/// Create a new CATTRASH object.
		/// </summary>
		/// <param name="t_PK">Initial value of the T_PK property.</param>
		/// <param name="t_Type">Initial value of the T_Type property.</param>
		/// <param name="t_UndoPoint">Initial value of the T_UndoPoint property.</param>
		/// <param name="t_TableDir_REF">Initial value of the T_TableDir_REF property.</param>
		/// <param name="t_Record_REF">Initial value of the T_Record_REF property.</param>
		public static CATTRASH CreateCATTRASH(global::System.Guid t_PK, global::System.String t_Type, global::System.DateTime t_UndoPoint, global::System.Guid t_TableDir_REF, global::System.Guid t_Record_REF)
		{
			CATTRASH cATTRASH = new CATTRASH();
			cATTRASH.T_PK = t_PK;
			cATTRASH.T_Type = t_Type;
			cATTRASH.T_UndoPoint = t_UndoPoint;
			cATTRASH.T_TableDir_REF = t_TableDir_REF;
			cATTRASH.T_Record_REF = t_Record_REF;
			return cATTRASH;
		}
		#endregion
		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid T_PK
		{
			get
			{
				return _T_PK;
			}
			set
			{
				if (_T_PK != value)
				{
					ReportPropertyChanging("T_PK");
					_T_PK = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("T_PK");
				}
			}
		}
		private global::System.Guid _T_PK;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.String T_Type
		{
			get
			{
				return _T_Type;
			}
			set
			{
				ReportPropertyChanging("T_Type");
				_T_Type = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("T_Type");
			}
		}
		private global::System.String _T_Type;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.DateTime T_UndoPoint
		{
			get
			{
				return _T_UndoPoint;
			}
			set
			{
				ReportPropertyChanging("T_UndoPoint");
				_T_UndoPoint = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("T_UndoPoint");
			}
		}
		private global::System.DateTime _T_UndoPoint;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String T_User
		{
			get
			{
				return _T_User;
			}
			set
			{
				ReportPropertyChanging("T_User");
				_T_User = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("T_User");
			}
		}
		private global::System.String _T_User;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String T_Workstation
		{
			get
			{
				return _T_Workstation;
			}
			set
			{
				ReportPropertyChanging("T_Workstation");
				_T_Workstation = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("T_Workstation");
			}
		}
		private global::System.String _T_Workstation;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String T_Memo
		{
			get
			{
				return _T_Memo;
			}
			set
			{
				ReportPropertyChanging("T_Memo");
				_T_Memo = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("T_Memo");
			}
		}
		private global::System.String _T_Memo;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid T_TableDir_REF
		{
			get
			{
				return _T_TableDir_REF;
			}
			set
			{
				ReportPropertyChanging("T_TableDir_REF");
				_T_TableDir_REF = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("T_TableDir_REF");
			}
		}
		private global::System.Guid _T_TableDir_REF;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid T_Record_REF
		{
			get
			{
				return _T_Record_REF;
			}
			set
			{
				ReportPropertyChanging("T_Record_REF");
				_T_Record_REF = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("T_Record_REF");
			}
		}
		private global::System.Guid _T_Record_REF;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.Nullable<global::System.Guid> T_Reference_REF
		{
			get
			{
				return _T_Reference_REF;
			}
			set
			{
				ReportPropertyChanging("T_Reference_REF");
				_T_Reference_REF = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("T_Reference_REF");
			}
		}
		private global::System.Nullable<global::System.Guid> _T_Reference_REF;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String T_State
		{
			get
			{
				return _T_State;
			}
			set
			{
				ReportPropertyChanging("T_State");
				_T_State = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("T_State");
			}
		}
		private global::System.String _T_State;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.Nullable<global::System.Decimal> T_SysData
		{
			get
			{
				return _T_SysData;
			}
			set
			{
				ReportPropertyChanging("T_SysData");
				_T_SysData = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("T_SysData");
			}
		}
		private global::System.Nullable<global::System.Decimal> _T_SysData;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.Nullable<global::System.DateTime> T_TimeStamp
		{
			get
			{
				return _T_TimeStamp;
			}
			set
			{
				ReportPropertyChanging("T_TimeStamp");
				_T_TimeStamp = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("T_TimeStamp");
			}
		}
		private global::System.Nullable<global::System.DateTime> _T_TimeStamp;
		#endregion

	}

	#endregion
	
}
