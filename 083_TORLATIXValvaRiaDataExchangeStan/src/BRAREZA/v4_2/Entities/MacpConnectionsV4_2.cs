/*
 * One row of a PACP connections table. Each property's PacpName attribute gives the column it maps
 * to, so renaming a property does not change the column.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities
{
    public class MacpConnectionsV4_2
    {
        [PacpName("ConnectionID")]
        public int ConnectionId { get; set; }

        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        [PacpName("Pipe_Number")]
        public string PipeNumber { get; set; }

        [PacpName("Clock_Position")]
        public int? ClockPosition { get; set; }

        [PacpName("Rim_To_Invert")]
        public string RimToInvert { get; set; }

        [PacpName("Direction")]
        public string Direction { get; set; }

        [PacpName("Material")]
        public string Material { get; set; }

        [PacpName("Shape")]
        public string Shape { get; set; }

        /// <summary>
        /// The property names differ from the column names: Height is the Diam_1 column and Width
        /// is Diam_2.
        /// </summary>
        [PacpName("Diam_1")]
        public int? Height { get; set; }

        [PacpName("Diam_2")]
        public int? Width { get; set; }

        [PacpName("Seal_Condition")]
        public string SealCondition { get; set; }

        [PacpName("Special_Condition")]
        public string SpecialCondition { get; set; }

        [PacpName("Structure_ID")]
        public string StructureId { get; set; }
    }
}
