/*
 * Models one component span of a pipe with its start and end distances, internal material, shape,
 * size and lining codes, and the observations that fall on it. ComponentObservationItem wraps one
 * SECOBS record, copies its distance, and points back to the component that AddObservation last
 * attached it to.
 */
using TORLATIX.ValvaRia.Data.EF;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.Helpers
{
    public class Component
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal StartDistance { get; set; }
        public decimal EndDistance { get; set; }

        internal string MaterialCode { get; set; }

        internal string ShapeCode { get; set; }

        internal string PipeDia { get; set; }

        internal string DimensionWidth { get; set; }

        internal string DimensionHeight { get; set; }

        internal string Lining { get; set; }

        internal string LiningTY { get; set; }

        internal string LiningMA { get; set; }

        /// <summary>
        /// The list is public and can be changed directly, but only AddObservation also sets the
        /// back-reference on each item.
        /// </summary>
        public List<ComponentObservationItem> Observations = new List<ComponentObservationItem>();

        /// <summary>
        /// Appends the item and points its Component at this instance, so an item added to two
        /// components refers back to the last one.
        /// </summary>
        internal void AddObservation(ComponentObservationItem observation)
        {
            Observations.Add(observation);
            observation.Component = this;
        }

        /// <summary>
        /// Copies every scalar field but starts with a new empty observation list, so observations
        /// have to be added again through AddObservation.
        /// </summary>
        internal Component Clone()
        {
            return new Component
            {
                Id = Id,
                Name = Name,
                StartDistance = StartDistance,
                EndDistance = EndDistance,
                MaterialCode = MaterialCode,
                ShapeCode = ShapeCode,
                PipeDia = PipeDia,
                DimensionWidth = DimensionWidth,
                DimensionHeight = DimensionHeight,
                Lining = Lining,
                LiningTY = LiningTY,
                LiningMA = LiningMA,
                Observations = new List<ComponentObservationItem>()
            };
        }
    }

    public class ComponentObservationItem
    {
        public ComponentObservationItem(SECOBS observation)
        {
            SECOBS = observation;
            // An OBS_Distance with no value gives a Distance of 0.
            Distance = observation.OBS_Distance.GetValueOrDefault();
        }

        internal int OrderNumber { get; set; }

        internal SECOBS SECOBS { get; set; }

        internal decimal Distance { get; set;}

        internal Component Component { get; set; }
    }
}
