using System;
using System.ComponentModel;
using System.Collections;

namespace TORLATIX.ValvaRia.LOGIC.Permissions
{
    /// <summary>
    /// Exposes one entry of a permission dictionary as a nullable-bool property, so a property grid
    /// can show and edit it. Name and description come from the PermissionTypeModel key.
    /// </summary>
    internal class PermissionPropertyDescriptor : PropertyDescriptor
    {

        private readonly IDictionary _dictionary;
        private readonly PermissionTypeModel _key;

        /// <summary>
        /// The property name is key.ToString(). PermissionTypeModel does not override it here, so
        /// every descriptor gets the same type name and only the key object tells them apart.
        /// </summary>
        internal PermissionPropertyDescriptor(IDictionary d, PermissionTypeModel key) : base(key.ToString(), null)
        {
            _dictionary = d;
            _key = key;
        }

        // Summary:
        //     Gets the display name for the property.
        public override string DisplayName
        {
            get
            {
                return _key.DisplayName;
            }
        }

        // Summary:
        //     Gets the description of the member.
        public override string Description
        {
            get
            {
                return _key.DisplayDescription;
            }
        }

        /// <summary>
        /// Gets the <see cref="PermissionTypeModel"/> of this descriptor.
        /// </summary>
        public PermissionTypeModel KeyModel
        {
            get { return _key; }
        }

        // Summary:
        //     When overridden in a derived class, returns whether resetting an object
        //     changes its value.
        //
        // Returns:
        //     true if resetting the component changes its value; otherwise, false.
        //
        // Parameters:
        //   component:
        //     The component to test for reset capability.
        public override bool CanResetValue(object component)
        {
            // Reset is not supported, so ResetValue below does nothing.
            return false;
        }


        // Summary:
        //     When overridden in a derived class, gets the type of the component this
        //     property is bound to.
        //
        // Returns:
        //     A System.Type that represents the type of component this property is bound
        //     to. When the System.ComponentModel.PropertyDescriptor.GetValue(System.Object)
        //     or System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object)
        //     methods are invoked, the object specified might be an instance of this
        //     type.
        public override Type ComponentType
        {
            get
            {
                return typeof(PermissionTypeModel);
            }
        }

        // Summary:
        //     When overridden in a derived class, gets the current value of the property
        //     on a component.
        //
        // Returns:
        //     The value of a property for a given component.
        //
        // Parameters:
        //   component:
        //     The component with the property for which to retrieve the value.
        public override object GetValue(object component)
        {
            // The component argument is ignored. Values are read from the shared dictionary by
            // key, which must be the same PermissionTypeModel instance that was used to build the
            // entry.
            return _dictionary[_key];
        }


        // Summary:
        //     When overridden in a derived class, gets a value indicating whether this
        //     property is read-only.
        //
        // Returns:
        //     true if the property is read-only; otherwise, false.
        public override bool IsReadOnly
        {
            get
            {
                // Writable, so the grid lets the user change the value and SetValue stores it back
                // in the dictionary.
                return false;
            }
        }

        // Summary:
        //     When overridden in a derived class, gets the type of the property.
        //
        // Returns:
        //     A is System.Type that represents the type of the property.
        public override Type PropertyType
        {
            get
            {
                // Values are shown as nullable booleans. SetValue stores whatever object the grid
                // hands over, without checking its type.
                return typeof(bool?);
            }
        }

        // Summary:
        //     When overridden in a derived class, resets the value for this property
        //     of the component to the default value.
        //
        // Parameters:
        //   component:
        //     The component with the property value that is to be reset to the default
        //     value.
        public override void ResetValue(object component)
        {
        }

        // Summary:
        //     When overridden in a derived class, sets the value of the component to
        //     a different value.
        //
        // Parameters:
        //   component:
        //     The component with the property value that is to be set.
        //
        //   value:
        //     The new value.
        public override void SetValue(object component, object value)
        {
            // Writes straight into the caller's dictionary; there is no copy, so the change is
            // visible to the owner at once.
            _dictionary[_key] = value;
        }

        // Summary:
        //     When overridden in a derived class, indicates whether the value of this
        //     property needs to be persisted.
        //
        // Returns:
        //     true if the property should be persisted; otherwise, false.
        //
        // Parameters:
        //   component:
        //     The component with the property to be examined for persistence.
        public override bool ShouldSerializeValue(object component)
        {
            // Returning false means no value is ever reported as changed from its default.
            return false;
        }
    }
}
