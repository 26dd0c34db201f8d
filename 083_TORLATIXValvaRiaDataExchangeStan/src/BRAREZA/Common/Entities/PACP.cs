namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    using System.Collections.Generic;

    /// <summary>
    /// Root object holding every table of an exchange set as a collection. PACP tables and LACP
    /// tables sit side by side and differ only by element type. For example, Conditions holds
    /// PacpConditions while LacpConditions holds LacpConditions.
    /// </summary>
    public abstract class PACP
    {
        /// <summary>
        /// Every collection starts empty rather than null, so callers can add to it straight away.
        /// A setter can still replace a list later, so a consumer cannot assume non-null after
        /// construction.
        /// </summary>
        public PACP()
        {
            // These properties are virtual, so any subclass override of a setter runs during this
            // constructor, before the subclass's own constructor body.
            DbVersions = new List<XacpVersion>();
            // DbVersions and PacpVersions both hold XacpVersion items, but they are separate
            // lists.
            PacpVersions = new List<XacpVersion>();
            Inspections = new List<PacpInspection>();
            MediaConditions = new List<PacpMediaConditions>();
            Conditions = new List<PacpConditions>();
            MediaInspections = new List<PacpMediaInspections>();
            PacpCustomFields = new List<PacpCustomField>();
            PacpCustomLabels = new List<PacpCustomLabel>();
            PacpRatings = new List<PacpRating>();
            // The LACP lists are created alongside the PACP ones. A set with no lateral data still
            // exposes them, empty.
            LacpInspections = new List<LacpInspection>();
            this.LacpMediaConditions = new List<LacpMediaConditions>();
            this.LacpConditions = new List<LacpConditions>();
            this.LacpMediaInspections = new List<LacpMediaInspections>();
            LacpCustomFields = new List<LacpCustomField>();
            LacpCustomLabels = new List<LacpCustomLabel>();
            LacpRatings = new List<LacpRating>();
        }

        /// <summary>
        /// PACP DB Versions
        /// </summary>
        public virtual ICollection<XacpVersion> DbVersions { get; set; }

        /// <summary>
        /// PACP Versions
        /// </summary>
        public virtual ICollection<XacpVersion> PacpVersions { get; set; }

        /// <summary>
        /// PACP Inspections
        /// </summary>
        public virtual ICollection<PacpInspection> Inspections { get; set; }

        /// <summary>
        /// Media Inspections
        /// </summary>
        public virtual ICollection<PacpMediaInspections> MediaInspections { get; set; }


        /// <summary>
        /// Conditions
        /// </summary>
        public virtual ICollection<PacpConditions> Conditions { get; set; }

        /// <summary>
        /// Media Conditions
        /// </summary>
        public virtual ICollection<PacpMediaConditions> MediaConditions { get; set; }

        /// <summary>
        /// Custom Fields
        /// </summary>
        public virtual ICollection<PacpCustomField> PacpCustomFields { get; set; }

        /// <summary>
        /// Custom Column Labels
        /// </summary>
        public virtual ICollection<PacpCustomLabel> PacpCustomLabels { get; set; }

        /// <summary>
        ///  Ratings
        /// </summary>
        public virtual ICollection<PacpRating> PacpRatings { get; set; }

        /// <summary>
        /// LACP Inspections
        /// </summary>
        public virtual ICollection<LacpInspection> LacpInspections { get; set; }

        /// <summary>
        /// LACP Media Inspections
        /// </summary>
        public virtual ICollection<LacpMediaInspections> LacpMediaInspections { get; set; }


        /// <summary>
        /// LACP Conditions
        /// </summary>
        public virtual ICollection<LacpConditions> LacpConditions { get; set; }

        /// <summary>
        /// LACP Media Conditions
        /// </summary>
        public virtual ICollection<LacpMediaConditions> LacpMediaConditions { get; set; }

        /// <summary>
        /// LACP Custom Fields
        /// </summary>
        public virtual ICollection<LacpCustomField> LacpCustomFields { get; set; }

        /// <summary>
        /// LACP Custom Labels
        /// </summary>
        public virtual ICollection<LacpCustomLabel> LacpCustomLabels { get; set; }

        /// <summary>
        /// LACP Ratings
        /// </summary>
        public virtual ICollection<LacpRating> LacpRatings { get; set; }
    }
}
