using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Core.Models;
using ValvaRia.Measurement3D.Models;
using TORLATIX.ValvaRia.LOGIC.InspectionOperations;

namespace ValvaRia.Measurement3D.VX.Helper
{
    /// <summary>
    /// information of a lateral resulting from a measurement, that gets collected until the full lateral information is available
    /// </summary>
    internal class CollectedLateralConnectorInformation
    {
        /// <summary>
        /// Lateral
        /// </summary>
        public SECTION Lateral { get; set; }

        /// <summary>
        /// Parent section
        /// </summary>
        public SECTION ParentSection { get; set; }

        /// <summary>
        /// Connector Node
        /// </summary>
        public Node ConnectorNode { get; set; }

        /// <summary>
        /// WKT of the parent inspection
        /// </summary>
        public ShapeWKT ParentInspectionShapeWKT { get; set; } 

        /// <summary>
        /// the inspection the lateral is part of
        /// </summary>
        public SectionInspection ParentInspection { get; set; }

        /// <summary>
        /// The observation the lateral is attached to
        /// </summary>
        public Observation ObservationAttachedTo { get; set; }

        /// <summary>
        /// WKT of the lateral
        /// </summary>
        public ShapeWKT LateralShapeWKT { get; set; }

        /// <summary>
        /// THE observation point of the connector
        /// </summary>
        public Point3D? ObservationPoint { get; set; }

        /// <summary>
        /// WKT of the parent section
        /// </summary>
        public ShapeWKT ParentSectionShapeWKT { get; set; }

        /// <summary>
        /// Returns the clock position
        /// </summary>
        /// <returns></returns>
        public int GetClockPosition()
        {
            // Returns 0 when the observation has no clock position. Throws when
            // ObservationAttachedTo is unset.
            return this.ObservationAttachedTo.ClockPosition.GetValueOrDefault();
        }

        /// <summary>
        /// Returns the distance
        /// </summary>
        /// <returns></returns>
        public double? GetDistance()
        {
            return this.ObservationAttachedTo.Distance;
        }

        /// <summary>
        /// Get reversed section shape
        /// </summary>
        /// <returns></returns>
        public ShapeWKT GetReversedSectionShape()
        {
            // Returns null when no parent section shape is set. The shape is deep-copied before
            // reversing so the stored shape keeps its direction.
            ShapeWKT reversedSectionShape = null;
            if (this.ParentSectionShapeWKT != null)
            {
                reversedSectionShape = this.ParentSectionShapeWKT.DeepCopy();
                reversedSectionShape.ReverseShape();
            }
            return reversedSectionShape;
        }

        /// <summary>
        /// Get reversed inspection shape
        /// </summary>
        /// <returns></returns>
        public ShapeWKT GetReversedInspectionShape()
        {
            // The inspection shape is preferred. Failing that, the section shape is used and
            // oriented by inspection direction: reversed for downstream, and reversed twice, back
            // to the section's own order, for any other direction.
            ShapeWKT reversedInspectionShape = null;
            if (this.ParentInspectionShapeWKT != null)
            {
                reversedInspectionShape = this.ParentInspectionShapeWKT.DeepCopy();
                reversedInspectionShape.ReverseShape();
            }
            else
            {
                reversedInspectionShape = this.GetReversedSectionShape();
                // Throws when ParentInspection is unset and no inspection shape exists.
                if (this.ParentInspection.InspectionDirection.GetValueOrDefault() != (int)InspectionDirection.Downstream && reversedInspectionShape != null)
                {
                    reversedInspectionShape.ReverseShape();
                }
            }

            return reversedInspectionShape;
        }
    }
}
