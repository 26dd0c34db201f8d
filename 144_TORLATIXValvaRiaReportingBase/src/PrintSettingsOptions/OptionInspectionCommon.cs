/*
 * Holds the common inspection-listing print options, with defaults set in InitProperties and
 * node-by-node loading in SetFromXML that falls back to OptionBase for every node. PrintTogether
 * and PrintSeparate are read-only views of GroupLinkedInspections.
 */
using TORLATIX.Core;
using System;
using System.Xml;

namespace TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions
{
    public class OptionInspectionCommon : OptionBase
    {
        #region Hidden from savefile, but depend on Properties

        /// <summary>
        /// These are getter-only, so SaveOption still writes them, but loading has to skip them.
        /// </summary>
        public Boolean PrintTogether { get { return GroupLinkedInspections; } }
        public Boolean PrintSeparate { get { return !GroupLinkedInspections; } }

        #endregion

        #region Properties

        public Boolean GroupLinkedInspections { get; set; }
        public Boolean PrintRepeatingInspectionsOnce { get; set; }
        public Boolean PrintInspectedOnly { get; set; }
        public Boolean PrintNodesWithNoPartsOrEntries { get; set; }
        public Boolean OldestInspectionsFirst { get; set; }
        public Boolean OnlyMostRecentInspection { get; set; }
        public Boolean PrintInspectionsWithNoObservations { get; set; }
        #endregion

        #region Construction

        public OptionInspectionCommon()
            : base() { }

        /// <summary>
        /// No licence check is passed, so HasLicenseFor stays null.
        /// </summary>
        public OptionInspectionCommon(XmlDocument xmlDoc, string tagName)
            : base(xmlDoc, tagName)
        { }
        #endregion

        #region Base overrides
        /// <summary>
        /// Of these flags, only PrintRepeatingInspectionsOnce starts as true.
        /// </summary>
        protected override void InitProperties()
        {
            base.InitProperties();
            GroupLinkedInspections = false;
            PrintRepeatingInspectionsOnce = true;
            PrintInspectedOnly = false;
            PrintNodesWithNoPartsOrEntries = false;
            OldestInspectionsFirst = false;
            OnlyMostRecentInspection = false;
            PrintInspectionsWithNoObservations = false;
        }

        /// <summary>
        /// Each recognised name is set here and then passed to the base as well, which sets the
        /// same value again by reflection for these bool properties.
        /// </summary>
        protected override void SetFromXML(XmlNode option)
        {
            bool value = (option.InnerText == "1");

            switch (option.Name)
            {
                case "GroupLinkedInspections": 
                    GroupLinkedInspections = value;
                    break;
                case "PrintRepeatingInspectionsOnce": 
                    PrintRepeatingInspectionsOnce = value;
                    break;
                case "PrintInspectedOnly":
                    PrintInspectedOnly = value;
                    break;
                case "PrintNodesWithNoPartsOrEntries":
                    PrintNodesWithNoPartsOrEntries = value;
                    break;
                case "OldestInspectionsFirst":
                    OldestInspectionsFirst = value;
                    break;
                case "OnlyMostRecentInspection":
                    OnlyMostRecentInspection = value;
                    break;
                case "PrintInspectionsWithNoObservations":
                    PrintInspectionsWithNoObservations = value;
                    break;
                // These return before the base call because the base reflection would find the
                // property and call SetValue on a getter-only property, which throws.
                case "PrintSeparate":
                case "PrintTogether":
                    return;
            }

            base.SetFromXML(option);
        }
        #endregion
    }
}
