/*
 * Exposes one ShapeFieldDefinition column as a read-only PropertyDescriptor named by its DBKey, so
 * a data-bound grid can show a field that is not a CLR property. Reads first offer the column and
 * component to any OnGetValue handlers, and fall back to the model's own GetValue. ComponentType
 * is null until the owning list calls SetComponentType. Writes and resets change nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    class GridViewModelPropertyDescriptor : PropertyDescriptor
    {
        protected ShapeFieldDefinition column;
        public event EventHandler<OnGetValueEventArgs> OnGetValue;
        public event EventHandler<OnSetValueEventArgs> OnSetValue;
        private Type parentObjectType;
        /// <summary>
        /// The descriptor's Name is the column's DBKey, which is also the key
        /// GisModelBindingList.GetItemProperties looks up for child lists; no attributes are
        /// passed.
        /// </summary>
        public GridViewModelPropertyDescriptor(ShapeFieldDefinition column) : base(column.DBKey, null)
        {
            this.column = column;
        }

        /// <summary>
        /// Child-list columns get an empty display name, so they show no header caption.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if (column.IsChildrenList)
                    return String.Empty;
                return column.Caption;
            }
        }

        /// <summary>
        /// Components that are not IGridViewModel yield null. All handlers share one args object,
        /// so a later handler sees what earlier ones set; if Handled is set at the end, CellValue
        /// is returned and the model is not asked.
        /// </summary>
        public override object GetValue(object component)
        {
            if (component is IGridViewModel model)
            {
                if (OnGetValue != null)
                {
                    var eventArgs = new OnGetValueEventArgs(column, component);
                    OnGetValue(this, eventArgs);
                    if (eventArgs.Handled)
                        return eventArgs.CellValue;
                }
                return model.GetValue(column);
            }
            return null;
        }

        public void SetComponentType(Type parentType)
        {
            parentObjectType = parentType;
        }
        public override Type ComponentType => parentObjectType;

        public override Type PropertyType => column.DataType;

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {

        }

        public override bool IsReadOnly => true;
        public bool IsDefinedInTemplate => column.IsDefinedInTemplate;
        public bool IsChildrenList => column.IsChildrenList;
        public List<System.Collections.Generic.KeyValuePair<string, string>> Lookup => column.Lookup;
        public string DisplayFormat => column.DisplayFormat;
        public bool IsDynamic => column.IsDynamic;
        /// <summary>
        /// The value is dropped, which is consistent with IsReadOnly being true.
        /// </summary>
        public override void SetValue(object component, object value)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
