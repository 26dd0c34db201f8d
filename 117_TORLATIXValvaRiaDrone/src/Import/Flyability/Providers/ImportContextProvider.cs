/*
 * Turns the first .efly JSON file in a package folder into import contexts. For each flight it
 * fills one Header object with offset, names, time, trajectory and video paths, collects the
 * flight's POIs with times shifted by the video offset, sorts them by time and walks them: a
 * start-inspection POI opens a context, later POIs with photos join it, and a stop-inspection POI
 * closes it and appends it to the caller's list. Every package-relative path goes through
 * TryGetPackageFilePath, which rejects paths resolving outside the package. The first failure
 * returns at once; contexts already appended stay in the list.
 */
using TORLATIX.Tech.CS.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.Drone.Import.Flyability.Providers
{
    internal class ImportContextProvider : IFlyabilityImportContextProvider
    {
        public ImportError ReadMetaData(ImporterConfig config, ref List<ImportContext> contexts)
        {
            // A single Header object is reused for every flight; each flight overwrites its fields
            // and replaces its lists.
            ImportContext.Header GlobalHeaderData = new ImportContext.Header();
            string[] eflyfiles = Directory.GetFiles(config.PackagePath, "*.efly");

            if (eflyfiles.Count() > 0)
            {
                // Only the first match is read; any further .efly files are ignored.
                string eflyfile = eflyfiles[0];
                string sEflyfile = File.ReadAllText(eflyfile);
                JObject meta = JObject.Parse(sEflyfile);

                foreach (JToken flight in meta["contents"]["flights"])
                {
                    JToken prop = flight["properties"];
                    var video_offset = prop["video_offset"];
                    if (video_offset != null)
                    {
                        // Commas become dots before the invariant parse, so "1,5" and "1.5" both
                        // give 1.5; a missing video_offset gives 0.
                        GlobalHeaderData.VideoOffset = Convert.ToDouble(video_offset.ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        GlobalHeaderData.VideoOffset = 0;
                    }
                    JToken desig = prop["designation"];
                    GlobalHeaderData.SectionName = desig["flight_name"].ToString();
                    // Default manhole names derive from the flight name, e.g. flight_name "S12"
                    // gives start "S12_1" and end "S12_2"; named start and stop POIs override them
                    // below.
                    GlobalHeaderData.EndMHName = GlobalHeaderData.SectionName + "_2";
                    GlobalHeaderData.StartMHName = GlobalHeaderData.SectionName + "_1";
                    GlobalHeaderData.MissionName = desig["mission_name"].ToString();
                    // date_time is read as Unix seconds and converted to UTC, e.g. 86400 gives
                    // 1970-01-02 00:00.
                    GlobalHeaderData.InspectionTime = FromUnixTime(Convert.ToInt64(desig["date_time"].ToString()));

                    JToken trajectories = flight["maps"];
                    // Reset per flight; a flight without maps keeps an empty list.
                    GlobalHeaderData.TrajectoryFile = new List<string>();
                    if (trajectories != null)
                    {
                        foreach (JToken map in flight["maps"])
                        {
                            string folder = map["folder"].ToString();
                            foreach (JToken trajectory in map["trajectories"])
                            {
                                string trajectoryName = Path.Combine(folder, trajectory["traj_file"].ToString());
                                // A trajectory that resolves outside the package aborts the whole
                                // read with IMPORT_FILES_NOT_FOUND; whether the file exists is not
                                // checked here.
                                if (!TryGetPackageFilePath(config.PackagePath, trajectoryName, out string trajectoryPath))
                                {
                                    return new ImportError { Error = ImportError.ErrorType.IMPORT_FILES_NOT_FOUND, ResourceName = trajectoryName };
                                }
                                GlobalHeaderData.TrajectoryFile.Add(trajectoryPath);
                            }
                        }
                    }

                    var files = flight["files"];
                    GlobalHeaderData.VideoFiles = new List<string>();

                    // The extension is taken from the first video entry; an empty video list
                    // gives null.
                    GlobalHeaderData.VieoFileExtension = Path.GetExtension(files["videos"].FirstOrDefault()?.Value<string>());
                    foreach (string i in files["videos"])
                    {
                        string videoName = i;
                        // Each video path is checked the same way as the trajectories.
                        if (!TryGetPackageFilePath(config.PackagePath, videoName, out string videoPath))
                        {
                            return new ImportError { Error = ImportError.ErrorType.IMPORT_FILES_NOT_FOUND, ResourceName = videoName };
                        }
                        GlobalHeaderData.VideoFiles.Add(videoPath);
                    }

                    JToken tags = flight["pois"];
                    var taggedPOIsForSorting = new List<ImportContext.Poi>();

                    // A flight with no pois, or an empty pois array, ends the read with
                    // MISSING_TAGS.
                    if (tags != null && tags.Count() > 0)
                    {
                        foreach (JToken poi in tags)
                        {
                            ImportContext.Poi newPoi = new ImportContext.Poi();

                            JToken poiTags = poi["tags"];
                            newPoi.Comment = poi["comment"].ToString();
                            newPoi.Name = poi["name"].ToString();

                            if (poiTags != null)
                            {
                                foreach (string tag in poiTags)
                                {
                                    // Tags are matched case-insensitively; unknown tags are
                                    // skipped, and one POI can hold several.
                                    switch (tag.ToLower())
                                    {
                                        case "start_manhole":
                                            newPoi.Tags.Add(Tags.START_MANHOLE);
                                            break;

                                        case "stop_manhole":
                                            newPoi.Tags.Add(Tags.END_MANHOLE);
                                            break;

                                        case "start_inspection":
                                            newPoi.Tags.Add(Tags.START_INSPECTION);
                                            break;

                                        case "stop_inspection":
                                            newPoi.Tags.Add(Tags.STOP_INSPECTION);
                                            break;
                                    }
                                }
                            }

                            // With several perspectives the last one sets Time, and the last one
                            // with a non-empty cameraImage sets the photo.
                            foreach (JToken perspective in poi["perspectives"])
                            {
                                string photofile = perspective["cameraImage"].ToString();
                                var timeMs = Convert.ToDouble(perspective["time"].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                                // Times are shifted by the video offset, e.g. time 12500 with
                                // offset 500 gives 12000.
                                newPoi.Time = timeMs - GlobalHeaderData.VideoOffset;

                                if (!string.IsNullOrEmpty(photofile))
                                {
                                    if (!TryGetPackageFilePath(config.PackagePath, photofile, out string photoPath))
                                    {
                                        return new ImportError { Error = ImportError.ErrorType.IMPORT_FILES_NOT_FOUND, ResourceName = photofile };
                                    }
                                    // Filename keeps the name as listed in the file; Path holds
                                    // the package-combined path.
                                    newPoi.Filename = photofile;
                                    newPoi.Path = photoPath;
                                }
                            }
                            taggedPOIsForSorting.Add(newPoi);
                        }
                    }
                    else
                    {
                        return new ImportError { Error = ImportError.ErrorType.MISSING_TAGS, ResourceName = config.PackagePath, AdditionalErrorInfo = "pois" };
                    }
                    // Section numbering restarts at 1 for each flight.
                    int index = 1;
                    // Sorting by time makes the start/stop pairing follow the timeline, not the
                    // order in the file.
                    var taggedPOIs = taggedPOIsForSorting.OrderBy(p => p.Time).ToList();
                    ImportContext currentImportContext = null;
                    // Trace: start at 10, photo POI at 20, stop at 30, start at 40, stop at 50
                    // yields contexts 1 (holding the POI) and 2. A second start before a stop
                    // replaces the open context, which is then dropped; a context still open when
                    // the flight ends is dropped too.
                    foreach (var item in taggedPOIs)
                    {
                        // A POI tagged both start and stop is handled as a start only.
                        if (item.Tags.Contains(Tags.START_INSPECTION))
                        {
                            currentImportContext = new ImportContext(GlobalHeaderData, index);
                            index++;
                            // Names beginning with "POI" do not replace the start manhole name;
                            // the same rule applies to the end name below.
                            if (!item.Name.StartsWith("POI"))
                            {
                                currentImportContext.HeaderData.StartMHName = item.Name;
                            }
                            currentImportContext.StartInspectionTimeFrame = item.Time;
                        }
                        else if (item.Tags.Contains(Tags.STOP_INSPECTION))
                        {
                            // A stop with no open context is ignored.
                            if (currentImportContext != null)
                            {
                                if (!item.Name.StartsWith("POI"))
                                {
                                    currentImportContext.HeaderData.EndMHName = item.Name;
                                }
                                currentImportContext.EndInspectionTimeFrame = item.Time;
                                currentImportContext.TargetUnit = config.TargetUnit;
                                contexts.Add(currentImportContext);
                                currentImportContext = null;
                            }
                        }
                        else
                        {
                            // Only POIs with a photo that fall between a start and a stop become
                            // section POIs; a repeated name replaces the earlier one.
                            if (currentImportContext != null && !string.IsNullOrEmpty(item.Filename))
                            {
                                currentImportContext.POIs[item.Name] = item;
                            }
                        }
                    }
                }
                // Checked after all flights, so the package fails only when no flight produced
                // a section.
                if (contexts.Count == 0)
                {
                    return new ImportError { Error = ImportError.ErrorType.MISSING_TAGS, ResourceName = config.PackagePath };
                }
            }
            else
            {
                return new ImportError { Error = ImportError.ErrorType.NO_EFLY_FOUND, ResourceName = config.PackagePath };
            }

            return new ImportError { Error = ImportError.ErrorType.NO_ERROR };
        }

        private static bool TryGetPackageFilePath(string packagePath, string relativePath, out string filePath)
        {
            // The full package path gets a trailing separator so that C:\pkg cannot match a
            // sibling such as C:\pkg2\.
            string basePath = Path.GetFullPath(packagePath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            // The returned path is the combined one, not normalized, while the check compares its
            // full form case-insensitively: "..\x.mp4" under C:\pkg resolves to C:\x.mp4 and
            // fails, and an absolute relativePath replaces the package path and fails unless it
            // lies inside.
            filePath = Path.Combine(packagePath, relativePath);
            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private DateTime FromUnixTime(long unixTime)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return epoch.AddSeconds(unixTime);
        }
    }
}
