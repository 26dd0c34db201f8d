/*
 * Serializable master project record as returned by the enterprise API. MasterProjectWebModel
 * extends it with its work orders.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    [Serializable]
    public class MasterProjectInfo
    {
        public Guid Id { get; set; }
        public Guid? ProjectId { get; set; }
        public Guid? CompanyId { get; set; }
        public string Name { get; set; }
        public MasterProjectStatus Status { get; set; }

        public DateTime CreationDate { get; set; }
    }
}
