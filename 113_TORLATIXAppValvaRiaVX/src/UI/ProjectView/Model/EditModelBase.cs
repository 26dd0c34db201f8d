/*
 * Wraps one entity as an editable grid row and keeps edits in two buffers, leaving the entity
 * untouched until Merge. Field values are kept by field name, and objects newly created for
 * reference columns are kept by reference field name. Reads check the buffer before falling back
 * to the entity. GetChanges sorts the entity and the created objects into meta or user database
 * buckets by entity state. SaveChanges hands that set to the data provider and then empties both
 * buffers. Two models are equal when their Id values match.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using TORLATIX.Core.UI.Services.Editing;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using WC = TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    public abstract class EditModelBase : IBaseGridRowModel
    {
        protected LOGIC.ViewModelDataProvider _dataProvider;
        protected EntityObject _entity;
        /// <summary>
        /// Keys come from GetFieldName: BoundColumn for plain columns and Reference for reference
        /// columns. Values stay unconverted until MergeField. The default comparer is used, so
        /// lookups here are case-sensitive.
        /// </summary>
        protected Dictionary<string, object> _fieldsModified = new Dictionary<string, object>();
        /// <summary>
        /// Holds objects created by TrySetOrUpdateNewReference and not yet saved. GetChanges
        /// reports each of them as Added.
        /// </summary>
        protected Dictionary<string, ObjectReference> _createdReferences = new Dictionary<string, ObjectReference>();

        public List<Guid> GroupByExternalId;
        public bool IsNew { get; protected set; }
        public bool IsClone { get; protected set; }
        public bool IsDeleted { get; protected set; }
        public Type Type { get; }
        public object DataObject { get { return _entity; } }
        public event EventHandler<Guid> TemplateChanged;

        public abstract Guid Id { get; }
        public abstract bool MetaDB { get; }

        public EditModelBase(EntityObject entity, LOGIC.ViewModelDataProvider dataProvider)
        {
            _entity = entity;
            _dataProvider = dataProvider;
            Type = entity.GetType();
        }

        public Node.NodeWizardRowModel ToNodeWizardModel()
        {
            return new Node.NodeWizardRowModel(this, _dataProvider);
        }

        public abstract void Update(object dataObject);

        /// <summary>
        /// GetChanges must run before ClearChanges because it reads _createdReferences. Resetting
        /// IsNew makes a later GetChanges report Modified rather than Added.
        /// </summary>
        public void SaveChanges()
        {
            _dataProvider.SaveChanges(GetChanges());
            IsNew = false;
            ClearChanges();
        }

        public void ClearChanges()
        {
            _fieldsModified.Clear();
            _createdReferences.Clear();
        }

        /// <summary>
        /// The base version returns true with Guid.Empty, which TrySetOrUpdateNewReference reads as
        /// "no existing reference", so it goes on to create a new object. An override can return
        /// false to abort or a non-empty id to reuse an existing record.
        /// </summary>
        public virtual bool TrySetOrUpdateReference(string refFieldName, string propertyNameInReferencedObject, 
            string newKey, out Guid newReference)
        {
            newReference = Guid.Empty;
            return true; //do nothing
        }

        public virtual bool TrySetOrUpdateNewReference(GridColumnInfo column, string key, out Guid newReference)
        {
            string refFieldName = GetFieldName(column);

            // If this row already created an object for the field, that object is edited in place
            // rather than a second one being created.
            if (_createdReferences.TryGetValue(refFieldName, out var objRef))
            {
                //user is modifying already created reference
                objRef.Object.SetValue(column.RefDisplayPropertyName, key);
                
                // Key is shown in the cell, so it is refreshed only when the edited property is
                // the one the key was taken from.
                if (objRef.KeyFieldName == column.RefDisplayPropertyName)
                {
                    objRef.Key = key; //update the Key which is used for display in the cell
                }

                newReference = objRef.Id;
                return true;
            }

            if(!TrySetOrUpdateReference(refFieldName, column.RefDisplayPropertyName, key, out var refId))
            {
                newReference = refId;
                return false;
            }

            if (refId != Guid.Empty)
            {
                newReference = refId;
                return true; //we have updated existing or set new reference successfully
            }

            //reference doesn't exists yet, create it
            var isFromMetaDB = IsFromMetaDB(column);
            // Nothing was found or set, so a new object of the column's reference type is created
            // and given the typed key as its display value.
            var newObject = WC.CurrentProject.ObjectCreator.New(column.ReferenceType);
            newObject.SetValue(column.RefDisplayPropertyName, key);
            if (newObject is PARTICIPANT participant)
            {
                SetParticipantTypeBasedOnVirtualField(participant, column.BoundColumn);
            }

            // The new object's id is read back from the column's id property and returned to the
            // caller.
            var id = (Guid)newObject.GetValue(column.RefIdPropertyName);

            AfterInstanceCreated(newObject, refFieldName);
            
            // Storing the object lets GetChanges save it as Added and lets a later edit of the
            // same field reuse it.
            _createdReferences[refFieldName] = new ObjectReference
            {
                Id = id,
                Object = newObject,
                Key = key,
                KeyFieldName = column.RefDisplayPropertyName,
                IsMetaDBObject = isFromMetaDB
            };

            newReference = id;
            return true;
        }

        /// <summary>
        /// Sets P_Type by a case-insensitive match on the virtual column name. Any other name
        /// leaves P_Type unchanged.
        /// </summary>
        private void SetParticipantTypeBasedOnVirtualField(PARTICIPANT participant, string virtualFieldName)
        {
            if(virtualFieldName.EqualsCaseLess("V_INS_Customer"))
            {
                participant.P_Type = "CLI";
            }
            if (virtualFieldName.EqualsCaseLess("V_INS_Contractor"))
            {
                participant.P_Type = "CON";
            }
            if (virtualFieldName.EqualsCaseLess("V_INS_Site"))
            {
                participant.P_Type = "MAN";
            }
        }

        /// <summary>
        /// Raised after new instance of type from reference was created by this object.
        /// </summary>
        /// <param name="newObject">The instance of type from reference.</param>
        /// <param name="refFieldName">Name of the reference field.</param>
        protected virtual void AfterInstanceCreated(EntityObject newObject, string refFieldName)
        {
        }

        /// <summary>
        /// A plain column returns the buffered value, or the entity value when nothing is buffered.
        /// A reference column returns only the created object's key, and only for a selection
        /// column whose display property matches; every other case gives null.
        /// </summary>
        public virtual object GetValue(GridColumnInfo column)
        {
            if (string.IsNullOrEmpty(column.RefersTo))
            {
                if(FieldModified(column))
                {
                    return  GetModifiedValue(column);
                }
                
                return _entity.GetValue(column.BoundColumn);
            }
            
            if(column.IsReferenceSelection && ReferenceCreated(column))
            {
                return GetCreatedReferenceKey(column);
            }

            return null;
        }

        public virtual object GetValue(string boundColumn)
        {
            if (_fieldsModified.TryGetValue(boundColumn, out var value))
            {
                return value;
            }

            return _entity.GetValue(boundColumn);
        }

        public virtual string GetStringValue(string boundColumn)
        {
            var value = GetValue(boundColumn);
            // Both DBNull and null come back as null.
            if(value == DBNull.Value || value == null)
            {
                return null;
            }

            return value.ToString();
        }

        /// <summary>
        /// Looks in the provider cache first. On a miss it loads the entity by RefersTo for three
        /// known table names and throws for any other. Whatever the lookup returns is cached under
        /// the id.
        /// </summary>
        public EntityObject GetCachedEntity(Guid id, GridColumnInfo info)
        {
            if (_dataProvider.TryGetCachedValue(id, out object entity))
            {
                return entity as EntityObject;
            }

            //otherwise somehow load the entity
            switch (info.RefersTo)
            {
                case "CATDIR":
                    entity = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CAT_PK == id);
                    break;
                case "SYSTPL":
                    entity = TemplateCatalogProvider.GetWCTemplate(id);
                    break;
                case "OPERATOR":
                    entity = _dataProvider.GetOperator(id);
                    break;
                default:
                    throw new Exception($"Loading {info.RefersTo} is not implemented");
            }

            _dataProvider.SetCachedEntity(id, entity);

            return entity as EntityObject;
        }

        public virtual void SetValue(GridColumnInfo column, object value)
        {
            // Only plain columns and reference-selection columns are buffered; writes to other
            // reference columns are ignored.
            if (string.IsNullOrEmpty(column.RefersTo) || column.IsReferenceSelection)
            {
                SetModifiedValue(column, value);
            }
        }

        public virtual void SetValue(string boundColumn, object value)
        {
            if (FieldModified(boundColumn))
            {
                _fieldsModified[boundColumn] = value;
                return;
            }

            _fieldsModified.Add(boundColumn, value);
        }

        protected void RaiseTemplateChanged(Guid templateId)
        {
            TemplateChanged?.Invoke(this, templateId);
        }

        /// <summary>
        /// Uses the buffered value, or else the entity's field under GetFieldName. A null or
        /// unparseable value gives Guid.Empty.
        /// </summary>
        protected Guid GetReferenceId(GridColumnInfo column)
        {
            object value; 
            if(FieldModified(column))
            {
                value = GetModifiedValue(column);
            }
            else
            {
                var fieldName = GetFieldName(column);
                value = _entity.GetValue(fieldName);
            }
            
            Guid.TryParse(value?.ToString() ?? "", out var referenceId);
            return referenceId;
        }

        protected object GetModifiedValue(GridColumnInfo column)
        {
            var fieldName = GetFieldName(column);
            // Throws if nothing is buffered for the field, so callers check FieldModified first.
            return _fieldsModified[fieldName];
        }

        protected void SetModifiedValue(GridColumnInfo column, object value)
        {
            var fieldName = GetFieldName(column);
            var currentlyEditedFields = FieldModified(column);
            if (currentlyEditedFields)
            {
                _fieldsModified[fieldName] = value;
            }
            else
            {
                _fieldsModified.Add(fieldName, value);
            }

            //user is switching edited value in reference
            if(column.IsReferenceSelection && _createdReferences.ContainsKey(fieldName))
            {
                if(_createdReferences[fieldName].Id.ToString() != value?.ToString())
                {
                    _createdReferences.Remove(fieldName);
                }
            }
        }

        protected string GetFieldName(GridColumnInfo column)
        {
            if (column.RefersTo == null)
            {
                return column.BoundColumn;
            }

            return column.Reference;
        }

        bool IsFromMetaDB(GridColumnInfo column)
        {
            if (column.RefersTo == null)
                return false;

            return WC.CurrentProject.ObjectCreator.MetaDBTables.Contains(column.RefersTo);
        }

        protected string GetCreatedReferenceKey(GridColumnInfo column)
        {
            var fieldName = GetFieldName(column);
            var objRef = _createdReferences[fieldName];
            return objRef.Key;
        }

        /// <summary>
        /// A deletion flag, any buffered field or any created reference each count as a change.
        /// </summary>
        public virtual bool HasChanges(bool ignoreDefaulted = false)
        {
            return IsDeleted || _fieldsModified.Any() || _createdReferences.Any();
        }

        public bool IsFieldChanged(string fieldName)
        {
            // Unlike the buffer lookups, this match is case-insensitive.
            return _fieldsModified.Any(t => t.Key.EqualsCaseLess(fieldName));
        }

        /// <summary>
        /// The entity always goes into exactly one bucket. That bucket is Deleted, Added when
        /// IsNew, or otherwise Modified, placed under the meta or user database according to
        /// MetaDB. The entity is included even when no field was edited.
        /// </summary>
        public virtual EditModelChanges GetChanges()
        {
            var changes = new EditModelChanges();

            if (MetaDB)
            {
                if(IsDeleted)
                {
                    changes.MetaDBObjects[EntityState.Deleted].Add(_entity);
                }
                else
                {
                    changes.MetaDBObjects[IsNew ? EntityState.Added : EntityState.Modified].Add(_entity);
                }
            }
            else
            {
                if(IsDeleted)
                {
                    changes.UserDBObjects[EntityState.Deleted].Add(_entity);
                }
                else
                {
                    changes.UserDBObjects[IsNew ? EntityState.Added : EntityState.Modified].Add(_entity);
                }
            }

            // Created objects are always added, each under the database bucket recorded when it
            // was created.
            foreach(var objRef in _createdReferences.Values)
            {
                if (objRef.IsMetaDBObject)
                {
                    changes.MetaDBObjects[EntityState.Added].Add(objRef.Object);
                }
                else
                {
                    changes.UserDBObjects[EntityState.Added].Add(objRef.Object);
                }
            }

            return changes;
        }

        /// <summary>
        /// Copies every buffered value into the entity without clearing the buffers.
        /// </summary>
        public virtual void Merge()
        {
            if (!HasChanges()) return;

            foreach(var entry in _fieldsModified)
            {
                MergeField(entry.Key, entry.Value);
            }
        }

        /// <summary>
        /// Converts the value to the property's type before writing it. A string on a Guid or Guid?
        /// property is parsed, and a failed parse becomes Guid.Empty. Other types go through
        /// Convert.ChangeType; for example, an int 5 on a decimal? property is converted with the
        /// underlying decimal type and becomes 5m.
        /// </summary>
        protected void MergeField(string key, object value)
        {
            if(value == null || value is DBNull)
            {
                _entity.SetValue(key, null);
                return;
            }

            var propertyType = Type.GetProperty(key).PropertyType;
            if (value.GetType() != propertyType)
            {
                var underlyingNullableType = Nullable.GetUnderlyingType(propertyType);
                if (propertyType.IsValueType && underlyingNullableType != null)
                {
                    if(underlyingNullableType == typeof(Guid))
                    {
                        Guid.TryParse(value?.ToString() ?? "", out var guid);
                        value = guid;
                    }
                    else
                    {
                        value = Convert.ChangeType(value, underlyingNullableType);
                    }
                }
                else if (propertyType == typeof(Guid))
                {
                    Guid.TryParse(value?.ToString() ?? "", out var guid);
                    value = guid;
                }
                else
                {
                    value = Convert.ChangeType(value, propertyType);
                }
            }
            _entity.SetValue(key, value);
        }

        #region private funcs
        protected bool FieldModified(GridColumnInfo column)
        {
            return _fieldsModified.ContainsKey(GetFieldName(column));
        }

        protected bool FieldModified(string fieldName)
        {
            return _fieldsModified.ContainsKey(fieldName);
        }

        /// <summary>
        /// The created object must also match the column's display property. An object created
        /// through a column showing one property is not reported for a column showing another.
        /// </summary>
        public virtual bool ReferenceCreated(GridColumnInfo column)
        {
            if(!_createdReferences.TryGetValue(GetFieldName(column), out var objRef))
            {
                return false;
            }

            if(objRef.KeyFieldName != column.RefDisplayPropertyName)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only sets the flag; the entity itself is removed when GetChanges reports it as Deleted.
        /// </summary>
        public virtual void Delete()
        {
            IsDeleted = true;
        }

        /// <summary>
        /// The base class has nothing to clone and returns null.
        /// </summary>
        public virtual EditModelBase Clone()
        {
            return null;
        }
        #endregion

        #region helper classes

        /// <summary>
        /// Key is the value shown in the cell, KeyFieldName is the property that value was written
        /// to, and IsMetaDBObject picks the database bucket in GetChanges.
        /// </summary>
        protected class ObjectReference
        {
            public Guid Id { get; set; }

            public EntityObject Object { get; set; }

            public string Key { get; set; }
            
            public string KeyFieldName { get; set; }

            public bool IsMetaDBObject { get; set; }
        }

        #endregion

        /// <summary>
        /// Identity rests on Id alone, so two models wrapping different entity instances with the
        /// same Id are equal. GetHashCode also uses only Id, which keeps it consistent with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is EditModelBase baseObj && Id.Equals(baseObj.Id);
        }

        public override int GetHashCode()
        {
            return 2108858624 + Id.GetHashCode();
        }
        public abstract void Invalidate();
    }
}
