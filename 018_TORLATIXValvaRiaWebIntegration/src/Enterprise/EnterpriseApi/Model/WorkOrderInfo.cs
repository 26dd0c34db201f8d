/*
 * Work order as listed by the API, and the fuller detail record for one work order. Only
 * ProjectStatus raises change notification, and only when its value actually changes. ProjectInfo
 * is left out of binary serialization. Id is the value the service sends as projectId, while
 * ProjectId is a separate field.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.WebIntegration.Model;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    [Serializable]
    public class WorkOrderInfo : NotifyObject<WorkOrderInfo>
    {

        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        public string Name { get; set; }

        public Guid? MasterProjectId { get; set; }
        public Guid? CompanyId { get; set; }
        /// <summary>
        /// Backing field for ProjectStatus, so the setter can compare the old and new values before
        /// raising the event.
        /// </summary>
        private EnterpriseProjectStatus _status;
public EnterpriseProjectStatus ProjectStatus
        {
            get => _status;
            set
            {
                if(_status != value)
                {
                    _status = value;
                    // Resolves to the expression-based base method and raises PropertyChanged for
                    // "ProjectStatus".
                    RaisePropertyChanged(() => ProjectStatus);

                }

            }
        }
        /// <summary>
        /// False only for Submitted; every other status counts as valid.
        /// </summary>
        public bool ValidWebStatus => ProjectStatus != EnterpriseProjectStatus.Submitted;

        /// <summary>
        /// The attribute targets the auto-property's backing field, so binary serialization skips
        /// it while the public property stays.
        /// </summary>
        [field: NonSerialized] public ProjectInfo ProjectInfo { get; set; }

        public DateTime CreationDate { get; set; }
    }

    /// <summary>
    /// Detailed view of one work order from GetWorkOrderDetailsAsync. The counters are nullable, so
    /// a missing value can be told apart from zero.
    /// </summary>
    public class WorkOrderDetails
    {
        public Guid Id { get; set; }
        public Guid ProjectId { get;  set; }
        public Guid MasterProjectId { get; set; }
        public Guid CompanyId { get; set; }
        public string Name { get; set; }
        public EnterpriseProjectStatus Status { get; set; }
        public int AssetsCount { get; set; }
        public bool DataFromVxInspectionProgress { get; set; }
        public string Operator { get; set; }
        public string Truck { get; set; }
        public Guid? TruckId { get; set; }
        public DateTime? ReturnedFromField { get; set; }
        public int? SectionsCount { get; set; }
        public int? SectionsDoneCount { get; set; }
        public int? NodesCount { get; set; }
        public int? NodesDoneCount { get; set; }
        public int? InspectionsCount { get; set; }
        public int? InspectionsDoneCount { get; set; }
        /// <summary>
        /// Map points are stored as lists of doubles. Their element order is not fixed by this
        /// class.
        /// </summary>
        public List<double> CenterPoint { get; set; }
        public List<double> BottomRightPoint { get; set; }
        public List<double> TopLeftPoint { get; set; }

        public DateTime CreationDate { get; set; }
        public DateTime? CompletionDate { get; set; }

        public bool MergeIsInProgress { get; set; }

        public UploadType UploadType { get; set; }
    }
}
