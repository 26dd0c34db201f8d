/*
 * Links the inspection to a camera equipment row keyed by HI006. An existing "CAM" entry with that
 * key in the model is reused, so repeated headers share one row; otherwise a new one is added. A
 * blank HI006 leaves INS_Camera_REF untouched.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgHiImportEquipmentBuilder
    {
        public void BuildHgEquipment(DATAHGHI hi, SECINSP inspection, ValvariaModelImport vxModel)
        {
            if (string.IsNullOrWhiteSpace(hi.HI006))
            {
                return;
            }

            var existingEquipment = vxModel.Equipments.FirstOrDefault(t => t.EQ_Type == "CAM" && t.EQ_Key == hi.HI006);
            if (existingEquipment == null)
            {
                existingEquipment = new EQUIPMENT
                {
                    EQ_PK = Guid.NewGuid(),
                    EQ_Type = "CAM",
                    EQ_Key = hi.HI006
                };
                vxModel.Equipments.Add(existingEquipment);
            }
            inspection.INS_Camera_REF = existingEquipment.EQ_PK;
        }
    }
}
