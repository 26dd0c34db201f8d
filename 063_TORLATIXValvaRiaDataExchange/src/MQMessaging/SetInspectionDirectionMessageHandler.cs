/*
 * Applies an inspection-direction update received as a serialized SetInspectionDirectionMessage.
 * It deserializes the message, finds the SECINSP row by primary key inside a user-database action,
 * writes the direction and saves.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.LOGIC.InspectionOperations;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ValvaRia.DataExchange.MQMessaging
{
    public static class SetInspectionDirectionMessageHandler
    {
        public static void Handle(string message)
        {
            SetInspectionDirectionMessage setInspDirMessage = message.Deserialize<SetInspectionDirectionMessage>();
            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                var inspection = dbContext.SECINSP.FirstOrDefault(x => x.INS_PK == setInspDirMessage.InspectionId);
                if (inspection != null)
                {
                    // The column stores the enum's underlying integer value, so the order of the
                    // InspectionDirection values must stay fixed.
                    inspection.INS_InspectionDir = (int)setInspDirMessage.Direction;
                }
                dbContext.SaveAndSendMessages();
            });
        }
    }

    /// <summary>
    /// Shape of the payload that Handle deserializes: the target inspection key and the new
    /// direction.
    /// </summary>
    [Serializable]
    public class SetInspectionDirectionMessage
    {
        public Guid InspectionId { get; set; }
        public InspectionDirection Direction { get; set; }
    }
}
