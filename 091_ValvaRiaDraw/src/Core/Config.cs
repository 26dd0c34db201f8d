/*
 * Loads the application's INI settings into the static Config properties, which the rest of the
 * program reads as shared global state. Config keeps its default values until Load runs. Project
 * settings are always read. Object settings are cleared first and read only when ProjectOnly is
 * false.
 */
using System;
using TORLATIX.Core;

namespace ValvaRia.Draw.Core
{
    public static class ConfigLoader
    {
        public static void Load()
        {
            var config = new clsConfiguration("ValvaRiaDraw", "ValvaRiaDraw.ini");
            config.AppNameGlobal = "ValvaRiaDraw";

            Core.Config.ProjectName = config.GetString("Application", "ProjectName", "");
            // A missing key falls back to the text of Guid.Empty, which parses back to Guid.Empty.
            // A value that is not a GUID makes Guid.Parse throw, and the settings after it stay
            // unread.
            Core.Config.ProjectKey = Guid.Parse(config.GetString("Application", "ProjectKey", Guid.Empty.ToString()));
            Core.Config.ProjectPath = config.GetString("Application", "ProjectPath", "");
            Core.Config.isProjectOnly = config.GetBool("Application", "ProjectOnly", false);

            // These fields are reset before the branch, so a project-only start leaves them empty
            // and UNKOWN instead of keeping values from an earlier Load.
            Core.Config.ObjectKey = Guid.Empty;
            Core.Config.ObjectName = string.Empty;
            Core.Config.ObjectType = Core.Config.OType.UNKOWN;

            if (!Core.Config.isProjectOnly)
            {
                // The match is exact and case-sensitive. Any other value, including an empty or
                // missing key, leaves ObjectType as UNKOWN.
                switch (config.GetString("Application", "ObjectType", ""))
                {
                    case "SECTION":
                        Core.Config.ObjectType = Core.Config.OType.SECTION;
                        break;
                    case "LATERAL":
                        Core.Config.ObjectType = Core.Config.OType.LATERAL;
                        break;
                    case "NODE":
                        Core.Config.ObjectType = Core.Config.OType.NODE;
                        break;
                }

                Core.Config.ObjectName = config.GetString("Application", "ObjectName", "");
                Core.Config.ObjectKey = Guid.Parse(config.GetString("Application", "ObjectKey", Guid.Empty.ToString()));
            }

            Core.Config.ProjectLanguage = config.GetString("Application", "ProjectLanguage", "ENG_USA");
        }
    }

    public static class Config
    {
        public static string ProjectName { get; set; }

        public static Guid ProjectKey { get; set; }

        public static string ProjectPath { get; set; }

        public static string ProjectLanguage { get; set; }

        public static bool isProjectOnly { get; set; }

        public static OType ObjectType { get; set; }

        public static Guid ObjectKey { get; set; }

        public static string ObjectName { get; set; }

        /// <summary>
        /// Load never assigns IsFromVX, so it stays false unless other code sets it.
        /// </summary>
        public static bool IsFromVX { get; set; }

        public enum OType
        {
            SECTION,
            NODE,
            LATERAL,
            UNKOWN
        };
    }
}
