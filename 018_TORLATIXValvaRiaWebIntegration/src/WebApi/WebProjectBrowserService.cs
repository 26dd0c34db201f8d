/*
 * Lists a project's files through the web API and requests presigned download links for single
 * file keys. Both calls build their route by putting the ProjectInfo's ProjectId into the route
 * template.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using Web.CommonModels.Extensions;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
	public class WebProjectBrowserService : BaseApiService
	{
		/// <summary>
		/// GetFiles keeps only items whose RelativePath passes StartsWithFromPrefixInsensitive
		/// against at least one of these prefixes. The list is fixed in the constructor.
		/// </summary>
		private readonly List<string> _allowedPaths;
		private readonly ProjectInfo _projectInfo;

		public WebProjectBrowserService(ProjectInfo projectInfo)
		{
			_allowedPaths = new List<string> {"Picture", "Video", "Misc/Docu", "Misc/Exchange", "Zip"};
			_projectInfo = projectInfo;
		}

		public List<ProjectFileModel> GetFiles(string path = "")
		{
			// The path is sent as given, an empty one included; filtering happens after the
			// response, so the server may return more items than the caller gets.
			return PerformGetRequest<List<ProjectFileModel>>("Projects/{projectId}/FilesStream".Replace("{projectId}", _projectInfo.ProjectId.ToString()), x => { x.AddOrUpdateParameter("path", path); })
				.Where(o => _allowedPaths.Any(p => o.RelativePath.StartsWithFromPrefixInsensitive(p, ""))).ToList();
		}

		public string GetObjectPreSignedUrl(string fileKey)
		{
			return PerformGetRequest<string>("Storage/Project/{projectId}/PreSignedDownload".Replace("{projectId}", _projectInfo.ProjectId.ToString()),
				x => { x.AddParameter("path", fileKey); });
		}
	}
}
