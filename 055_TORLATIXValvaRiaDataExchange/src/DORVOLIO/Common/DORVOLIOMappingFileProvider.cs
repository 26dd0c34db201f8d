using TORLATIX.Core.Logs;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common
{
    /// <summary>
    /// Manages service-specific GIS mapping files with migration logic 
    /// </summary>
    public static class DORVOLIOMappingFileProvider
    {
        private static readonly ILogger _logger = Logger.Get("DORVOLIOMappingFileProvider", VXComponent.DataExchange);
        /// <summary>
        /// Serialises the check and delete only within this process.
        /// </summary>
        private static readonly object _deleteLegacyFileLock = new object();

        /// <summary>
        /// Gets the service-specific mapping file path, migrating from legacy file if needed.
        /// </summary>
        /// <param name="serviceType">Service type (e.g., "CITYWORKS", "CARTEGRAPH")</param>
        /// <returns>Path to the service-specific mapping file</returns>
        public static string GetMappingFilePath(string serviceType)
        {
            return GetMappingFilePath(serviceType, DORVOLIOConsts.MappingFilePath);
        }

        /// <summary>
        /// Gets the service-specific mapping file path, migrating from a custom legacy file if needed.
        /// </summary>
        /// <param name="serviceType">Service type (e.g., "CITYWORKS", "CARTEGRAPH")</param>
        /// <param name="legacyMappingFilePath">Legacy/base mapping file path to migrate from.</param>
        /// <returns>Path to the service-specific mapping file</returns>
        public static string GetMappingFilePath(string serviceType, string legacyMappingFilePath)
        {
            if (string.IsNullOrWhiteSpace(legacyMappingFilePath))
            {
                throw new ArgumentException("Legacy mapping file path is required.", nameof(legacyMappingFilePath));
            }

            // Defensive: if ServiceType is null/empty, return legacy path to prevent breakage
            if (string.IsNullOrEmpty(serviceType))
            {
                _logger.Warning("ServiceType is null or empty, returning legacy mapping file path");
                return legacyMappingFilePath;
            }

            // For example, C:\cfg\GisFieldsMapping.xml with CITYWORKS gives
            // C:\cfg\GisFieldsMapping_CITYWORKS.xml. This path is returned even when the migration
            // fails and the file does not exist.
            string serviceSpecificMappingPath = BuildServiceMappingPath(serviceType, legacyMappingFilePath);

            // Check if we need to migrate from the legacy shared file.
            MigrateLegacyMappingFileIfNeeded(serviceSpecificMappingPath, serviceType, legacyMappingFilePath);

            return serviceSpecificMappingPath;
        }

        private static string BuildServiceMappingPath(string serviceType, string legacyMappingFilePath)
        {
            string legacyBaseName = Path.GetFileNameWithoutExtension(legacyMappingFilePath);
            string legacyExtension = Path.GetExtension(legacyMappingFilePath);
            return Path.Combine(Path.GetDirectoryName(legacyMappingFilePath), $"{legacyBaseName}_{serviceType}{legacyExtension}");
        }

        private static void MigrateLegacyMappingFileIfNeeded(string targetMappingPath, string serviceType, string legacyMappingFilePath)
        {
            if (File.Exists(targetMappingPath))
            {
                // Service-specific file already exists, no migration needed
                // But check if we should delete the legacy file
                DeleteLegacyFileIfAllServicesMigrated(legacyMappingFilePath);
                return;
            }

            // Target doesn't exist, check if legacy file exists to migrate from
            if (!File.Exists(legacyMappingFilePath))
            {
                // No legacy file to migrate from, nothing to do
                return;
            }

            if (string.Equals(targetMappingPath, legacyMappingFilePath, StringComparison.OrdinalIgnoreCase))
            {
                _logger.Info($"Target mapping path is the same as the legacy mapping file path. Skipping migration.");
                return;
            }

            // Each caught failure returns before the deletion check, so the legacy file is kept
            // for a later attempt. Other exception types propagate to the caller.
            try
            {
                // The legacy directory is also the target directory, since the target path is
                // built from it.
                Directory.CreateDirectory(Path.GetDirectoryName(legacyMappingFilePath));

                // Legacy file exists, migrate from it
                _logger.Info($"Migrating legacy GIS mapping file to {Path.GetFileName(targetMappingPath)}");
                // With no overwrite, a target created meanwhile by another caller raises an
                // IOException, which is logged below, and the existing file is left intact.
                File.Copy(legacyMappingFilePath, targetMappingPath, overwrite: false);
                _logger.Info($"Migration successful for {serviceType}");
            }
            catch (UnauthorizedAccessException ex)
            {
                _logger.Warning($"Access denied while migrating legacy mapping file for {serviceType}: {ex}");
                return;
            }
            catch (PathTooLongException ex)
            {
                _logger.Warning($"Path too long while migrating legacy mapping file for {serviceType}: {ex}");
                return;
            }
            catch (DirectoryNotFoundException ex)
            {
                _logger.Warning($"Directory not found while migrating legacy mapping file for {serviceType}: {ex}");
                return;
            }
            catch (IOException ex)
            {
                _logger.Warning($"I/O error while migrating legacy mapping file for {serviceType}: {ex}");
                return;
            }
            catch (NotSupportedException ex)
            {
                _logger.Warning($"Path format not supported while migrating legacy mapping file for {serviceType}: {ex}");
                return;
            }

            // After successful copy, check if we should delete the legacy file
            DeleteLegacyFileIfAllServicesMigrated(legacyMappingFilePath);
        }

        /// <summary>
        /// Deletes the legacy shared mapping file only when all service-specific files exist.
        /// </summary>
        private static void DeleteLegacyFileIfAllServicesMigrated(string legacyMappingFilePath)
        {
            lock (_deleteLegacyFileLock)
            {
                try
                {
                    if (!File.Exists(legacyMappingFilePath))
                    {
                        return;
                    }

                    // Only Cityworks and Cartegraph are checked. Tyler and other service files do
                    // not affect deletion, and after deletion those services have no legacy source
                    // to migrate from.
                    bool cityworksMigrated = File.Exists(BuildServiceMappingPath(DORVOLIOConsts.CITYWORKS_STANDARD_CODE, legacyMappingFilePath));
                    bool cartegraphMigrated = File.Exists(BuildServiceMappingPath(DORVOLIOConsts.CARTEGRAPH_STANDARD_CODE, legacyMappingFilePath));

                    if (cityworksMigrated && cartegraphMigrated)
                    {
                        _logger.Info("Both Cityworks and Cartegraph have migrated. Deleting legacy mapping file.");
                        File.Delete(legacyMappingFilePath);
                        _logger.Info("Legacy mapping file deleted successfully");
                    }
                }
                catch (Exception ex)
                {
                    // Log but don't throw - deletion failure shouldn't prevent export from continuing
                    _logger.Warning($"Failed to delete legacy mapping file: {ex}");
                }
            }
        }
    }
}
