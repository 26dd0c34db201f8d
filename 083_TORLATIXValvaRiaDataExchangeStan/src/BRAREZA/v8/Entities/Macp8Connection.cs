namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    using System;
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    /// <summary>
    ///     Represents a MACP connection from a file.
    /// </summary>
    public class Macp8Connection
    {
        /// <summary>
        ///     Gets or sets the connection id.
        /// </summary>
        [PacpName("ConnectionID")]
        public Guid ConnectionId { get; set; }

        /// <summary>
        ///     Gets or sets the inspection id.
        /// </summary>
        [PacpName("InspectionID")]
        public Guid InspectionId { get; set; }

        /// <summary>
        ///     Gets or sets the pipe number.
        /// </summary>
        [PacpName("Pipe_Number")]
        public string PipeNumber { get; set; }

        /// <summary>
        ///     Gets or sets the clock position.
        /// </summary>
        [PacpName("Clock_Position")]
        public int ClockPosition { get; set; }

        /// <summary>
        ///     Gets or sets the rim to invert.
        /// </summary>
        [PacpName("Rim_To_Invert")]
        public string RimToInvert { get; set; }

        /// <summary>
        ///     Gets or sets the direction.
        /// </summary>
        [PacpName("Direction")]
        public string Direction { get; set; }

        /// <summary>
        ///     Gets or sets the material.
        /// </summary>
        [PacpName("Material")]
        public string Material { get; set; }

        /// <summary>
        ///     Gets or sets the shape.
        /// </summary>
        [PacpName("Shape")]
        public string Shape { get; set; }

        /// <summary>
        ///     Gets or sets the height.
        /// </summary>
        [PacpName("Height")]
        public int? Height { get; set; }

        /// <summary>
        ///     Gets or sets the width.
        /// </summary>
        [PacpName("Width")]
        public int? Width { get; set; }

        /// <summary>
        ///     Gets or sets the pipe condition.
        /// </summary>
        [PacpName("Pipe_Condition")]
        public string PipeCondition { get; set; }

        /// <summary>
        ///     Gets or sets the seal condition.
        /// </summary>
        [PacpName("Pipe_Seal_Condition")]
        public string SealCondition { get; set; }

        /// <summary>
        ///     Gets or sets the pipe type.
        /// </summary>
        [PacpName("Pipe_Type")]
        public string PipeType { get; set; }

        /// <summary>
        ///     Gets or sets the structure id.
        /// </summary>
        [PacpName("StructureID")]
        public string StructureId { get; set; }

        /// <summary>
        ///     Gets or sets the comments.
        /// </summary>
        [PacpName("Pipe_Comments")]
        public string Comments { get; set; }
    }
}
