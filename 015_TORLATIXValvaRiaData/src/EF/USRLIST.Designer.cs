#pragma warning disable 1591

using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities

    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="USRLIST")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class USRLIST : EntityObject
    {
        private System.Guid _LIST_PK;
        private string _LIST_Name;
        private System.Nullable<global::System.Guid> _LIST_Variant_REF;
        private System.Nullable<global::System.Guid> _LIST_BasedOn_REF;
        private string _LIST_Item;
        private string _LIST_Caption;
        private string _LIST_Description;
        private System.Nullable<bool> _LIST_Comment;
        private string _LIST_Internal;
        private System.Nullable<int> _LIST_Color;
        private string _LIST_Icon_ID;
        private byte[] _LIST_Icon_Image;
        private System.Nullable<int> _LIST_SortOrder;
        private System.Nullable<decimal> _LIST_SysData;
        private System.Nullable<global::System.DateTime> _LIST_Deleted;
        private System.Nullable<global::System.DateTime> _LIST_TimeStamp;
    
        /// <summary>
        /// Create a new USRLIST object.
        /// </summary>
        /// <param name="lIST_PK">Initial value of the LIST_PK property.</param>
        /// <param name="lIST_Name">Initial value of the LIST_Name property.</param>
        /// <param name="lIST_Caption">Initial value of the LIST_Caption property.</param>
        public static USRLIST CreateUSRLIST(global::System.Guid lIST_PK, global::System.String lIST_Name, global::System.String lIST_Caption)
        {
            USRLIST USRLIST = new USRLIST();
            USRLIST.LIST_PK = lIST_PK;
            USRLIST.LIST_Name = lIST_Name;
            USRLIST.LIST_Caption = lIST_Caption;
            return USRLIST;
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid LIST_PK
        {
            get
            {
                return _LIST_PK;
            }
            set
            {
                if (_LIST_PK != value)
                {
                    ReportPropertyChanging("LIST_PK");
                    _LIST_PK = StructuralObject.SetValidValue(value, "LIST_PK");
                    ReportPropertyChanged("LIST_PK");
                }
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LIST_Name
        {
            get
            {
                return _LIST_Name;
            }
            set
            {
                ReportPropertyChanging("LIST_Name");
                _LIST_Name = StructuralObject.SetValidValue(value, false, "LIST_Name");
                ReportPropertyChanged("LIST_Name");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> LIST_Variant_REF
        {
            get
            {
                return _LIST_Variant_REF;
            }
            set
            {
                ReportPropertyChanging("LIST_Variant_REF");
                _LIST_Variant_REF = StructuralObject.SetValidValue(value, "LIST_Variant_REF");
                ReportPropertyChanged("LIST_Variant_REF");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> LIST_BasedOn_REF
        {
            get
            {
                return _LIST_BasedOn_REF;
            }
            set
            {
                ReportPropertyChanging("LIST_BasedOn_REF");
                _LIST_BasedOn_REF = StructuralObject.SetValidValue(value, "LIST_BasedOn_REF");
                ReportPropertyChanged("LIST_BasedOn_REF");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LIST_Item
        {
            get
            {
                return _LIST_Item;
            }
            set
            {
                ReportPropertyChanging("LIST_Item");
                _LIST_Item = StructuralObject.SetValidValue(value, true, "LIST_Item");
                ReportPropertyChanged("LIST_Item");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LIST_Caption
        {
            get
            {
                return _LIST_Caption;
            }
            set
            {
                ReportPropertyChanging("LIST_Caption");
                _LIST_Caption = StructuralObject.SetValidValue(value, false, "LIST_Caption");
                ReportPropertyChanged("LIST_Caption");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LIST_Description
        {
            get
            {
                return _LIST_Description;
            }
            set
            {
                ReportPropertyChanging("LIST_Description");
                _LIST_Description = StructuralObject.SetValidValue(value, true, "LIST_Description");
                ReportPropertyChanged("LIST_Description");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<bool> LIST_Comment
        {
            get
            {
                return _LIST_Comment;
            }
            set
            {
                ReportPropertyChanging("LIST_Comment");
                _LIST_Comment = StructuralObject.SetValidValue(value, "LIST_Comment");
                ReportPropertyChanged("LIST_Comment");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LIST_Internal
        {
            get
            {
                return _LIST_Internal;
            }
            set
            {
                ReportPropertyChanging("LIST_Internal");
                _LIST_Internal = StructuralObject.SetValidValue(value, true, "LIST_Internal");
                ReportPropertyChanged("LIST_Internal");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> LIST_Color
        {
            get
            {
                return _LIST_Color;
            }
            set
            {
                ReportPropertyChanging("LIST_Color");
                _LIST_Color = StructuralObject.SetValidValue(value, "LIST_Color");
                ReportPropertyChanged("LIST_Color");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LIST_Icon_ID
        {
            get
            {
                return _LIST_Icon_ID;
            }
            set
            {
                ReportPropertyChanging("LIST_Icon_ID");
                _LIST_Icon_ID = StructuralObject.SetValidValue(value, true, "LIST_Icon_ID");
                ReportPropertyChanged("LIST_Icon_ID");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] LIST_Icon_Image
        {
            get
            {
                return StructuralObject.GetValidValue(_LIST_Icon_Image);
            }
            set
            {
                ReportPropertyChanging("LIST_Icon_Image");
                _LIST_Icon_Image = StructuralObject.SetValidValue(value, true, "LIST_Icon_Image");
                ReportPropertyChanged("LIST_Icon_Image");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> LIST_SortOrder
        {
            get
            {
                return _LIST_SortOrder;
            }
            set
            {
                ReportPropertyChanging("LIST_SortOrder");
                _LIST_SortOrder = StructuralObject.SetValidValue(value, "LIST_SortOrder");
                ReportPropertyChanged("LIST_SortOrder");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> LIST_SysData
        {
            get
            {
                return _LIST_SysData;
            }
            set
            {
                ReportPropertyChanging("LIST_SysData");
                _LIST_SysData = StructuralObject.SetValidValue(value, "LIST_SysData");
                ReportPropertyChanged("LIST_SysData");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> LIST_Deleted
        {
            get
            {
                return _LIST_Deleted;
            }
            set
            {
                ReportPropertyChanging("LIST_Deleted");
                _LIST_Deleted = StructuralObject.SetValidValue(value, "LIST_Deleted");
                ReportPropertyChanged("LIST_Deleted");
            }
        }
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> LIST_TimeStamp
        {
            get
            {
                return _LIST_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("LIST_TimeStamp");
                _LIST_TimeStamp = StructuralObject.SetValidValue(value, "LIST_TimeStamp");
                ReportPropertyChanged("LIST_TimeStamp");
            }
        }
    }

    #endregion
    
}

#pragma warning restore 1591
