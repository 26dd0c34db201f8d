/*
 * Reads and changes projects on a web server through REST calls, and merges the server's project
 * list with projects in the local system database and with the upload and download queues.
 * GetUserProjects fetches the list page by page through GetAllProjects. Each page is made from two
 * "Projects/Search" posts: one for projects not in VX and one for projects in VX.
 * InitializeProjectInfos then layers local projects, queued uploads, web results, transfer
 * statuses and the projects being transferred now into one dictionary keyed by InternalKey. The
 * other methods put ids into route templates and pass them to the base class request helpers,
 * mostly with a WebProjectId header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using RestSharp;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using Web.CommonModels.Extensions;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    public class WebProjectApiService : BaseApiService
    {
        /// <summary>
        /// Page size comes from configuration and defaults to 500. The reported total picks one of
        /// three paths: pages fetched one after another, a single page, or pages fetched in
        /// parallel. The merged list always goes through InitializeProjectInfos, so local and
        /// queued projects are included too.
        /// </summary>
        public BindingListInvoked<ProjectInfo> GetUserProjects()
        {
            var logger = Logger.Get<WebProjectApiService>(VXComponent.WebIntegration);

            int pageSize = TORLATIXCommon
                .Application
                .Configuration
                .GetFirstSettingInt("WebIntegrationSettings_ProjectListPageSize", 500);

            var localProjects = GetVXProjectsIds();

            var result = GetAllProjects(localProjects, 1, pageSize, String.Empty);
            // This total is the sum of the totals from both searches made in GetAllProjects, and a
            // null first result counts as zero.
            int count = result?.ProjectsTotalCount ?? 0;

            logger.Debug(string.Format("Downloaded package 1 with {0} projects", result?.Projects?.Count));

            // If the server reports no total but still returns projects, pages are fetched one at
            // a time. Fetching stops at the first page with fewer than pageSize items. With
            // pageSize 500, a first page of 500 leads to a fetch of page 2, and if that returns
            // 120 the loop ends.
            if (count <= 0 && result != null && result.Projects?.Count > 0)
            {
                Logger.Get<WebProjectApiService>(VXComponent.WebIntegration)
                    .Warning(String.Format("Web server returned incorrect value ProjectsTotalCount={0}", count));
                var pagedProjects = new List<ProjectInfo>(result.Projects);
                count = pagedProjects.Count;
                int i = 2;
                while (count >= pageSize)
                {
                    result = GetAllProjects(localProjects, i, pageSize, String.Empty);
                    // A null page adds nothing and sets count to 0, which also ends the loop.
                    pagedProjects.AddRange(result?.Projects ?? Enumerable.Empty<ProjectInfo>());
                    count = result?.Projects?.Count ?? 0;
                    logger.Debug(string.Format("Downloaded package {0} with {1} projects", i, count));
                    i++;
                }
                return new BindingListInvoked<ProjectInfo>(InitializeProjectInfos(pagedProjects));
            }

            // Covers a zero total with no projects, and any total that fits in the first page.
            if (count <= pageSize)
            {
                return new BindingListInvoked<ProjectInfo>(InitializeProjectInfos(result?.Projects.ToList()));
            }

            // One slot per page, rounded up. With count 1200 and pageSize 500: 1199 / 500 + 1 = 3
            // slots.
            var projectInfos = new ProjectsInfo[(count - 1) / pageSize + 1];

            projectInfos[0] = result;
            // Fetches pages 2 to the last page, at most two at a time. Each page goes into slot i
            // - 1, so pages stay in order whatever order the requests finish in.
            Parallel.ForEach(Enumerable.Range(2, (count - 1) / pageSize), new ParallelOptions()
            {
                MaxDegreeOfParallelism = 2
            }, i =>
            {
                var data = GetAllProjects(localProjects, i, pageSize, String.Empty);
                projectInfos[i - 1] = data;
                logger.Debug(string.Format("Downloaded package {0} out of {1} with {2} projects", i, (count - 1) / pageSize + 1, data?.Projects?.Count));
            });

            // Flattens the pages in slot order, page 1 first.
            var webProjects = projectInfos?.SelectMany(x => x?.Projects)?.ToList();

            return new BindingListInvoked<ProjectInfo>(InitializeProjectInfos(webProjects));
        }

        /// <summary>
        /// Makes two searches for the same page number and filter. The projects from the "exists"
        /// search are appended to the "not exists" result, and that object is returned. Either
        /// search returning null makes the merge throw.
        /// </summary>
        private ProjectsInfo GetAllProjects(Guid[] projectsIds, int currentPage, int pageSize, string filterTxt)
        {
            var log = Logger.Get<WebProjectApiService>(VXComponent.WebIntegration);
            //Retrieve projects visible only on Web server (not attached to VX)
            var notExistingInVx = RequestProjectSearch(projectsIds, VXFilterOption.ProjectsNotExists, currentPage, pageSize, filterTxt);

            //Retrieve projects which are visible on Web server and VX 
            var existingInVx = RequestProjectSearch(projectsIds, VXFilterOption.ProjectsExist, currentPage, pageSize, filterTxt);

            //Merge result
            existingInVx.Projects.ForEach(item => { notExistingInVx.Projects.Add(item); });
            // The total grows by the server's full count for the "exists" search.
            notExistingInVx.ProjectsTotalCount += existingInVx.ProjectsTotalCount;

            return notExistingInVx;
        }

        /// <summary>
        /// Returns only the first page of projects missing from VX that match filterText. The
        /// result still passes through InitializeProjectInfos, so every local and queued project is
        /// added as well.
        /// </summary>
        public BindingListInvoked<ProjectInfo> FilterWebProjects(string filterText, int pageSize)
        {
            var localProjects = GetVXProjectsIds();

            var result = RequestProjectSearch(localProjects, VXFilterOption.ProjectsNotExists, 1, pageSize, filterText);

            return new BindingListInvoked<ProjectInfo>(InitializeProjectInfos(result?.Projects.ToList()));
        }

        /// <summary>
        /// Posts a ProjectSearch body to "Projects/Search". The local project ids let the server
        /// split its results by the VXFilter option.
        /// </summary>
        private ProjectsInfo RequestProjectSearch(Guid[] projectIds, VXFilterOption option, int currentPage, int pageSize, string filterTxt)
        {
            return PerformPostRequest<ProjectsInfo, ProjectSearch>("Projects/Search",
                 PrepareSearchProjectsRequest(currentPage, pageSize, projectIds, option, filterTxt));
        }

        private ProjectSearch PrepareSearchProjectsRequest(int pageNumber, int pageSize, Guid[] projectIds,
            VXFilterOption option, string filterTxt)
        {
            return new ProjectSearch()
            {
                Page = pageNumber,
                PageSize = pageSize,
                ProjectIds = projectIds,
                VXFilter = option,
                Filter = filterTxt
            };
        }

        /// <summary>
        /// Returns an action that, when run on a RestRequest, adds page, pageSize and an empty
        /// filter as request parameters.
        /// </summary>
        private static Action<RestRequest> RequestProjectsPaged(int pageNumber, int pageSize)
        {
            return request =>
            {
                request.AddParameter("page", pageNumber);
                request.AddParameter("pageSize", pageSize);
                request.AddParameter("filter", string.Empty);
            };
        }

        /// <summary>
        /// Builds one ProjectInfo per InternalKey, and later steps override earlier ones. The
        /// layers come in this order: local database projects, queued uploads, web projects (or
        /// their queued downloads), upload and download statuses, then the projects being uploaded
        /// or downloaded right now.
        /// </summary>
        public List<ProjectInfo> InitializeProjectInfos(List<ProjectInfo> readFromWeb)
        {
            var uploadProject = UploadManager.Instance.GetQueueProjects();
            var downloadProject = DownloadManager.Instance.GetQueueProjects();

            var vxProjects = GetVXProjects();

            var projects = new Dictionary<string, ProjectInfo>();

            // Dictionary.Add throws if two local projects share an InternalKey.
            vxProjects.Each(x =>
            {
                x.IsOnVX = true;
                projects.Add(x.InternalKey, x);
            });

            // A queued upload replaces the local entry with the same key and stays marked as on
            // VX. Otherwise it is added with both flags false.
            uploadProject.Each(x =>
            {
                x.IsOnWeb = x.IsOnVX = false;

                if (projects.ContainsKey(x.InternalKey))
                {
                    projects[x.InternalKey] = x;
                    x.IsOnVX = true;
                }
                else
                {
                    projects.Add(x.InternalKey, x);
                }
            });

            if (readFromWeb != null)
            {
                // A web project that is also queued for download is replaced by the queued object,
                // marked as on the web. Otherwise web fields are copied onto a matching local
                // entry, so that entry keeps its ProjectId and ProjectDatabaseType. A web-only
                // project is added as it is.
                readFromWeb.Each(x =>
                {
                    var data = downloadProject.FirstOrDefault(d => d.InternalKey == x.InternalKey);

                    if (data != null)
                    {
                        data.IsOnWeb = true;
                        projects[x.InternalKey] = data;
                    }
                    else
                    {
                        if (projects.TryGetValue(x.InternalKey, out ProjectInfo vxProject))
                        {
                            vxProject.IsOnWeb = true;
                            vxProject.ProjectImportDate = x.ProjectImportDate;
                            vxProject.ProjectUpdateDate = x.ProjectUpdateDate;
                            vxProject.DiskUsage = x.DiskUsage;
                            vxProject.WebDiskUsage = x.DiskUsage;
                            vxProject.ProjectFolderName = x.ProjectFolderName;
                            vxProject.ProjectLastLocalModifiedDateTime = x.ProjectLastLocalModifiedDateTime;
                            vxProject.CompanyName = x.CompanyName;
                            vxProject.CompanyId = x.CompanyId;
                            vxProject.WebProjectId = x.WebProjectId;
                        }
                        else
                        {
                            x.IsOnWeb = true;
                            projects.Add(x.InternalKey, x);
                        }
                    }
                });
            }

            // Upload records are keyed by ProjectId and only match entries whose CompanyId is that
            // of the latest company license.
            UploadManager.Instance
                .GetUploadedProjects()
                .Each(x =>
                {
                    var uploadedProject = projects.Where(y =>
                            y.Value.CompanyId == UploadManager.Instance.LatestCompanyLicense.CompanyId && x.Key == y.Value.ProjectId)
                        .Select(y => y.Value)
                        .FirstOrDefault();

                    if (uploadedProject != null)
                    {
                        var uploadData = x.Value;

                        // A record still marked Importing becomes OnWeb once the server's update
                        // date is later than the upload date. For example, an upload at 10:00 and
                        // a server update at 10:05 gives OnWeb.
                        if (uploadData.Status == UploadStatus.Importing && uploadData.UploadedDate < uploadedProject.ProjectUpdateDate)
                        {
                            uploadData.Status = UploadStatus.OnWeb;
                        }

                        uploadedProject.UploadError = uploadData.Error;
                        uploadedProject.UploadStatus = uploadData.Status;
                    }
                });

            // Download records are matched the same way against entries of the current user's
            // company.
            DownloadManager.Instance
                .GetDownloadedProjects()
                .Each(x =>
                {
                    var downloadedProject = projects.Where(p =>
                            p.Value.ProjectId == x.Key && p.Value.CompanyId == WebConnector.UserCompanyId)
                        .Select(p => p.Value)
                        .FirstOrDefault();

                    if (downloadedProject != null)
                    {
                        var downloadData = x.Value;

                        // Attaching becomes OnVx once the server's update date is later than the
                        // download date.
                        if (downloadData.Status == DownloadStatus.Attaching && downloadData.DownloadedDate < downloadedProject.ProjectUpdateDate)
                        {
                            downloadData.Status = DownloadStatus.OnVx;
                        }

                        downloadedProject.DownloadError = downloadData.Error;
                        downloadedProject.DownloadStatus = downloadData.Status;
                    }
                });

            // The project being uploaded or downloaded now replaces its entry only if its key is
            // already present. It is never added as a new entry.
            var current1 = UploadManager.Instance.GetCurrentUploadingProject();
            if (current1 != null && projects.ContainsKey(current1.InternalKey))
            {
                projects[current1.InternalKey] = current1;
            }
            var current2 = DownloadManager.Instance.GetCurrentDownloadingProject();
            if (current2 != null && projects.ContainsKey(current2.InternalKey))
            {
                projects[current2.InternalKey] = current2;
            }

            // The list follows the dictionary's enumeration order, not the server's page order.
            return projects.Values.ToList();
        }

        /// <summary>
        /// Maps each PROJDIR row to a ProjectInfo marked as on VX, with CompanyId set to the
        /// connected user's company.
        /// </summary>
        private List<ProjectInfo> GetVXProjects()
        {
            return TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR
                .Select(x => new ProjectInfo
                {
                    IsOnVX = true,
                    ProjectDate = x.PDIR_CreationDate,
                    ProjectId = x.PDIR_PK,
                    ProjectName = x.PDIR_Key,
                    ProjectDatabaseType = x.PDIR_DatabaseType,
                    CompanyId = WebConnector.UserCompanyId
                })
                .ToList();
        }

        /// <summary>
        /// Only the primary keys are read here. They are sent as ProjectIds in every project
        /// search.
        /// </summary>
        private Guid[] GetVXProjectsIds()
        {
            return TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR
                .Select(x => x.PDIR_PK)
                .ToArray();
        }

        /// <summary>
        /// Returns the server's last-modified date for the project, or null as the request helper
        /// returns it.
        /// </summary>
        public DateTime? GetWebProjectLastModifiedDate(Guid projectId, Guid webProjectId)
        {
            var validDateUrl = "Projects/{projectId}/LastModifiedDate".Replace("{projectId}", projectId.ToString());
            return PerformGetRequest<DateTime?>(validDateUrl, IncludeWebProjectIdHeader(webProjectId));
        }

        public bool DeleteProject(Guid projectId, Guid webProjectId)
        {
            // The route carries projectId, while the web project id travels in the WebProjectId
            // header.
            var deleteProjectUrl = "Projects/{webProjectIdOrProjectId}".Replace("{webProjectIdOrProjectId}", projectId.ToString());
            return PerformDeleteRequest(deleteProjectUrl, IncludeWebProjectIdHeader(webProjectId));
        }

        /// <summary>
        /// Fills the company and project route template and reads the project's links, sending the
        /// WebProjectId header.
        /// </summary>
        public BindingList<ProjectLink> GetProjectLinks(Guid companyId, Guid projectId, Guid webProjectId)
        {
            string linksUrl = "companies/{companyId}/projects/{projectId}/projectLinks"
                .Replace("companyId", companyId.ToString())
                .Replace("{projectId}", projectId.ToString());

            return PerformGetRequest<BindingList<ProjectLink>>(linksUrl, IncludeWebProjectIdHeader(webProjectId));
        }

        public BindingList<ProjectLog> GetProjectHistory(Guid projectId, Guid webProjectId)
        {
            var historyUrl = "Projects/{projectId}/ProjectHistory".Replace("{projectId}", projectId.ToString());

            return PerformGetRequest<BindingList<ProjectLog>>(historyUrl, IncludeWebProjectIdHeader(webProjectId));
        }

        public ProjectLink AddProjectLink(Guid companyId, Guid projectId, Guid webProjectId)
        {
            string addLink = "companies/{companyId}/projects/{projectId}/projectLinks"
                .Replace("companyId", companyId.ToString())
                .Replace("{projectId}", projectId.ToString());

            // The header is added inline here rather than through IncludeWebProjectIdHeader,
            // together with a JSON body that holds only ProjectId.
            return PerformPostRequest<ProjectLink>(addLink, request =>
            {
                request.AddJsonBody(new { ProjectId = projectId });
                request.AddHeader("WebProjectId", webProjectId.ToString());
            });
        }

        public ProjectLink UpdateProjectLink(Guid companyId, ProjectLink data)
        {
            // data.Id must have a value. Otherwise Value throws InvalidOperationException before
            // any request is sent.
            string updateLinkBody = "companies/{companyId}/projects/{projectId}/projectLink/{projectLinkId}"
                .Replace("companyId", companyId.ToString())
                .Replace("{projectId}", data.ProjectId.ToString())
                .Replace("{projectLinkId}", data.Id.Value.ToString());

            // Sends the whole link object as the PUT body and returns what the server sends back.
            return PerformPutRequest(updateLinkBody, data);
        }

        public bool IsProjectLinkUnique(ProjectLink link)
        {
            // Posts the link's id, project and URL so the server can check whether the URL is
            // already in use.
            return PerformPostRequest<bool>("Projects/{projectId}/IsProjectLinkUnique".Replace("{projectId}", link.ProjectId.ToString()),
                request => request.AddJsonBody(new { Id = link.Id, ProjectId = link.ProjectId, ProjectUrl = link.ProjectUrl }));
        }

        public bool DeleteProjectLink(Guid companyId, Guid projectId, Guid linkId)
        {
            string deleteLink = "companies/{companyId}/projects/{projectId}/projectLink/{projectLinkId}"
                .Replace("companyId", companyId.ToString())
                .Replace("{projectId}", projectId.ToString())
                .Replace("{projectLinkId}", linkId.ToString());

            // No WebProjectId header is sent on this delete.
            return PerformDeleteRequest(deleteLink);
        }

        public bool SendProjectLink(ProjectLink link, string receiver, Guid webProjectId)
        {
            // Asks the server to email the link to receiver. The link's id and project go in the
            // body, the web project id in a header.
            return PerformPostRequest<bool>("Projects/{projectId}/SendEmail".Replace("{projectId}", link.ProjectId.ToString()),
                request =>
                {
                    request.AddJsonBody(new
                    {
                        Id = link.Id,
                        ProjectId = link.ProjectId,
                        Receiver = receiver
                    });
                    request.AddHeader("WebProjectId", webProjectId.ToString());
                });
        }

        /// <summary>
        /// Reads the link URL for a project after it has been uploaded. No WebProjectId header is
        /// sent on this request.
        /// </summary>
        public string GetProjectLinkUrlAfterUploading(Guid companyId, Guid projectId)
        {
            return PerformGetRequest<string>(
                "companies/{companyId}/projects/{projectId}/projectLinkUrlAfterUploading"
                    .Replace("companyId", companyId.ToString())
                    .Replace("{projectId}", projectId.ToString()));
        }

        /// <summary>
        /// Posts a download record for the project and returns the server's string reply.
        /// </summary>
        public string LogProjectDownloaded(Guid projectId, Guid webProjectId)
        {
            return PerformPostRequest<string>("Projects/{projectId}/LogDownloaded"
                .Replace("{projectId}", projectId.ToString()), IncludeWebProjectIdHeader(webProjectId));
        }

        /// <summary>
        /// Reads the server's download information for the project.
        /// </summary>
        public ProjectDownloadInfoModel GetProjectDownloadInfo(Guid projectId, Guid webProjectId)
        {
            return PerformGetRequest<ProjectDownloadInfoModel>("Projects/{projectId}/DownloadInfo"
                .Replace("{projectId}", projectId.ToString()), IncludeWebProjectIdHeader(webProjectId));
        }

        /// <summary>
        /// Starts database preparation on the server. The bool reply is discarded, so progress has
        /// to be read through ProjectPrepareDbDownloadProgress.
        /// </summary>
        public void ProjectPrepareDbDownload(Guid projectId, Guid webProjectId)
        {
            PerformPostRequest<bool>("Projects/{projectId}/PrepareDbForDownload".Replace("{projectId}", projectId.ToString()), IncludeWebProjectIdHeader(webProjectId));
        }

        /// <summary>
        /// Reads the progress of the preparation started by ProjectPrepareDbDownload, and can be
        /// called repeatedly.
        /// </summary>
        public GenerateDbProgressStatusModel ProjectPrepareDbDownloadProgress(Guid projectId, Guid webProjectId)
        {
            return PerformGetRequest<GenerateDbProgressStatusModel>(
                "Projects/{projectId}/PrepareDbForDownload/Progress".Replace("{projectId}", projectId.ToString()), IncludeWebProjectIdHeader(webProjectId));
        }

        /// <summary>
        /// Builds the request action that adds the WebProjectId header, shared by most per-project
        /// calls.
        /// </summary>
        private static Action<RestRequest> IncludeWebProjectIdHeader(Guid webProjectId) =>
            (request => request.AddHeader("WebProjectId", webProjectId.ToString()));

    }
}
