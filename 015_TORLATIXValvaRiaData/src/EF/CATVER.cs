/*
 * Defines an Entity Framework entity object mapped to the WCCATModel entity CATVER, keyed by a
 * Guid, with a required version string and a set of optional date, text, integer and Guid columns.
 * Each property setter wraps its field write between ReportPropertyChanging and
 * ReportPropertyChanged, so an object context tracking the instance sees every assignment. The
 * static factory builds an instance with only the two non-nullable values filled in.
 */
namespace TORLATIX.ValvaRia.Data.EF;

using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

/// <summary>
/// The EDM attribute binds this class to the conceptual model by namespace and name, so both must
/// match the model; IsReference=true makes the data contract serializer preserve object identity,
/// writing a shared or cyclic instance once and referring to it afterwards.
/// </summary>
[Serializable(), 
 EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CATVER")]
[DataContract(IsReference=true)]
public class CATVER : EntityObject 
{
    #region 工厂方法
    /// <summary>
    /// 创建 CATVER 对象的新实例。
    /// </summary>
    /// <param name="vER_PK">VER_PK 属性的初始值。</param>
    /// <param name="vER_Version">VER_Version 属性的初始值。</param>
    public static CATVER CreateCATVER(global::System.Guid vER_PK, global::System.String vER_Version) {
        // Only the key and the required version are set; every nullable property stays null until
        // assigned, so CreateCATVER(id, "1.0") yields an entity with VER_Date and VER_Update both
        // null.
        CATVER cATVER = new CATVER();
        cATVER.VER_PK = vER_PK;
        cATVER.VER_Version = vER_Version;
        return cATVER;
    }
    #endregion
    #region 简单属性
    private global::System.Guid _VER_PK;
    [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Guid VER_PK {
        get {
            return _VER_PK;
        }
        set {
            // Only the key setter skips equal values, so reassigning the current key raises no
            // notifications, while every other setter reports even when the value does not change.
            if (_VER_PK != value) {
                // For an entity already attached to a context, the change tracker rejects a change
                // to a key member here, so a new key is normally assigned before the entity is
                // attached.
                this.ReportPropertyChanging("VER_PK");
                _VER_PK = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("VER_PK");
            }
        }
    }
    private global::System.String _VER_Version;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String VER_Version {
        get {
            return _VER_Version;
        }
        set {
            this.ReportPropertyChanging("VER_Version");
            // Passing false makes SetValidValue throw a ConstraintException on null, matching
            // IsNullable=false on this property.
            _VER_Version = StructuralObject.SetValidValue(value, false);
            this.ReportPropertyChanged("VER_Version");
        }
    }
    private Nullable<global::System.DateTime> _VER_Date;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<global::System.DateTime> VER_Date {
        get {
            return _VER_Date;
        }
        set {
            this.ReportPropertyChanging("VER_Date");
            // For nullable value types SetValidValue performs no null check, so null is stored as
            // null.
            _VER_Date = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("VER_Date");
        }
    }
    private global::System.String _VER_Type;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public global::System.String VER_Type {
        get {
            return _VER_Type;
        }
        set {
            this.ReportPropertyChanging("VER_Type");
            // Passing true permits null, matching IsNullable=true; VER_Creator, VER_Memo and
            // VER_Security follow the same rule.
            _VER_Type = StructuralObject.SetValidValue(value, true);
            this.ReportPropertyChanged("VER_Type");
        }
    }
    private global::System.String _VER_Creator;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public global::System.String VER_Creator {
        get {
            return _VER_Creator;
        }
        set {
            this.ReportPropertyChanging("VER_Creator");
            _VER_Creator = StructuralObject.SetValidValue(value, true);
            this.ReportPropertyChanged("VER_Creator");
        }
    }
    private Nullable<global::System.Int32> _VER_Update;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<global::System.Int32> VER_Update {
        get {
            return _VER_Update;
        }
        set {
            this.ReportPropertyChanging("VER_Update");
            _VER_Update = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("VER_Update");
        }
    }
    private global::System.String _VER_Memo;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public global::System.String VER_Memo {
        get {
            return _VER_Memo;
        }
        set {
            this.ReportPropertyChanging("VER_Memo");
            _VER_Memo = StructuralObject.SetValidValue(value, true);
            this.ReportPropertyChanged("VER_Memo");
        }
    }
    private global::System.String _VER_Security;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public global::System.String VER_Security {
        get {
            return _VER_Security;
        }
        set {
            this.ReportPropertyChanging("VER_Security");
            _VER_Security = StructuralObject.SetValidValue(value, true);
            this.ReportPropertyChanged("VER_Security");
        }
    }
    private Nullable<global::System.Guid> _VER_GUID;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<global::System.Guid> VER_GUID {
        get {
            return _VER_GUID;
        }
        set {
            this.ReportPropertyChanging("VER_GUID");
            _VER_GUID = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("VER_GUID");
        }
    }
    private Nullable<global::System.DateTime> _VER_TimeStamp;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<global::System.DateTime> VER_TimeStamp {
        get {
            return _VER_TimeStamp;
        }
        set {
            // Changing must come before the field write and Changed after it, because the tracker
            // captures the original value on Changing and records the modification on Changed;
            // swapping them would lose the original value.
            this.ReportPropertyChanging("VER_TimeStamp");
            _VER_TimeStamp = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("VER_TimeStamp");
        }
    }
    #endregion
}
