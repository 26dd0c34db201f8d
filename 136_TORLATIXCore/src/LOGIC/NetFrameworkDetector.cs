/*
 * Decides whether installed shared .NET runtimes meet a minimum version by looking under Program
 * Files\dotnet\shared. Each subfolder there is named after an installed version, and its name is
 * parsed and compared with hard-coded reference versions. CheckMinimumVersion runs the same test
 * for the core runtime and for ASP.NET Core and returns both answers in one
 * NetFrameworkDetectorResult. The class also exposes installer download addresses for the
 * reference version.
 */
using System;
using System.IO.Compression;
using System.IO;
using System.Linq;

#nullable enable

namespace TORLATIX.Core.LOGIC
{
    /// <summary>
    /// Each member needs a case in GetReferenceVersions, or CheckMinimumVersion throws for it.
    /// </summary>
    public enum DotNetVersion
    {
        DotNet8
    }

    public struct NetFrameworkDetectorResult
    {
        /// <summary>
        /// True when at least one installed core runtime folder qualifies.
        /// </summary>
        public readonly bool DotNet;
        /// <summary>
        /// True when at least one installed ASP.NET Core runtime folder qualifies.
        /// </summary>
        public readonly bool AspDotNet;

        public NetFrameworkDetectorResult(bool dotNet, bool aspDotNet)
        {
            this.DotNet = dotNet;
            this.AspDotNet = aspDotNet;
        }
    }

    public class NetFrameworkDetector
    {
        /// <summary>
        /// ProgramW6432 gives the 64-bit Program Files path whatever the process bitness, and the
        /// fixed path is used when it is unset or empty.
        /// </summary>
        private string ProgramFiles
        {
            get
            {
                string? result = System.Environment.GetEnvironmentVariable("ProgramW6432");

                if (String.IsNullOrEmpty(result))
                    result = @"C:\Program Files"; // better to avoid SpecialFolder.ProgramFiles, as os-x64 processes are running on x32 machines considered as x32

                return result;
            }
        }

        public string DotNet8Url => "https://dotnet.microsoft.com/en-us/download/dotnet/thank-you/runtime-desktop-8.0.30-windows-x64-installer";

        public string DotNet8AspUrl => "https://dotnet.microsoft.com/en-us/download/dotnet/thank-you/runtime-aspnetcore-8.0.30-windows-x64-installer";

        #region Helpers

        /// <summary>
        /// Returns bare folder names such as "8.0.30", not full paths, and an empty array when the
        /// component folder is absent, so a missing install reads as "no match" rather than an
        /// exception.
        /// </summary>
        private string[] GetInstallationDirectories(string component)
        {
            // this logic is based on the official code from: https://github.com/dotnet/sdk/blob/v5.0.201/src/Cli/Microsoft.DotNet.MSBuildSdkResolver/HostWriter.cs

            // order is important!
            string directoryName = Path.Combine(ProgramFiles, "dotnet", "shared", component);

            if (!Directory.Exists(directoryName))
                return Array.Empty<string>();

            return Directory.GetDirectories(directoryName)
                .Select(Path.GetFileName)
                .ToArray();
        }

        /// <summary>
        /// Any enum value without a case drops out of the switch into the exception.
        /// </summary>
        private Version[] GetReferenceVersions(DotNetVersion version)
        {
            // this logic is based on hardcoded values from: https://dotnet.microsoft.com/download/dotnet

            switch (version)
            {
                case DotNetVersion.DotNet8:
                    return new Version[]
                    {
                        new Version(8, 0, 30)
                    };
            }

            throw new ArgumentOutOfRangeException(nameof(version), version, null);
        }

        #endregion

        #region Queries

        /// <summary>
        /// A folder qualifies when its name parses as a Version at or above any reference. Names
        /// compare part by part as numbers, so "8.0.4" fails against 8.0.30, while "9.0.0" passes.
        /// </summary>
        public NetFrameworkDetectorResult CheckMinimumVersion(DotNetVersion minVersion)
        {
            // FirstOrDefault returns the first matching name or null, so a non-null result means
            // at least one match.
            bool dotNetGood = GetInstallationDirectories("Microsoft.NETCore.App")
                .FirstOrDefault
                (
                    installationDirectoryName =>
                    {
                        return GetReferenceVersions(minVersion)
                            .Any
                            (
                                refVersion =>
                                {
                                    // A name that does not parse as a Version never counts.
                                    return Version.TryParse(installationDirectoryName, out Version? installationDirectoryVersion)
                                        ? installationDirectoryVersion >= refVersion
                                        : false;
                                }
                            );
                    }
                ) != null;

            bool aspNetGood = GetInstallationDirectories("Microsoft.AspNetCore.App")
                .FirstOrDefault
                (
                    installationDirectoryName =>
                    {
                        return GetReferenceVersions(minVersion)
                            .Any
                            (
                                refVersion =>
                                {
                                    return Version.TryParse(installationDirectoryName, out Version? installationDirectoryVersion)
                                        ? installationDirectoryVersion >= refVersion
                                        : false;
                                }
                            );
                    }
                ) != null;

            return new NetFrameworkDetectorResult(dotNetGood, aspNetGood);
        }

        #endregion
    }
}
