/*
 * Reply to work order creation, carrying the new project's id and its company id. Either may be
 * null.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class CreateProjectResponse
    {
        public Guid? CompanyId { get; set; }
        public Guid? ProjectId { get; set; }
    }
}
