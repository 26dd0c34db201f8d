/*
 * Imports picture files from the import source directory as photo observations on sections and
 * nodes already present in the import model. The handler first reads the config and model from the
 * context and sets the target folders and observation codes. It then walks the matching image
 * files. Each file name is split at its last underscore into an asset key and a memo, and the key
 * is looked up among sections and then nodes. The file is copied into the asset type's picture
 * folder, and a new observation with one media record is appended to the asset's last inspection.
 */
using TORLATIX.Core;
using TORLATIX.Core.Helpers;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
	public class FromShapeFilesImportImages : DataExchangeHandler
	{
		private DataExchangeImportShapeFilesConfig _config;

		/// <summary>
		/// Protected so that subclasses overriding GetAssetByKey can search the same model.
		/// </summary>
		protected ValvariaModelImport _model;

		private string _sectionPictureDir;

		private string _sectionObservationCode;

		private string _nodePictureDir;

		private string _nodeObservationCode;

        /// <summary>
        /// Matched against the lower-cased extension, so ".JPG" and ".jpg" are both accepted.
        /// </summary>
        private readonly string[] imageFilesExtensions = new string[] { ".jpg", ".jpeg", ".bmp", ".tif", ".tiff", ".png" };

        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.FromShapeFiles.ImportHandler.FromShapeFilesImportImages";

		public FromShapeFilesImportImages(DataExchangeHandler successor)
			: base(successor)
		{
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			_config = context.GetConfig<DataExchangeImportShapeFilesConfig>();
			_model = context.GetValvariaModel<ValvariaModelImport>();
			// Init needs _config to be set first, because the picture folders are built from its
			// ProjectRootCatalog.
			Init();
			DirectoryInfo di = new DirectoryInfo(_config.ImportSourceDirectory);
			SearchOption option = _config.IncludeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
			// When IncludeSubfolders is set, images in nested folders are imported too, and each
			// one is handled independently.
			foreach (FileInfo imageFile in from @file in di.EnumerateFiles("*.*", option)
										   where imageFilesExtensions.Any((string extensions) => extensions == @file.Extension.ToLower())
										   select @file)
			{
				HandleImageFile(imageFile);
			}
		}

		private void Init()
		{
			_sectionPictureDir = Path.Combine(_config.ProjectRootCatalog, "Picture\\Sec");
			_nodePictureDir = Path.Combine(_config.ProjectRootCatalog, "Picture\\Nod");
			_sectionObservationCode = "GP";
			_nodeObservationCode = "GP";
		}

		private void HandleImageFile(FileInfo imageFile)
		{
			string imageFileName = imageFile.Name.ToLower();
			// The last underscore is used, so keys may themselves contain underscores, but the
			// memo may not.
			int underscoreIndex = imageFileName.LastIndexOf('_');
			if (underscoreIndex < 0)
			{
				_context.LogWarning(Translation.Msg(CLASS_NAME, "InvalidFileName", "{0} - Is not valid image file name. File not imported.", imageFileName));
				return;
			}

			string assetKey = imageFileName.Substring(0, underscoreIndex);
			// The memo comes from the original-case name, between the last underscore and the
			// extension. For example, "MH12_Crack.JPG" has length 14 and the underscore at 4, so
			// Substring(5, 14-4-4-1=5) gives key "mh12" and memo "Crack".
			string obsMemo = imageFile.Name.Substring(underscoreIndex + 1, imageFileName.Length - underscoreIndex - imageFile.Extension.Length - 1);
			IMainSewerObject asset = GetAssetByKey(assetKey);
			if (asset == null)
			{
				_context.LogWarning(Translation.Msg(CLASS_NAME, "missingAssetForPicture", "Can't find asset for file {0}. File not imported.", imageFileName));
				return;
			}

			AddPhotoObservation(imageFile, asset, obsMemo);
		}

		/// <summary>
		/// Comparison is case-insensitive because the key passed in is already lower-cased.
		/// Sections are searched first, so a section wins when a node has the same key. Returns
		/// null when neither list matches.
		/// </summary>
		protected virtual IMainSewerObject GetAssetByKey(string key)
		{
			IMainSewerObject asset = _model.Sections.FirstOrDefault((SECTION x) => x.OBJ_Key.ToLower() == key);
			if (asset == null)
			{
				asset = _model.Nodes.FirstOrDefault((NODE x) => x.OBJ_Key.ToLower() == key);
			}
			return asset;
		}

		/// <summary>
		/// Assets that are neither SECTION nor NODE are ignored without a warning.
		/// </summary>
		private void AddPhotoObservation(FileInfo imageFile, IMainSewerObject asset, string memo)
		{
			if (asset is SECTION)
			{
				AddPhotoObservation(imageFile, (SECTION)asset, memo);
				return;
			}
			if (asset is NODE)
			{
				AddPhotoObservation(imageFile, (NODE)asset, memo);
				return;
			}
		}

		private void AddPhotoObservation(FileInfo imageFile, SECTION asset, string memo)
		{
			// The name is built from the asset key, the PK and the file's creation time. If that
			// name already exists, a GUID replaces the timestamp, because CopyTo without overwrite
			// would throw on an existing target.
			string filename = asset.OBJ_Key + "_" + asset.OBJ_PK.ToString() + "_" + imageFile.CreationTime.ToString("yyyyMMdd_HHmmss") + imageFile.Extension;
			string destFile = Path.Combine(_sectionPictureDir, filename);
			if (File.Exists(destFile))
			{
				filename = asset.OBJ_Key + "_" + asset.OBJ_PK.ToString() + "_" + Guid.NewGuid().ToString() + imageFile.Extension;
				destFile = Path.Combine(_sectionPictureDir, filename);
			}
			// The copy happens before the inspection check, so an asset without inspections still
			// receives the file but gets no observation.
			imageFile.CopyTo(destFile);
			SECINSP lastInspection = asset.SECINSP.LastOrDefault();
			if (lastInspection == null)
			{
				return;
			}
			// Min and Max over nullable decimals give null when the inspection has no
			// observations, so both then fall back to 0. A time counter is set only when some
			// existing observation already uses one.
			SECOBS obs = new SECOBS
			{
				OBS_PK = Guid.NewGuid(),
				OBS_SortOrder = lastInspection.SECOBS.Count + 1,
				OBS_Distance = (lastInspection.SECOBS.Min((SECOBS x) => x.OBS_Distance) ?? 0m),
				OBS_DistanceToGo = (lastInspection.SECOBS.Max((SECOBS x) => x.OBS_DistanceToGo) ?? 0m),
				OBS_TimeCtr = (lastInspection.SECOBS.Any((SECOBS x) => !string.IsNullOrEmpty(x.OBS_TimeCtr)) ? "00:00:00" : null),
				OBS_Memo = memo,
				OBS_OpCode = _sectionObservationCode,
				V_OBS_Picture1 = true,
				OBS_Inspection_FK = lastInspection.INS_PK
			};
			CatalogHelper catalogHelperForSection = CatalogHelper.GetCatalogHelper(lastInspection.INS_Catalog_REF ?? Guid.Empty);
			// When no catalog helper is found, the observation text stays null.
			obs.OBS_Observation = catalogHelperForSection?.Catalog.GenerateObservationText(obs.OBS_OpCode, obs);
			SECOBSMM media = new SECOBSMM
			{
				OMM_PK = Guid.NewGuid(),
				OMM_Observation_FK = obs.OBS_PK,
				OMM_Type = "PI1",
				OMM_CreationDate = ImageExifDataHelper.GetDateTaken(imageFile.FullName),
				OMM_FileName = filename,
				OMM_SortOrder = 1
			};
			obs.SECOBSMM.Add(media);
			// The observation is added both to the inspection's collection and to the model's flat
			// list, and its media record is added likewise.
			lastInspection.SECOBS.Add(obs);
			_model.SectionObservations.Add(obs);
			_model.SectionMedias.Add(media);
		}

		/// <summary>
		/// Mirrors the section variant, using depth in place of distance, the node picture folder
		/// and the node collections.
		/// </summary>
		private void AddPhotoObservation(FileInfo imageFile, NODE asset, string memo)
		{
			string filename = asset.OBJ_Key + "_" + asset.OBJ_PK.ToString() + "_" + imageFile.CreationTime.ToString("yyyyMMdd_HHmmss") + imageFile.Extension;
			string destFile = Path.Combine(_nodePictureDir, filename);
			if (File.Exists(destFile))
			{
				filename = asset.OBJ_Key + "_" + asset.OBJ_PK.ToString() + "_" + Guid.NewGuid().ToString() + imageFile.Extension;
				destFile = Path.Combine(_nodePictureDir, filename);
			}
			imageFile.CopyTo(destFile);
			NODINSP lastInspection = asset.NODINSP.LastOrDefault();
			if (lastInspection == null)
			{
				return;
			}
			NODOBS obs = new NODOBS
			{
				OBS_PK = Guid.NewGuid(),
				OBS_SortOrder = lastInspection.NODOBS.Count + 1,
				OBS_Depth = (lastInspection.NODOBS.Min((NODOBS x) => x.OBS_Depth) ?? 0m),
				OBS_DepthToGo = (lastInspection.NODOBS.Max((NODOBS x) => x.OBS_DepthToGo) ?? 0m),
				OBS_TimeCtr = (lastInspection.NODOBS.Any((NODOBS x) => !string.IsNullOrEmpty(x.OBS_TimeCtr)) ? "00:00:00" : null),
				OBS_OpCode = _nodeObservationCode,
				OBS_Memo = memo,
				V_OBS_Picture1 = true,
				OBS_Inspection_FK = lastInspection.INS_PK
			};
			CatalogHelper catalogHelperForNode = CatalogHelper.GetCatalogHelper(lastInspection.INS_Catalog_REF ?? Guid.Empty);
			obs.OBS_Observation = catalogHelperForNode?.Catalog.GenerateObservationText(obs.OBS_OpCode, obs);
			NODOBSMM media = new NODOBSMM
			{
				OMM_PK = Guid.NewGuid(),
				OMM_Observation_FK = obs.OBS_PK,
				OMM_Type = "PI1",
				OMM_CreationDate = ImageExifDataHelper.GetDateTaken(imageFile.FullName),
				OMM_FileName = filename,
				OMM_SortOrder = 1
			};
			obs.NODOBSMM.Add(media);
			lastInspection.NODOBS.Add(obs);
			_model.NodeObservations.Add(obs);
			_model.NodeObservationMedias.Add(media);
		}
	}
}
