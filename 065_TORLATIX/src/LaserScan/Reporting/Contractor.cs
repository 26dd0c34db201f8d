/*
 * Describes the contractor details used for reports through one interface with two
 * implementations. Contractor stores the ten strings in its own auto-properties, which stay null
 * until assigned. ContractorAdapter stores none of them. Each of its getters and setters passes
 * straight to the shared configuration object under the "Contractor" section, keyed by the
 * property name, and keeps no copy in the adapter.
 */
using TORLATIX.Core;
using System;
using System.IO;

namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>
    /// Ten string members that let code read or write contractor details without knowing whether
    /// they live in memory or in the configuration.
    /// </summary>
    public interface IContractor
    {
        String CompanyName { get; set; }
        String StreetAndNO { get; set; }
        String PLZ_City { get; set; }
        String TelNumber { get; set; }
        String Email { get; set; }
        String WebLink { get; set; }
        String TelNumberImage { get; set; }
        string EmailImage { get; set; }
        string WebLinkImage { get; set; }
        string LogoFile { get; set; }
    }

    /// <summary>
    /// In-memory holder with no defaults. An unassigned field here reads null, while the adapter
    /// returns an empty string for the same missing field, or a path in the case of LogoFile.
    /// </summary>
    public class Contractor : IContractor
    {
        public string CompanyName { get; set; }
        public string StreetAndNO { get; set; }
        public string PLZ_City { get; set; }
        public string TelNumber { get; set; }
        public string Email { get; set; }
        public string WebLink { get; set; }
        public string TelNumberImage { get; set; }
        public string EmailImage { get; set; }
        public string WebLinkImage { get; set; }
        public string LogoFile { get; set; }
    }

    public class ContractorAdapter : IContractor
    {
        /// <summary>
        /// The shared configuration store that every property reads from and writes to. Apart from
        /// the start-up path, the adapter holds no state of its own.
        /// </summary>
        readonly clsConfiguration m_configApp;
        /// <summary>
        /// Used only to build the default LogoFile path.
        /// </summary>
        readonly String m_startUpPath;

        public ContractorAdapter(clsConfiguration configApp, string startUpPath)
        {
            m_configApp = configApp;
            m_startUpPath = startUpPath;
        }


        /// <summary>
        /// Each key is the property name within the "Contractor" section, and each getter passes ""
        /// as its fallback, so an absent key reads as an empty string. Renaming a property without
        /// changing its key string would make it read a different key.
        /// </summary>
        public string CompanyName { get => m_configApp.GetString("Contractor", "CompanyName", ""); set => m_configApp.Set("Contractor", "CompanyName", value); }
        public string StreetAndNO { get => m_configApp.GetString("Contractor", "StreetAndNO", ""); set => m_configApp.Set("Contractor", "StreetAndNO", value); }
        public string PLZ_City { get => m_configApp.GetString("Contractor", "PLZ_City", ""); set => m_configApp.Set("Contractor", "PLZ_City", value); }
        public string TelNumber { get => m_configApp.GetString("Contractor", "TelNumber", ""); set => m_configApp.Set("Contractor", "TelNumber", value); }
        public string Email { get => m_configApp.GetString("Contractor", "Email", ""); set => m_configApp.Set("Contractor", "Email", value); }
        public string WebLink { get => m_configApp.GetString("Contractor", "WebLink", ""); set => m_configApp.Set("Contractor", "WebLink", value); }
        public string TelNumberImage { get => m_configApp.GetString("Contractor", "TelNumberImage", ""); set => m_configApp.Set("Contractor", "TelNumberImage", value); }
        public string EmailImage { get => m_configApp.GetString("Contractor", "EmailImage", ""); set => m_configApp.Set("Contractor", "EmailImage", value); }
        public string WebLinkImage { get => m_configApp.GetString("Contractor", "WebLinkImage", ""); set => m_configApp.Set("Contractor", "WebLinkImage", value); }
        /// <summary>
        /// Falls back to ValvaRiaVX.png in the start-up folder, e.g. "C:\App" gives
        /// "C:\App\ValvaRiaVX.png"; setting a value stores it and replaces this default.
        /// </summary>
        public string LogoFile { get => m_configApp.GetString("Contractor", "LogoFile", Path.Combine(m_startUpPath, "ValvaRiaVX.png")); set => m_configApp.Set("Contractor", "LogoFile", value); }
    }
}
