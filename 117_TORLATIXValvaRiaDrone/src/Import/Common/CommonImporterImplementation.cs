/*
 * Base for drone importers that turn imported data into section observations and queue media files
 * for the project folders. Init reads the default catalog to find the operation codes for start,
 * end and general picture, and builds the provider used to generate observation text.
 * CreateObservation depends on both, so Init must run before it. Each CreateObservation call adds
 * an observation and, when media is given, queues a source/destination pair; CopyMediaFiles later
 * moves or copies everything queued. GetErrorMsg sorts each reported problem into Warnings or
 * Errors and returns its text for the caller to show.
 */
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia.Drone.Import.Common
{
    public abstract class CommonImporterImplementation : IDroneImporter
    {
        /// <summary>
        /// Files whose names start with this prefix are treated as temporary, so CopyMediaFiles
        /// removes them from their source location once they are placed.
        /// </summary>
        protected readonly string temporaryMediaFilePrefix = "_TemporaryMediaFile_";
        /// <summary>
        /// Shared by every observation this instance creates and never reset, so the sort order
        /// keeps increasing across inspections.
        /// </summary>
        private int sortOrder = 0;
        /// <summary>
        /// Number of decimal places for distances, taken from the configuration, with 3 when the
        /// setting is absent.
        /// </summary>
        protected int decimals = Application.Configuration.GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3);

        protected ObservationTextDataProvider observationDataProvider { get; set; }
        protected List<MediaFile> MediaFiles { get; set; } = new List<MediaFile>();

        /// <summary>
        /// Defaults used when the catalog has no opcode carrying the matching meta code.
        /// </summary>
        protected string startCode { get; set; } = "MH";
        protected string endCode { get; set; } = "MHF";
        protected string generalPictureCode { get; set; } = "GP";

        public bool Canceled { get; set; } = false;
        public List<ImportError> Errors { get; } = new List<ImportError>();
        public List<ImportError> Warnings { get; } = new List<ImportError>();

        /// <summary>
        /// Later opcodes overwrite earlier matches, so the last opcode carrying a meta code wins.
        /// </summary>
        public void Init()
        {
            observationDataProvider = new ObservationTextDataProvider(WCProject.CurrentProject.UserDatabase.Entity);
            CatalogHelper catalog = WCProject.CurrentProject.DefaultCatalogSection;
            foreach (var opCode in catalog.OpCodes)
            {
                // MetaCode may hold several comma-separated tags; tokens are compared exactly, so
                // " MHF" with a space would not match.
                foreach (string meta in (opCode.MetaCode?.Split(',')) ?? Enumerable.Empty<string>())
                {
                    switch (meta)
                    {
                        case "MH":
                            startCode = opCode.Code;
                            break;
                        case "MHF":
                            endCode = opCode.Code;
                            break;
                    }
                }
                // General picture matches only when the whole MetaCode is "GP", not when GP is one
                // entry in a comma list.
                if (!string.IsNullOrEmpty(opCode.MetaCode) && opCode.MetaCode == "GP")
                {
                    generalPictureCode = opCode.Code;
                }
            }
        }

        /// <summary>
        /// Returns the keys of all sections not marked deleted, collected inside the database
        /// action callback.
        /// </summary>
        protected List<string> GetSectionKeys()
        {
            var sectionKeys = new List<string>();
            WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
            {
                var sections = from sec in context.SECTION where sec.OBJ_Deleted == null select sec;

                foreach (var section in sections)
                {
                    sectionKeys.Add(section.OBJ_Key);
                }
            });
            return sectionKeys;
        }

        /// <summary>
        /// Performs the file work queued by CreateObservation; it does not clear MediaFiles, so a
        /// second call handles the same entries again.
        /// </summary>
        protected void CopyMediaFiles()
        {
            Debug.WriteLine("Start copy media files");
            foreach (MediaFile mediaFile in MediaFiles)
            {
                // A temporary file already in its target folder only needs renaming; the existing
                // destination is deleted first because File.Move fails when the target exists.
                if (Path.GetDirectoryName(mediaFile.Source) == Path.GetDirectoryName(mediaFile.Destination)
                    && Path.GetFileName(mediaFile.Source).StartsWith(temporaryMediaFilePrefix))
                {
                    Debug.WriteLine("rename file: " + mediaFile.Source + ", to " + mediaFile.Destination);
                    if (File.Exists(mediaFile.Destination))
                    {
                        File.Delete(mediaFile.Destination);
                    }
                    File.Move(mediaFile.Source, mediaFile.Destination);
                }
                else
                {
                    Debug.WriteLine("copy file: " + mediaFile.Source + ", to " + mediaFile.Destination);
                    // Overwrites any existing destination, and only temporary sources are deleted
                    // afterwards, so other source files stay where they were.
                    File.Copy(mediaFile.Source, mediaFile.Destination, true);
                    if (Path.GetFileName(mediaFile.Source).StartsWith(temporaryMediaFilePrefix))
                    {
                        File.Delete(mediaFile.Source);
                    }
                }
            }
        }

        /// <summary>
        /// Distances are rounded to decimals, e.g. totalLength 50 and distance 12.3456 give 12.346
        /// and a distance to go of 37.654 (from 37.6544).
        /// </summary>
        protected void CreateObservation(SECINSP insp, string destinationMediaFile, string mediaFile, double time, double totalLength, bool isVideo, double distance, string code, string comment = "")
        {
            SECOBS observation = WCProject.CurrentProject.ObjectCreator.NewObservation(insp, true);
            observation.OBS_OpCode = code;
            observation.OBS_Distance = Math.Round(Convert.ToDecimal(distance), decimals);
            observation.OBS_DistanceToGo = Math.Round(Convert.ToDecimal(totalLength - distance), decimals);
            // Seconds become a time of day, e.g. 3725 gives "01:02:05"; 24 hours or more shows
            // only the hour within the day, so 90000 gives "01:00:00".
            observation.OBS_TimeCtr = new DateTime(TimeSpan.FromSeconds(time).Ticks).ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            // The text is generated before the memo and media flags are set, so it cannot reflect
            // them.
            observation.OBS_Observation = WCProject.CurrentProject.DefaultCatalogSection.Catalog.GenerateObservationText(code, observation, observationDataProvider);
            observation.OBS_SortOrder = sortOrder++;
            observation.OBS_Memo = comment;

            // With no media the observation is still kept, just without media flags or a
            // multimedia record.
            if (string.IsNullOrEmpty(mediaFile))
            {
                //there is no media file to this observation
                return;
            }

            if (isVideo)
            {
                observation.V_OBS_Clip = true;
            }
            else
            {
                observation.V_OBS_Picture1 = true;
            }

            var fi = new FileInfo(mediaFile);
            //ValvaRia expects that video observations with names "^Video\d+(\..+)?$" are kept in PROJPATH\Video\Sec subfolder 
            //otherwise it fails to link the media file with the observation and displays a message that "no associated video clip is found" 
            string destination;
            if (isVideo)
            {
                destination = Path.Combine(WCProject.CurrentProject.ProjectPath, @"Video\Sec", destinationMediaFile);
            }
            else
            {
                destination = Path.Combine(WCProject.CurrentProject.ProjectPath, @"Picture\Sec", destinationMediaFile);
            }

            // The file is only queued here; nothing is copied until CopyMediaFiles runs.
            MediaFiles.Add(new MediaFile() { Destination = destination, Source = mediaFile });

            // The multimedia record refers to the destination file name, typed "CLI" for a clip or
            // "PI1" for a first picture.
            SECOBSMM obsMM = (SECOBSMM)WCProject.CurrentProject.ObjectCreator.NewObsMultimedia(observation, destinationMediaFile, isVideo ? "CLI" : "PI1");
            observation.SECOBSMM.Add(obsMM);
        }

        /// <summary>
        /// One queued transfer from an imported file to its project folder.
        /// </summary>
        protected class MediaFile
        {
            public string Source { get; set; }
            public string Destination { get; set; }
        }

        public abstract int Execute(List<ImporterConfig> configs, Action<int> reportProgress, Action<string> updateMessage, Action<string> reportError);

        /// <summary>
        /// FLIGHT_ALREADY_EXISTS and POI_MISSING count as warnings; every other type is an error.
        /// </summary>
        protected string GetErrorMsg(ImportError.ErrorType errorType, string resourceName)
        {
            ImportError error = new ImportError
            {
                Error = errorType,
                ResourceName = resourceName
            };
            if (errorType == ImportError.ErrorType.FLIGHT_ALREADY_EXISTS || errorType == ImportError.ErrorType.POI_MISSING)
            {
                Warnings.Add(error);
            }
            else
            {
                Errors.Add(error);
            }
            return error.ToString();
        }
    }
}
