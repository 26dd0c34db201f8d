/*
 * Keeps the catalog and template names chosen for the section, lateral and node parts of a new
 * project, and can persist them or copy them from another instance. Each setter raises
 * PropertyChanged only when the new value differs from the stored one. SaveToUserConfig writes the
 * six names into one INI section keyed by standard and country, and FillFrom copies the same six
 * names through the setters. CatalogTemplateModelGuids is a plain holder for six nullable Guids.
 * DefaultStandardProvider maps a country code to a standard string, with "UNK" for anything it
 * does not list.
 */
using System.ComponentModel;

namespace TORLATIX.ValvaRia.UI.NewProject
{
    public class CatalogTemplateModelViewModel : INotifyPropertyChanged
    {
        private string _sectionCatalog;
        private string _sectionTemplate;

        private string _lateralCatalog;
        private string _lateralTemplate;

        private string _nodeCatalog;
        private string _nodeTemplate;
        private bool _isCustomStandard;
        private bool _isLicenseValid;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsCustomStandard
        {
            get { return _isCustomStandard; }
            set
            {
                // String != compares by value, so assigning an equal string, or null over null,
                // raises no event.
                if (_isCustomStandard != value)
                {
                    _isCustomStandard = value;
                    FirePropertyChanged("IsCustomStandard");
                }
            }
        }

        public string SectionCatalog
        {
            get { return _sectionCatalog; }
            set
            {
                if (_sectionCatalog != value)
                {
                    _sectionCatalog = value;
                    FirePropertyChanged("SectionCatalog");
                }
            }
        }

        public string LateralCatalog
        {
            get { return _lateralCatalog; }
            set
            {
                if (_lateralCatalog != value)
                {
                    _lateralCatalog = value;
                    FirePropertyChanged("LateralCatalog");
                }
            }
        }

        public string NodeCatalog
        {
            get { return _nodeCatalog; }
            set
            {
                if (_nodeCatalog != value)
                {
                    _nodeCatalog = value;
                    FirePropertyChanged("NodeCatalog");
                }
            }
        }

        public string SectionTemplate
        {
            get { return _sectionTemplate; }
            set
            {
                if (_sectionTemplate != value)
                {
                    _sectionTemplate = value;
                    FirePropertyChanged("SectionTemplate");
                }
            }
        }

        public string LateralTemplate
        {
            get { return _lateralTemplate; }
            set
            {
                if (_lateralTemplate != value)
                {
                    _lateralTemplate = value;
                    FirePropertyChanged("LateralTemplate");
                }
            }
        }

        public string NodeTemplate
        {
            get { return _nodeTemplate; }
            set
            {
                if (_nodeTemplate != value)
                {
                    _nodeTemplate = value;
                    FirePropertyChanged("NodeTemplate");
                }
            }
        }

        public bool IsLicenseValid
        {
            get { return _isLicenseValid; }
            set
            {
                if (_isLicenseValid != value)
                {
                    _isLicenseValid = value;
                    FirePropertyChanged(nameof(IsLicenseValid));
                }
            }
        }

        /// <summary>
        /// Auto-property without change notification, so a binding reads it only when it first
        /// binds or when another notification makes it re-read.
        /// </summary>
        public string InvalidLicenseMessage { get; set; }

        /// <summary>
        /// Opens the INI file at the user templates config path and writes all six names under one
        /// section, whatever their values. Flags and the license message are not saved.
        /// </summary>
        public void SaveToUserConfig(string standard, string country)
        {
            var lIni = new ValvaRia.LOGIC.IniFile(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserTemplatesConfigPath);
            // Section name example: standard "WRC~MSCC-5" with country "UK" gives "WRC~MSCC-5_UK".
            // A null argument is interpolated as an empty string, so a null standard gives "_UK".
            var lSection = $"{standard}_{country}";

            // Section names use the keys DefCat and DefTemplate, lateral names add the suffix Sat,
            // and node names add the suffix MH. Keep these keys in step with whatever reads this
            // section back.
            lIni.IniWriteValue(lSection, "DefCat", SectionCatalog);
            lIni.IniWriteValue(lSection, "DefTemplate", SectionTemplate);
            lIni.IniWriteValue(lSection, "DefCatSat", LateralCatalog);
            lIni.IniWriteValue(lSection, "DefTemplateSat", LateralTemplate);
            lIni.IniWriteValue(lSection, "DefCatMH", NodeCatalog);
            lIni.IniWriteValue(lSection, "DefTemplateMH", NodeTemplate);
        }

        /// <summary>
        /// The null-conditional invoke makes this a no-op while nobody is subscribed.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Copies only the six catalog and template strings. IsCustomStandard, IsLicenseValid and
        /// InvalidLicenseMessage keep their current values. Because each value goes through its
        /// setter, this raises up to six PropertyChanged events, one per field that actually
        /// changes. A null srcModel throws on the first read.
        /// </summary>
        internal void FillFrom(CatalogTemplateModelViewModel srcModel)
        {
            SectionCatalog = srcModel.SectionCatalog;
            SectionTemplate = srcModel.SectionTemplate;

            LateralCatalog = srcModel.LateralCatalog;
            LateralTemplate = srcModel.LateralTemplate;

            NodeCatalog = srcModel.NodeCatalog;
            NodeTemplate = srcModel.NodeTemplate;
        }
    }

    /// <summary>
    /// Public fields rather than properties, so nothing is notified when they change. Each field
    /// starts as null.
    /// </summary>
    public class CatalogTemplateModelGuids
    {
        public System.Guid? SectionCatalogGuid;
        public System.Guid? LateralCatalogGuid;
        public System.Guid? NodeCatalogGuid;
        public System.Guid? SectionTemplateGuid;
        public System.Guid? LateralTemplateGuid;
        public System.Guid? NodeTemplateGuid;
    }

    class DefaultStandardProvider
    {
        /// <summary>
        /// A string switch is exact and case-sensitive, so "uk" or a null country falls to default
        /// and returns "UNK". Several codes can share one standard: "UK", "ZA" and "IRL" all return
        /// "WRC~MSCC-5".
        /// </summary>
        public static string GetDefaultStandard(string country)
        {
            switch (country)
            {
                case "UK":
                case "ZA":
                case "IRL":
                    return "WRC~MSCC-5";

                case "CN":
                    return "WRC~MSCC-5-HK";

                case "IND":
                    return "WRC~MSCC-5-INDIA";

                case "SGP":
                    return "WRC~MSCC-5-PUB";

                case "ET":
                case "IR":
                    return "WRC~MSCC-4";

                case "IL":
                    return "WRC~MSCC-4-ISRAEL";

                default:
                    return "UNK";
            }
        }
    }
}
