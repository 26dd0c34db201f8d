using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;


using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.VSA_DSS
{
    /// <summary>
    /// Container for the drainage collections of one transfer; each list maps to its own qualified
    /// XML element, so renaming an attribute breaks reading and writing of existing files.
    /// </summary>
    public class Siedlungsentwaesserung : IAbwasser
    {
        /// <summary>
        /// Checks if the current structure or its related components contain data.
        /// </summary>
        /// <returns>Returns true if any of the included data sets are not null and contain at least one entry; otherwise, returns false.</returns>
        public bool HasData()
        {
            // Null-conditional counts make a list set to null by the serializer count as empty
            // instead of throwing; true as soon as any one collection holds an entry.
            return Kanal?.Count > 0 ||
                   Haltung?.Count > 0 ||
                   Haltungspunkt?.Count > 0 ||
                   Normschacht?.Count > 0 ||
                   Abwasserknoten?.Count > 0 ||
                   Deckel?.Count > 0 ||
                   Rohrprofil?.Count > 0 ||
                   Einleitstelle?.Count > 0;
        }

        /// <summary>
        /// Gets or sets a list of objects of type <see cref="Kanal"/>.
        /// </summary>
        [XmlElement("DSS_2020_LV95.Siedlungsentwaesserung.Kanal")]
        public InterlisList<Kanal> Kanal { get; set; } = new InterlisList<Kanal>();

        /// <summary>
        /// Gets or sets a list of objects of type <see cref="Haltung"/>.  
        /// </summary>
        [XmlElement("DSS_2020_LV95.Siedlungsentwaesserung.Haltung")]
        public InterlisList<Haltung> Haltung { get; set; } = new InterlisList<Haltung>();

        /// <summary>
        /// Gets or sets a list of objects of type <see cref="Haltungspunkt"/>.  
        /// </summary>
        [XmlElement("DSS_2020_LV95.Siedlungsentwaesserung.Haltungspunkt")]
        public InterlisList<Haltungspunkt> Haltungspunkt { get; set; } = new InterlisList<Haltungspunkt>();

        /// <summary>
        /// Gets or sets a list of objects of type <see cref="Normschacht"/>.  
        /// </summary>
        [XmlElement("DSS_2020_LV95.Siedlungsentwaesserung.Normschacht")]
        public InterlisList<Normschacht> Normschacht { get; set; } = new InterlisList<Normschacht>();

        /// <summary>
        /// Gets or sets a list of objects of type <see cref="Abwasserknoten"/>.  
        /// </summary>
        [XmlElement("DSS_2020_LV95.Siedlungsentwaesserung.Abwasserknoten")]
        public InterlisList<Abwasserknoten> Abwasserknoten { get; set; } = new InterlisList<Abwasserknoten>();

        /// <summary>
        /// Gets or sets a list of objects of type <see cref="Deckel"/>.  
        /// </summary>
        [XmlElement("DSS_2020_LV95.Siedlungsentwaesserung.Deckel")]
        public InterlisList<Deckel> Deckel { get; set; } = new InterlisList<Deckel>();

        /// <summary>
        /// Gets or sets a list of objects of type <see cref="Rohrprofil"/>.  
        /// </summary>
        [XmlElement("DSS_2020_LV95.Siedlungsentwaesserung.Rohrprofil")]
        public InterlisList<Rohrprofil> Rohrprofil { get; set; } = new InterlisList<Rohrprofil>();

        /// <summary>
        /// Gets or sets a list of objects of type <see cref="Einleitstelle"/>.  
        /// </summary>
        [XmlElement("DSS_2020_LV95.Siedlungsentwaesserung.Einleitstelle")]
        public InterlisList<Einleitstelle> Einleitstelle { get; set; } = new InterlisList<Einleitstelle>();

    }
}
