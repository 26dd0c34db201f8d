/*
 * Imports drone inspection packages into the current project. For each package folder it reads the
 * JSON .efly file. Each flight in that file yields one import context for every start-inspection
 * POI that is followed by a stop-inspection POI. For each context it parses the trajectory text
 * files, creates the section, its inspection, two manholes and the observations in the user
 * database, copies media and writes a video index file, in that order. When there are several
 * videos, ffmpeg joins them into one; a lock shares ffmpeg's progress between the output handler
 * and a polling wait loop.
 */
using TORLATIX.Core;
using TORLATIX.Core.Units;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Drone.Import.Common;
using TORLATIX.ValvaRia.Project;
using TORLATIX.ValvaRia.Standards;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.Drone.Import.Flyability
{
  /// <summary>
  /// Holds ffmpeg progress state in fields that CombineVideos, WaitForFFmpegExit and the stderr
  /// handler share, so only one combine should run on an instance at a time.
  /// </summary>
  public class Importer : CommonImporterImplementation, IDroneImporter
  {
    #region Constants

    public const int STEPS = 5;

    /// <summary>
    /// Translation scope key passed to every Translation.Msg call in this class.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Drone.Import.Importer";

    #endregion

    #region Variables

    /// <summary>
    /// Guards combinedFileProgress: the stderr handler writes it on a thread-pool thread while
    /// WaitForFFmpegExit reads it on the importing thread.
    /// </summary>
    private object combinedFileProgressLock = new object();

    /// <summary>
    /// Set from Execute's updateMessage so WaitForFFmpegExit can report combine progress; it must
    /// be assigned before any CreateSection call reaches CombineVideos.
    /// </summary>
    private Action<string> UpdateCombineVideosProgressMessage;

    #region Helpers

    /// <summary>
    /// Holds the byte total of all input videos until CombineVideos divides it by 1024, for example
    /// 10,485,760 bytes become 10240. It is then the denominator of the progress percentage.
    /// </summary>
    private long combinedFileSizeInKB;

    /// <summary>
    /// Percentage derived from the output size ffmpeg reports divided by combinedFileSizeInKB;
    /// reset to 0 at the start of each combine.
    /// </summary>
    private double combinedFileProgress;

    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Returns the number of packages whose metadata parsed, even if some of their sections then
    /// failed; per-context failures go to reportError and processing moves on to the next context.
    /// </summary>
    public override int Execute(List<ImporterConfig> configs, Action<int> reportProgress, Action<string> updateMessage, Action<string> reportError)
    {
      int count = 0;
      List<string> sectionKeys = GetSectionKeys();
      // Captured here because CombineVideos is reached through CreateSection, which has no message
      // callback parameter.
      UpdateCombineVideosProgressMessage = updateMessage;
      foreach (ImporterConfig config in configs)
      {
        // Cancellation is checked only between packages, so a package already started runs through
        // all its contexts.
        if (Canceled) break;

        updateMessage(Translation.Msg(CLASS_NAME, "ReadMetaData", "Parse meta information from the .efly file..."));

        List<ImportContext> contexts = new List<ImportContext>();
        // On error the whole package is skipped, including any contexts ReadMetaData had already
        // added before it failed.
        ImportError ret = ReadMetaData(config, ref contexts);
        if (ret.Error != ImportError.ErrorType.NO_ERROR)
        {
          //Reading metadata was not successful: abort!
          Errors.Add(ret);
          reportError(ret.ToString());
        }
        else
        {
          //Parsing was successful

          //step through each context(which is equivalent to one section)
          foreach (ImportContext importContext in contexts)
          {
            //before do anything - clear file entries to avoid doubled object import.
            MediaFiles.Clear();

            #region Preconditions

            // Each failed precondition skips only this context; MediaFiles has already been
            // cleared for it.
            if (string.IsNullOrEmpty(importContext.HeaderData.SectionName))
            {
              //no section Key found: abort!
              reportError(GetErrorMsg(ImportError.ErrorType.MISSING_SECTION_NAME, config.PackagePath));
              continue; // abort this one - don't quit whole func because there could be others left.
            }

            if (!importContext.IsValid())
            {
              reportError(GetErrorMsg(ImportError.ErrorType.IMPORT_FILES_NOT_FOUND, config.PackagePath));
              continue; // abort this one - don't quit whole func because there could be others left.
            }

            if (!importContext.HasStartEnd())
            {
              //missing start and end points for import: abort!
              reportError(GetErrorMsg(ImportError.ErrorType.NO_STARTANDEND, config.PackagePath));
              continue; // abort this one - don't quit whole func because there could be others left.
            }

            #endregion Preconditions

            // Progress values are step numbers 1 to 4 and restart for every context, not a running
            // percentage.
            reportProgress(1);

            // Only the last folder name, used to label the messages below.
            string projPath = new DirectoryInfo(config.PackagePath).Name;

            updateMessage(Translation.Msg(CLASS_NAME, "PareTrajectoryFile", "Parse trajectory file") + ": " + projPath);
            TrajectoryParser parser = new TrajectoryParser();
            // With no trajectory files Parse returns an empty Result, and CreateSection then saves
            // the section without observations.
            TrajectoryParser.Result result = parser.Parse(importContext);

            reportProgress(2);

            //create the section object and its underlying objects
            updateMessage(Translation.Msg(CLASS_NAME, "CreateSectionRecords", "Generate inspection objects") + ": " + projPath);
            // An empty string means success; on error nothing is copied and no index file is
            // written for this context.
            string createError = CreateSection(importContext, sectionKeys, result);
            if (!string.IsNullOrEmpty(createError))
            {
              //report back with an error message, but don't quit.
              reportError(createError);
            }
            else
            {
              reportProgress(3);

              //copy the video and the picture(s) to the correct location
              updateMessage(Translation.Msg(CLASS_NAME, "CopyMediaFiles", "Copy media files (video + pictures)") + ": " + projPath);
              // Runs only after the section was saved, once per context, since MediaFiles was
              // cleared at the top of the context loop.
              CopyMediaFiles();


              updateMessage(Translation.Msg(CLASS_NAME, "GenerateIndexFile", "Generating video index file") + ": " + projPath);
              // Written even when the trajectory has no points; the file then holds only its
              // header sections.
              GenerateVideoIndexFile(importContext, result);
              reportProgress(4);
            }
          }

          // Counted per package once its contexts were processed, whatever the outcome of each
          // one.
          count++;
          updateMessage(Translation.Msg(CLASS_NAME, "ProjectImportCompleted", "Importing project from {0} was completed", config.PackagePath));
        }
      }
      return count;
    }

    /// <summary>
    /// Writes an INI-style file into the project's Video\Sec folder under the context's
    /// IndexFileDestination, replacing any existing file (FileMode.Create).
    /// </summary>
    private void GenerateVideoIndexFile(ImportContext context, TrajectoryParser.Result trajResult)
    {
      string destinationIndexFileName = System.IO.Path.Combine(WCProject.CurrentProject.ProjectPath, @"Video\Sec", context.HeaderData.IndexFileDestination);
      using (TextWriter indexFileWriter = new StreamWriter(File.Open(destinationIndexFileName, FileMode.Create), Encoding.Default))
      {
        indexFileWriter.WriteLine();
        indexFileWriter.WriteLine("[ClipInfo]");
        // Local time in the current culture's default format, unlike the invariant numbers in
        // [Indexing].
        indexFileWriter.WriteLine("CreationDate=" + DateTime.Now.ToString());
        indexFileWriter.WriteLine("OriginalClipName=\"" + context.HeaderData.VideoFileDestination + "\"");
        indexFileWriter.WriteLine("DeviceName=\"Drone\"");
        indexFileWriter.WriteLine("Application=\"TORLATIX.ValvaRia.Drone\"");
        indexFileWriter.WriteLine("AuthorName=\"\"");
        indexFileWriter.WriteLine("DroneInfo1=\"" + context.HeaderData.MissionName + "\"");
        indexFileWriter.WriteLine("DroneInfo2=\"" + context.HeaderData.SectionName + "\"");

        indexFileWriter.WriteLine("\n\n[IndexInfo]");
        indexFileWriter.WriteLine("Unit=\"m\"");

        indexFileWriter.WriteLine("\n\n[Indexing]");
        int count = 0;
        foreach (var idxEntry in trajResult.Indexes)
        {
          // One line per trajectory point with a five-digit counter, time to one decimal and
          // distance to three, for example entry 7 with time 12.34 and distance 1.5 gives
          // Val00007="12.3;1.500;0". Points outside the start to end range keep Distance 0.
          indexFileWriter.WriteLine("Val" + string.Format("{0:00000}", count) + "=\"" + idxEntry.Time.ToString("0.0", CultureInfo.InvariantCulture) + ";" + idxEntry.Distance.ToString("0.000", CultureInfo.InvariantCulture) + ";0\"");
          ++count;
        }
      }
    }

    /// <summary>
    /// Builds the path under the package and returns false if it resolves outside the package
    /// folder. For example, package C:\pkg with part ..\x\a.mp4 resolves to C:\x\a.mp4 and fails.
    /// The trailing separator stops C:\pkg2 from passing as a prefix of C:\pkg. File existence is
    /// not checked, and filePath is set even when the result is false.
    /// </summary>
    private static bool TryGetPackageFilePath(string packagePath, out string filePath, params string[] parts)
    {
      filePath = Path.Combine(new[] { packagePath }.Concat(parts).ToArray());
      // Normalised so that a package path given with or without a trailing slash yields the same
      // prefix.
      string basePath = Path.GetFullPath(packagePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Interprets the value as seconds after the Unix epoch and returns a UTC DateTime; 86400 gives
    /// exactly one day after the epoch.
    /// </summary>
    private DateTime FromUnixTime(long unixTime)
    {
      DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
      return epoch.AddSeconds(unixTime);
    }

    /// <summary>
    /// Parses the first *.efly file only and adds contexts across all flights. Any POI, video or
    /// trajectory path that escapes the package returns IMPORT_FILES_NOT_FOUND at once. JSON or
    /// number format errors are not caught here and leave Execute as exceptions.
    /// </summary>
    private ImportError ReadMetaData(ImporterConfig config, ref List<ImportContext> contexts)
    {
      // One Header object is created for the whole file and its fields are reassigned for each
      // flight; every context built in the loop receives this same instance.
      ImportContext.Header header = new ImportContext.Header();
      string[] files = Directory.GetFiles(config.PackagePath, "*.efly");
      if (files.Count() > 0)
      {
        Debug.WriteLine("file efly found: " + files[0]);
        // JObject.Parse throws on malformed JSON; contents and contents.flights must exist or the
        // loop below fails.
        JObject o = JObject.Parse(File.ReadAllText(files[0]));
        var data = o["contents"];

        //step through all contexts
        foreach (JToken context in data["flights"])
        {
          //section's header data

          var properties = context["properties"];
          var offset = properties["video_offset"]; //returns null if not existing!
          // A missing video_offset means 0; a comma is turned into a dot so that "1,5" parses as
          // 1.5 under the invariant culture.
          if (offset is not null) header.VideoOffset = Convert.ToDouble(offset.ToString().Replace(",", "."), CultureInfo.InvariantCulture);
          else header.VideoOffset = 0;

          var designation = properties["designation"];
          // designation and its flight_name, mission_name and date_time fields are required; a
          // missing key yields null and ToString throws.
          header.SectionName = designation["flight_name"].ToString();
          // Default manhole names, for example flight F12 gives F12_1 and F12_2, used unless a
          // named start or stop POI replaces them.
          header.EndMHName = header.SectionName + "_2";
          header.StartMHName = header.SectionName + "_1";
          header.MissionName = designation["mission_name"].ToString();
          // date_time is read as whole Unix seconds stored as text.
          header.InspectionTime = FromUnixTime(Convert.ToInt64(designation["date_time"].ToString()));

          var maps = context["maps"];
          header.TrajectoryFile = new List<string>();
          // maps is optional; each trajectory file is resolved relative to its map's folder inside
          // the package.
          if (maps != null)
          {
            foreach (JToken map in context["maps"])
            {
              string folder = map["folder"].ToString();
              foreach (JToken trajectory in map["trajectories"])
              {
                string trajFile = trajectory["traj_file"].ToString();
                // Returns on the first trajectory path outside the package, dropping the rest of
                // the file.
                if (!TryGetPackageFilePath(config.PackagePath, out string trajPath, folder, trajFile))
                {
                  return new ImportError() { Error = ImportError.ErrorType.IMPORT_FILES_NOT_FOUND, ResourceName = config.PackagePath, AdditionalErrorInfo = trajFile };
                }
                header.TrajectoryFile.Add(trajPath);
              }
            }
          }

          var files1 = context["files"];
          header.VideoFiles = new List<string>();
          // This reads the extension from the first video, or null when the list is empty. The
          // combined output reuses this extension.
          header.VieoFileExtension = System.IO.Path.GetExtension(files1["videos"].FirstOrDefault()?.Value<string>());
          // videos is required; each entry is a path relative to the package, kept in file order,
          // which is also the concat order.
          foreach (string video in files1["videos"])
          {
            if (!TryGetPackageFilePath(config.PackagePath, out string videoPath, video))
            {
              return new ImportError() { Error = ImportError.ErrorType.IMPORT_FILES_NOT_FOUND, ResourceName = config.PackagePath, AdditionalErrorInfo = video };
            }
            header.VideoFiles.Add(videoPath);
          }

          //step through all POI's and search for start and end points
          var POIs = context["pois"];
          List<ImportContext.Poi> pois = new List<ImportContext.Poi>();

          // A flight without POIs fails the whole package with MISSING_TAGS, even if earlier
          // flights were fine.
          if (POIs != null && POIs.Count() > 0)
          {
            foreach (JToken poi in POIs)
            {
              ImportContext.Poi singlePoi = new ImportContext.Poi();
              var tags = poi["tags"]; //this value could be null! so decide for each single POI entry

              // comment and name are required on every POI.
              singlePoi.Comment = poi["comment"].ToString();
              singlePoi.Name = poi["name"].ToString();

              if (tags != null)
              {
                foreach (string tag in tags)
                {
                  // Matching ignores case, unknown tags are ignored, and one POI can carry several
                  // tags.
                  switch (tag.ToLower())
                  {
                    case "start_manhole":
                      singlePoi.Tags.Add(Tags.START_MANHOLE);
                      break;

                    case "stop_manhole":
                      singlePoi.Tags.Add(Tags.END_MANHOLE);
                      break;

                    case "start_inspection":
                      singlePoi.Tags.Add(Tags.START_INSPECTION);
                      break;

                    case "stop_inspection":
                      singlePoi.Tags.Add(Tags.STOP_INSPECTION);
                      break;

                    default:
                      break;
                  }
                }
              }
              var perspectives = poi["perspectives"];
              // perspectives is required. Each entry overwrites Time, so the last perspective
              // decides the POI time. Filename and Path come from the last perspective that has a
              // non-empty cameraImage.
              foreach (JToken camera in perspectives)
              {
                string filename = camera["cameraImage"].ToString();
                double time = Convert.ToDouble(camera["time"].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                // Stored on the video clock, for example camera time 12.5 with offset 2.0 gives
                // 10.5; Parse adds the offset back before searching the trajectory.
                singlePoi.Time = time - header.VideoOffset;

                if (!string.IsNullOrEmpty(filename))
                {
                  if (!TryGetPackageFilePath(config.PackagePath, out string imagePath, filename))
                  {
                    return new ImportError() { Error = ImportError.ErrorType.IMPORT_FILES_NOT_FOUND, ResourceName = config.PackagePath, AdditionalErrorInfo = filename };
                  }
                  // Filename keeps the relative name as written in the file, and Path holds the
                  // resolved full path.
                  singlePoi.Filename = filename;
                  singlePoi.Path = imagePath;
                }
              }

              pois.Add(singlePoi);
            }
          }
          else
          {
            return new ImportError() { Error = ImportError.ErrorType.MISSING_TAGS, ResourceName = config.PackagePath, AdditionalErrorInfo = "pois" };
          }

          // Numbering restarts at 1 for every flight.
          int contextCounter = 1;

          //now create contexts for each start- and end tag found
          List<ImportContext.Poi> sortedPois = pois.OrderBy(p => p.Time).ToList();
          ImportContext currentContext = null;
          // POIs are walked in time order, with OrderBy keeping file order for equal times. A POI
          // tagged both start and stop is handled as a start only, because the start branch
          // continues first.
          foreach (ImportContext.Poi poi in sortedPois)
          {
            // A start opens a new context and drops any unclosed one that came before it. A stop
            // that comes before any start is skipped.
            if (poi.Tags.Contains(Tags.START_INSPECTION))
            {
              currentContext = new ImportContext(header, contextCounter);
              ++contextCounter;

              // Names beginning with "POI" count as unnamed, so for example "MH7" becomes the
              // start manhole while "POI 3" keeps the F12_1 default.
              if (!poi.Name.StartsWith("POI"))
              {
                //set START-manhole from StartInspection point here!
                currentContext.HeaderData.StartMHName = poi.Name;
              }
              currentContext.StartInspectionTimeFrame = poi.Time;
              continue;
            }

            // Closes the open context; a context still open when the flight ends is dropped.
            if (poi.Tags.Contains(Tags.STOP_INSPECTION))
            {
              if (currentContext == null)
                continue;
              if (!poi.Name.StartsWith("POI"))
              {
                //set STOP-manhole from StopInspection point here!
                currentContext.HeaderData.EndMHName = poi.Name;
              }
              currentContext.EndInspectionTimeFrame = poi.Time;
              // TargetUnit is set only on completed contexts, the only ones added to the list.
              currentContext.TargetUnit = config.TargetUnit;

              //finished - one context completed. Add to context list and advance to next context
              contexts.Add(currentContext);
              // Clearing the current context means POIs after this stop and before the next start
              // are ignored.
              currentContext = null;
              continue;
            }

            //add new POI's image to context
            if (currentContext != null && !string.IsNullOrEmpty(poi.Filename))
            {
              // Images are kept only between a start and its stop. A second POI with the same name
              // replaces the first one.
              currentContext.POIs[poi.Name] = poi;
            }
          }
        }
        // This check runs after the flight loop, so the package fails only when no flight yields
        // a complete start/stop pair.
        if (contexts.Count == 0)
        {
          return new ImportError() { Error = ImportError.ErrorType.MISSING_TAGS, ResourceName = config.PackagePath };
        }
      }
      else
      {
        return new ImportError() { Error = ImportError.ErrorType.NO_EFLY_FOUND, ResourceName = config.PackagePath };
      }
      return new ImportError() { Error = ImportError.ErrorType.NO_ERROR };
    }

    /// <summary>
    /// Runs inside UserDatabase.ExecuteFunc and returns an empty string or an error message. The
    /// section key is added to sectionKeys only after SaveChanges, so an early return leaves the
    /// name free for a later attempt.
    /// </summary>
    private string CreateSection(ImportContext importContext, List<string> sectionKeys, TrajectoryParser.Result trajResult)
    {
      return WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
      {
        // sectionKeys is read once in Execute and extended here with every created section, so two
        // contexts with the same name in one run are caught by this check.
        if (sectionKeys.Contains(importContext.HeaderData.SectionName))
        {
          //section key already exists: abort!
          return GetErrorMsg(ImportError.ErrorType.FLIGHT_ALREADY_EXISTS, importContext.HeaderData.SectionName);
        }

        //create section object
        SECTION section = WCProject.CurrentProject.ObjectCreator.New<SECTION>(true);
        section.OBJ_Type = "SEC";
        // In this mode keys become group__asset, for example section F12 gets F12__F12 and its
        // start manhole F12__MH7; otherwise the plain names are used.
        if (WCProject.CurrentProject.IsStrang)
        {
          section.OBJ_Group = importContext.HeaderData.SectionName;
          section.OBJ_AssetNumber = importContext.HeaderData.SectionName;
          section.OBJ_Key = section.OBJ_Group + "__" + section.OBJ_AssetNumber;
        }
        else
        {
          section.OBJ_Key = importContext.HeaderData.SectionName;
        }
        section.OBJ_Project_FK = WCProject.CurrentProject.ThisProject.PRJ_PK;
        // Both lengths are the rounded straight-line horizontal distance computed by
        // TrajectoryParser.
        section.OBJ_Length = Math.Round(Convert.ToDecimal(trajResult.Inspectionlength), decimals);

        context.SECTION.AddObject(section);

        //create section inspection object
        SECINSP sectionInspection = section.SECINSP.First();
        // Works on the first inspection already attached to the new section; First throws if the
        // object creator attached none.
        sectionInspection.INS_Type = "TVI";
        sectionInspection.INS_Catalog_REF = WCProject.CurrentProject.DefaultCatalogSection.Id;
        sectionInspection.INS_Template_REF = WCProject.CurrentProject.GetTemplateId(typeof(SECTION), false);
        sectionInspection.INS_Memo = importContext.HeaderData.MissionName;
        sectionInspection.INS_InspectedLength = Math.Round(Convert.ToDecimal(trajResult.Inspectionlength), decimals);
        sectionInspection.INS_StartDate = importContext.HeaderData.InspectionTime;
        sectionInspection.INS_StartTime = importContext.HeaderData.InspectionTime;
        sectionInspection.INS_Job_FK = WCProject.CurrentProject.GetDefaultJob().JOB_PK;
        sectionInspection.V_INS_AI = false;
        section.SECINSP.Add(sectionInspection);

        //create start manhole object
        NODE startManhole = WCProject.CurrentProject.ObjectCreator.New<NODE>(true);
        startManhole.OBJ_Type = "NOD";
        if (WCProject.CurrentProject.IsStrang)
        {
          startManhole.OBJ_Group = importContext.HeaderData.SectionName;
          startManhole.OBJ_AssetNumber = importContext.HeaderData.StartMHName;
          startManhole.OBJ_Key = startManhole.OBJ_Group + "__" + startManhole.OBJ_AssetNumber;
        }
        else
        {
          startManhole.OBJ_Key = importContext.HeaderData.StartMHName;
        }

        // Only the start manhole gets a depth, taken from the trajectory result.
        startManhole.OBJ_DepthToInvert = Convert.ToDecimal(trajResult.StartManholeDepth);

        context.NODE.AddObject(startManhole);

        //create end manhole object
        NODE endManhole = WCProject.CurrentProject.ObjectCreator.New<NODE>(true);
        endManhole.OBJ_Type = "NOD";
        if (WCProject.CurrentProject.IsStrang)
        {
          endManhole.OBJ_Group = importContext.HeaderData.SectionName;
          endManhole.OBJ_AssetNumber = importContext.HeaderData.EndMHName;
          endManhole.OBJ_Key = endManhole.OBJ_Group + "__" + endManhole.OBJ_AssetNumber;
        }
        else
        {
          endManhole.OBJ_Key = importContext.HeaderData.EndMHName;
        }

        context.NODE.AddObject(endManhole);

        //create section to start and end manhole relations
        section.OBJ_FromNode_REF = startManhole.OBJ_PK;
        // The section points to the nodes through their OBJ_PK values, so both nodes are created
        // before these links are set.
        section.OBJ_ToNode_REF = endManhole.OBJ_PK;

        //create observation or media object
        if (trajResult.Indexes.Count > 0)
        {
          //video file: get original name or combine video files if there are more than one 
          string importVideoFileName = String.Empty;
          // Several videos are joined into a new file named prefix + GUID + the first video's
          // extension. A single video is used directly, and with none the source name stays empty.
          if (importContext.HeaderData.VideoFiles.Count > 1)
          {
            //combine video files
            string combinedVideoFileName = Path.Combine(WCProject.CurrentProject.ProjectPath, @"Video\Sec", String.Format("{0}{1}{2}", temporaryMediaFilePrefix, Guid.NewGuid(), importContext.HeaderData.VieoFileExtension));
            importVideoFileName = combinedVideoFileName;
            string result = CombineVideos(importContext.HeaderData.VideoFiles, combinedVideoFileName);
            // A failed combine returns before SaveChanges, so the section key is not recorded.
            if (result != string.Empty)
            {
              return result;
            }
          }
          else if (importContext.HeaderData.VideoFiles.Count == 1)
          {
            importVideoFileName = importContext.HeaderData.VideoFiles[0];
          }

          // The start observation carries the video and sits at distance 0; a non-empty Indexes
          // list guarantees that Parse set Start and End.
          CreateObservation(sectionInspection,
          importContext.HeaderData.VideoFileDestination,
          importVideoFileName,
          trajResult.Start.Time,
          trajResult.Inspectionlength,
          true,
          0.0,
          startCode,
          string.Empty);

          // Image observations go between start and end, and the end observation is placed at
          // End.Distance, which equals the inspection length.
          CreateImageObservations(importContext, sectionInspection, trajResult);

          CreateObservation(sectionInspection,
          string.Empty,
          string.Empty,
          trajResult.End.Time,
          trajResult.Inspectionlength,
          true,
          trajResult.End.Distance,
          endCode,
          String.Empty);
        }

        context.SaveChanges(false);
        // Recording the key here makes a second context with the same name in this run fail the
        // duplicate check.
        sectionKeys.Add(importContext.HeaderData.SectionName);
        return string.Empty;
      });
    }

    /// <summary>
    /// Adds one picture observation for each POI kept in the context; only POIs with an image file
    /// were kept, so poi.Path is set.
    /// </summary>
    private void CreateImageObservations(ImportContext context, SECINSP insp, TrajectoryParser.Result trajResult)
    {
      foreach (var key in context.POIs.Keys)
      {
        ImportContext.Poi poi = context.POIs[key];

        // A time of -1 or less is skipped.
        if (poi.Time > -1)
        {
          //more accurat to find closest time in trajectory file
          double distance = trajResult.FindClosestDistance(poi.Time);

          FileInfo fi = new FileInfo(poi.Path);
          // Renamed to section name + GUID + original extension so that images from different POIs
          // cannot collide in the project.
          string fileName = context.HeaderData.SectionName + "_" + (Guid.NewGuid()).ToString() + fi.Extension;

          CreateObservation(insp,
          fileName,
          poi.Path,
          poi.Time,
          trajResult.Inspectionlength,
          false,
          distance,
          generalPictureCode,
          poi.Comment);
        }
      }
    }

    /// <summary>
    /// Joins the videos with ffmpeg's concat demuxer and stream copy (no re-encoding). It returns
    /// an empty string on success or an error message for a missing input, missing ffmpeg, timeout
    /// or non-zero exit code.
    /// </summary>
    private string CombineVideos(List<string> videofiles, string destinationVideoFileName)
    {
      int rotation = 0;
      combinedFileSizeInKB = 0;
      combinedFileProgress = 0;

      foreach (string file in videofiles)
      {
        // Any missing input aborts before the list file is written or ffmpeg is started.
        if (!File.Exists(file))
          return GetErrorMsg(ImportError.ErrorType.IMPORT_FILES_NOT_FOUND, file);

        var fileInfo = new FileInfo(file);
        combinedFileSizeInKB += fileInfo.Length;
      }
      // Integer division, so the total is whole kilobytes, matching the kB figure ffmpeg prints.
      combinedFileSizeInKB /= 1024L;

      //save textfile to combine files
      const string extension = "txt";
      // The list file lies next to the output under a fixed name and is deleted once ffmpeg has
      // finished or been stopped.
      string textFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(destinationVideoFileName), @$"VideoFiles.{extension}");

      //get the rotation from first file - combined file dont have this info, all other files have the same
      clsMediaInfo info = new clsMediaInfo(videofiles.First(), false);
      // Rotation is read from the first file only and written into the output's video stream
      // metadata when it is not zero.
      rotation = Convert.ToInt32(info.Rotation);

      // Concat list syntax: one file '<path>' line per video, with forward slashes and each single
      // quote written as '\''. For example, C:\v\it's.mp4 becomes file 'C:/v/it'\''s.mp4'.
      File.WriteAllLines(textFileName, videofiles.Select(videoFile => "file '" + videoFile.Replace('\\', '/').Replace("'", @"'\''") + "'"));

      //do the conversion: "ffmpeg /c concat -f concat -safe 0 -i filelist.txt -c copy output.mp4"
      //possibly we have to reset the rotation metadata info of combined video: https://superuser.com/questions/1030227/changing-video-rotation-metadata-with-ffmpeg
      string ffmpegExe = Path.Combine(TORLATIXCommon.Application.Environment.ProgramRoot, @"Assemblies\FFMpeg\ffmpeg.exe");
      // -safe 0 lets the list hold absolute paths; with rotation 90 the arguments gain
      // -metadata:s:v:0 rotate=90 before the output name.
      string arguments = $"-f concat -safe 0 -i \"{textFileName}\" -c copy {(rotation != 0 ? $"-metadata:s:v:0 rotate={rotation} " : "")}\"{destinationVideoFileName}\"";
      if (!File.Exists(ffmpegExe))
        return GetErrorMsg(ImportError.ErrorType.MISSING_FFMPEG, ffmpegExe);

      using Process videoCombineProcess = new Process();
      ProcessStartInfo startInfo = new ProcessStartInfo(ffmpegExe)
      {
        Arguments = arguments,
        WorkingDirectory = Path.GetDirectoryName(ffmpegExe),
        CreateNoWindow = true,
        UseShellExecute = false,
        RedirectStandardError = true
      };
      videoCombineProcess.StartInfo = startInfo;
      // Only stderr is redirected, because ffmpeg writes its progress lines there.
      videoCombineProcess.Start();
#pragma warning disable CS4014
      // Attaching the handler after Start loses nothing, since events are raised only after
      // BeginErrorReadLine is called.
      videoCombineProcess.ErrorDataReceived += VideoCombineProcess_ErrorDataReceived;
#pragma warning restore CS4014
      videoCombineProcess.BeginErrorReadLine();

      // The list file is removed whatever the result.
      bool waitResult = WaitForFFmpegExit(videoCombineProcess);
      File.Delete(textFileName);
      // On timeout the partial output is deleted, so a stalled combine leaves no half-written
      // video.
      if (!waitResult)
      {
        if (System.IO.File.Exists(destinationVideoFileName))
        {
          System.IO.File.Delete(destinationVideoFileName);
        }
        return GetErrorMsg(ImportError.ErrorType.FFMPEG_TIMEOUT, ffmpegExe);
      }
      else if (videoCombineProcess.ExitCode == 0)
      {
        return string.Empty;
      }
      else
      {
        return GetErrorMsg(ImportError.ErrorType.FFMPEG_PROCESS_FAILED, string.Empty);
      }
    }

    /// <summary>
    /// Polls without sleeping until ffmpeg exits and returns true on any exit, whatever the exit
    /// code. If progress has not risen for more than 5000 ms it kills the process, waits up to 2 s
    /// and returns false. For example, progress stuck at 40% for 5 s ends the combine.
    /// </summary>
    private bool WaitForFFmpegExit(Process videoCombineProcess)
    {
      double lastProgress = 0;
      int lastTick = System.Environment.TickCount;
      while (true)
      {
        if (videoCombineProcess.HasExited)
        {
          return true;
        }

        lock (combinedFileProgressLock)
        {
          // Only a rise in progress counts and resets the timer; unchanged progress lines do not.
          if (combinedFileProgress - lastProgress > 0.0)
          {
            UpdateCombineVideosProgressMessage(Translation.Msg(CLASS_NAME, "CombineVideosProgress", "Combining videos. Progress: {0}%", (int)combinedFileProgress));
            lastProgress = combinedFileProgress;
            lastTick = System.Environment.TickCount;
          }
        }

        // The time since the last rise is measured with Environment.TickCount in milliseconds.
        if (System.Environment.TickCount - lastTick > 5000)
        {
          try
          {
            // Exceptions from Kill or WaitForExit, for example when the process has just exited,
            // are swallowed by the empty catch.
            videoCombineProcess.Kill();
            videoCombineProcess.WaitForExit(2000);
          }
          catch { }
          return false;
        }
      }
    }

    /// <summary>
    /// Reads ffmpeg status lines such as "frame=  120 ... size=    5120kB time=...". The text
    /// between "size=" and "kB" is read as a number, so with a 10240 KB total that gives 50%. A
    /// null Data marks the end of the stream and is ignored.
    /// </summary>
    private void VideoCombineProcess_ErrorDataReceived(object sender, DataReceivedEventArgs e)
    {
      if (e.Data != null && e.Data.StartsWith("frame=") && e.Data.Contains("size="))
      {
        var startIndexOfSizeKB = e.Data.IndexOf("size=") + "size=".Length;
        var startIndexOfKB = e.Data.IndexOf("kB", startIndexOfSizeKB);

        lock (combinedFileProgressLock)
        {
          combinedFileProgress = 100.0 * Convert.ToDouble(e.Data.Substring(startIndexOfSizeKB, startIndexOfKB - startIndexOfSizeKB)) / combinedFileSizeInKB;
        }
      }
    }

    #endregion Methods
  }

  /// <summary>
  /// Reads trajectory text files and turns them into time-stamped points with distances. The first
  /// line is a header naming the unit of pos_x, and each following line holds time, x, y and z
  /// separated by single spaces.
  /// </summary>
  public class TrajectoryParser
  {
    /// <summary>
    /// Pairs an entry with its absolute time difference to the search time so that entries can be
    /// sorted by closeness.
    /// </summary>
    public class SearchEntry
    {
      public double DeltaTime { get; set; }

      public Result.IndexEntry Entry { get; set; }
    }

    public class Result
    {
      /// <summary>
      /// Straight-line horizontal distance between the start and end points, not the length of the
      /// path flown.
      /// </summary>
      public double Inspectionlength { get; set; } = 0.0;

      public double StartManholeDepth { get; set; } = 0.0;

      /// <summary>
      /// Points of all trajectory files, appended in file and line order.
      /// </summary>
      public List<IndexEntry> Indexes { get; set; } = new List<IndexEntry>();

      public IndexEntry Start { get; set; }
      public IndexEntry End { get; set; }

      public class IndexEntry
      {
        public double Time { get; set; }

        /// <summary>
        /// Distance from start index
        /// </summary>
        public double Distance { get; set; } = 0.0;

        public double Depth { get; set; } = 0.0;
        public TrajectoryVector3D Point { get; set; }
        /// <summary>
        /// Position in Indexes, reassigned on every FindClosest call and used by Parse to bound its
        /// distance loop.
        /// </summary>
        public int Index { get; set; }
      }

      /// <summary>
      /// Sorts all entries by time difference and returns the first, or null when there are none.
      /// Ties keep the earlier entry, since OrderBy is stable. For example, times 1.0, 2.0 and 3.0
      /// searched with 2.4 give 2.0.
      /// </summary>
      public IndexEntry FindClosest(double searchTime)
      {
        if (Indexes.Count > 0)
        {
          //find distance of every index and sort them by deltatime
          var list = new List<SearchEntry>();
          for (int i = 0; i < Indexes.Count; i++)
          {
            Indexes[i].Index = i;
            list.Add(new SearchEntry() { Entry = Indexes[i], DeltaTime = Math.Abs(Indexes[i].Time - searchTime) });
          }

          var list2 = list.OrderBy(x => x.DeltaTime).ToList();

          return list2[0].Entry;
        }
        return null;
      }

      /// <summary>
      /// Returns the horizontal distance from Start to the closest point, for example start (0,0)
      /// and point (3,4) give 5; 0 when there are no points. Start must be set whenever Indexes is
      /// non-empty.
      /// </summary>
      public double FindClosestDistance(double searchTime)
      {
        var closestIndex = FindClosest(searchTime);
        if (closestIndex != null)
        {
          var diff = closestIndex.Point.Substract(Start.Point);
          return diff.Norm2D();
        }
        return 0;
      }
    }

    /// <summary>
    /// Reads all trajectory files and sets Start, End, Inspectionlength and the distances in
    /// between; without trajectory files it returns an empty Result.
    /// </summary>
    public Result Parse(ImportContext context)
    {
      if (context.HeaderData.TrajectoryFile.Count == 0)
      {
        return new Result();
      }
      Result ret = new Result();

      #region parse the entire trajectory files and find closest to start and stop point

      //parse trajectory file
      //search for closest point in trajectory file to timestamp of video
      //there can be more than one trajectory file
      foreach (string file in context.HeaderData.TrajectoryFile)
      {
        // Missing trajectory files are skipped without an error.
        if (!File.Exists(file))
        {
          continue;
        }
        // Meter is used when the header has no pos_x unit or the unit does not parse.
        LengthUnit lengthUnit = LengthUnit.Meter;

        using (TextReader reader = new StreamReader(file))
        {
          // The header line comes first; the unit found for pos_x is applied to all three
          // coordinates.
          string fileContents = reader.ReadLine();

          //search for the used unit of coordinates - only pos_x is needed
          Regex regex = new Regex(@"pos_x\[(?<unit>[\w]+)\]");
          Match match = regex.Match(fileContents);
          if (match.Success)
          {
            var unit = match.Groups["unit"];
            if (unit.Success)
            {
              lengthUnit = LengthUnitHelpers.ParseOrNull(unit.Value) ?? LengthUnit.Meter;
            }
          }

          string line = reader.ReadLine();
          while (line != null)
          {
            string[] values = line.Split(' ');
            // Coordinates are converted from the file's unit into the context's TargetUnit before
            // any distance is computed, so lengths come out in the target unit.
            TrajectoryVector3D v = TrajectoryVector3D.Parse(values[1], values[2], values[3]).ConvertUnit(lengthUnit, context.TargetUnit);
            ret.Indexes.Add(new Result.IndexEntry() { Time = Convert.ToDouble(values[0], CultureInfo.InvariantCulture), Depth = v.Z, Point = v });
            line = reader.ReadLine();
          }
        }
      }

      #endregion

      #region calc length of entire distance and offset

      // The video offset is added back because ReadMetaData subtracted it from POI times, for
      // example a stored 10.5 with offset 2.0 searches at 12.5.
      var startSave = ret.FindClosest(context.StartInspectionTimeFrame + context.HeaderData.VideoOffset);
      var endSave = ret.FindClosest(context.EndInspectionTimeFrame + context.HeaderData.VideoOffset);

      if (startSave != null && endSave != null)
      {
        var vd = endSave.Point.Substract(startSave.Point);
        // Norm2D leaves out the Z difference, so depth changes do not add to the length.
        ret.Inspectionlength = vd.Norm2D();

        //search for some specific data inside start- and and index
        ret.Start = startSave;

        //and calc the distances of all indexes
        ret.End = endSave;
        // Only End gets its distance here; Start and the points outside the range keep 0.
        ret.End.Distance = ret.Inspectionlength;
        // Each point strictly between start and end gets its horizontal distance from Start. If
        // end comes before start in the list, the loop does nothing.
        for (int i = startSave.Index + 1; i < endSave.Index; i++)
        {
          ret.Indexes[i].Distance = ret.FindClosestDistance(ret.Indexes[i].Time);
        }
      }

      #endregion calc length of entire distance and offset

      return ret;
    }
  }
}
