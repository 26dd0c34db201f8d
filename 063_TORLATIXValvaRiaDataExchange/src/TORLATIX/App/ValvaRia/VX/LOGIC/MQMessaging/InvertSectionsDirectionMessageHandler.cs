/*
 * Handles a queue message listing section keys and inverts each section inside one user-database
 * action. For each section it swaps the from and to node references, reverses its WKT shape, and
 * flips the direction of each inspection that has one set. Sections that are not found, or that
 * lack either node reference, are skipped.
 */
using JetBrains.Annotations;
using System;
using System.Linq;
using TORLATIX.Core.Autonaming;
using TORLATIX.Core.Helpers;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    [UsedImplicitly]
    public class InvertSectionsDirectionMessageHandler
    {
        public void Handle(string message)
        {
            var objKeys = MQTools.Deserialize<Guid[]>(message);

            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                foreach (var objKey in objKeys)
                {
                    var pipe = dbContext.SECTION.SingleOrDefault(x => x.OBJ_PK == objKey);

                    if (pipe == null)
                        continue;

                    // Only sections with both ends set are inverted, so the swap never moves a
                    // missing end to the other side.
                    if (!pipe.OBJ_FromNode_REF.HasValue || !pipe.OBJ_ToNode_REF.HasValue)
                        continue;

                    var fromNodeKey = pipe.OBJ_FromNode_REF;
                    pipe.OBJ_FromNode_REF = pipe.OBJ_ToNode_REF;
                    pipe.OBJ_ToNode_REF = fromNodeKey;

                    var shape = ShapeWKT.Parse(pipe.OBJ_Shape_WKT);
                    shape?.ReverseShape();
                    pipe.OBJ_Shape_WKT = shape?.ToWKTString();

                    foreach (var section in pipe.Inspections)
                    {
                        if (section.INS_InspectionDir.HasValue)
                            section.INS_InspectionDir = InspectionDirectionHelper.GetFlippedInspectionDirection(section.INS_InspectionDir.Value);
                    }
                }

                // A single save after the loop commits every inverted section together.
                dbContext.SaveAndSendMessages();
            });
        }
    }
}
