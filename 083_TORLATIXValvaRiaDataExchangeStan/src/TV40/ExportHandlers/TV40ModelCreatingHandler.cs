/*
 * Converts the exported ValvaRia model into a TV40 standard model by reusing the TV31 conversion
 * and adding deformation records built from laser scan observations. HandleRequestInternal reads
 * the config and model from the context, runs the inherited preparation steps on a fresh
 * TV40StandardModel, then calls CreateDefAdm and stores the standard model and media model back in
 * the context. CreateDefAdm picks section inspections that carry laser scan media, writes one
 * DefAdm per valid inspection and passes each to AppendDefDat, which flags ovality peaks and
 * writes one DefDat per measured point. Pictures and PDF reports are not copied here; they are
 * registered as input/output pairs in the shared media model, and GetExportFile reads those
 * entries to keep target names unique.
 */
using TORLATIX.Core;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Standards.TV40.Entities;
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV40.ExportHandlers
{
    /// <summary>
    /// Responsible for converting the internal ValvaRia model to the internal TV40 standard model
    /// </summary>
    public class TV40ModelCreatingHandler : TV31.ExportHandlers.TV31ModelCreatingHandler
    {
        /// <summary>
        /// Context key passed to Translation.Txt so the warning texts in CreateDefAdm are looked up
        /// for this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.TV40.ExportHandlers.TV40ModelCreatingHandler";
        /// <summary>
        /// Once HandleRequestInternal runs, this is the same instance as the inherited
        /// _exportModel, kept with its TV40 type so DefAdms and DefDats can be added without
        /// casting.
        /// </summary>
        private TV40StandardModel _tv40ExportModel;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TV40ModelCreatingHandler"/> class.
        /// </summary>
        /// <param name="successor">The successor.</param>
        public TV40ModelCreatingHandler(DataExchangeHandler successor) : base(successor) { }
        
        /// <summary>
        /// The actual implementation of "HandleRequest": responsible for converting the internal ValvaRia model 
        /// to the set standard model and storing it in the data exchange context
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            //save important objects locally
            _config = context.GetConfig<DataExchangeExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();

            //make sure the selected standard is correct
            EnsureStandardIsValid(context, new[] { "TV_40" });
            // Reuses any media model already in the context, so files registered earlier and here
            // end up in one list; otherwise starts with an empty one.
            _mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            _tv40ExportModel = new TV40StandardModel();

            // Both fields now point at the TV40 model, so anything the steps below write through
            // _exportModel lands in the same object that CreateDefAdm extends and that is stored
            // at the end.
            _exportModel = _tv40ExportModel;
            ConfigureExportTextAndEncoding();

            PrepareStandardMode();

            // Needs _config, _model and _mediaModel assigned above, since it reads all three.
            CreateDefAdm();

            //save the generic model and the media model in the data exchange context
            context.SetMediaModel(_mediaModel);
            context.SetStandardModel(_exportModel);
        }

        /// <summary>
        /// Responsible for checking if all required objects for the request handling are in the context
        /// </summary>
        public override void HandleRequest(DataExchangeContext context)
        {
            // Adds nothing to the base implementation.
            base.HandleRequest(context);
        }

        /// <summary>
        /// Returns the file name of the first "CLI" media attached to any observation of the given
        /// node inspection, or null when there is none. A name found as a key in m_mediaNames is
        /// replaced by the name it maps to.
        /// </summary>
        private string GetFirstVideoFilename(NODINSP inspection)
        {
            var observationPks = _model.NodeObservations.Where(t => t.OBS_Inspection_FK == inspection.INS_PK).Select(t=> t.OBS_PK).ToList();
            var filename = _model.NodeObservationMedias.FirstOrDefault(t=> t.OMM_Type == "CLI" && observationPks.Contains(t.OMM_Observation_FK))?.OMM_FileName;
            if (!string.IsNullOrEmpty(filename))
            {
                {
                    //modify the name if needed
                    if (m_mediaNames.TryGetValue(filename, out var newName))
                    {
                        filename = newName;
                    }
                }
            }
            return filename;
        }
        /// <summary>
        /// The TV40 section admin record only takes the lining from the section here; the other
        /// parameters are not used.
        /// </summary>
        internal override void ModifyMapping(TvAdm tvAdm, SECTION section, SECINSP inspection, NODE fromNode, NODE toNode)
        {
            tvAdm.Lining = section.OBJ_Lining;
        }

        /// <summary>
        /// Node admin records get the video file of the inspection and the standard version
        /// recorded with it.
        /// </summary>
        internal override void ModifyMapping(BrAdm brAdm, NODE node, NODINSP inspection)
        {
            brAdm.InspectionVideoFilename = GetFirstVideoFilename(inspection);
            brAdm.Version = inspection.INS_StandardVersion;
        }

        /// <summary>
        /// Chooses an export subfolder beside the export file by media type: "CLI" goes to Filmer
        /// and any type starting with "PI" goes to Bilder. Every other type yields null, as does a
        /// null media.
        /// </summary>
        internal override string GetExportFolder(IObservationMedia observationMedia)
        {
            if (observationMedia == null)
            {
                return null;
            }

            var root = Path.GetDirectoryName(_config.ExportFileName);
            string folder = null;
            if (observationMedia.OMM_Type == "CLI")
            {
                folder = Path.Combine(root, "Filmer");
            }
            else if (observationMedia.OMM_Type.StartWithSafe("PI"))
            {
                folder= Path.Combine(root, "Bilder");
            }
            return folder;
        }
        /// <summary>
        /// Handles each section inspection that has laser scan media. For each valid one it exports
        /// the PDF report if there is one, adds a DefAdm and then its DefDat rows. Sections come in
        /// sort order, and within a section inspections come in the order of
        /// _model.SectionInspections.
        /// </summary>
        internal void CreateDefAdm()
        {
            

            //create a mapping independent from duplicated entries
            var nodeKeys = _model.Nodes.ToDictionary(t => t.OBJ_PK, t => t.OBJ_Key);
            // For each observation keeps only the first non-deleted "LSC" media, so an observation
            // with several scans contributes one.
            var lscObservations = _model.SectionObservationMedias.Where(t => (!t.OMM_Deleted.HasValue) && t.OMM_Type == "LSC")
                .GroupBy(t => t.OMM_Observation_FK)
                .ToDictionary(t => t.Key, t => t.FirstOrDefault());

            // Maps each inspection PK to its first observation that has LSC media; the values are
            // observations, and an inspection with several such observations uses only the first.
            var inspectionPks = _model.SectionObservations.Where(t=> lscObservations.ContainsKey(t.OBS_PK))
                .GroupBy(t => t.OBS_Inspection_FK)
                .ToDictionary(t => t.Key, t => t.FirstOrDefault());

            //we only need the sections having inspections with laser scan data
            var sectionPks = _model.SectionInspections.Where(t =>inspectionPks.ContainsKey(t.INS_PK)).Select(t=> t.INS_Section_FK).Distinct().ToList();

            // Deleted sections are dropped even when they have laser data; the rest are processed
            // in OBJ_SortOrder.
            var sections = _model.Sections.Where(t => !t.OBJ_Deleted.HasValue && sectionPks.Contains(t.OBJ_PK)).OrderBy(s => s.OBJ_SortOrder);

            foreach (var section in sections)
            {
                //there actually can be more than one inspection for each section: process every inspection of the section
                foreach (var inspection in _model.SectionInspections.Where(t =>
                             t.INS_Section_FK == section.OBJ_PK && inspectionPks.ContainsKey(t.INS_PK)))
                {
                    // Neither lookup can miss: every inspection reaching here is a key of
                    // inspectionPks, and every value there was selected because its PK is a key of
                    // lscObservations.
                    var observation = inspectionPks[inspection.INS_PK];
                    var lscObservation = lscObservations[observation.OBS_PK];

                    // An invalid scan or missing deformation data only logs a warning and skips
                    // this inspection, so the export carries on with the others.
                    if (!LaserScanDeformationData.IsValid(_config, lscObservation, out string message))
                    {
                        string warning = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreateDefAdm_LaserScanObservationInvalid",
                            "Laser scan data attached to section '{0}' is invalid: {1}", section.OBJ_Key, message);
                        _context.LogWarning(warning);

                        continue;
                    }

                    var deformationData = LaserScanDeformationData.CollectData(_config, lscObservation, out var collectDataMessage);
                    if (deformationData == null)
                    {
                        string warning = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreateDefAdm_LaserScanDeformationDataInvalid",
                            "Deformation data attached with laser scan data of section '{0}' is missing or invalid: {1}", section.OBJ_Key, collectDataMessage);
                        _context.LogWarning(warning);

                        continue;
                    }

                    var inspectionNumber = GetInspectionNumber(inspection.INS_PK);

                    //detection of inspection start node via inspection direction
                    bool isFirstSectionOfInspection = inspection.INS_InspectionDir == 1;
                    // Semicolons in the client name and job number are replaced by commas; a null
                    // participant, job or name leaves the field null.
                    var client = GetParticipant(inspection, "CLI")?.P_Name1?.Replace(";", ",");
                    var project = GetJob(inspection);
                    var clientRef = project?.JOB_Number?.Replace(";", ",");
                    var @operator = GetOperator(inspection);

                    // A null node reference is looked up as Guid.Empty, and a missing key leaves
                    // the out value null, so that key simply drops out of names built from it:
                    // null plus "B2" gives "B2".
                    nodeKeys.TryGetValue(section.OBJ_FromNode_REF ?? Guid.Empty, out var fromNodeKey);
                    nodeKeys.TryGetValue(section.OBJ_ToNode_REF ?? Guid.Empty, out var toNodeKey);

                    // The PDF target name starts with the from and to node keys joined, e.g. "A1"
                    // and "B2" give "A1B2", and the file goes to the Dokument folder.
                    if (!string.IsNullOrEmpty(deformationData.PdfReportFullFileName))
                    {
                        deformationData.ExportPdfReportFileName =
                            ExportPdfReport(deformationData.PdfReportFullFileName, fromNodeKey + toNodeKey);
                    }
                    // Only file names, not paths, go into the record. Size1 is rounded to a whole
                    // number by "F0", so 249.6 becomes "250". Cleaned maps 1 to TEXT_YES and every
                    // other value, null included, to TEXT_NO.
                    var defAdm = new DefAdm
                    {
                        InspectionId = inspectionNumber,
                        ClientReference = clientRef,
                        FromNodeKey = fromNodeKey,
                        ToNodeKey = toNodeKey,
                        InspectionStartNode = isFirstSectionOfInspection ? fromNodeKey : toNodeKey,
                        InspectionStartDate = inspection.INS_StartDate?.ToString(TV40Consts.DATE_FORMAT),
                        InspectionStartTime = inspection.INS_StartTime?.ToString(TV40Consts.TIME_FORMAT),
                        OperatorName = @operator?.OP_Key,
                        ClientName = client,
                        City = section.OBJ_City,
                        Street = section.OBJ_Street,
                        MeasurementMethod = inspection.INS_InformationSource,
                        Size1 = section.OBJ_Size1?.ToString("F0"),//should be nominal size, no decimals
                        MaterialOvality = section.OBJ_MaterialBST,
                        ToleranceClassOvality = section.OBJ_ProfileState,
                        FileNameMovie = Path.GetFileName(deformationData.MovieFullFileName),
                        FileNameMovieIndex = Path.GetFileName(deformationData.MovieIndexFullFileName),
                        FileNamePDFExport = Path.GetFileName(deformationData.ExportPdfReportFileName),
                        VideoRef = inspection.INS_VideoRef,
                        Drainage = inspection.INS_Drainage,
                        Cleaned = inspection.INS_Cleaned == 1 ? TEXT_YES : TEXT_NO,
                        RehabMethod = inspection.INS_RehabMethod,
                        PipeLength = section.OBJ_PipeLength?.ToString(TV40Consts.DECIMAL_FORMAT_FIXED_POINT, DecimalFormatInfo),
                        Memo = inspection.INS_Memo
                    };
                    // Added before AppendDefDat, so the admin row precedes its data rows in the
                    // model. AppendDefDat reads InspectionId, the node keys and the ovality fields
                    // from this object.
                    _tv40ExportModel.DefAdms.Add(defAdm);

                    AppendDefDat(defAdm, deformationData);
                }
            }
        }

        internal void AppendDefDat(DefAdm defAdm, LaserScanDeformationData laserScanDeformationData)
        {
            //ensure the peaks of the data are flagged as IsPeak defined by the ovality tolerances
            FindDeformationPeaksOutsideTolerance(defAdm.MaterialOvality, defAdm.ToleranceClassOvality, laserScanDeformationData);
            // Candidate pictures are all files in the FRONTVIEW subfolder of the scan data folder,
            // read once and then matched for each peak below.
            var allDeformationPictures = Directory.GetFiles(Path.Combine(laserScanDeformationData.LaserScanDataFolder,"FRONTVIEW"));
            string nameStart = defAdm.FromNodeKey + defAdm.ToNodeKey;
            // Every point becomes a DefDat row; only points flagged IsPeak get pictures looked up
            // and registered for export.
            foreach (var deformationPoint in laserScanDeformationData.DeformationData)
            {
                string picture1 = null;
                string picture2 = null;
                if (deformationPoint.IsPeak)
                {
                     GetLaserScanDeformationPictures(laserScanDeformationData, allDeformationPictures, deformationPoint, out picture1, out picture2);
                     if (!string.IsNullOrEmpty(picture1))
                     {
                         picture1 = ExportDeformationPicture(picture1, nameStart);
                     }
                     if (!string.IsNullOrEmpty(picture2))
                     {
                         picture2 = ExportDeformationPicture(picture2, nameStart);
                     }
                }

                // Distance always has three decimals and ovality one to three, e.g. 12.3456 gives
                // "12.346" and 5 gives "5.0". Pictures are stored as file names only, or null when
                // none was found.
                var defDat = new DefDat
                {
                    InspectionId = defAdm.InspectionId,
                    Distance = deformationPoint.Distance.ToString("0.000",DecimalFormatInfo),
                    Ovality = deformationPoint.Ovality.ToString("0.0##", DecimalFormatInfo),
                    Picture1 = string.IsNullOrEmpty(picture1)?null:Path.GetFileName(picture1),
                    Picture2= string.IsNullOrEmpty(picture2)?null:Path.GetFileName(picture2)
                };

                _tv40ExportModel.DefDats.Add(defDat);
            }
        }

        /// <summary>
        /// Registers a deformation picture for copying into the Bilder folder next to the export
        /// file and returns the full target path; the name comes from GetExportFile.
        /// </summary>
        internal string ExportDeformationPicture(string picture, string nameStart)
        {
            var outputFolder = Path.Combine(Path.GetDirectoryName(_config.ExportFileName), "Bilder");
           
            var targetFile = GetExportFile(picture,outputFolder, nameStart);
            _mediaModel.Files.Add(new ExportFileModel{ InputFile = picture, OutputFile = targetFile });

            return targetFile;
        }

        /// <summary>
        /// Builds the target name from nameStart, then the source file's last write time as ddMMyy
        /// and HHmm, then the source extension. If an already registered output has that exact
        /// path, a counter goes before the extension, giving core1.jpg, core2.jpg and so on until a
        /// free name is found. Only entries in _mediaModel.Files are checked, not files on disk, so
        /// each returned name must be registered before the next call.
        /// </summary>
        internal string GetExportFile(string sourceFile, string outputFolder, string nameStart)
        {
            int counter = 0;
            var fileDate = System.IO.File.GetLastWriteTime(sourceFile);

            var nameCore = $"{nameStart}{fileDate:ddMMyy}{fileDate:HHmm}";
            var extension = Path.GetExtension(sourceFile);
            var targetFile = Path.Combine(outputFolder, nameCore + extension);

            while (_mediaModel.Files.Any(t=> t.OutputFile.Equals(targetFile)))
            {
                targetFile = Path.Combine(outputFolder, string.Format("{0}{1}{2}", nameCore, ++counter, extension));
            }
            return targetFile;
        }

        /// <summary>
        /// Works the same way as ExportDeformationPicture, but for the PDF report, which goes in
        /// the Dokument folder.
        /// </summary>
        internal string ExportPdfReport(string pdfReport, string nameStart)
        {
            var outputFolder = Path.Combine(Path.GetDirectoryName(_config.ExportFileName), "Dokument");
           
            var targetFile = GetExportFile(pdfReport, outputFolder, nameStart);
            _mediaModel.Files.Add(new ExportFileModel{ InputFile = pdfReport, OutputFile = targetFile });

            return targetFile;
        }

        /// <summary>
        /// Ovality limits keyed by material and tolerance class joined with an underscore, e.g.
        /// "PE_C" gives 9.
        /// </summary>
        private static readonly Dictionary<string,double> _ovalityTolerances = new Dictionary<string, double>
        {
            { "PVC_A", 6 },
            { "PVC_C", 8 },
            { "PE_A", 7 },
            { "PE_C", 9 },
            { "PP_A", 7 },
            { "PP_C", 9 },
            { "GAP_A", 5 },
            { "GAP_C", 8 }
        };

        /// <summary>
        /// Marks every point whose ovality is strictly above the limit as IsOutsideTolerance. It
        /// then walks the contiguous runs of such points and flags one point per run as IsPeak: the
        /// first point holding the run's highest ovality. With limit 6 and ovalities 4, 7, 9, 8, 5,
        /// 6.5, 3, the runs are 7, 9, 8 and 6.5, so 9 and 6.5 become peaks. The flags are set on
        /// the point objects themselves, which AppendDefDat then reads.
        /// </summary>
        private static bool FindDeformationPeaksOutsideTolerance(string material, string toleranceClass,
            LaserScanDeformationData deformationData)
        {
            double ovalityTolerance;
            if (!_ovalityTolerances.TryGetValue(material + "_" + toleranceClass, out ovalityTolerance))
            {
                // An unknown combination, including a missing material or class, falls back to a
                // limit of 5.
                ovalityTolerance = 5;
            }


            deformationData.DeformationData
                .Where(t => t.Ovality > ovalityTolerance)
                .ForEach(t => t.IsOutsideTolerance = true);

            // Each pass finds the first run in the remaining slice and then drops everything up to
            // its end, so the loop stops once no flagged point is left.
            var loops = deformationData.DeformationData.ToArray();
            while (loops.Any(t => t.IsOutsideTolerance))
            {
                FindStartEndOfBreakout(loops, out var startIndex, out var endIndex);
                var count = endIndex - startIndex + 1;
                var breakout = loops.Skip(startIndex).Take(count).ToArray();

                var peak = breakout.Max(t => t.Ovality);
                breakout.FirstOrDefault(t => t.Ovality == peak).IsPeak = true;

                if (loops.Length < endIndex + 1)
                {
                    break;
                }
                loops = loops.Skip(endIndex + 1).ToArray();
            }
            return false;
        }

        /// <summary>
        /// Finds the first run of IsOutsideTolerance points: startIndex is its first index and
        /// endIndex its last. A run reaching the end of the array gets endIndex = Length - 1. With
        /// no flagged point, startIndex stays -1 and endIndex becomes Length - 1.
        /// </summary>
        private static void FindStartEndOfBreakout(LaserScanDeformationDataPoint[] data, out int startIndex, out int endIndex)
        {
            startIndex = -1;
            endIndex = -1;
            bool isIn = false;
            for (int i = 0; i < data.Length; i++)
            {
                if (!isIn && data[i].IsOutsideTolerance)
                {
                    startIndex = i;
                    isIn = true;
                    continue;
                }

                if (isIn && !data[i].IsOutsideTolerance)
                {
                    endIndex = i - 1;
                    break;
                }
            }

            if (endIndex < 0)
            {
                endIndex = data.Length - 1;
            }
        }

        /// <summary>
        /// Looks for up to two pictures for a point. A file qualifies when its path contains DMM
        /// followed by "_" and its name without extension ends with "_", MDMM, "_" and AMM2. The
        /// first two matches, in the order Directory.GetFiles returned them, become picture1 and
        /// picture2; later matches are ignored, and fewer matches leave nulls.
        /// </summary>
        private static void GetLaserScanDeformationPictures(LaserScanDeformationData laserScanDeformationData, string[] allDeformationPictureFiles, LaserScanDeformationDataPoint deformationData, out string picture1, out string picture2)
        {
            picture1 = null;
            picture2 = null;
            var distanceText = deformationData.DMM + "_";
            var nameEndText = "_" + deformationData.MDMM + "_" + deformationData.AMM2;
            var foundPictures = allDeformationPictureFiles.Where(t => t.Contains(distanceText) && Path.GetFileNameWithoutExtension(t).EndsWith(nameEndText)).ToArray();
            if (foundPictures != null && foundPictures.Length > 0)
            {
                picture1 = foundPictures[0];
            }
            if (foundPictures != null && foundPictures.Length > 1)
            {
                picture2 = foundPictures[1];
            }
        }
    }
}
