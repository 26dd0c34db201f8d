/*
 * Holds the entity sets read for an export, one IEnumerable per table, plus two checks that tell
 * country-specific projects apart. The Austria template keys live in a static list that every
 * instance shares and that SetAustriaTemplatePks only grows. IsAustriaProject and
 * IsSwissFrenchProject re-evaluate the Jobs and Projects sets each time they are read, so those
 * sets must be assigned first.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public class ValvariaModelExport
    {
        #region Austrian Projects

        /// <summary>
        /// Static: keys registered once apply to every export instance in the process, and nothing
        /// removes them.
        /// </summary>
        private static List<Guid> m_austriaTemplatePks = new List<Guid>();

        public static void SetAustriaTemplatePks(IEnumerable<Guid> pks)
        {
            m_austriaTemplatePks.AddRange(pks);
            // Duplicates are dropped and first-seen order is kept: {A, B} plus {B, C} gives {A, B,
            // C}.
            m_austriaTemplatePks = m_austriaTemplatePks.Distinct().ToList();
        }

        public bool IsAustriaProject
        {
            get
            {
                // True when any job has type "TVI" and a default section template whose key is
                // registered. Jobs without that reference never count. The type comparison is
                // exact.
                return Jobs.Any(f => f.JOB_Type == "TVI" && f.JOB_DefSectionTpl_REF.HasValue && m_austriaTemplatePks.Contains(f.JOB_DefSectionTpl_REF.Value));
            }
        }

        public bool IsSwissFrenchProject
        {
            get
            {
                // Country "CH" and language "FRE" must hold on the same project; one project with
                // only "CH" and another with only "FRE" gives false.
                return Projects.Any(p => p.PRJ_Country == "CH" &&
                    p.PRJ_Language == "FRE");
            }
        }

        #endregion

        public IEnumerable<SECTION> FilteredSections { get; set; }
        public IEnumerable<NODE> FilteredNodes { get; set; }

        public IEnumerable<PROJECT> Projects { get; set; }

        public IEnumerable<JOB> Jobs { get; set; }

        public IEnumerable<JOBPX> Jobpxs { get; set; }

        public IEnumerable<SECTION> Sections { get; set; }

        public IEnumerable<SECSTAT> SectionStatistics { get; set; }

        public IEnumerable<SECINSP> SectionInspections { get; set; }

        public IEnumerable<SECOBS> SectionObservations { get; set; }

        public IEnumerable<SECOBSMM> SectionObservationMedias { get; set; }

        public IEnumerable<SECPX> Secpx { get; set; }

        public IEnumerable<OPERATOR> Operators { get; set; }

        public IEnumerable<LOCATION> Locations { get; set; }

        public IEnumerable<NODE> Nodes { get; set; }

        public IEnumerable<NODSTAT> NodeStatistics { get; set; }

        public IEnumerable<NODINSP> NodeInspections { get; set; }

        public IEnumerable<NODOBS> NodeObservations { get; set; }

        public IEnumerable<NODENTRY> NodeEntries { get; set; }

        public IEnumerable<NODPART> NodeParts { get; set; }

        public IEnumerable<NODBLDG> NodeBuildings { get; set; }

        public IEnumerable<PARTICIPANT> Participants { get; set; }

        public IEnumerable<EQUIPMENT> Equipments { get; set; }

        public IEnumerable<SECMES> MeasurementSections { get; set; }

        public IEnumerable<SECMP> MeasurementSectionPoints { get; set; }

        public IEnumerable<NODMES> MeasurementNodes { get; set; }

        public IEnumerable<NODMP> MeasurementNodePoints { get; set; }

        public IEnumerable<NODOBSMM> NodeObservationMedias { get; set; }

        public IEnumerable<SYSLIST> SysList { get; set; }

        public IEnumerable<SYSCOL> SysCol { get; set; }

        public IEnumerable<CATDIR> CatalogDirs { get; set; }

        public IEnumerable<TECHASST> TechnicalAssets { get; set; }

        public IEnumerable<DOCUX> Docuxs { get; set; }

        public IEnumerable<DOCU> Documents { get; set; }

        public IEnumerable<USRLIST> UsrLists { get; set; }
    }
}
