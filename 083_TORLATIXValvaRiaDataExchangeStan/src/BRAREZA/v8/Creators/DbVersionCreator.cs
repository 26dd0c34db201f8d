/*
 * Builds the BRAREZA v8 database version record from the current date, fixed vendor and standard
 * strings, and the running application's name and version.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators
{
    using System;
    using System.Reflection;
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators;
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
    using EvteVik;

    public class DbVersionCreator : IDbVersionCreator
    {
        public Brareza8DbVersion CreateDbVersionRecord()
        {
            // Prefers the entry assembly so the record names the host application rather than this
            // library; the executing assembly is used when no entry assembly exists.
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly() ?? Assembly.GetCallingAssembly();
            // Takes the first version found, in this order: informational version, file version,
            // then assembly version; it is null only if all three are missing.
            string versionString = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ??
                                    assembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version ??
                                    assembly.GetName().Version?.ToString();

            return new Brareza8DbVersion
            {
                Date = DateTime.Now.ToString("yyyyMMdd"),
                SoftwareVendor = "ValvaRia",
                Notes = typeof(Validator).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion,
                SoftwareProgram = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly() ?? Assembly.GetCallingAssembly())?.GetName().Name,
                SoftwareVersionNumber = versionString,
                Version = "8.0",
                APIID = "YOUR_API_ID"
            };
        }
    }
}
