/*
 * Compares local files with a project's remote file listing to decide what to upload and which
 * remote files to delete. GetProjectFiles fetches the listing. Callers pass that listing to
 * FindFileToUpload and DeleteS3OutdatedProjectFiles, together with a dictionary of local FileInfo
 * objects keyed by file key. Set differences on keys drive both decisions, and GetSize sums the
 * sizes of the filtered listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using TORLATIX.ValvaRia.WebIntegration.WebPublish.Models;
using RestSharp;
using Web.CommonModels.Extensions;
using IOPath = System.IO.Path;
using StringExtensions = TORLATIX.Core.StringExtensions;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
	public class WebProjectFilesService : BaseApiService
	{
		private readonly ProjectInfo _projectInfo;

		public WebProjectFilesService(ProjectInfo projectInfo)
		{
			_projectInfo = projectInfo;
		}

		public List<ProjectFileModel> GetProjectFiles(CancellationToken cancellationToken)
		{
			// Sends the WebProjectId as a header and keeps only entries whose ItemType is exactly
			// "File", dropping every other item type.
			return PerformGetRequest<List<ProjectFileModel>>("Projects/{projectId}/VxFilesStream/".Replace("{projectId}", _projectInfo.ProjectId.ToString()), x => { x.AddHeader("WebProjectId", _projectInfo.WebProjectId.ToString()); })
				.Where(x => x.ItemType == "File").ToList();
		}

		/// <summary>
		/// An empty allowed or ignored list turns that filter off. Prefixes go through
		/// ChangeKeySeparator and are matched case-insensitively, and an ignored match removes a
		/// file even if it was allowed. Example: allowed ["Pic"] and ignored ["PicOld"] keep
		/// "pic1.jpg" but drop "PicOld2.jpg" and "Doc.txt".
		/// </summary>
		public IEnumerable<ProjectFileModel> GetProjectFiles(List<string> allowedPaths, List<string> ignoredPaths)
		{
			var files = GetProjectFiles(default(CancellationToken));

			var allowedPrefixes = allowedPaths.Select(CommonTools.ChangeKeySeparator).ToList();
			var ignoredPrefixes = ignoredPaths.Select(CommonTools.ChangeKeySeparator).ToList();

			if (allowedPrefixes.Count > 0)
			{
				files = files.Where(x => allowedPrefixes.Any(i => x.FileKey.StartsWith(i, StringComparison.InvariantCultureIgnoreCase))).ToList();
			}

			if (ignoredPrefixes.Count > 0)
			{
				files = files.Where(x => !ignoredPrefixes.Any(i => x.FileKey.StartsWith(i, StringComparison.InvariantCultureIgnoreCase))).ToList();
			}


			return files;
		}

		public long GetSize(List<string> allowedPaths, List<string> ignoredPaths)
		{
			var files = GetProjectFiles(allowedPaths, ignoredPaths);
			// Each call performs a new listing request rather than reusing an earlier one.
			return files.Sum(x => x.Size);
		}

		/// <summary>
		/// Returns the local files to upload, largest first, and outputs the summed size of the
		/// local files left out. The upload set is the local UniqueUploadFileKeys minus the remote
		/// ones, plus the FileKeys of files forced by type. Example: local {a,b,c}, remote {b}, c
		/// forced gives upload {a,c} and ignored {b}.
		/// </summary>
		public List<FileData> FindFileToUpload(Dictionary<string, System.IO.FileInfo> filesToUpload, List<ProjectFileModel> files, out long ignoredFilesSize)
		{
			ignoredFilesSize = 0;
			var localFilesToUpload = filesToUpload.Select(o => new LocalFile(o.Key, o.Value)).ToList();
			// Remote entries for which MediaHelper.InsideMediaWebDirectory holds on the key's
			// directory are left out of the comparison, so they cannot cause a local file to be
			// skipped.
			var remoteObjectsInS3 = files.Where(o => !MediaHelper.InsideMediaWebDirectory(IOPath.GetDirectoryName(o.FileKey))).Select(o => new LocalFile(o.FileKey, o.Size)).ToList();

			//We cannot use dictionary as we may have duplications on Key
			var filesToUploadToS3 = localFilesToUpload
				.Where(o => o.FileType == FileType.S3File || (_projectInfo.MiraculixUpload && o.FileType == FileType.XmlFile)).ToList();


			var localFilesSet = new HashSet<string>(localFilesToUpload.Select(x => x.UniqueUploadFileKey));
			var remoteFilesSet = new HashSet<string>(remoteObjectsInS3.Select(x => x.UniqueUploadFileKey));

			var finalResultSet = new HashSet<string>(localFilesSet);
			finalResultSet.ExceptWith(remoteFilesSet);
			// Files of type S3File, and XmlFile files when MiraculixUpload is set, are added back
			// by FileKey even if the remote already has them.
			finalResultSet.UnionWith(new HashSet<string>(filesToUploadToS3.Select(o => o.FileKey)));

			var ignoredResultSet = new HashSet<string>(localFilesSet);
			// Ignored means the local keys not chosen for upload; only their total size is
			// reported.
			ignoredResultSet.ExceptWith(finalResultSet);
			ignoredFilesSize += CalculateTotalIgnoredFilesSize(localFilesToUpload, ignoredResultSet);

			return PrepareResult(localFilesToUpload, finalResultSet);
		}

		public void DeleteS3OutdatedProjectFiles(Dictionary<string, System.IO.FileInfo> filesDictionary, List<ProjectFileModel> files, CancellationToken cancellationToken)
		{
			var filesToDelete = FindFilesToDelete(filesDictionary, files);
			// With nothing to delete, no request is sent.
			if (!filesToDelete.Any())
			{
				return;
			}

			// The keys go through SplitList(1000), and each part is sent as a PUT to the Delete
			// route with the body {keys = part}.
			foreach (var chunk in filesToDelete.SplitList(1000))
			{
				PerformPutRequest<object>("Storage/Project/{projectId}/Delete".Replace("{projectId}", _projectInfo.ProjectId.ToString()), new {keys = chunk});
			}
		}


		private List<FileData> PrepareResult(List<LocalFile> localFilesToUpload, HashSet<string> finalResultSet)
		{
			var filesToUpload = new List<FileData>();
			// ToDictionary throws on a duplicate UniqueUploadFileKey. The indexer below throws
			// KeyNotFoundException if a key in the set has no local entry.
			var filesLookup = localFilesToUpload.ToDictionary(k => k.UniqueUploadFileKey, v => v);

			foreach (var finallyResult in finalResultSet)
			{
				var item = filesLookup[finallyResult];
				// GetWin32LongPath is applied to the full local path before it is stored in
				// FileData.
				filesToUpload.Add(new FileData(item.FileKey, TORLATIX.Core.StringExtensions.GetWin32LongPath(item.FileInfo.FullName), item.FileInfo.Length));
			}

			// Sorted by FileSize, largest first.
			return filesToUpload.OrderByDescending(o => o.FileSize).ToList();
		}

		private long CalculateTotalIgnoredFilesSize(List<LocalFile> localFilesToUpload, HashSet<string> ignoredResultSet)
		{
			// Media files are keyed by LocalFileKey here instead of UniqueUploadFileKey, so the
			// ignored keys must match that choice.
			var filesLookup = localFilesToUpload.ToDictionary(k => k.IsMediaFile ? k.LocalFileKey : k.UniqueUploadFileKey, v => v);
			long totalSize = 0;

			foreach (var ignoredResult in ignoredResultSet)
			{
				totalSize += filesLookup[ignoredResult].Size;
			}

			return totalSize;
		}

		/// <summary>
		/// Computes the remote keys minus the local keys, then minus the remote media keys of local
		/// media files. Example: remote {x,y,m}, local {x}, and a local media file mapping to m
		/// gives delete {y}.
		/// </summary>
		private List<string> FindFilesToDelete(Dictionary<string, System.IO.FileInfo> filesToUpload, List<ProjectFileModel> files)
		{
			var localFilesToUpload = filesToUpload.Select(o => new LocalFile(o.Key)).ToList();
			// Keys here are compared by LocalFile.FileKey, not by UniqueUploadFileKey as in
			// FindFileToUpload.
			var remoteObjectsInS3 = files.Select(o => new LocalFile(o.FileKey)).ToList();

			var localFilesSet = new HashSet<string>(localFilesToUpload.Select(x => x.FileKey));
			var remoteFilesSet = new HashSet<string>(remoteObjectsInS3.Select(x => x.FileKey));
			var remoteMediaFilesSet = new HashSet<string>(localFilesToUpload.Where(x => x.IsMediaFile).Select(x => x.RemoteMediaFileKey));

			remoteFilesSet.ExceptWith(localFilesSet);

			//Delete only the outdated media files, and keep the common media files which were not changed
			remoteFilesSet.ExceptWith(remoteMediaFilesSet);

			return remoteFilesSet.ToList();
		}
	}
}
