/*
 * Pushes inspection results from the Tyler standard model back to the Tyler work order service,
 * one work order at a time. HandleRequestInternal fills the shared fields (config, model, service,
 * logger) and connects once, and every private method reads those fields, so none of them works
 * before it runs. For each work order, SyncWorkOrder fetches the server copy and then updates the
 * inspection reading, custom data, comments and user-defined status. It also completes node work
 * orders. Comment ids returned by the service are written onto the linked VX inspections, and
 * TylerSaveTylerIdsInVx copies them from there to the database.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Linq;
using TylerEnums = TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model.TylerEnums;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ExportHandlers
{
    public class TylerExportHandler : DataExchangeHandler
    {
        #region Variables

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ExportHandlers.TylerExportHandler";

        private TylerStandardModel _standardModel;
        private TylerService _service;
        private TylerExportConfig _config;
        private IExchangeLogger _logger;
        private string _mediaExportPath;

        #endregion Variables

        #region Constructor

        public TylerExportHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// A TylerServiceException on one work order is logged and the loop goes on with the next
        /// one, while any other exception leaves the method and stops the remaining work orders.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<TylerExportConfig>();
            _standardModel = context.GetStandardModel<TylerStandardModel>();
            _service = _config.TylerService;
            _service.Connect();
            _logger = context.Logger;

            foreach (var workOrder in _standardModel.WorkOrderUpdates)
            {
                try
                {
                    SyncWorkOrder(workOrder);
                }
                catch(TylerServiceException ex)
                {
                    HandleTylerServiceException(_logger, ex);
                }
            }
        }

        private void SyncWorkOrder(WorkOrderUpdate workOrder)
        {
            WorkOrderBase workOrderFromServer = _service.GetWorkOrderById(workOrder.WorkOrderId);
            // A work order missing on the server is logged as an error and skipped, so none of the
            // later updates are sent for it.
            if (workOrderFromServer == null)
            {
                _logger.WriteErrorLine(Translation.Txt(CLASS_NAME, "WorkOrderNotFound", "Work order with id {0} not found", workOrder.WorkOrderId));
                return;
            }

            // The server's work order number, not the id, labels every logged response and
            // addresses the user-defined status update.
            string woNumber = workOrderFromServer.Number;

            UpdateInspection(workOrder, woNumber);
            UpdateCustomData(workOrder, woNumber);

            // Server comments are fetched once. A local comment is updated only if it has an id
            // and that id is among them; a comment with no id, or with an id the server lacks, is
            // posted as new and takes the new id.
            var comments = _service.GetWorkOrderComments(workOrder.WorkOrderId);

            foreach (var comment in workOrder.Comments)
            {
                if (comment.CommentId.HasValue && comments.Any(c => c.CommentId == comment.CommentId))
                {
                    UpdateWorkOrderComment(woNumber, comment);
                }
                else
                {
                    PostWorkOrderComment(workOrder, comment);
                }
            }

            UpdateUserDefinedStatus(workOrderFromServer);

            // Only node work orders not already in WorkComplete are completed, and only after all
            // the other updates have been sent.
            if (((workOrder.IsNode) && (workOrder.workOrderStatus != TylerEnums.WorkOrderStatus.WorkComplete)))
                MarkWorkOrderComplete(workOrder, woNumber);
        }

        /// <summary>
        /// Builds a single status change to WorkComplete under the configured Tyler user, and any
        /// response text is logged against the work order number.
        /// </summary>
        private void MarkWorkOrderComplete(WorkOrderUpdate workOrder, string woNumber)
        {
            WorkOrderStatusUpdate workOrderStatusUpdate = new WorkOrderStatusUpdate
            {
                WorkOrderId = workOrder.WorkOrderId,
                Status = System.Convert.ToInt32(TylerEnums.WorkOrderStatus.WorkComplete),
                Username = _service.Credentials.TylerUsername,
                Reason = "Inspection Completed" // This should always be hardcoded, and not config.
            };

            var response = _service.UpdateWorkOrderStatus(workOrderStatusUpdate);
            HandleErrorMessage(response, woNumber);

            //
            // The web service sometimes fails the first status update because it
            // attempts to re-create comments that already exist (duplicate create error).
            // A second attempt usually succeeds, so the update is sent twice.
            //
            response = _service.UpdateWorkOrderStatus(workOrderStatusUpdate);
            HandleErrorMessage(response, woNumber);
        }

        /// <summary>
        /// Posts a new comment and stores the returned id on the comment. The id is also written as
        /// text into INS_Foreign_REF of any linked section or node inspection, so that inspection
        /// records which Tyler comment holds it.
        /// </summary>
        private void PostWorkOrderComment(WorkOrderUpdate workOrder, WorkOrderComment comment)
        {
            CommentRequest request = new CommentRequest
            {
                WorkOrderId = workOrder.WorkOrderId,
                Username = _service.Credentials.TylerUsername,
                Comment = comment.Message,
                ExternalCreatedBy = "ValvaRiaVX"
            };

            var response = _service.PostWorkOrderComment(request);
            comment.CommentId = response.CommentId;

            if (comment.VxInspection != null)
            {
                comment.VxInspection.INS_Foreign_REF = comment.CommentId.ToString();
            }

            if (comment.VxNodInspection != null)
            {
                comment.VxNodInspection.INS_Foreign_REF = comment.CommentId.ToString();
            }
        }

        /// <summary>
        /// The comment id is read with Value, and the only call site reaches here when HasValue is
        /// true.
        /// </summary>
        private void UpdateWorkOrderComment(string woNumber, WorkOrderComment comment)
        {
            CommentUpdateRequest request = new CommentUpdateRequest
            {
                CommentId = comment.CommentId.Value,
                Username = _service.Credentials.TylerUsername,
                Comment = comment.Message,
                ExternalLastUpdatedBy = "ValvaRiaVX"
            };

            var response = _service.UpdateWorkOrderComment(request);
            HandleErrorMessage(response, woNumber);
        }

        /// <summary>
        /// The reading sent is HighestSTR converted to its string form, and the response goes
        /// through the same logging as every other update.
        /// </summary>
        private void UpdateInspection(WorkOrderUpdate workOrder, string woNumber)
        {
            InspectionUpdateRequest inspectionUpdateRequest = new InspectionUpdateRequest
            {
                InspectionWorkOrderId = workOrder.WorkOrderId,
                InspectionReading = workOrder.HighestSTR.ToString()
            };

            var responseUpdateWorkOrderInspection = _service.UpdateWorkOrderInspection(inspectionUpdateRequest);
            HandleErrorMessage(responseUpdateWorkOrderInspection, woNumber);
        }

        /// <summary>
        /// Two custom fields are set by fixed names: a null LengthSurveyed is sent as 0, and
        /// HighestOPE is converted to decimal.
        /// </summary>
        private void UpdateCustomData(WorkOrderUpdate workOrder, string woNumber)
        {
            CustomData customData = new CustomData
            {
                User = _service.Credentials.TylerUsername,
                WorkOrderId = workOrder.WorkOrderId,
                ActivityCustomDataItems =
                {
                    new CustomDataItem
                    {
                        customFieldName = "Length Surveyed",
                        numericValue = workOrder.LengthSurveyed.GetValueOrDefault()
                    },
                    new CustomDataItem
                    {
                        customFieldName = "Maintenance Grade",
                        numericValue = (decimal)workOrder.HighestOPE
                    }
                }
            };

            var updateCustomDataMessage = _service.UpdateWorkOrderCustomData(customData);
            HandleErrorMessage(updateCustomDataMessage, woNumber);
        }

        /// <summary>
        /// Any non-empty response is logged as a plain text line rather than an error, prefixed
        /// with the number, e.g. "WorkOrder:1234 - message"; null or empty responses log nothing.
        /// </summary>
        private void HandleErrorMessage(string response, string woNumber)
        {
            if (!string.IsNullOrEmpty(response))
                _logger.WriteTextLine($"WorkOrder:{woNumber} - {response}");
        }

        /// <summary>
        /// The status id is looked up from the status name held in the credentials together with
        /// the work order's servicing department, and the update is then sent by work order number.
        /// </summary>
        private void UpdateUserDefinedStatus(WorkOrderBase workOrderFromServer)
        {
            var servicingDepartmentId = workOrderFromServer.ServicingDepartmentId;
            var userDefinedStatusId = _service.GetUserDefineStatusID(_service.Credentials.UserDefinedStatus, servicingDepartmentId);
            var requestUserDefinedStatus = new UserDefinedStatus
            {
                UserDefinedStatusId = userDefinedStatusId,
                ServicingDepartmentId = servicingDepartmentId
            };
            string userDefinedStatusMessage = _service.UpdateWorkOrderUserDefinedStatus(workOrderFromServer.Number, requestUserDefinedStatus);
            HandleErrorMessage(userDefinedStatusMessage, workOrderFromServer.Number);
        }

        #endregion Methods

        #region Static methods

        /// <summary>
        /// Maps the exception status to a translated error line. For connection and general errors,
        /// any Details are also written as indented JSON, while Ok and unrecognized statuses log
        /// nothing. Being static, it takes the logger as a parameter instead of using the instance
        /// field.
        /// </summary>
        public static void HandleTylerServiceException(IExchangeLogger logger, TylerServiceException exception)
        {
            switch (exception.Status)
            {
                case TylerEnums.StatusCodes.Unauthorized:
                    logger.WriteErrorLine(Translation.Txt(CLASS_NAME, "UnauthorizedException", "Operation failed - Unauthorized"));
                    break;
                case TylerEnums.StatusCodes.InvalidCredentials:
                    logger.WriteErrorLine(Translation.Txt(CLASS_NAME, "InvalidCredentialsException", "Operation failed - Invalid credentials"));
                    break;
                case TylerEnums.StatusCodes.ConnectionError:
                    logger.WriteErrorLine(Translation.Txt(CLASS_NAME, "ConnectionErrorException", "Operation failed - Problems with connection to server. {0}", exception.Message));
                    if (exception.Details?.Any() == true)
                    {
                        var details = JsonConvert.SerializeObject(exception.Details, Formatting.Indented);
                        logger.WriteTextLine(details);
                    }
                    break;
                case TylerEnums.StatusCodes.Error:
                    logger.WriteErrorLine(Translation.Txt(CLASS_NAME, "Error:", "Operation failed - Check logs for details"));
                    if (exception.Details?.Any() == true)
                    {
                        var details = JsonConvert.SerializeObject(exception.Details, Formatting.Indented);
                        logger.WriteTextLine(details);
                    }
                    break;
                case TylerEnums.StatusCodes.Ok:
                default:
                    break;
            }
        }

        #endregion Static methods
    }
}
