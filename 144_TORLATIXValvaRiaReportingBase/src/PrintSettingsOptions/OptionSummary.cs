/*
 * Summary report options with three flags, of which only ShowInspections starts true; each flag is
 * loaded from its own element and then passed on to OptionBase.
 */
using System.Xml;

namespace TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions
{
    public class OptionSummary : OptionBase
    {
        public bool ShowAbandoned { get; set; }
        public bool ShowObsRemarks { get; set; }
        public bool ShowInspections { get; set; }

        public OptionSummary()
            : base() { }

        public OptionSummary(XmlDocument xmlDoc, string tagName)
            : base(xmlDoc, tagName)
        { }

        protected override void InitProperties()
        {
            base.InitProperties();
            this.ShowAbandoned = false;
            this.ShowObsRemarks = false;
            this.ShowInspections = true;
        }
        /// <summary>
        /// The checks are independent ifs, but each node matches at most one name, and the base
        /// call then sets the same bool again by reflection.
        /// </summary>
        protected override void SetFromXML(XmlNode option)
        {
                bool value = (option.InnerText == "1");

                if (option.Name == "ShowAbandoned")
                {
                    ShowAbandoned = value;
                }
            if (option.Name == "ShowObsRemarks")
            {
                ShowObsRemarks = value;
            }
            if (option.Name == "ShowInspections")
            {
                ShowInspections = value;
            }

            base.SetFromXML(option);
            }
    }
}
