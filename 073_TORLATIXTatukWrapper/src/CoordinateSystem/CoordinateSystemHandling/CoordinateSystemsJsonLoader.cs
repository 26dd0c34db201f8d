/*
 * Reads a JSON file that lists projection systems by PK, together with a per-country mapping of PK
 * entries carrying a favourite flag, and turns it into caption dictionaries or a short list of
 * ProjectionSystemItem. LoadProjectionSystemsData keeps the parsed file in static fields and
 * parses it again only when the file's UTC last-write time changes. Only the short-list path uses
 * that cache; LoadCoordinateSystemsForCountry and LoadAllCoordinateSystems read and parse the file
 * again on each call. The short list and the country code it was built for are also static and
 * shared by all callers. GetShortListOfCoordinateSystemsForCountry rebuilds the list when needed,
 * then moves the system saved in the "ProjectNewWizard" settings to the front.
 */
using TORLATIX.Core.Logs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling
{
    public static class CoordinateSystemsJsonLoader
    {
        #region JSON Configuration Support

        /// <summary>
        /// These four keys are read from the "ProjectNewWizard" settings section by
        /// LoadPreviouslySelectedSystem; all four must hold values for a saved system to be used.
        /// </summary>
        public const string AppSettings_EpsgNumber_Key = "CoordinateSystemEpsgNumber";
        public const string AppSettings_Wkt_Key = "CoordinateSystemWkt";
        public const string AppSettings_Caption_Key = "CoordinateSystemCaption";
        public const string AppSettings_Country_Key = "CoordinateSystemCountry";

        private static readonly ILogger _logger = Logger.Get("CoordinateSystemsLoader", VXComponent.TatukWrapper);

        /// <summary>
        /// Last successfully parsed file, returned as is while the file's last-write time matches
        /// the field below.
        /// </summary>
        private static Models.JsonData.ProjectionSystemsData _projectionSystemsData;
        /// <summary>
        /// Stays at MinValue until the first load attempt, so the first call always parses.
        /// </summary>
        private static DateTime _projectionSystemsDataLastWriteDate = DateTime.MinValue;

        /// <summary>
        /// CountryMapping key whose favourites are appended after any country's own entries.
        /// </summary>
        private const string DefaultKey = "Default";
        /// <summary>
        /// PK left out when the Default favourites are appended.
        /// </summary>
        private const int NotDefinedPK = 1;
        /// <summary>
        /// Caps the favourites taken for a country, and is also the size limit below which a
        /// country without favourites contributes all of its entries.
        /// </summary>
        private const int MaxShortListCount = 21;
        /// <summary>
        /// Set only when a country is found in the mapping, so an unknown code leaves the previous
        /// value in place.
        /// </summary>
        private static string _loadedCountryCode = null;
        private static List<Models.ProjectionSystemItem> _loadedShortList = null;
        private const string CoordinateSystemsFileName = "projection_systems.json";

        /// <summary>
        /// Creates a projection system item.
        /// </summary>
        /// <param name="epsgNumber"></param>
        /// <param name="caption"></param>
        /// <param name="projectionSystem"></param>
        /// <returns></returns>
        public static Models.ProjectionSystemItem CreateProjectionSystemItem(int epsgNumber, string caption, string projectionSystem)
        {
            // The PK-based overload below uses this to build every short-list item.
            return new Models.ProjectionSystemItem(epsgNumber, caption, projectionSystem);
        }


        /// <summary>
        /// For example, with a ResourcesPath of R the result is R/List/projection_systems.json.
        /// When ResourcesPath is null or empty, the file is looked for under the documents root in
        /// Common/Resources/List.
        /// </summary>
        public static string GetCoordinateSystemsFilePath()
        {
            string rootPath = TORLATIXCommon.Application.Environment.ResourcesPath;

            if (string.IsNullOrEmpty(rootPath))
            {
                return Path.Combine(TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath, "Common", "Resources", "List", CoordinateSystemsFileName);
            }

            return Path.Combine(rootPath, "List", CoordinateSystemsFileName);
        }



        /// <summary>
        /// Loads projection systems data from JSON file.
        /// Returns cached data unless the file has changed since it was last loaded.
        /// </summary>
        /// <returns>ProjectionSystemsData or null if loading fails</returns>
        private static Models.JsonData.ProjectionSystemsData LoadProjectionSystemsData()
        {
            string coordinateSystemsFilePath = GetCoordinateSystemsFilePath();
            if (string.IsNullOrEmpty(coordinateSystemsFilePath))
            {
                return _projectionSystemsData;
            }
            if (!File.Exists(coordinateSystemsFilePath))
            {
                _logger.Warning($"Coordinate systems configuration file not found at: {coordinateSystemsFilePath}");
                return _projectionSystemsData;
            }

            // Without cached data there is nothing to compare, so the file is parsed regardless of
            // its time stamp.
            if (_projectionSystemsData != null)
            {
                DateTime fileLastWriteDate = File.GetLastWriteTimeUtc(coordinateSystemsFilePath);
                if (_projectionSystemsDataLastWriteDate == fileLastWriteDate)
                {
                    return _projectionSystemsData;
                }
            }

            // The time stamp is stored before parsing. If a parse fails while older data is
            // cached, the old data keeps being returned until the file is written again. With
            // nothing cached, each call retries.
            _projectionSystemsDataLastWriteDate = File.GetLastWriteTimeUtc(coordinateSystemsFilePath);

            try
            {
                using (FileStream stream = File.OpenRead(coordinateSystemsFilePath))
                {
                    // Case-insensitive binding lets "countryMapping" and "CountryMapping" both
                    // fill the same property. A JSON literal null leaves the cache null.
                    _projectionSystemsData = JsonSerializer.Deserialize<Models.JsonData.ProjectionSystemsData>(stream,
                        new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
                }
            }
            catch (JsonException ex)
            {
                _logger.Exception(ex, "Failed to parse JSON coordinate systems file");
            }
            catch (IOException ex)
            {
                _logger.Exception(ex, "Failed to read coordinate systems file");
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Unexpected error loading coordinate systems");
            }

            // After any caught failure this is the data cached before the call, which may be null.
            return _projectionSystemsData;
        }


        /// <summary>
        /// Loads coordinate systems for a given country code.
        /// Returns dictionary with ProjectionSystem string as key and Caption as value.
        /// Returns empty dictionary if country code is invalid.
        /// </summary>
        public static Dictionary<string, string> LoadCoordinateSystemsForCountry(string countryCode)
        {
            // Works without the shared cache: each call reads and parses the file again.
            var result = new Dictionary<string, string>();

            if (string.IsNullOrWhiteSpace(countryCode))
            {
                _logger.Warning("Country code is null or empty. Cannot load coordinate systems.");
                return result;
            }

            try
            {
                // Construct full path to JSON file
                string coordinateSystemsFilePath = GetCoordinateSystemsFilePath();

                if (!File.Exists(coordinateSystemsFilePath))
                {
                    _logger.Warning($"Coordinate systems configuration file not found at: {coordinateSystemsFilePath}");
                    return result;
                }

                // Read and parse JSON file
                string jsonContent = File.ReadAllText(coordinateSystemsFilePath);
                // Blank content is rejected here, before Deserialize, which would throw on it.
                if (string.IsNullOrWhiteSpace(jsonContent))
                {
                    _logger.Warning($"Coordinate systems configuration file is empty: {coordinateSystemsFilePath}");
                    return result;
                }

                var jsonData = JsonSerializer.Deserialize<Models.JsonData.ProjectionSystemsData>(jsonContent,
                    new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

                // Properties missing from the JSON keep their empty initial collections, so null
                // here means an explicit JSON null or a null document.
                if (jsonData?.CountryMapping == null || jsonData.ProjectionSystems == null)
                {
                    _logger.Warning("JSON data or CountryMapping is null");
                    return result;
                }

                // Get PKs for the specified country code
                if (jsonData.CountryMapping.TryGetValue(countryCode, out var countryPkItems))
                {
                    // The country key above must match exactly, since the mapping uses the default
                    // case-sensitive string comparer. Each PK is found by a linear search. An
                    // unknown PK, or one with a blank ProjectionSystem, is skipped. When two PKs
                    // share a ProjectionSystem string, the later caption overwrites the earlier
                    // one. A null caption falls back to the string itself.
                    foreach (var pkEntry in countryPkItems)
                    {
                        // Find the corresponding ProjectionSystem by PK
                        var projectionSystem = jsonData.ProjectionSystems.FirstOrDefault(ps => ps.PK == pkEntry.PK);
                        if (projectionSystem != null && !string.IsNullOrWhiteSpace(projectionSystem.ProjectionSystem))
                        {
                            // Add to dictionary with ProjectionSystem as key and Caption as value
                            result[projectionSystem.ProjectionSystem] = projectionSystem.Caption ?? projectionSystem.ProjectionSystem;
                        }
                    }
                }
                else
                {
                    _logger.Warning($"No coordinate systems found for country code: {countryCode}");
                }
            }
            catch (JsonException ex)
            {
                _logger.Exception(ex, "Failed to parse JSON coordinate systems file");
            }
            catch (IOException ex)
            {
                _logger.Exception(ex, "Failed to read coordinate systems file");
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Unexpected error loading coordinate systems");
            }

            return result;
        }
        #endregion JSON Configuration Support


        #region ShortList

        /// <summary>
        /// Gets the short list of coordinate systems for a given country code.
        /// Returns an empty list if country code is invalid or has no coordinate systems.
        /// </summary>
        public static List<Models.ProjectionSystemItem> GetShortListOfCoordinateSystemsForCountry(string countryCode)
        {
            // The list is rebuilt when the code differs from the one recorded at the last
            // successful country lookup, or when no list exists yet.
            if (_loadedCountryCode != countryCode || _loadedShortList == null)
            {
                LoadShortListOfCoordinateSystemsForCountry(countryCode);
            }

            // Runs on every call, cached or not, and changes the shared list that is returned.
            LoadPreviouslySelectedSystem(countryCode);

            return _loadedShortList;
        }

        /// <summary>
        /// Requires _loadedShortList to be non-null; the caller above ensures this. A saved system
        /// missing from the list is appended at the end. The next call then finds it at that index
        /// and moves it to the front.
        /// </summary>
        private static void LoadPreviouslySelectedSystem(string countryCode)
        {
            // The defaults of -1 and null mean no system was saved, and they fail the check below.
            int loadedEpsgNumber = TORLATIXCommon.Application.Configuration.GetFirstInt("ProjectNewWizard", AppSettings_EpsgNumber_Key, -1);
            string loadedCaption = TORLATIXCommon.Application.Configuration.GetFirstString("ProjectNewWizard", AppSettings_Caption_Key, null);
            string loadedProjectionSystem = TORLATIXCommon.Application.Configuration.GetFirstString("ProjectNewWizard", AppSettings_Wkt_Key, null);
            string loadedCountry = TORLATIXCommon.Application.Configuration.GetFirstString("ProjectNewWizard", AppSettings_Country_Key, null);

            // A system saved for another country is ignored, so switching countries does not carry
            // it over.
            if (loadedEpsgNumber > -1
                && !string.IsNullOrEmpty(loadedCaption)
                && !string.IsNullOrEmpty(loadedProjectionSystem)
                && loadedCountry == countryCode)
            {
                /***  Bring previously selected system to the front  ***/
                int existingProjectionSystemIndex = _loadedShortList.FindIndex((ps) => ps.EpsgNumber == loadedEpsgNumber);

                if (existingProjectionSystemIndex < 0)
                {
                    _loadedShortList.Add(CreateProjectionSystemItem(loadedEpsgNumber, loadedCaption, loadedProjectionSystem));

                    return;
                }

                if (existingProjectionSystemIndex == 0)
                {
                    return;
                }

                // Example: for [a, b, c] with index 2, inserting c gives [c, a, b, c]. Removing at
                // 3 then gives [c, a, b]. The original moved one place because of the insert.
                _loadedShortList.Insert(0, _loadedShortList[existingProjectionSystemIndex]);
                _loadedShortList.RemoveAt(existingProjectionSystemIndex + 1);
            }
        }

        /// <summary>
        /// The list is replaced first, so every early return leaves it empty rather than holding
        /// the previous country's items.
        /// </summary>
        public static void LoadShortListOfCoordinateSystemsForCountry(string countryCode)
        {
            _loadedShortList = new List<Models.ProjectionSystemItem>();

            if (string.IsNullOrWhiteSpace(countryCode))
            {
                _logger.Warning("Country code is null or empty. Cannot load coordinate systems.");
                return;
            }

            var projectionSystemsData = LoadProjectionSystemsData();
            if (projectionSystemsData == null)
            {
                _logger.Warning("Failed to load projection systems data.");
                return;
            }

            List<Models.JsonData.PkEntry> countryPks;
            if (projectionSystemsData.CountryMapping.TryGetValue(countryCode, out countryPks))
            {
                _loadedCountryCode = countryCode;

                // Favourites keep their file order, and at most 21 are taken.
                List<Models.JsonData.PkEntry> favorites = countryPks.FindAll(pk => pk.Favourite);
                if (favorites.Count > 0)
                {
                    PopulateShortList(favorites, projectionSystemsData, MaxShortListCount);
                }
                else if (_loadedShortList.Count < 1 && countryPks.Count < MaxShortListCount)
                {
                    PopulateShortList(countryPks, projectionSystemsData, countryPks.Count);
                }
            }
            else
            {
                _logger.Warning($"No coordinate systems found for country code: {countryCode}");
            }


            // Default favourites are added whether or not the country was found, with no limit on
            // their number. A PK present in both lists produces two items.
            if (projectionSystemsData.CountryMapping.TryGetValue(DefaultKey, out countryPks))
            {
                PopulateShortList(countryPks.FindAll(pk => pk.Favourite && pk.PK!= NotDefinedPK), projectionSystemsData, int.MaxValue);

                return;
            }
        }

        /// <summary>
        /// Takes the first itemsToTake entries in order, clamped to the list size. Entries that
        /// resolve to null still count toward the limit: 21 favourites with one unknown PK give 20
        /// items.
        /// </summary>
        private static void PopulateShortList(List<Models.JsonData.PkEntry> countryPks, Models.JsonData.ProjectionSystemsData jsonData, int itemsToTake)
        {
            if (countryPks.Count < itemsToTake)
            {
                itemsToTake = countryPks.Count;
            }

            for (int i = 0; i < itemsToTake; i++)
            {
                Models.ProjectionSystemItem projectionSystemItem = CreateProjectionSystemItem(countryPks[i], jsonData);

                if (projectionSystemItem != null)
                {
                    _loadedShortList.Add(projectionSystemItem);
                }
            }
        }

        /// <summary>
        /// Returns null when the PK has no projection-system row or the row's caption is blank, and
        /// logs an error in both cases.
        /// </summary>
        private static Models.ProjectionSystemItem CreateProjectionSystemItem(Models.JsonData.PkEntry pk, Models.JsonData.ProjectionSystemsData jsonData)
        {
            Models.JsonData.ProjectionSystemEntry ps = jsonData.ProjectionSystems.Find(entry => entry.PK == pk.PK);
            if (ps == null)
            {
                _logger.Error($"Could not find projectionSystem with PK:{pk.PK}.");
                return null;
            }

            if (string.IsNullOrWhiteSpace(ps.Caption))
            {
                _logger.Error($"ProjectionSystem with PK:{pk.PK} has no caption.");
                return null;
            }

            // Takes the first run of digits in the caption. For "EPSG:2180 X" this gives "2180".
            // Any digits earlier in the caption win over later ones.
            var codeString = new string(
                ps.Caption
                  .SkipWhile(c => !char.IsDigit(c))
                  .TakeWhile(char.IsDigit)
                  .ToArray()
            );

            // No digits gives an empty string, and a run too long for int fails to parse. Either
            // way the item gets EPSG number 0.
            if (int.TryParse(codeString, out int epsgCode))
            {
                return CreateProjectionSystemItem(epsgCode, ps.Caption, ps.ProjectionSystem);
            }

            return CreateProjectionSystemItem(0, ps.Caption, ps.ProjectionSystem);
        }

        #endregion ShortList


        /// <summary>
        /// Reads the file on each call and ignores the country mapping, keying every row by its
        /// ProjectionSystem string; the last row wins on duplicates. An empty file makes
        /// Deserialize throw, and this method logs the error and returns an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> LoadAllCoordinateSystems()
        {
            var result = new Dictionary<string, string>();

            try
            {
                // Construct full path to JSON file
                string coordinateSystemsFilePath = GetCoordinateSystemsFilePath();

                if (!File.Exists(coordinateSystemsFilePath))
                {
                    _logger.Warning($"Coordinate systems configuration file not found at: {coordinateSystemsFilePath}");
                    return result;
                }

                // Read and parse JSON file
                string jsonContent = File.ReadAllText(coordinateSystemsFilePath);
                var jsonData = JsonSerializer.Deserialize<Models.JsonData.ProjectionSystemsData>(jsonContent, new JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                if (jsonData?.ProjectionSystems == null)
                {
                    return result;
                }

                // Add all projection systems to dictionary with ProjectionSystem as key and Caption as value
                foreach (var projectionSystem in jsonData.ProjectionSystems)
                {
                    if (!string.IsNullOrWhiteSpace(projectionSystem.ProjectionSystem))
                    {
                        result[projectionSystem.ProjectionSystem] = projectionSystem.Caption ?? projectionSystem.ProjectionSystem;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Unexpected error loading all coordinate systems");
            }

            return result;
        }


    }
}
