using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    /// <summary>
    /// Stores the changed entities, gets rendered in viewport.
    /// </summary>
    internal class ChangedEntities
    {
        /// <summary>
        /// Renderable node circles.
        /// </summary>
        public List<Entity> Nodes { get; set; } = [];

        /// <summary>
        /// Renderable imported node circles.
        /// </summary>
        public List<Entity> ImportedNode { get; set; } = [];

        /// <summary>
        /// Renderable section shapes.
        /// </summary>
        public List<Entity> Sections { get; set; } = [];

        /// <summary>
        /// Renderable section inspection shapes.
        /// </summary>
        public List<Entity> SectionInspections { get; set; } = [];

        /// <summary>
        /// Renderable section measurements.
        /// </summary>
        public List<Entity> SectionMeasurements { get; set; } = [];

        /// <summary>
        /// Renderable observation drop lines.
        /// </summary>
        public List<Entity> DropLines { get; set; } = [];

        /// <summary>
        /// Renderable ground lines.
        /// </summary>
        public List<Entity> GroundLines { get; set; } = [];

        /// <summary>
        /// Renderable section labels for 2d.
        /// </summary>
        public List<Entity> SectionLabels2d { get; set; } = [];

        /// <summary>
        /// Renderable Node labels for 2d.
        /// </summary>
        public List<Entity> NodeLabels2d { get; set; } = [];

        /// <summary>
        /// Renderable flow arrows.
        /// </summary>
        public List<Entity> FlowArrows { get; set; } = [];

        /// <summary>
        /// Renderable section measurements labels for 3d.
        /// </summary>
        public List<LeaderAndText> SectionMeasurementLabels3d { get; set; } = [];

        /// <summary>
        /// Renderable observation label for 3d.
        /// </summary>
        public List<LeaderAndText> ObservationCodes { get; set; } = [];

        /// <summary>
        /// Renderable node observation label for 3d.
        /// </summary>
        public List<LeaderAndText> NodeObservationCodes { get; set; } = [];

        /// <summary>
        /// Renderable section labels for 3d.
        /// </summary>
        public List<LeaderAndText> SectionLabels3d { get; set; } = [];

        /// <summary>
        /// Renderable section inspection labels for 3d.
        /// </summary>
        public List<LeaderAndText> SectionInspectionLabels3d { get; set; } = [];

        /// <summary>
        /// Renderable node labels for 3d.
        /// </summary>
        public List<LeaderAndText> NodeLabels3d { get; set; } = [];

        /// <summary>
        /// Renderable node imported labels for 3d.
        /// </summary>
        public List<LeaderAndText> NodeImportedLabels3d { get; set; } = [];
    }
}
