/*
 * Base for report print options: it holds ReportFile and Selected, writes every public property of
 * the actual subtype as one XML element, and reads options back from the first element with a
 * given tag name. Construction always runs the virtual InitProperties first to set defaults, and
 * the XML constructor then lets SetFromXML overwrite them node by node. Subclasses override both
 * and handle their own names before calling the base, whose reflection sets any public bool, int,
 * double, decimal or string property by name. Any checks the properties marked with
 * ReportAnyAttribute.
 */
using TORLATIX.Core;
using System;
using System.Reflection;
using System.Xml;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;

namespace TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions
{
    public class OptionBase
    {
        /// <summary>
        /// Stored only by the XML constructor; the parameterless constructor leaves it null.
        /// </summary>
        protected Func<int, bool> HasLicenseFor;

        public String ReportFile { get; set; }
        
        /// <summary>
        /// True, if option is chosen
        /// </summary>
        public bool Selected { get; set; }


        #region Construction

        public OptionBase()
        {
            InitProperties();
        }

        /// <summary>
        /// Defaults come from this() before the XML is read, so nodes missing from the document
        /// keep their InitProperties values.
        /// </summary>
        public OptionBase(XmlDocument xmlDoc, string tagName, Func<int, bool> hasLicenseFor = null)
            : this()
        {
            HasLicenseFor = hasLicenseFor;
            SetPropertiesFromXML(xmlDoc, tagName);
        }

        #endregion

        #region Save & Load

        /// <summary>
        /// Saves xml data for report option
        /// </summary>
        /// <param name="textWriter"></param>
        /// <param name="optionName"></param>
        public virtual void SaveOption(XmlTextWriter textWriter, string optionName)
        {
            textWriter.WriteStartElement(optionName);

            // GetProperties on the runtime type includes subclass properties and read-only ones,
            // and each is passed to the helper under its property name.
            PropertyInfo[] properties = GetType().GetProperties();
            SaveOptionProperties(textWriter, properties);
            
            textWriter.WriteEndElement();
        }

        protected void SaveOptionProperties(XmlTextWriter textWriter, PropertyInfo[] properties)
        {
            foreach (PropertyInfo p in properties)
            {
                var objValue = p.GetValue(this);
                var propName = p.Name;
                PrintSettingsSavingHelper.SaveOptionProperty(textWriter, objValue, propName);
            }
        }

        protected virtual void InitProperties()
        {
            this.ReportFile = "";
            this.Selected = false;

        }

        protected virtual void SetPropertiesFromXML(XmlDocument xmlDoc, string tagName)
        {
            // Only the first matching element is used: the break stops after its children, and
            // with no match nothing changes.
            foreach (XmlNode options in xmlDoc.GetElementsByTagName(tagName))
            {
                foreach (XmlNode option in options.ChildNodes)
                {
                    SetFromXML(option);
                }
                break;
            }
        }

        protected virtual void SetFromXML(XmlNode option)
        {
            // Only the exact text 1 counts as true; 0, true or an empty node all give false.
            bool value = (option.InnerText == "1");

            var prop = this.GetType()
                .GetProperty(option.Name);

            if (prop != null)
            {
                var oldValue = prop.GetValue(this);
                // The setter is chosen by the type of the current value, so a property whose value
                // is null, an enum or a Guid falls to the last branch and is left unchanged.
                if (oldValue is bool)
                {
                    prop.SetValue(this, value);
                    return;
                }
                else if (oldValue is int)
                {
                    prop.SetValue(this, option.InnerText.ToInteger());
                    return;
                }
                else if (oldValue is double)
                {
                    prop.SetValue(this, option.InnerText.ToDouble());
                    return;
                }
                else if (oldValue is decimal)
                {
                    prop.SetValue(this, option.InnerText.ToDecimal());
                    return;
                }
                else if (oldValue is string)
                {
                    prop.SetValue(this, option.InnerText);
                    return;
                }
                else
                {
                    return;
                }
            }

            switch (option.Name)
            {
                case "ReportFile":
                    ReportFile = option.InnerText;
                    break;
                case "Selected":
                    Selected = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Check for all bool fields, if one is true.
        /// </summary>
        public bool Any()
        {
            Type attrType = typeof(ReportAnyAttribute);

            var properties = GetType()
                .GetProperties();

            foreach (var prop in properties)
            {
                var attrs = Attribute.IsDefined(prop, attrType);

                // Marked properties must be bool, because the value is unboxed with a cast.
                if (attrs &&
                    (bool)prop.GetValue(this, null))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ReportAnyAttribute : Attribute
    {
    }

}
