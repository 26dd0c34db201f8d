using System.Collections.Generic;
using System.Xml;
using System.Text.Json;
using System;
using System.Numerics;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ValvaRia.MQData
{
    /*
     * <data_export_types time="2023-10-31T14:33:54">
<valueList object="section" field="OBJ_Material">
  <value key="None" val="-" />
  <value key="ABS" val="ABS" />
  <value key="AZ" val="AZ" />
  <value key="BET" val="BET" />
…
  <value key="DW" val="DW" />
  <value key="KST" val="KST" />
  <value key="VA" val="VA" />
  <value key="W" val="W" />
  <value key="WISA" val="WISA" />
  <value key="XXX" val="XXX" />
</valueList>
<valueList object="section" field="OBJ_Shape">
  <value key="0" val="0" />
  <value key="1" val="1" />
  <value key="10" val="10" />
  <value key="100" val="100" />
…
  <value key="State" val="State" />
  <value key="StateAct" val="StateAct" />
  <value key="StateHigh1" val="StateHigh1" />
  <value key="StateHigh2" val="StateHigh2" />
  <value key="StateProject" val="StateProject" />
</valueList>
<valueList object="section" field="OBJ_Shape_adi">
  <value key="0" val="0" />
  <value key="1" val="1" />
  <value key="10" val="10" />
…
  <value key="XXX" val="XXX" />
  <value key="XXXX" val="XXXX" />
</valueList>
</data_export_types>
    */
    public class WCValueList : XMLParseTagWithFields
    {

        /// <summary>
        /// Maps display keys to values from one exported value list; internalValueList holds only
        /// the keys that have a non-empty internal value.
        /// </summary>
        public Dictionary<string, string> valueList = new Dictionary<string, string>();
        public Dictionary<string, string> internalValueList = new Dictionary<string, string>();

        public string objectType = "";
        public string fieldName = "";


        public WCValueList()
        {
        }

        public WCValueList(XmlReader reader)
        {
            this.ParseAttributes(reader, this.m_attributes);
            this.m_attributes.TryGetValue("object", out this.objectType);
            this.m_attributes.TryGetValue("field", out this.fieldName);

            this.ReadFromXML(reader);
        }

        public override void ParseField(string fieldName, XmlReader reader)
        {
            if (fieldName != "value") return;

            // m_attributes are the attributes of the current value element; a missing "key" or
            // "val" attribute throws here.
            if (this.m_attributes.ContainsKey("internalValue") && !string.IsNullOrEmpty(this.m_attributes["internalValue"]))
            {
                this.internalValueList[this.m_attributes["key"]] = this.m_attributes["internalValue"];
            }
            this.valueList[this.m_attributes["key"]] = this.m_attributes["val"];
        }


        public string this[string key]
        {
            get
            {
                // Blank keys show "??", and unknown keys show the key itself instead of failing.
                if (string.IsNullOrWhiteSpace(key)) return "??";

                if (this.valueList.TryGetValue(key, out string value)) return value;
                return key;
            }
        }

        public override string ToString()
        {
            return string.Format("{0}.{1}", this.objectType, this.fieldName);
        }

        /// <summary>
        /// Only lists whose object.field matches one of these names are used; all other lists are
        /// parsed and then dropped.
        /// </summary>
        public void Save()
        {
            if (this.ToString() == "section.OBJ_Material")
            {
                WCSection.s_valuelist_objMaterial = this;
            }
            if (this.ToString() == "section.OBJ_Shape")
            {
                WCSection.s_valuelist_objShape = this;
            }
            if (this.ToString() == "nodpart.NOP_Shape")
            {
                WCNodePart.parseShapeInternal(this.valueList, Guid.Empty);
            }
            if (this.ToString() == "nodentry.NOE_Shape")
            {
                WCNodeEntry.parseShapeInternal(this.valueList, Guid.Empty);
            }
            if (this.ToString() == "template.fieldUnit")
            {
                // Resets all units and then takes the whole list; the key "templateUnit" sets the
                // template unit, which is meters when absent.
                TemplateUnit.setFieldUnits(this.valueList);
            }
        }
    }

    public class WCTemplateCaption : XMLParseTagWithFields
    {
    }

    /// <summary>
    /// WCTemplateUnit holds the unit of each field in a template and the unit of the template
    /// singleton -> use  init() before parsing new xml
    /// 
    /// </summary>
    public class TemplateUnit
    {
        private static readonly TemplateUnit m_instance = new TemplateUnit();
        private Guid m_templatePk;
        private string m_templateUnit;
        private Dictionary<String, String> m_detailFieldUnit;
        public static string s_TemplateUnitKey = "templateUnit";

        private TemplateUnit()
        {
            this.init();
        }

        private void init()
        {
            this.m_templatePk = Guid.Empty;
            this.m_templateUnit = "m";
            this.m_detailFieldUnit = new Dictionary<string, string>();
        }

        public static void setFieldUnits(Dictionary<string, string> fieldUnits)
        {
            m_instance.init();
            if (fieldUnits == null) return;
            m_instance.m_detailFieldUnit = fieldUnits;

            if (m_instance.m_detailFieldUnit.ContainsKey(s_TemplateUnitKey))
            {
                m_instance.m_templateUnit = m_instance.m_detailFieldUnit[s_TemplateUnitKey];
            }
        }

        public static Dictionary<string, string> getFieldUnits()
        {
            return m_instance.m_detailFieldUnit;
        }

        public static string getTemplateUnit()
        {
            return m_instance.m_templateUnit;
        }

        public static string getFieldUnit(string detail, string field)
        {
            // if the detail field unit is not of the choice for this template 
            // return the templateUnit since the has to be created with the templateUnit
            if (!m_instance.m_detailFieldUnit.TryGetValue(detail + "|" + field, out string fieldValue))
            {
                fieldValue = m_instance.m_templateUnit;
            }
            return fieldValue;
        }

        public static double toTemplateUnit(double val, string unit)
        {
            // A null unit is treated as millimetres, so 250 with no unit becomes 0.25 m. Unknown
            // unit strings pass through unchanged as meters.
            if (unit == "mm" || unit == null) return val * 0.001; // convert to Meter
            if (unit == "cm") return val * 0.01; // convert to Meter
            if (unit == "dm") return val * 0.1; // convert to Meter
            if (unit == "in" || unit == "inch") return val * 0.0254; // convert to Meter
            if (unit == "ft" || unit == "feet") return val * 0.3048; // convert to Meter
            return val;  // must be meter
        }

        public static double toTemplateUnit(double valueMeter)
        {
            // Any template unit other than "m" is treated as feet: 2 m becomes 6.56168.
            if (m_instance.m_templateUnit == "m") return valueMeter;
            return valueMeter * 3.28084;
        }

    }


}
