/*
 * Holds the record collections for a report export, each a settable property left empty until a
 * caller fills it, alongside a user database handle given at construction. The Detach overloads
 * let callers stop specific inspection, observation, media and statistic records from being
 * tracked by that database's entity context, one overload per record type.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Presentation;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public class ReportGeneratorExportModel
    {
        /// <summary>
        /// FilteredSections and FilteredNodes sit beside the full Sections and Nodes collections,
        /// so one model can carry both a filtered selection and the complete set.
        /// </summary>
        public IEnumerable<SECTION> FilteredSections { get; set; }
        public IEnumerable<NODE> FilteredNodes { get; set; }
        /// <summary>
        /// Set only by the constructor; every Detach overload goes through it, so a model built
        /// with a null database fails on the first Detach call.
        /// </summary>
        private UserDatabase _userDatabase;
        public IEnumerable<PROJECT> Projects { get; set; }
        public IEnumerable<JOB> Jobs { get; set; }
        public IEnumerable<JOBPX> Jobpxs { get; set; }
        public IEnumerable<SECTION> Sections { get; set; }
        public IEnumerable<SECSTAT> SectionStatistics { get; set; }
        /// <summary>
        /// The FilterRelated properties pair with their unprefixed counterparts of the same element
        /// type; nothing here keeps the two in step.
        /// </summary>
        public IEnumerable<SECSTAT> FilterRelatedSectionStatistics { get; set; }
        public IEnumerable<SECSTAT> FilterRelatedLateralStatistics { get; set; }
        public IEnumerable<SECINSP> SectionInspections { get; set; }
        public IEnumerable<SECINSP> FilterRelatedSectionInspections { get; set; }
        public IEnumerable<SECINSP> FilterRelatedLateralInspections { get; set; }
        public IEnumerable<SECOBS> SectionObservations { get; set; }
        public IEnumerable<SECOBSMM> SectionObservationMedias { get; set; }
        public IEnumerable<OPERATOR> Operators { get; set; }
        public IEnumerable<NODE> Nodes { get; set; }
        public IEnumerable<NODSTAT> NodeStatistics { get; set; }
        public IEnumerable<NODSTAT> FilterRelatedNodeStatistics { get; set; }
        public IEnumerable<NODINSP> NodeInspections { get; set; }
        public IEnumerable<NODINSP> FilterRelatedNodeInspections { get; set; }
        public IEnumerable<NODOBS> NodeObservations { get; set; }
        public IEnumerable<NODOBS> FilterRelatedNodeObservations { get; set; }
        public IEnumerable<NODENTRY> NodeEntries { get; set; }
        public IEnumerable<NODENTRY> FilterRelatedNodeEntries { get; set; }
        public IEnumerable<NODPART> NodeParts { get; set; }
        public IEnumerable<NODPART> FilterRelatedNodeParts { get; set; }
        public IEnumerable<PARTICIPANT> Participants { get; set; }
        public IEnumerable<EQUIPMENT> Equipments { get; set; }
        public IEnumerable<NODOBSMM> NodeObservationMedias { get; set; }
        public IEnumerable<NODOBSMM> FilterRelatedNodeObservationMedias { get; set; }
        public IEnumerable<DOCU> Documents { get; set; }
        public IEnumerable<SECOBS> FilterRelatedSectionObservations { get; set; }
        public IEnumerable<SECOBS> FilterRelatedLateralObservations { get; set; }

        /// <summary>
        /// The model stores the database reference and does not open or dispose it, so the caller
        /// must keep that database alive while Detach may still be called.
        /// </summary>
        public ReportGeneratorExportModel(UserDatabase userDatabase)
        {
            this._userDatabase = userDatabase;
        }

        /// <summary>
        /// Each overload passes the record to the Detach method of the set for its own type on the
        /// Entity context. A record must therefore go to the overload matching its type, and
        /// overload resolution chooses that set at compile time.
        /// </summary>
        public void Detach(Data.EF.SECINSP entity)
        {
            _userDatabase.Entity.SECINSP.Detach(entity);
        }

        public void Detach(SECOBS entity)
        {
            _userDatabase.Entity.SECOBS.Detach(entity);

        }
        public void Detach(SECOBSMM entity)
        {
            _userDatabase.Entity.SECOBSMM.Detach(entity);
        }

        public void Detach(SECSTAT entity)
        {
            _userDatabase.Entity.SECSTAT.Detach(entity);
        }

        public void Detach(NODINSP entity)
        {
            _userDatabase.Entity.NODINSP.Detach(entity);
        }

        public void Detach(NODOBS entity)
        {
            _userDatabase.Entity.NODOBS.Detach(entity);

        }

        /// <summary>
        /// Node observation media follow the same one-set-per-type pattern as the section overloads
        /// above.
        /// </summary>
        public void Detach(NODOBSMM entity)
        {
            _userDatabase.Entity.NODOBSMM.Detach(entity);
        }

        public void Detach(NODSTAT entity)
        {
            _userDatabase.Entity.NODSTAT.Detach(entity);
        }
    }
}
