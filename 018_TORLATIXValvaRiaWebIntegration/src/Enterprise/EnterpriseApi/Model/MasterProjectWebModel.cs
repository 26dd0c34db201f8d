/*
 * Master project together with its work orders, as received from GetMasterProjectsAsync.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    [Serializable]
    public class MasterProjectWebModel : MasterProjectInfo
    {
        /// <summary>
        /// Excluded from XML serialization. The list is still filled from the API reply and then
        /// stamped with parent ids.
        /// </summary>
        [XmlIgnore]
        public List<WorkOrderInfo> WorkOrderSimplyModels { get; set; }
    }
}
