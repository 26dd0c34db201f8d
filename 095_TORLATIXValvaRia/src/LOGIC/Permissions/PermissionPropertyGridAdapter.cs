/*
 * Presents an IDictionary whose keys are PermissionTypeModel objects as a component with one
 * property per entry, for code that reads ICustomTypeDescriptor, such as a property grid.
 * GetProperties builds a PermissionPropertyDescriptor for each entry. Those descriptors read and
 * write the dictionary itself, so edits land directly in the caller's dictionary.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace TORLATIX.ValvaRia.LOGIC.Permissions
{
    internal class PermissionPropertyGridAdapter : ICustomTypeDescriptor
    {
        private IDictionary _dictionary;

        public PermissionPropertyGridAdapter(IDictionary d)
        {
            _dictionary = d;
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        public object GetEditor(System.Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(System.Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Builds fresh descriptors from the current entries on every call, so entries added later
        /// show up on the next call. The attributes filter is ignored. A key that is not a
        /// PermissionTypeModel makes the cast throw InvalidCastException.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            System.Collections.ArrayList properties = new System.Collections.ArrayList();
            foreach (DictionaryEntry e in _dictionary)
            {
                properties.Add(new PermissionPropertyDescriptor(_dictionary, (PermissionTypeModel)e.Key));
            }
            return new PropertyDescriptorCollection((PropertyDescriptor[])properties.ToArray(typeof(PropertyDescriptor)));
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Reports the dictionary as the owner, since it is the object the descriptors'
            // GetValue and SetValue actually read and write.
            return _dictionary;
        }
    }
}
