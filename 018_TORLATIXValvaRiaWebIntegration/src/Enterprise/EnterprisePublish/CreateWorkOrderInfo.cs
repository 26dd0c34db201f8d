/*
 * Plain data holder for a new work order: a name, the project, master project and company ids, and
 * an integer CrationPercentage.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish {

	public class CreateWorkOrderInfo {

		public string Name { get; set; }

		public Guid ProjectId { get; set; }

		public Guid MasterProjectId { get; set; }

		public Guid CompanyId { get; set; }

		public int CrationPercentage { get; set; }
	}
}
