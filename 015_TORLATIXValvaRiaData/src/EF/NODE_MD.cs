/*
 * Maps an Entity Framework entity for a metadata row that belongs to a node through the
 * WCUSERModel relationship FK_NODE_MD_MD_Object_FK. Scalar columns are wrapped in properties that
 * notify the change tracker before and after writes, so the context sees edits to attached
 * instances. Named metadata values are read and written through a lazily created helper built over
 * this entity. New rows come from CreateNODE_MD, which fills the four required columns. The link
 * to the node is held by the relationship manager rather than by a backing field.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.EF 
{
    [Serializable]
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODE_MD")]
    [DataContract(IsReference = true)]
    public class NODE_MD : EntityObject, IMetadata
    {
        /// <summary>
        /// Created on first access through MetadataHelper and then reused for the rest of this
        /// instance's life.
        /// </summary>
        private JsonMetadataHelper _metadataHelper;
        private Guid _MD_PK;
        private Guid _MD_Object_FK;
        private int _MD_Index;
        private int _MD_Type;
        /// <summary>
        /// This is the only nullable column on the entity.
        /// </summary>
        private string _MD_MetaData;

        private JsonMetadataHelper MetadataHelper
        {
            get
            {
                if (_metadataHelper == null)
                {
                    _metadataHelper = new JsonMetadataHelper(this);
                }
                return _metadataHelper;
            }
        }

        /// <summary>
        /// When no name is passed, the compiler supplies the calling member's name. So a property
        /// Foo whose getter calls GetValue&lt;int&gt;() looks up the key "Foo".
        /// </summary>
        public T GetValue<T>([CallerMemberName] string name = null)
        {
            return MetadataHelper.GetValue<T>(name);
        }

        /// <summary>
        /// The same naming rule as GetValue applies: the calling property's name becomes the key
        /// that value is stored under.
        /// </summary>
        public void SetValue<T>(T value, [CallerMemberName] string name = null)
        {
            MetadataHelper.SetValue(value, name);
        }

        public ReadOnlyDictionary<string, object> GetValues()
        {
            // ReadOnlyDictionary wraps the helper's dictionary rather than copying it. Callers
            // therefore get a view that cannot be changed through the wrapper, while later changes
            // in the helper still show through.
            return new ReadOnlyDictionary<string, object>(MetadataHelper.GetDictionary());
        }

        /// <summary>
        /// Only the non-nullable columns are set here. MD_MetaData stays null and no node reference
        /// is attached.
        /// </summary>
        public static NODE_MD CreateNODE_MD(Guid mD_PK, Guid mD_Object_FK, int mD_Index, int mD_Type)
        {
            var nodeMd = new NODE_MD();
            nodeMd.MD_PK = mD_PK;
            nodeMd.MD_Object_FK = mD_Object_FK;
            nodeMd.MD_Index = mD_Index;
            nodeMd.MD_Type = mD_Type;
            return nodeMd;
        }

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public Guid MD_PK
        {
            get
            {
                return _MD_PK;
            }
            set
            {
                // Unlike the other setters, the key setter validates and notifies only when the
                // value really changes, so assigning the same key raises no change events.
                if (_MD_PK != value)
                {
                    ReportPropertyChanging("MD_PK");
                    _MD_PK = StructuralObject.SetValidValue(value, "MD_PK");
                    ReportPropertyChanged("MD_PK");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public Guid MD_Object_FK
        {
            get
            {
                return _MD_Object_FK;
            }
            set
            {
                // This setter reports a change even when the value assigned equals the current
                // one, and the same holds for the other non-key setters below.
                ReportPropertyChanging("MD_Object_FK");
                _MD_Object_FK = StructuralObject.SetValidValue(value, "MD_Object_FK");
                ReportPropertyChanged("MD_Object_FK");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int MD_Index
        {
            get
            {
                return _MD_Index;
            }
            set
            {
                ReportPropertyChanging("MD_Index");
                _MD_Index = StructuralObject.SetValidValue(value, "MD_Index");
                ReportPropertyChanged("MD_Index");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int MD_Type
        {
            get
            {
                return _MD_Type;
            }
            set
            {
                ReportPropertyChanging("MD_Type");
                _MD_Type = StructuralObject.SetValidValue(value, "MD_Type");
                ReportPropertyChanged("MD_Type");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string MD_MetaData
        {
            get
            {
                return _MD_MetaData;
            }
            set
            {
                ReportPropertyChanging("MD_MetaData");
                // The true argument allows null, matching IsNullable = true on this column.
                _MD_MetaData = StructuralObject.SetValidValue(value, true, "MD_MetaData");
                ReportPropertyChanged("MD_MetaData");
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODE_MD_MD_Object_FK", "NODE")]
        public NODE NODE
        {
            get
            {
                // The related node is read as the Value of the entity reference kept by the
                // relationship manager, under the same relationship and role names used by
                // NODEReference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODE_MD_MD_Object_FK", "NODE").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODE_MD_MD_Object_FK", "NODE").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<NODE> NODEReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODE_MD_MD_Object_FK", "NODE");
            }
            set
            {
                // A null reference is ignored, so this setter can only attach a reference and
                // never clears one.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODE_MD_MD_Object_FK", "NODE", value);
                }
            }
        }

    }
}
