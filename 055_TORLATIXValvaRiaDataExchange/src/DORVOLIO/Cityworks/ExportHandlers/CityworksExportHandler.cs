/*
 * Pushes the work orders in a Cityworks standard model to a Cityworks service, together with their
 * TV inspections, observations and media. HandleRequestInternal fills the shared fields from the
 * context and connects the services, then walks each work order. Each work order is created or
 * updated, then its inspections, then each inspection's observations, and finally its attachments.
 * Identifiers that Cityworks returns on creation are written back onto the model objects and their
 * foreign references, so later steps use them. A CityworksServiceException is logged by status and
 * rethrown, which stops any work orders not yet processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ExportHandlers
{
	public class CityworksExportHandler : DataExchangeHandler
	{
		/// <summary>
		/// Used as the scope key for every Translation.Txt lookup in this class.
		/// </summary>
		private const string CLASS_NAME =
			@"TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ExportHandlers.CityworksExportHandler";

		/// <summary>
		/// The fields below are set per request in HandleRequestInternal, and the other methods
		/// read them, so they only work after that method has run.
		/// </summary>
		protected CityworksStandardModel _standardModel;
		protected CityworksService _service;
		protected IGISService _gisService;
		protected DataExchangeExportConfig _config;
		protected IExchangeLogger _logger;
		/// <summary>
		/// Holds null when no usable path was configured.
		/// </summary>
		protected string _mediaExportPath;

		public CityworksExportHandler(DataExchangeHandler successor) : base(successor)
		{
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			// The config is fetched as CityworksExportConfig and cast back to it for each setting
			// below.
			_config = context.GetConfig<CityworksExportConfig>();
			_standardModel = context.GetStandardModel<CityworksStandardModel>();
			_logger = context.Logger;
			try {
				_service = (_config as CityworksExportConfig)?.CityworksService;
				_service.Connect();
				_gisService = (_config as CityworksExportConfig)?.GISService;
				_gisService.Connect(30000);
				_mediaExportPath = (_config as CityworksExportConfig)?.PathToMedia;
				// A blank path is normalised to null. That path is not a valvaria URL, so
				// attachments take the file-upload route.
				if (String.IsNullOrWhiteSpace (_mediaExportPath))
				{
					var message = Translation.Txt(CLASS_NAME, "MissingMediaExportPath",
						@"Media export path is missing. Media information data will not be set");
					_context.Logger.WriteErrorLine(message);
					_mediaExportPath = null;
				}
				// Work orders are synced one at a time in model order, and a failure leaves
				// earlier ones already exported.
				foreach (var workOrder in _standardModel.WorkOrders) {
					SyncWorkOrder (workOrder);
				}

			} catch (CityworksServiceException e) {
				HandleCityworksServiceException(_logger, e);
				// A bare throw keeps the original stack trace after logging.
				throw;
			}
		}

		protected void SyncWorkOrder(WorkOrderBase workOrder)
		{
			List<WorkOrderEntity> entities;
			// If the work order has no entry, entities is left null and is passed to the create
			// call as null.
			_standardModel.WorkOrdersEntities.TryGetValue (workOrder, out entities);

			WorkOrderBase exported;
			// The lookup by WorkOrderId decides between create and update, and only a missing work
			// order is created.
			if (_service.GetWorkOrder(workOrder.WorkOrderId) == null) {
				//work order doesn't exist, creates a new one
				var createObj = workOrder.ToCreateWorkorder ();
				createObj.Entities = entities;
				exported = _service.CreateWorkOrder(createObj);
				// The new Cityworks id is stored on the job's foreign reference.
				workOrder.VxJob.JOB_Foreign_REF = exported.WorkOrderId;
				_logger.WriteTextLine(Translation.Txt(CLASS_NAME, "WorkOrderCreated", "Created work order {0}", exported.WorkOrderId));
			} else {
				// work order exist
				var updateObj = workOrder.ToUpdateWorkorder ();
				exported = _service.UpdateWorkOrder(updateObj);
				_logger.WriteTextLine(Translation.Txt(CLASS_NAME, "WorkOrderUpdates", "Updated work order {0}", exported.WorkOrderId));
			}

			List<TvInspection> inspections;
			if (_standardModel.WorkorderInspections.TryGetValue (workOrder, out inspections))
			{
				foreach (var i in inspections) {
					// Inspections receive the work order returned by the service, so newly created
					// ones carry the Cityworks work order id.
					SyncWorkorderInspection(i, exported);
				}
			}
		}

		private void SyncWorkorderInspection(TvInspection inspection, WorkOrderBase workOrder)
		{
			TvInspection res;
			try {
				// Only a connection error during this lookup is tolerated; any other service
				// exception propagates and aborts the export.
				res = _service.GetTvInspection (inspection.TvId);
			} catch (CityworksServiceException e) 
				when (e.Status == CommonEnums.StatusCodes.ConnectionError) {
					_logger.WriteErrorLine (Translation.Txt (CLASS_NAME, "TvInspectionLookupSkipped",
						"Section {0} inspection TvId {1} was skipped because the Cityworks lookup failed: {2}", inspection.PipeId,
						inspection.TvId,
						e.Message));
					// A skipped inspection also skips its observations and attachments.
					return;
				}

			if (res == null) {
				//TV Inspection doesn't exist, creates a new one
				inspection.WorkOrderId = workOrder.WorkOrderId;
				var createObj = ConvertToTvInspectionBase (inspection);
				var exported = _service.CreateTvInspection (createObj);
				// TvId is written back before observations and attachments are synced, because
				// both use it to attach to this inspection.
				inspection.VxInspection.INS_Foreign_REF = inspection.TvId = exported.TvId;
				_logger.WriteTextLine (Translation.Txt (CLASS_NAME, "TvInspectionCreated",
					"Sections {0} inspection exported to Cityworks with {1} for work order {2}", inspection.PipeId, exported.TvId,
					exported.WorkOrderId));
			} else {
				// TV Inspection exist
				var updateObj = ConvertToTvInspectionBase (inspection);
				_service.UpdateTvInspection (updateObj);
				_logger.WriteTextLine (Translation.Txt (CLASS_NAME, "TvInspectionUpdates",
					"Sections {0} inspection TvId {1} updated", inspection.PipeId, inspection.TvId));
			}

			// Observations are synced before attachments so that newly created observations have
			// ids for their image attachments.
			SyncInspectionObservations(inspection);
			AddAttachments(inspection);
		}

		protected virtual void AddAttachments(TvInspection inspection)
		{
			var cwVersion = "17.109.2";
			// Attachments are skipped silently when the service reports that its API version is
			// older than the one required here.
			if (!_service.IsApiVersionSupported(cwVersion)) {
				return;
			}
			// Existing attachments are fetched once and shared by both branches to avoid
			// duplicates.
			List<TvInspectionAttachment> existingInspAttachments = _service.GetTvInspectionAttachments(inspection.TvId);

			// A valvaria web URL as media path means one viewer link per section replaces the
			// video and image uploads.
			if (IsValvariaWebUrl(_mediaExportPath)) {
				AddInspectionLinkAttachment(inspection, existingInspAttachments);
			}
			else
			{
				AddInspectionAttachments(inspection, existingInspAttachments);
				AddObservationAttachments(inspection);
			}
		}

		private void AddInspectionLinkAttachment(
			TvInspection inspection, 
			List<TvInspectionAttachment> existingInspAttachments)
		{
			//Compute url first
			var url = BuildInspectionLinkUrl (_mediaExportPath, inspection.PipeId);
			//Check if its already attached
			var currentLink = existingInspAttachments.FirstOrDefault(
				x => x.AttachmentType == CityworksEnums.AttachmentFileType.URL && 
				     String.Equals(x.Attachment, url, StringComparison.Ordinal));
			//Get the other links attached for this section
			var currentAttachments = existingInspAttachments.Where(
				x => x.AttachmentType == CityworksEnums.AttachmentFileType.URL &&
				     IsInspectionViewLinkForPipe(x.Attachment, inspection.PipeId) &&
				     !String.Equals(x.Attachment, url, StringComparison.Ordinal)).ToList();

			// When the exact link is already attached, only stale duplicates are removed. With
			// several others, only those whose title, description and comments match the current
			// link are deleted; with exactly one, it is deleted.
			if (currentLink != null) {
				if (currentAttachments.Count > 1) {
					foreach (var link in currentAttachments.Where(
						x => HasSameLinkMetadata (x, currentLink)).ToList()) {
						DeleteInspectionLink (link, inspection.TvId);
					}
				} else if (currentAttachments.Count == 1) {
					DeleteInspectionLink (currentAttachments [0], inspection.TvId);
				}

				return;
			}

			// Without an exact match, more than one old link for this pipe leaves no single link
			// to replace.
			if (currentAttachments.Count > 1) {
				throw new CityworksServiceException (CommonEnums.StatusCodes.Error,
					Translation.Txt(CLASS_NAME, "AmbiguousInspectionLink",
					"Cannot identify which existing TV inspection link to replace"));
			}

			var oldLink = currentAttachments.FirstOrDefault ();
			if (oldLink != null && String.IsNullOrWhiteSpace (oldLink.Id)) {
				throw new CityworksServiceException (CommonEnums.StatusCodes.Error,
					Translation.Txt(CLASS_NAME, "MissingAttachmentId",
					"Cannot replace a TV inspection link without its attachment ID"));
			}

			// The new link inherits the old link's title, description and comments so that the
			// replacement keeps its metadata.
			var link2 = new ActivityFileLink()
			{
				ActivitySid = inspection.TvId,
				Path = url,
				ActivityType = CityworksEnums.AttachmentType.TVINSPECTION,
				AttachmentType = CityworksEnums.AttachmentFileType.URL,
				Title = oldLink?.Title,
				Description = oldLink?.Description,
				Comments = oldLink?.Comments,
			};

			// The link is added and checked before the old one is deleted, so a failed add leaves
			// the old link in place.
			if (_service.AddActivityFileLink(link2)?.Attachment != url) {
				throw new CityworksServiceException (
					CommonEnums.StatusCodes.Error,
					Translation.Txt(CLASS_NAME, "InspectionLinkAddFailed",
						"Failed to add the TV inspection link"));
			}

			if (oldLink != null) {
				DeleteInspectionLink (oldLink, inspection.TvId);
			}
		}

		protected static string BuildInspectionLinkUrl(string mediaPath, string pipeId)
		{
			var url = GetMainProjectUrl(mediaPath);
			// A path that is not absolute is returned as it is, without section-view parameters.
			if (!Uri.TryCreate(url, UriKind.Absolute, out var uri)) {
				return url;
			}

			var builder = new UriBuilder(uri);
			// Hash-routed URLs carry their parameters inside the fragment, after the route;
			// otherwise they go in the real query.
			if (!String.IsNullOrEmpty(uri.Fragment)) {
				var fragment = uri.Fragment.Substring(1);
				var queryStart = fragment.IndexOf('?');
				var route = queryStart >= 0 ? fragment.Substring(0, queryStart) : fragment;
				var fragmentQuery = queryStart >= 0 ? fragment.Substring(queryStart + 1) : String.Empty;
				builder.Fragment = route + "?" + SetInspectionQueryParameters(fragmentQuery, pipeId);
			} else {
				builder.Query = SetInspectionQueryParameters(uri.Query, pipeId);
			}

			return builder.Uri.AbsoluteUri;
		}

		/// <summary>
		/// Example: "?a=1&amp;Type=X&amp;filter=Y" with pipe "P 1" yields
		/// "a=1&amp;type=SECTION_VIEW&amp;filter=P%201". Existing type and filter pairs are dropped
		/// in any case, empty pairs are removed, and the other pairs keep their order.
		/// </summary>
		private static string SetInspectionQueryParameters(string existingQuery, string pipeId)
		{
			var parameters = (existingQuery ?? String.Empty)
				.TrimStart('?')
				.Split('&')
				.Where(parameter => !String.IsNullOrEmpty(parameter))
				.Where(parameter => !IsQueryParameter(parameter, "type") &&
				                    !IsQueryParameter(parameter, "filter"))
				.ToList();

			parameters.Add("type=SECTION_VIEW");
			parameters.Add("filter=" + Uri.EscapeDataString(pipeId ?? String.Empty));

			return String.Join("&", parameters);
		}

		private static bool IsQueryParameter(string parameter, string parameterName)
		{
			var separatorIndex = parameter.IndexOf('=');
			var name = separatorIndex >= 0 ? parameter.Substring(0, separatorIndex) : parameter;
			// A plus sign is read as a space before unescaping, and a pair without "=" is named by
			// its whole text.
			var decodedName = Uri.UnescapeDataString(name.Replace('+', ' '));

			return String.Equals(decodedName, parameterName, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Trims a work order URL back to the project's main page, checking the fragment before the
		/// path. Example: path "/p/7/work-order/12" becomes "/p/7/main" with any query kept.
		/// </summary>
		private static string GetMainProjectUrl(string mediaPath)
		{
			if (!Uri.TryCreate(mediaPath, UriKind.Absolute, out var uri)) {
				return mediaPath;
			}

			var builder = new UriBuilder(uri);
			var fragment = uri.Fragment;
			var workOrderIndex = fragment.IndexOf("/work-order/", StringComparison.OrdinalIgnoreCase);
			if (workOrderIndex >= 0) {
				// Substring skips the leading "#" and drops everything from "/work-order/" on,
				// including any query inside the fragment.
				builder.Fragment = fragment.Substring(1, workOrderIndex - 1).TrimEnd('/') + "/main";
				return builder.Uri.AbsoluteUri;
			}

			workOrderIndex = uri.AbsolutePath.IndexOf("/work-order/", StringComparison.OrdinalIgnoreCase);
			if (workOrderIndex >= 0) {
				builder.Path = uri.AbsolutePath.Substring(0, workOrderIndex).TrimEnd('/') + "/main";
				return builder.Uri.AbsoluteUri;
			}

			// URLs without a work order segment are returned unchanged.
			return mediaPath;
		}

		private void DeleteInspectionLink(TvInspectionAttachment link, string tvId)
		{
			// Without an id the service cannot be told which attachment to delete.
			if (String.IsNullOrWhiteSpace(link.Id)) {
				throw new CityworksServiceException(CommonEnums.StatusCodes.Error,
					Translation.Txt(CLASS_NAME, "MissingAttachmentId",
						"Cannot replace a TV inspection link without its attachment ID"));
			}

			_service.DeleteTvInspectionAttachment(link.Id, tvId);
		}

		/// <summary>
		/// Any valvaria link showing this pipe's section view matches, whatever its host or route.
		/// The type is compared ignoring case, but the pipe id must match exactly.
		/// </summary>
		private static bool IsInspectionViewLinkForPipe(string value, string pipeId)
		{
			if (!Uri.TryCreate(value, UriKind.Absolute, out var uri) || !IsValvariaWebUrl(value)) {
				return false;
			}

			// Matches through GetQueryParameter, so the parameters may sit in either the fragment
			// query or the real query.
			return String.Equals(GetQueryParameter(uri, "type"), "SECTION_VIEW",
					   StringComparison.OrdinalIgnoreCase) &&
			       String.Equals(GetQueryParameter(uri, "filter"), pipeId, StringComparison.Ordinal);
		}

		private static string GetQueryParameter(Uri uri, string parameterName)
		{
			if (uri == null) {
				return null;
			}

			// The fragment's query is searched before the real query, and the first pair whose
			// name matches is returned.
			var queryParts = new List<string>();
			var fragment = uri.Fragment;
			var fragmentQueryStart = fragment.IndexOf('?');
			if (fragmentQueryStart >= 0) {
				queryParts.Add(fragment.Substring(fragmentQueryStart + 1));
			}

			queryParts.Add(uri.Query);
			foreach (var queryPart in queryParts) {
				foreach (var parameter in queryPart.TrimStart('?').Split('&')) {
					var separatorIndex = parameter.IndexOf('=');
					// Pairs without "=" have no value and are ignored.
					if (separatorIndex < 0) {
						continue;
					}

					var name = Uri.UnescapeDataString(parameter.Substring(0, separatorIndex).Replace('+', ' '));
					if (!String.Equals(name, parameterName, StringComparison.OrdinalIgnoreCase)) {
						continue;
					}

					var value = parameter.Substring(separatorIndex + 1).Replace('+', ' ');
					return Uri.UnescapeDataString(value);
				}
			}

			return null;
		}

		private static bool HasSameLinkMetadata(
			TvInspectionAttachment first,
			TvInspectionAttachment second)
		{
			// Ordinal comparison treats two null values as equal.
			return String.Equals(first.Title, second.Title, StringComparison.Ordinal) &&
			       String.Equals(first.Description, second.Description, StringComparison.Ordinal) &&
			       String.Equals(first.Comments, second.Comments, StringComparison.Ordinal);
		}

		/// <summary>
		/// Only http or https on valvaria.com or one of its subdomains counts. A trailing dot on
		/// the host is trimmed, and the leading dot in the suffix keeps hosts like "xvalvaria.com"
		/// out. A null or relative value returns false.
		/// </summary>
		private static bool IsValvariaWebUrl(string value)
		{
			if (!Uri.TryCreate(value, UriKind.Absolute, out var uri) ||
			    (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)) {
				return false;
			}

			var host = uri.Host.TrimEnd('.');
			return host.Equals("valvaria.com", StringComparison.OrdinalIgnoreCase) ||
			       host.EndsWith(".valvaria.com", StringComparison.OrdinalIgnoreCase);
		}

		private void AddInspectionAttachments(TvInspection inspection, List<TvInspectionAttachment> existingInspAttachments)
		{
			// A video is skipped when it is empty or an existing attachment has exactly the same
			// string.
			if (!String.IsNullOrEmpty(inspection.VideoLocation)
			    && !existingInspAttachments.Exists(x => x.Attachment == inspection.VideoLocation)) {
				// The choice depends on the media export path, not on the video location. An
				// absolute http or https media path means the video is linked by URL; anything
				// else, including null, uploads it as a file.
				if (Uri.TryCreate(_mediaExportPath, UriKind.Absolute, out var url)
				     && url.Scheme.In(Uri.UriSchemeHttp, Uri.UriSchemeHttps)) {
					var link = new ActivityFileLink() {
						ActivitySid = inspection.TvId,
						Path = inspection.VideoLocation,
						ActivityType = CityworksEnums.AttachmentType.TVINSPECTION,
						AttachmentType = CityworksEnums.AttachmentFileType.URL
					};
					_service.AddActivityFileLink(link);
				} else {
					var video = new TvInspectionAttachment() {
						TvId = inspection.TvId,
						Filename = inspection.VideoLocation,
						AttachmentType = CityworksEnums.AttachmentFileType.ATTACHMENT
					};
					_service.AddTvInspectionAttachment(video);
				}
			}
		}

		private void AddObservationAttachments(TvInspection inspection)
		{
			// Only observations that already have ids are included when looking up existing
			// attachments.
			var obsIdList = inspection.TvObservations
				.Where(o => !string.IsNullOrEmpty(o.ObservationId))
				.Select(o => o.ObservationId);
			// An image is skipped when any observation of this inspection already has an
			// attachment with the same string, and the lookup is made for each observation that
			// has an image.
			foreach (var o in inspection.TvObservations
				.Where(o => !string.IsNullOrEmpty(o.TvImage)
				            && !_service.GetTvObservationAttachments(obsIdList)
					            .Exists(x => x.Attachment == o.TvImage))) {
				// As for videos, the media export path decides between a URL link and a file
				// upload.
				if (Uri.TryCreate(_mediaExportPath, UriKind.Absolute, out var url)
				    && url.Scheme.In(Uri.UriSchemeHttp, Uri.UriSchemeHttps)) {
					var link = new ActivityFileLink() {
						ActivitySid = o.ObservationId,
						Path = o.TvImage,
						ActivityType = CityworksEnums.AttachmentType.TVOBSERVATION,
						AttachmentType = CityworksEnums.AttachmentFileType.URL
					};
					_service.AddActivityFileLink(link);
				} else {
					var attachment = new TvObsvAttachment() {
						ObservationId = o.ObservationId,
						Filename = o.TvImage,
						AttachmentType = CityworksEnums.AttachmentFileType.ATTACHMENT
					};
					_service.AddTvObservationAttachment(attachment);
				}
			}
		}

		private TvInspectionBase ConvertToTvInspectionBase(TvInspection inspection)
		{
			// The JSON round trip copies the properties that TvInspectionBase shares by name with
			// the inspection and drops the rest.
			return JsonConvert.DeserializeObject<TvInspectionBase>(
				JsonConvert.SerializeObject(inspection));
		}

		private void SyncInspectionObservations(TvInspection inspection)
		{
			foreach (var o in inspection.TvObservations) {
				// Only a null id means a new observation; an empty string id goes to the update
				// call.
				if (o.ObservationId == null) {
					o.TvId = inspection.TvId;
					var res = _service.AddTvObservation(o);
					// The returned id is stored both on the observation and on its foreign
					// reference.
					o.VxObservation.OBS_Foreign_REF = o.ObservationId = res.ObservationId;
				} else {
					_service.UpdateTvObservation (o);
				}
			}
		}

		public static void HandleCityworksServiceException(IExchangeLogger logger, CityworksServiceException exception)
		{
			// Statuses not listed here are not logged, and the caller still rethrows them.
			switch (exception.Status) {
				case CommonEnums.StatusCodes.Unauthorized:
					logger.WriteErrorLine(Translation.Txt(CLASS_NAME, "UnauthorizedException","Operation failed - Unauthorized"));
					break;
				case CommonEnums.StatusCodes.InvalidCredentials:
					logger.WriteErrorLine(Translation.Txt(CLASS_NAME, "InvalidCredentialsException","Operation failed - Invalid credentials"));
					break;
				case CommonEnums.StatusCodes.ConnectionError:
					logger.WriteErrorLine(Translation.Txt(CLASS_NAME, "ConnectionErrorException", "Operation failed - Problems with connection to server. {0}",
						exception.Message));
					// Details are written as indented JSON only when they exist and are not empty.
					if (exception.Details?.Any() == true) {
						var errors = JsonConvert.SerializeObject(exception.Details, Formatting.Indented);
						logger.WriteErrorLine(errors);
					}
					break;
				case CommonEnums.StatusCodes.Error:
					logger.WriteErrorLine(Translation.Txt(CLASS_NAME, "Error:", "Operation failed - Check logs for details"));
					if (exception.Details?.Any() == true) {
						var errors = JsonConvert.SerializeObject(exception.Details, Formatting.Indented);
						logger.WriteErrorLine(errors);
					}
					break;
			}
		}
	}
}
