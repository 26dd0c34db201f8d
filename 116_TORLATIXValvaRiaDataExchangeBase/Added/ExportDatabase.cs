using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.DataExchange.Base.Filter;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    /// <summary>
    /// The databases an export reads (user, meta and system database of the exported project) and
    /// its record sets, as ExportDatabaseProvider opens them for the export handlers. The Filtered*
    /// queries are the export filter's queries; the FilterRelated* sets are the records that belong
    /// to what the filter keeps (inspections of the filtered objects, their observations, statistics,
    /// entries and parts); the other sets hold every record of their table.
    /// </summary>
    public class ExportDatabase : IDisposable
    {
        private readonly VxFilterExportQueries m_ExportQueries;

        public ExportDatabase(UserDatabase userDatabase, MetaDatabase metaDatabase, SystemDatabase systemDatabase, VxFilterExportQueries exportQueries)
        {
            UserDatabase = userDatabase;
            MetaDatabase = metaDatabase;
            SystemDatabase = systemDatabase;
            // the filter gives no queries where none of its filters is active: the export then takes every object
            m_ExportQueries = exportQueries ?? Unfiltered(userDatabase.Entity);
        }

        private static VxFilterExportQueries Unfiltered(WCUSEREntities user) => new VxFilterExportQueries
        {
            SectionQuery = new VxFilterQuery<SECTION>(user.SECTION.Where(s => s.OBJ_Deleted == null && s.OBJ_Type != "LAT")),
            SectionInspectionQuery = new VxFilterQuery<SECINSP>(user.SECINSP.Where(i => i.INS_Deleted == null && i.SECTION.OBJ_Type != "LAT")),
            LateralQuery = new VxFilterQuery<SECTION>(user.SECTION.Where(s => s.OBJ_Deleted == null && s.OBJ_Type == "LAT")),
            LateralInspectionQuery = new VxFilterQuery<SECINSP>(user.SECINSP.Where(i => i.INS_Deleted == null && i.SECTION.OBJ_Type == "LAT")),
            NodeQuery = new VxFilterQuery<NODE>(user.NODE.Where(n => n.OBJ_Deleted == null)),
            NodeInspectionQuery = new VxFilterQuery<NODINSP>(user.NODINSP.Where(i => i.INS_Deleted == null)),
        };

        public UserDatabase UserDatabase { get; }

        public MetaDatabase MetaDatabase { get; }

        public SystemDatabase SystemDatabase { get; }

        private WCUSEREntities User => UserDatabase.Entity;

        private WCMETAEntities Meta => MetaDatabase.Entity;

        private WCSYSEntities Sys => SystemDatabase.Entity;

        #region the export filter's queries

        public VxFilterQuery<SECTION> FilteredSections => m_ExportQueries.SectionQuery;

        public VxFilterQuery<SECTION> FilteredLaterals => m_ExportQueries.LateralQuery;

        public VxFilterQuery<NODE> FilteredNodes => m_ExportQueries.NodeQuery;

        #endregion

        #region records of what the filter keeps

        public IQueryable<SECINSP> FilterRelatedSectionInspections => m_ExportQueries.SectionInspectionQuery.ExecuteQuery().AsQueryable();

        public IQueryable<SECINSP> FilterRelatedLateralInspections => m_ExportQueries.LateralInspectionQuery.ExecuteQuery().AsQueryable();

        public IQueryable<NODINSP> FilterRelatedNodeInspections => m_ExportQueries.NodeInspectionQuery.ExecuteQuery().AsQueryable();

        public IQueryable<SECOBS> FilterRelatedSectionObservations => ObservationsOf(FilterRelatedSectionInspections);

        public IQueryable<SECOBS> FilterRelatedLateralObservations => ObservationsOf(FilterRelatedLateralInspections);

        public IQueryable<NODOBS> FilterRelatedNodeObservations
        {
            get
            {
                var inspectionIds = FilterRelatedNodeInspections.Select(i => i.INS_PK).ToList();
                return User.NODOBS.Where(o => inspectionIds.Contains(o.OBS_Inspection_FK));
            }
        }

        public IQueryable<NODOBSMM> FilterRelatedNodeObservationMedias
        {
            get
            {
                var observationIds = FilterRelatedNodeObservations.Select(o => o.OBS_PK).ToList();
                return User.NODOBSMM.Where(m => observationIds.Contains(m.OMM_Observation_FK));
            }
        }

        public IQueryable<SECSTAT> FilterRelatedSectionStatistics => StatisticsOf(FilterRelatedSectionInspections);

        public IQueryable<SECSTAT> FilterRelatedLateralStatistics => StatisticsOf(FilterRelatedLateralInspections);

        public IQueryable<NODSTAT> FilterRelatedNodeStatistics
        {
            get
            {
                var inspectionIds = FilterRelatedNodeInspections.Select(i => i.INS_PK).ToList();
                return User.NODSTAT.Where(s => inspectionIds.Contains(s.STA_Inspection_FK));
            }
        }

        public IQueryable<NODENTRY> FilterRelatedNodeEntries
        {
            get
            {
                var nodeIds = FilteredNodeIds();
                return User.NODENTRY.Where(e => nodeIds.Contains(e.NOE_Node_FK));
            }
        }

        public IQueryable<NODPART> FilterRelatedNodeParts
        {
            get
            {
                var nodeIds = FilteredNodeIds();
                return User.NODPART.Where(p => nodeIds.Contains(p.NOP_Node_FK));
            }
        }

        #endregion

        #region every record of a table

        public IQueryable<PROJECT> Projects => User.PROJECT;

        public IQueryable<JOB> Jobs => User.JOB;

        public IQueryable<JOBPX> Jobpxs => User.JOBPX;

        public IQueryable<SECPX> Secpx => User.SECPX;

        public IQueryable<SECTION> Sections => User.SECTION;

        public IQueryable<SECSTAT> SectionStatistics => User.SECSTAT;

        public IQueryable<SECINSP> SectionInspections => User.SECINSP;

        public IQueryable<SECOBS> SectionObservations => User.SECOBS;

        public IQueryable<SECOBSMM> SectionObservationMedias => User.SECOBSMM;

        public IQueryable<SECMES> MeasurementSections => User.SECMES;

        public IQueryable<SECMP> MeasurementSectionPoints => User.SECMP;

        public IQueryable<NODE> Nodes => User.NODE;

        public IQueryable<NODSTAT> NodeStatistics => User.NODSTAT;

        public IQueryable<NODINSP> NodeInspections => User.NODINSP;

        public IQueryable<NODOBS> NodeObservations => User.NODOBS;

        public IQueryable<NODOBSMM> NodeObservationMedias => User.NODOBSMM;

        public IQueryable<NODENTRY> NodeEntries => User.NODENTRY;

        public IQueryable<NODPART> NodeParts => User.NODPART;

        public IQueryable<NODBLDG> NodeBuildings => User.NODBLDG;

        public IQueryable<NODMES> MeasurementNodes => User.NODMES;

        public IQueryable<NODMP> MeasurementNodePoints => User.NODMP;

        public IQueryable<LOCATION> Locations => User.LOCATION;

        public IQueryable<TECHASST> TechAssets => User.TECHASST;

        public IQueryable<DOCUX> Docuxs => User.DOCUX;

        public IQueryable<DOCU> Documents => User.DOCU;

        public IQueryable<USRLIST> UsrLists => User.USRLIST;

        public IQueryable<OPERATOR> Operators => Meta.OPERATOR;

        public IQueryable<PARTICIPANT> Participants => Meta.PARTICIPANT;

        public IQueryable<EQUIPMENT> Equipments => Meta.EQUIPMENT;

        public IQueryable<SYSCOL> SysCol => Sys.SYSCOL;

        public IQueryable<SYSLIST> SysList => Sys.SYSLIST;

        public IQueryable<CATDIR> CatalogDirs => Sys.CATDIR;

        #endregion

        private IQueryable<SECOBS> ObservationsOf(IQueryable<SECINSP> inspections)
        {
            var inspectionIds = inspections.Select(i => i.INS_PK).ToList();
            return User.SECOBS.Where(o => inspectionIds.Contains(o.OBS_Inspection_FK));
        }

        private IQueryable<SECSTAT> StatisticsOf(IQueryable<SECINSP> inspections)
        {
            var inspectionIds = inspections.Select(i => i.INS_PK).ToList();
            return User.SECSTAT.Where(s => inspectionIds.Contains(s.STA_Inspection_FK));
        }

        private System.Collections.Generic.List<Guid> FilteredNodeIds()
        {
            return FilteredNodes.ExecuteQuery().Select(n => n.OBJ_PK).ToList();
        }

        public void Dispose()
        {
            UserDatabase?.Dispose();
            MetaDatabase?.Dispose();
            SystemDatabase?.Dispose();
        }
    }
}
