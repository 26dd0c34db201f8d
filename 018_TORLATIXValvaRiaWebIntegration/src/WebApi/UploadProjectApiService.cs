/*
 * Drives a project upload on the web side: it opens the upload and returns the server's model,
 * reports it as uploaded or cancelled, and polls the progress of several projects. Init and status
 * calls build RestSharp requests directly through WebConnector and read the HTTP status
 * themselves. The uploaded and cancel calls use the base class POST helper and return the boolean
 * it deserializes.
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    using global::TORLATIX.ValvaRia.WebIntegration.Model;
    using global::Newtonsoft.Json;
    using global::RestSharp;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using Web.CommonModels.Extensions;
    using Method = global::RestSharp.Method;

    public class UploadProjectApiService : BaseApiService
    {
        /// <summary>
        /// Returns the status code together with the parsed model; on any non-OK status the model
        /// is null and OnOperationFailed has already run.
        /// </summary>
        public (HttpStatusCode httpStatus, WebInitUploadProcessResponseModel responseModel) InitProjectUpload(
            Guid projectId, Guid companyId, string projectName, DateTime? creationDate)
        {
            var request = this.WebConnector.PrepareRequest("api/UploadProject/Init", Method.POST, false);
            // A missing creation date becomes the current local time, formatted by
            // ToApiDateFormat.
            request.AddJsonBody(new { ProjectId = projectId, CompanyId = companyId, ProjectName = projectName, CreationDate = (creationDate ?? DateTime.Now).ToApiDateFormat() });

            var response = this.WebConnector.TryManyTimes(() => this.WebConnector.Client.Execute(request));

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return (HttpStatusCode.OK, JsonConvert.DeserializeObject<WebInitUploadProcessResponseModel>(response.Content));
            }

            OnOperationFailed(response);

            return (response.StatusCode, null);
        }

        public bool SendProjectUploadedMessage(Guid projectId)
        {
            var success = this.PerformPostRequest<bool>("UploadProject/Uploaded", request =>
            {
                request.AddJsonBody(new { ProjectId = projectId });
                // Sets the request timeout to Int32.MaxValue for this call only.
                request.Timeout = Int32.MaxValue;
            });

            return success;
        }

        public bool CancelProjectUpload(Guid projectId)
        {
            var success = this.PerformPostRequest<bool>("UploadProject/Cancel", request =>
            {
                request.AddJsonBody(new { ProjectId = projectId });
            });

            return success;
        }

        public List<ProjectUploadProgressModel> UpdateImportingProjectsStatus(List<Guid> projectsIds)
        {
            // An empty id list returns an empty result without contacting the server.
            if (!projectsIds.Any())
            {
                return new List<ProjectUploadProgressModel>();
            }

            var request = this.WebConnector.PrepareRequest("api/UploadProject/Statuses", Method.POST, false);

            // Copies the ids into a new list that is then serialized as ProjectsIds.
            var list = new List<Guid>();

            foreach(var projectId in projectsIds)
            {
                list.Add(projectId);
            }

            request.AddJsonBody(new
            {
                ProjectsIds = list
            });

            var response = this.WebConnector.TryManyTimes(() => this.WebConnector.Client.Execute(request));

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<List<ProjectUploadProgressModel>>(response.Content);
            }

            // Unlike InitProjectUpload, a failed status call returns an empty list and does not
            // call OnOperationFailed.
            return new List<ProjectUploadProgressModel>();
        }
    }
}
