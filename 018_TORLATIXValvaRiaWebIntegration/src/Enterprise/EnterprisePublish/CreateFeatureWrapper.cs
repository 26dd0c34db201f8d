/*
 * Plain data holder pairing two string lists, Sections and Nodes, with no behaviour.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish {
	public class CreateFeatureWrapper {

		public List<string> Sections { get; set; }

		public List<string> Nodes { get; set; }
	}
}
