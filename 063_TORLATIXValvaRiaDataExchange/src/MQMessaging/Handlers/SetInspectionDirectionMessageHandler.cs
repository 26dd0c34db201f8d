/*
 * Applies an inspection-direction update received as a serialized message. It deserializes the
 * message, sets the direction on the matching SECINSP row inside a user-database action, and
 * saves.
 */
using System.Linq;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQMessaging.Messages;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.MQMessaging.Handlers
{
    public static class SetInspectionDirectionMessageHandler
    {
        public static void Handle(string message)
        {
            InspectionDirectionMessage setInspDirMessage = message.Deserialize<InspectionDirectionMessage>();
            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                var inspection = dbContext.SECINSP.FirstOrDefault(x => x.INS_PK == setInspDirMessage.InspectionId);
                // An unknown InspectionId changes nothing, but SaveAndSendMessages is still
                // called.
                if (inspection != null)
                {
                    inspection.INS_InspectionDir = setInspDirMessage.Direction;
                }
                dbContext.SaveAndSendMessages();
            });
        }
    }
}
