using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Observations
{
    /// <summary>
    /// Input bundle for a distance update on one observation; the parent, inspection and
    /// observations are passed as untyped entities so one shape serves both sections and nodes.
    /// </summary>
    public class UpdateDistanceData
    {
        /// <summary>
        /// Gets or sets the parent object (section or node)
        /// </summary>
        public EntityObject Parent { get; set; }

        /// <summary>
        /// Gets or sets the inspection object
        /// </summary>
        public EntityObject Inspection { get; set; }

        /// <summary>
        /// Gets or sets all observations of <see cref="Inspection"/>. <see cref="ModifiedObservation"/> must be included.
        /// </summary>
        public List<EntityObject> Observations { get; set; }

        /// <summary>
        /// Gets or sets the currently modifed observation
        /// </summary>
        public EntityObject ModifiedObservation { get; set; }

        /// <summary>
        /// The field where the observation's distance or starting measurement is stored, singular for inspection and section
        /// </summary>
        public string DistanceField { get; set; }

        /// <summary>
        /// Inspection's length field to modify if needed. This is a function call then! Also, <see langword="string.Empty"/> means the field has been already modified, do not modify!
        /// </summary>
        public string DistanceToGoField { get; set; }
    }
}
