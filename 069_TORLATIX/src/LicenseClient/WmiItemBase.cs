/*
 * Base for wrappers around one WMI result object. The constructor copies every property into a
 * name-to-value dictionary, then reads five common string properties through GetPropertyValue and
 * lowercases them. BuildPropertyReport turns the dictionary into name:=value lines for subclasses'
 * ToString. GetPropertyValue is the helper subclasses use to read one property with a default when
 * it is absent.
 */
using App.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Management;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.ServiceProcess;
using Microsoft.Win32;

namespace LicenseClient
{
	internal abstract class WmiItemBase
	{
        private Dictionary<String, Object> _properties;

        public Dictionary<String, Object> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        private String _caption;

        public String Caption
        {
            get { return _caption; }
            protected set { _caption = value; }
        }

        private String _name;

        public String Name
        {
            get { return _name; }
            protected set { _name = value; }
        }

        private String _manufacturer;

        public String Manufacturer
        {
            get { return _manufacturer; }
            protected set { _manufacturer = value; }
        }

        private String _model;

        public String Model
        {
            get { return _model; }
            protected set { _model = value; }
        }

        private String _description;

        public String Description
        {
            get { return _description; }
            protected set { _description = value; }
        }

        public WmiItemBase(ManagementBaseObject information)
        {
            // Dictionary.Add throws on a repeated name, so each property name must appear once in
            // the result.
            Properties = new Dictionary<String, Object>();
            foreach (var property in information.Properties)
            {
                Properties.Add(property.Name, property.Value);
            } 

			// For String these calls never return null: a missing or null property comes back as
			// an empty string, which the checks below leave as is.
			Caption = GetPropertyValue<String>(information, StringTable.LookupString710());
			Name = GetPropertyValue<String>(information, StringTable.GetCachedString414());
			Manufacturer = GetPropertyValue<String>(information, StringTable.LookupString711());
			Model = GetPropertyValue<String>(information, StringTable.LookupString712());
			Description = GetPropertyValue<String>(information, StringTable.LookupString713());

            if (!String.IsNullOrEmpty(Caption))
            {
                Caption = Caption.ToLower();
            }

            if (!String.IsNullOrEmpty(Name))
            {
                Name = Name.ToLower();
            }

            if (!String.IsNullOrEmpty(Manufacturer))
            {
                Manufacturer = Manufacturer.ToLower();
            }

            if (!String.IsNullOrEmpty(Model))
            {
                Model = Model.ToLower();
            }

            if (!String.IsNullOrEmpty(Description))
            {
                Description = Description.ToLower();
            }

        }

        public override string ToString()
        {
            return String.Format(StringTable.LookupString714(), Manufacturer, Name, Model, Caption, Description);
        }

        protected String BuildPropertyReport()
        {
            StringBuilder output = new StringBuilder();
            foreach (var key in Properties.Keys)
            {
                // Keys come out in the dictionary's enumeration order; for example an array
                // property {3, 4} prints as name:=[3,4] and a null one as name:=.
                output.AppendLine(String.Format("{0}:={1}", key, GetPropertyArray(Properties[key])));
            }

            return output.ToString();
        }

        /// <summary>
        /// Arrays become JSON text so the report shows their elements rather than the array type
        /// name; other values are returned unchanged for String.Format to format.
        /// </summary>
        private Object GetPropertyArray(Object property)
        {
            if (property == null)
            {
                return String.Empty;
            }

            if (property.GetType().IsArray)
            {
                return SerializeToJson(property);
            }

            return property;
        }



        #region Value control & Cast

        protected String SerializeToJson(Object list)
        {
            return JsonConvert.SerializeObject(list);
        }

        /// <summary>
        /// A linear scan that compares names with ordinal, case-sensitive equality, so a name that
        /// differs only in case counts as absent.
        /// </summary>
        private Boolean IsPropertyExist(ManagementBaseObject information, String propertyName)
        {
            foreach (var property in information.Properties)
            {
                if (property.Name == propertyName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A missing property never reaches the indexer. Absence or null yields an empty string
        /// when T is String and default(T) otherwise, e.g. 0 for an int.
        /// </summary>
        protected T GetPropertyValue<T>(ManagementBaseObject information, String propertyName)
        {
            Object propertyCollection = null;

            if (IsPropertyExist(information, propertyName))
            {
                propertyCollection = information[propertyName];
            }

            if(propertyCollection == null)
            {
                if (typeof(T) == typeof(String))
                {
                    return (T)Convert.ChangeType(String.Empty, typeof(T));
                }

                return default(T);
            }

            // Convert.ChangeType needs an IConvertible value, so asking for String on an array
            // property throws InvalidCastException; simple values convert, e.g. a number to its
            // text.
            return (T)Convert.ChangeType(propertyCollection, typeof(T));
        }
        #endregion
    }
}
