/*
 * Collects the entities an import produces, one list per table, together with the default template
 * and catalog keys for sections, laterals and nodes. A reader step fills the lists and a later
 * step writes them. The constructor gives nearly every list an empty instance, so it can be
 * appended to straight away.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public class ValvariaModelImport
    {
        /// <summary>
        /// TemplatePK of the section template
        /// </summary>
        public Guid DefaultSecTemplateId { get; set; }

        /// <summary>
        /// TemplatePK of the section catalog
        /// </summary>
        public Guid DefaultSecCatalogId { get; set; }


        /// <summary>
        /// The lateral and node keys pair up the same way as the section template and catalog keys
        /// above.
        /// </summary>
        public Guid DefaultLatTemplateId { get; set; }

        public Guid DefaultLatCatalogId { get; set; }

        public Guid DefaultNodTemplateId { get; set; }

        public Guid DefaultNodCatalogId { get; set; }

        /// <summary>
        /// Lists, not sequences: entities are added while reading, and the same objects remain
        /// available to later steps.
        /// </summary>
        public List<SECTION> Sections { get; set; }

        public List<SECINSP> SectionInspections { get; set; }

        public List<SECOBS> SectionObservations { get; set; }

        public List<SECOBSMM> SectionMedias { get; set; }

        public List<SECSTAT> SectionStat { get; set; }

        public List<SECMES> MeasurementSections { get; set; }

        public List<SECMP> MeasurementSectionPoints { get; set; }

        public List<NODSTAT> NodeStat { get; set; }

        public List<NODE> Nodes { get; set; }

        public List<NODPART> NodeParts { get; set; }

        public List<NODINSP> NodeInspections { get; set; }

        public List<NODOBS> NodeObservations { get; set; }

        public List<NODOBSMM> NodeObservationMedias { get; set; }

        public List<NODENTRY> NodeEntries { get; set; }

        public List<NODMES> MeasurementNodes { get; set; }

        public List<NODMP> MeasurementNodePoints { get; set; }

        public List<LOCATION> Locations { get; set; }

        public List<JOB> Jobs { get; set; }

        public List<JOBPX> Jobpxs { get; set; }

        public List<PROJECT> Projects { get; set; }

        public List<USRVER> UserVersions { get; set; }

        public List<OPERATOR> Operators { get; set; }

        public List<EQUIPMENT> Equipments { get; set; }

        public List<PARTICIPANT> Participants { get; set; }

        public List<TECHASST> TechnicalAssets { get; set; }

        public List<NODBLDG> NodeBuildings { get; set; }
        
        public List<DOCU> Documents { get; set; }

        /// <summary>
        /// This is the one list the constructor leaves null, so it must be assigned before anything
        /// is added to it.
        /// </summary>
        public List<DOCUX> Docuxs { get; set; }

        public List<USRLIST> UsrLists { get; set; }

        /// <summary>
        /// Builds the empty lists; the Guid keys stay unset until assigned.
        /// </summary>
        public ValvariaModelImport()
        {
            Sections = new List<SECTION>();
            SectionInspections = new List<SECINSP>();
            SectionObservations = new List<SECOBS>();
            SectionMedias = new List<SECOBSMM>();
            SectionStat = new List<SECSTAT>();
            MeasurementSections = new List<SECMES>();
            MeasurementSectionPoints = new List<SECMP>();
            Nodes = new List<NODE>();
            NodeInspections = new List<NODINSP>();
            NodeObservations = new List<NODOBS>();
            NodeObservationMedias = new List<NODOBSMM>();
            NodeStat = new List<NODSTAT>();
            NodeParts = new List<NODPART>();
            NodeEntries = new List<NODENTRY>();
            MeasurementNodes = new List<NODMES>();
            MeasurementNodePoints = new List<NODMP>();
            Locations = new List<LOCATION>();
            Jobs = new List<JOB>();
            Jobpxs = new List<JOBPX>();
            Operators = new List<OPERATOR>();
            Projects = new List<PROJECT>();
            UserVersions = new List<USRVER>();
            Equipments = new List<EQUIPMENT>();
            Participants = new List<PARTICIPANT>();
            TechnicalAssets = new List<TECHASST>();
            NodeBuildings = new List<NODBLDG>();
            Documents = new List<DOCU>();
            UsrLists = new List<USRLIST>();
        }
    }
}
