/*
 * Wraps the enterprise web API for work orders, called projects on the wire, and their parent
 * master projects. Each method builds a path from EnterpriseEndpoints, fills in any {placeholder}
 * with string Replace, and hands the body to an inherited Perform*Request helper. Replies are
 * typed from the Model classes and reduced to a bool, a value or null. GetMasterProjectsAsync
 * stamps each work order with its parent's Id and CompanyId. UpdateWorkOrderStatus later sends
 * that MasterProjectId, so work orders loaded that way carry what the status call needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Model;
using Newtonsoft.Json;
using RestSharp;
namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi
{
    public class EnterpriseProjectApiService : EnterpriseBaseApiService
    {
        /// <summary>
        /// When newStatus is omitted, the work order's current ProjectStatus is sent again. The
        /// detailed error code is thrown away, so callers get only true or false.
        /// </summary>
        public bool UpdateWorkOrderStatus(WorkOrderInfo workOrderInfo, EnterpriseProjectStatus? newStatus = null)
        => UpdateWorkOrderStatus(workOrderInfo, newStatus ?? workOrderInfo.ProjectStatus, out var _);
    
        /// <summary>
        /// Returns true when the server reports Ok or AlreadyInStatus, so asking for the status the
        /// order already has still counts as success. errorStatus holds the server's code on every
        /// path. It holds Exception when no response object came back. The local
        /// workOrderInfo.ProjectStatus is not changed here.
        /// </summary>
        public bool UpdateWorkOrderStatus(WorkOrderInfo workOrderInfo, EnterpriseProjectStatus newStatus, out ChangeProjectStatusResult errorStatus)
        {
            // The out parameter must be assigned on every path, so it starts at Ok and is
            // overwritten below.
            errorStatus = ChangeProjectStatusResult.Ok;

            var request = new { masterProjectId = workOrderInfo.MasterProjectId, projectId = workOrderInfo.Id, newProjectStatusId = newStatus };
            var response = PerformPutRequest<UpdateWrokOrderStatusResult>(EnterpriseEndpoints.PROJECTS_STATUS, request);

            // A null reply is reported as the Exception code and false, not as a thrown error.
            if (response == null)
            {
                errorStatus = ChangeProjectStatusResult.Exception;
                return false;
            }

            errorStatus = response.ChangeProjectStatusResult;
            return response.ChangeProjectStatusResult == ChangeProjectStatusResult.Ok || response.ChangeProjectStatusResult == ChangeProjectStatusResult.AlreadyInStatus;
        }

        public bool UpdateWorkOrderAssignedUser(WorkOrderInfo workOrderInfo, Guid userId)
        {
            // Sends the work order's Id, not ProjectId, together with the operator and the
            // VXDesktop source tag. A null reply or a missing Success flag gives false.
            return PerformPostRequest<UpdateProjectUserResult>(EnterpriseEndpoints.PROJECT_OPERATOR, request =>
            {
                request.AddJsonBody(new { projectId = workOrderInfo.Id, operatorId = userId, source = EnterpriseSource.VXDesktop });
            })?.Success ?? false;
        }

        public async Task<AssignTruckResult> UpdateWorkOrderAssignedTruck(WorkOrderInfo workOrderInfo, string licenseAlias, string hardwareId)
        {
            // The server's AssignTruckResult is returned as is and may be null; no success check
            // is made here.
            return await PerformPostRequestAsync<AssignTruckResult>(EnterpriseEndpoints.PROJECTS_TRUCK, request =>
            {
                request.AddJsonBody(new { projectId = workOrderInfo.Id, hardwareId = hardwareId, licenseAlias = licenseAlias, source = EnterpriseSource.VXDesktop });
            });
        }

        public async Task<List<WorkOrderInfo>> GetUserWorkOrdersAsync(Guid masterProject)
        {
            // Uses the same path as CreateProject but with POST. It asks only for work orders in
            // Draft or ReturnedFromField under the given master project.
            return await PerformPostRequestAsync<List<WorkOrderInfo>>(EnterpriseEndpoints.PROJECTS, request =>
            {
                request.AddJsonBody(new
                {
                    masterProjectId = masterProject,
                    projectStatuses = new[] { (int)EnterpriseProjectStatus.Draft, (int)EnterpriseProjectStatus.ReturnedFromField }
                });
            });
        }

        public async Task<List<MasterProjectWebModel>> GetMasterProjectsAsync()
        {
            // Requests only InProgress master projects, with their work orders included through
            // withProjects.
            var response = await PerformPostRequestAsync<List<MasterProjectWebModel>>(EnterpriseEndpoints.MASTER_PROJECTS, request =>
            {
                request.AddJsonBody(new
                {
                    status = MasterProjectStatus.InProgress,
                    withProjects = true
                });
            });

            // A null response skips this step and is returned as null. Each master project's
            // WorkOrderSimplyModels must be non-null, because ForEach is called on it directly.
            response?.ForEach(mp => mp.WorkOrderSimplyModels.ForEach(wo =>
                        {
                            // Copies the parent's Id into each work order so that
                            // UpdateWorkOrderStatus can send it as masterProjectId.
                            wo.MasterProjectId = mp.Id;
                            wo.CompanyId = mp.CompanyId;
                        }));

            return response;
        }

        public async Task<WorkOrderDetails> GetWorkOrderDetailsAsync(Guid webProjectId)
        {
            // Guid.ToString() gives the hyphenated 36-character form, which replaces
            // {webProjectId} in "projects/{webProjectId}".
            return await PerformGetRequestAsync<WorkOrderDetails>(EnterpriseEndpoints.PROJECT.Replace("{webProjectId}", webProjectId.ToString()));
        }

        public async Task<List<SectionReviewDto>> GetSectionsReviewAsync(Guid projectId, Guid companyId)
        {

            // Both placeholders are replaced independently, so argument order matters: companyId
            // fills the first path segment and projectId the second.
            return await PerformGetRequestAsync<List<SectionReviewDto>>(EnterpriseEndpoints.SECTIONS_REVIEW.Replace("{companyId}", companyId.ToString()).Replace("{projectId}", projectId.ToString()));

        }

        public async Task<List<NodeReviewDto>> GetNodesReviewAsync(Guid projectId, Guid companyId)
        {

            return await PerformGetRequestAsync<List<NodeReviewDto>>(EnterpriseEndpoints.NODE_REVIEW.Replace("{companyId}", companyId.ToString()).Replace("{projectId}", projectId.ToString()));

        }
        /// <summary>
        /// Sends the same six counters as UpdateWorkOrderMetaData, but by POST to a different path,
        /// and reads the reply as a bare bool.
        /// </summary>
        public async Task<bool> SaveInspectionProgress(UpdateProjectMetaData updateProjectMeta)
        {
            return await PerformPostRequestAsync<bool>(EnterpriseEndpoints.SAVE_PROGRESS, request =>
            {
                request.AddJsonBody(new
                {
                    ProjectId = updateProjectMeta.ProjectId,
                    InspectionsDoneCount = updateProjectMeta.InspectionsDoneCount,
                    InspectionsCount = updateProjectMeta.InspectionsCount,
                    NodesDoneCount = updateProjectMeta.NodesDoneCount,
                    NodesCount = updateProjectMeta.NodesCount,
                    SectionsDoneCount = updateProjectMeta.SectionsDoneCount,
                    SectionsCount = updateProjectMeta.SectionsCount
                });
            });

        }
        public bool UpdateWorkOrderUploadType(WorkOrderInfo workorder, UploadType newStatus)
        {
            // PUT with the work order's Id and the new upload type. A null reply gives false.
            var response = PerformPutRequest<UpdateProjectUploadTypeResult>(EnterpriseEndpoints.UPDATE_UPLOAD, new
            {
                projectId = workorder.Id,
                uploadType = newStatus
            });

            return response?.IsSuccessful ?? false;
        }
        public bool UpdateWorkOrderMetaData(UpdateProjectMetaData updateProjectMeta)
        {
            // The UpdateProjectMetaData object is sent whole as the PUT body.
            var response = PerformPutRequest<UpdateProjectMetaDataResult>(EnterpriseEndpoints.UPDATE_METADATA, updateProjectMeta);
            return response?.IsSuccessful ?? false;
        }
        public string GetUniqueWorkOrderName(string workOrderName)
        {
            // The name goes as the query or form parameter projectName. The server's chosen name
            // is returned, or null when no reply object came back.
            var response = PerformGetRequest<UniqueWorkOrderNameResult>(EnterpriseEndpoints.PROJECT_UNIQUE_NAME, param => param.AddParameter("projectName", workOrderName));

            return response?.ProjectName;
        }
        public CreateProjectResponse CreateProject(Guid masterProjectId, string name,
            List<string> sectionsFeatures, List<string> nodesFeatures)
        {
            // Null feature lists become empty lists so the body always carries arrays.
            // ConnectionId and LocationPoint stay unset.
            var request = new CreateProjectRequest
            {
                MasterProjectId = masterProjectId,
                Name = name,
                SelectedSectionFeatures = sectionsFeatures ?? new List<string>(),
                SelectedNodeFeatures = nodesFeatures ?? new List<string>()
            };
            // PUT on the "projects" path creates; the same path with POST lists work orders in
            // GetUserWorkOrdersAsync.
            return PerformPutRequest<CreateProjectResponse>(EnterpriseEndpoints.PROJECTS, request);
        }
        public List<CreateWorkOrdersProgressResult> GetCreationStatus(Guid masterProjectId,IEnumerable<Guid> workOrderIds)
        {
            // ToList materialises the ids once. A null workOrderIds throws ArgumentNullException
            // before any request is made.
            var requestBody = new CreateWorkOrderProgressRequest
            {
                MasterProjectId = masterProjectId,
                WorkOrderIds = workOrderIds.ToList()
            };

            // Each returned entry is read through CreateWorkOrdersProgressResult.IsFailed and
            // IsCompleted.
            return PerformPostRequest<List<CreateWorkOrdersProgressResult>>(EnterpriseEndpoints.PROJECTS_PROGRESS, request => request.AddJsonBody(requestBody)); ;

        }
        public bool? CanBeDownloaded(Guid workOrderId)
        {
            // The nullable return lets a missing reply be told apart from a real false.
            return  PerformGetRequest<bool?>(EnterpriseEndpoints.WORKORDER_CHECK_DOWNLOAD.Replace("{workOrderId}",workOrderId.ToString()));

        }
        public List<WorkOrderHistoryModel> GetWorkOrderHistory(Guid workOrderId)
        {
            // The interpolated string only copies the constant; Replace then fills {workOrderId}.
            return PerformGetRequest<List<WorkOrderHistoryModel>>($"{EnterpriseEndpoints.WORKORDER_HISTORY}".Replace("{workOrderId}", workOrderId.ToString()));

        }
        public Task<List<WorkOrderHistoryModel>> GetWorkOrderHistoryAsync(Guid workOrderId)
        {
            // Same path as GetWorkOrderHistory, but the task is returned without awaiting it here.
            return PerformGetRequestAsync<List<WorkOrderHistoryModel>>($"{EnterpriseEndpoints.WORKORDER_HISTORY}".Replace("{workOrderId}", workOrderId.ToString()));

        }
    }
}
