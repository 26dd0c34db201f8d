using System;

namespace TORLATIX.ValvaRia.MQMessaging.Messages
{
    /// <summary>
    /// Сообщение, содержащее информацию о направлении инспекции
    /// </summary>
[Serializable]
    public class InspectionDirectionMessage
    {
        /// <summary>
        /// Идентификатор инспекции
        /// </summary>
        public Guid InspectionId { get; set; }
        /// <summary>
        /// Направление инспекции
        /// </summary>
        public int Direction { get; set; }
    }
}
