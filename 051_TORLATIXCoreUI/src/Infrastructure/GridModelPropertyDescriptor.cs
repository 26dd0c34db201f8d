using TORLATIX.Core.UI.Model;
using System;
using System.ComponentModel;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>
    /// Property descriptor for model binding list. This is the heart of the whole mechanism.
    /// </summary>
    public class GridModelPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        ///     Grid columns being grid owner.
        /// </summary>
        protected GridColumnInfo column;
        private readonly Type parentObjectType;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="column">Grid column being queried for values via reflection. All information about this column is contained within this parameter, at no time it takes inforamation from the original / parent grid.</param>
        /// <param name="parentType">Parent binding type such as e.g. collection type of objects in grid, so that it is de facto collection owner.</param>
        public GridModelPropertyDescriptor(GridColumnInfo column, Type parentType)
            : base(column.BoundColumn, (Attribute[])null)
        {
            this.column = column;
            parentObjectType = parentType;
        }


        /// <summary>
        /// Gets the display name of the bound column.
        /// </summary>
        public override string DisplayName => column.Caption;


        /// <summary>
        /// Gets the parent object (not row) which is being queried for values via reflection.
        /// </summary>
        public override Type ComponentType => parentObjectType;


        /// <summary>
        /// Gets the type of the bound column on the type of the row.
        /// </summary>
        public override Type PropertyType => column.DBType;


        /// <summary>
        /// Gets a value indicating whether value is read only.
        /// </summary>
        public override bool IsReadOnly => column.ReadOnly;


        /// <summary>
        /// Gets the value of specified component via reflection.
        /// </summary>
        /// <param name="component">Grid row being queried for property value.</param>
        /// <returns>Obtained value.</returns>
        /// <remarks>Sequence of calls: grid moves to a row -> value changed event is thrown and controls are switched -> this method is called from here (Cell being activated or something similar)</remarks>
        public override object GetValue(object component)
        {
            if (component == null)
                return null;

            // A component not implementing IBaseGridRowModel throws InvalidCastException here,
            // even when a handler would answer.
            var baseGridModel = (IBaseGridRowModel)component;

            if (OnGetValue != null)
            {
                var eventArgs = new OnGetValueEventArgs(column, component);

                // Handlers are given the raw row. Unless one sets Handled, CellValue is ignored
                // and reflection is used.
                OnGetValue(this, eventArgs);
                if (eventArgs.Handled)
                    return eventArgs.CellValue;
            }


            // get value via reflection from the row using bound column
            return baseGridModel.GetValue(column);
        }


        /// <summary>
        /// Sets the value of specified component.
        /// </summary>
        /// <param name="component">Grid row being asked for the value.</param>
        /// <param name="value">Value to set.</param>
        public override void SetValue(object component, object value)
        {
            // Unlike GetValue, there is no null check, so a null component reaches the row model
            // call.
            var baseGridModel = (IBaseGridRowModel)component;


            if (OnSetValue != null)
            {
                var eventArgs = new OnSetValueEventArgs(column, component, value);

                OnSetValue(this, eventArgs);

                // A handler can replace the value; with Handled false, the original value is kept.
                if (eventArgs.Handled)
                    value = eventArgs.CellValue;
            }

            // ReSharper disable once RedundantCheckBeforeAssignment
            if (column.TemplateType != column.DBType && value != null && !(value is DBNull))
                value = Convert.ChangeType(value, column.IsDBTypeNullable ? Nullable.GetUnderlyingType(column.DBType) : column.DBType);

            baseGridModel.SetValue(column, value);
        }


        /// <summary>
        /// Determines a value indicating whether the value to be set.
        /// </summary>
        /// <param name="component">Grid row being queried whether value should be set.</param>
        /// <returns>Returns always <c>false</c>.</returns>
        public override bool ShouldSerializeValue(object component)
        {
            // Returning false means designers and serializers never persist these values.
            return false;
        }


        /// <summary>
        /// Determines a value indicating whether value can be reset.
        /// </summary>
        /// <param name="component">Grid row.</param>
        /// <returns>Returns always <c>false</c>.</returns>
        public override bool CanResetValue(object component)
        {
            return false;
        }


        /// <summary>
        /// Not used.
        /// </summary>
        /// <param name="component">Grid row.</param>
        public override void ResetValue(object component)
        {
        }


        /// <summary>
        /// Occurs when value is about to be read.
        /// </summary>
        public event EventHandler<OnGetValueEventArgs> OnGetValue;


        /// <summary>
        /// Occurs when value is about to be set.
        /// </summary>
        public event EventHandler<OnSetValueEventArgs> OnSetValue;
    }

    public class OnGetValueEventArgs : EventArgs
    {
        /// <summary>
        /// The row which data returned is contained in.
        /// </summary>
        public object Row { get; }


        /// <summary>
        /// Column whose value is to be returned.
        /// </summary>
        public GridColumnInfo Column { get; }


        /// <summary>
        /// The value.
        /// </summary>
        public object CellValue { get; set; }


        /// <summary>
        /// Specified, whether value returned by getter should be used, or a default procedure should be used.
        /// </summary>
        public bool Handled { get; set; }


        /// <summary>
        /// Initializes a new instance of GetValueEventArgs class.
        /// </summary>
        /// <param name="column">Column whose value is to be returned.</param>
        /// <param name="row">The row which the returned data is contained in.</param>
        public OnGetValueEventArgs(GridColumnInfo column, object row)
        {
            Column = column;
            Row = row;
        }
    }

    public class OnSetValueEventArgs : EventArgs
    {
        /// <summary>
        /// The row which value is to be set.
        /// </summary>
        public object Row { get; }


        /// <summary>
        /// Column whose value is to be set.
        /// </summary>
        public GridColumnInfo Column { get; }


        /// <summary>
        /// The value.
        /// </summary>
        public object CellValue { get; set; }


        /// <summary>
        /// Specified, whether given value should be used, or a default procedure should be used.
        /// </summary>
        public bool Handled { get; set; }


        /// <summary>
        /// Initializes a new instance of SetValueEventArgs class.
        /// </summary>
        /// <param name="column">Column whose value is to be set.</param>
        /// <param name="row">The row which value is to be set.</param>
        /// <param name="value">The value of the cell to set.</param>
        public OnSetValueEventArgs(GridColumnInfo column, object row, object value)
        {
            Column = column;
            Row = row;
            CellValue = value;
        }
    }
}
