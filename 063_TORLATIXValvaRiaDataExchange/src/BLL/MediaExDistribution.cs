/*
 * Builds a map from each media file name stored in a project database to a new name composed from
 * configurable naming patterns. Distribute opens the user database, reads the current project,
 * jobs and locations once, and then handles section media and node media in two separate passes.
 * Each pass joins objects to their inspections, observations and multimedia records. For every
 * media record it gathers the related business objects and passes them, with the picture or video
 * pattern for that object kind, to MediaNaming.ComposeName. The naming lists and other settings
 * are held in fields behind properties, so callers assign them before calling Distribute.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MediaDistribution;
using TORLATIX.Core;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    /// <summary>
    /// MediaEx Distribution Business Klasse
    /// </summary>
    internal class MediaExDistribution : BaseMediaExDistribution
    {
        #region Members

        private List<Guid> m_usedTemplates = new List<Guid>();

        /// <summary>
        /// Das Medienset
        /// </summary>
        private MediaSet m_mediaSet = default(MediaSet);

        private int m_mediaType = 0;

        private long m_mediaSize = 0;

        private string m_mediaFolder = default(string);

        private bool m_picsOnFirstOnly = false;

        private bool m_separateProjects = false;

        private bool m_registerMediaSet = false;

        private string m_sizePerMedia = default(string);

        private string m_neededMedias = default(string);

        private string m_freeDiskspace = default(string);

        private string m_systemFolder = default(string);

        /// <summary>
        /// Naming pattern for section pictures. Distribute reads it, as it stands at call time, for
        /// section media records of the quick JPG type.
        /// </summary>
        private List<NamingPart> m_secPicNaming = default(List<NamingPart>);

        private List<NamingPart> m_nodPicNaming = default(List<NamingPart>);

        private List<NamingPart> m_latPicNaming = default(List<NamingPart>);

        /// <summary>
        /// Naming pattern for section videos. Distribute uses it for section media records of the
        /// MPG or WMV type.
        /// </summary>
        private List<NamingPart> m_secVidNaming = default(List<NamingPart>);

        private List<NamingPart> m_nodVidNaming = default(List<NamingPart>);

        private List<NamingPart> m_latVidNaming = default(List<NamingPart>);

        private string m_autorunFolder = default(string);

        /// <summary>
        /// Reset to false at the start of each Distribute call and exposed read-only through
        /// FileOverrun.
        /// </summary>
        private bool m_fileOverrun = false;

        #endregion

        #region Constructor

        public MediaExDistribution()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a dictionary keyed by the stored media file name, with the composed name as the
        /// value. Section media are handled first, then node media, and each pass runs in its own
        /// try block.
        /// </summary>
        public Dictionary<string, string> Distribute(string mediaSetName, string mediaFolder, FileName fileName,
                                                     ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties)
        {
            var dic = new Dictionary<string, string>();

            // Clears the error and overrun flags so that state from an earlier call does not carry
            // into this one.
            m_errorHappens = false;
            m_fileOverrun = false;

            var createDatabase = new CreateDatabase();
            TORLATIX.Data.ConnectionInfo connectionInfo = new TORLATIX.Data.ConnectionInfo();

            // CreateDatabase fills the connection info from the supplied connection properties
            // before any connector is built from it.
            connectionInfo = createDatabase.SetUserDataConnectorInfo(connectionInfo, dbConnectionProperties);
            string datapath = System.IO.Path.Combine(fileName.ProjectPath, "data");

            DataConnector dataconnector = new DataConnector(connectionInfo);

            // The database sits on a connector derived from dataconnector for the named SQLite
            // file, and the using block disposes it once both passes are done.
            using (UserDatabase database = new UserDatabase(
                new DataConnector(dataconnector, "ValvaRiaSystem.s3db", true), false))
            {
                // The project, jobs and locations are loaded once and shared by both passes. Later
                // lookups into these arrays are linear Array.Find scans for each media record.
                Project currentProject = database.CurrentProject();
                JOB[] jobs = database.JOBS();
                LOCATION[] locations = database.LOCATIONS();

                // An exception anywhere in the section pass is swallowed here. Entries already
                // added to dic stay, and the node pass still runs.
                try
                {
                    #region Haltungs-Bilder

                    SECTION[] sections = database.SECTIONS();
                    SECINSP[] inspections = database.SECINSPS();

                    // These are inner joins, so a section without an inspection, an observation
                    // without media, and similar rows drop out of the result.
                    var inspSecs = from tp in sections
                                   join tp1 in inspections on tp.OBJ_PK equals tp1.INS_Section_FK
                                   select new { Section = tp, Inspection = tp1 };

                    SECOBS[] observations = database.SECOBSS();
                    var inspObs = from tp in inspSecs
                                  join tp1 in observations on tp.Inspection.INS_PK equals tp1.OBS_Inspection_FK
                                  select new { Section = tp.Section, Inspection = tp.Inspection, Observation = tp1 };

                    SECOBSMM[] obsMM = database.SECOBSMMS();
                    // For example, one section with one inspection and three observations holding
                    // 2, 0 and 1 media records gives 3 rows. The observation without media
                    // contributes nothing.
                    var inspObsMM = from tp in inspObs
                                    join tp1 in obsMM on tp.Observation.OBS_PK equals tp1.OMM_Observation_FK
                                    select new { Section = tp.Section, Inspection = tp.Inspection, Observation = tp.Observation, obsMM = tp1 };

                    foreach (var secMedia in inspObsMM)
                    {
                        MediaSet.FileItem fileItem = new MediaSet.FileItem();
                        fileItem.ObjectPK = secMedia.obsMM.OMM_PK;
                        fileItem.ObjectType = "Section";
                        fileItem.ObjectName = secMedia.Section.OBJ_Key;
                        fileItem.InspectionName = secMedia.Inspection.INS_Key;

                        string fileName1 = secMedia.obsMM.OMM_FileName;

                        JOB job = null;

                        // A job is looked up only when the inspection carries a job key. Otherwise
                        // job stays null and the Job wrapper below is built from null.
                        if (secMedia.Inspection.INS_Job_FK != null)
                        {
                            job = Array.Find(jobs, j => j.JOB_PK == secMedia.Inspection.INS_Job_FK.Value);
                            fileItem.JobName = job.JOB_Key;
                        }

                        LOCATION fromLocation = null;
                        LOCATION toLocation = null;

                        // When a location reference is absent or matches no location, Location1
                        // stays unset and a null location goes into the data objects.
                        if (secMedia.Section.OBJ_FromLocation_REF != null)
                        {
                            fromLocation = Array.Find(locations, l => l.LOC_PK == secMedia.Section.OBJ_FromLocation_REF.Value);

                            if (fromLocation != null)
                            {
                                // A null street name becomes an empty string. AddWithoutNull then
                                // joins it with the city name using MARK_Separator.
                                fileItem.Location1 = (fromLocation.LOC_StreetName ?? "").AddWithoutNull(TORLATIX.ValvaRia.Core.Consts.MARK_Separator,
                                                                                                         fromLocation.LOC_CityName);
                            }
                        }

                        if (secMedia.Section.OBJ_ToLocation_REF != null)
                        {
                            toLocation = Array.Find(locations, l => l.LOC_PK == secMedia.Section.OBJ_ToLocation_REF.Value);

                            if (toLocation != null)
                            {
                                fileItem.Location2 = (toLocation.LOC_StreetName ?? "").AddWithoutNull(TORLATIX.ValvaRia.Core.Consts.MARK_Separator,
                                                                                                       toLocation.LOC_CityName);
                            }
                        }

                        // Project, job, section, inspection, observation, media record,
                        // from-location and to-location are passed in this order. The wrappers are
                        // created even when the job or a location is null.
                        fileItem.DataObjects = new BaseObjects[]
                        {
                            currentProject,
                            new TORLATIX.ValvaRia.Business.Job(job),
                            new TORLATIX.ValvaRia.Business.Section(secMedia.Section),
                            new TORLATIX.ValvaRia.Business.SecInspection(secMedia.Inspection),
                            new TORLATIX.ValvaRia.Business.SecObservation(secMedia.Observation),
                            new TORLATIX.ValvaRia.Business.SecObsMM(secMedia.obsMM),
                            new _Location(fromLocation),
                            new _Location(toLocation)
                        };

                        string newFileName = string.Empty;
                        // The media type chooses the pattern. A quick JPG uses the picture
                        // pattern, and MPG or WMV uses the video pattern. For any other type
                        // newFileName stays empty, so the original name maps to an empty string.
                        switch (secMedia.obsMM.OMM_Type)
                        {
                            case TORLATIX.ValvaRia.Core.Consts.MARK__Picture_Quick_JPG:
                                newFileName = MediaNaming.ComposeName(m_secPicNaming, fileItem.DataObjects);
                                break;
                            case TORLATIX.ValvaRia.Core.Consts.MARK__Video_MPG:
                            case TORLATIX.ValvaRia.Core.Consts.MARK__Video_WMV:
                                newFileName = MediaNaming.ComposeName(m_secVidNaming, fileItem.DataObjects);
                                break;
                            default:
                                break;
                        }

                        // Add throws when the same original file name is already a key. The empty
                        // catch then ends the remaining section rows while keeping the earlier
                        // entries.
                        dic.Add(fileName1, newFileName);
                    }

                    #endregion
                }
                catch
                {
                }

                // This pass is independent of the section pass, so node names are still collected
                // after a section failure.
                try
                {

                    #region Schacht-Bilder

                    NODE[] nodes = database.NODES();
                    NODINSP[] ninspections = database.NODINSPS();

                    // The joins have the same shape as for sections: node, node inspection,
                    // observation and media record, all inner joins.
                    var inspNods = from tp in nodes
                                   join tp1 in ninspections on tp.OBJ_PK equals tp1.INS_Node_FK
                                   select new { Node = tp, NodeInspection = tp1 };

                    NODOBS[] nobservations = database.NODOBSS();

                    var inspNObs = from tp in inspNods
                                   join tp1 in nobservations on tp.NodeInspection.INS_PK equals tp1.OBS_Inspection_FK
                                   select new { Node = tp.Node, NodeInspection = tp.NodeInspection, Observation = tp1 };

                    NODOBSMM[] nobsMM = database.NODOBSMMS();
                    var inspNObsMM = from tp in inspNObs
                                     join tp1 in nobsMM on tp.Observation.OBS_PK equals tp1.OMM_Observation_FK
                                     select new { Node = tp.Node, NodeInspection = tp.NodeInspection, Observation = tp.Observation, obsMM = tp1 };

                    foreach (var nodMedia in inspNObsMM)
                    {
                        MediaSet.FileItem fileItem = new MediaSet.FileItem();
                        fileItem.ObjectPK = nodMedia.obsMM.OMM_PK;
                        fileItem.ObjectType = "Node";
                        fileItem.ObjectName = nodMedia.Node.OBJ_Key;
                        fileItem.InspectionName = nodMedia.NodeInspection.INS_Key;

                        string fileName1 = nodMedia.obsMM.OMM_FileName;

                        JOB job = null;

                        // This follows the same rule as for sections: a job is searched for only
                        // when the node inspection has a job key.
                        if (nodMedia.NodeInspection.INS_Job_FK != null)
                        {
                            job = Array.Find(jobs, j => j.JOB_PK == nodMedia.NodeInspection.INS_Job_FK.Value);
                            fileItem.JobName = job.JOB_Key;
                        }

                        // A node has a single location reference, which fills only Location1.
                        LOCATION node_Location = null;
                        if (nodMedia.Node.OBJ_Location_REF != null)
                        {
                            node_Location = Array.Find(locations, l => l.LOC_PK == nodMedia.Node.OBJ_Location_REF.Value);

                            if (node_Location != null)
                            {
                                fileItem.Location1 = (node_Location.LOC_StreetName ?? "").AddWithoutNull(TORLATIX.ValvaRia.Core.Consts.MARK_Separator,
                                                                                                          node_Location.LOC_CityName);
                            }
                        }

                        // There are seven objects here instead of eight, since only one location
                        // wrapper follows the media record.
                        fileItem.DataObjects = new BaseObjects[]
                        {
                            currentProject,
                            new TORLATIX.ValvaRia.Business.Job(job),
                            new TORLATIX.ValvaRia.Business.Node(nodMedia.Node),
                            new TORLATIX.ValvaRia.Business.NodeInspection(nodMedia.NodeInspection),
                            new TORLATIX.ValvaRia.Business.NodeObservation(nodMedia.Observation),
                            new TORLATIX.ValvaRia.Business.NodeObsMM(nodMedia.obsMM),
                            new _Location(node_Location)
                        };

                        string newFileName = string.Empty;
                        // The type selection matches the section pass, but it uses the node
                        // picture and node video patterns.
                        switch (nodMedia.obsMM.OMM_Type)
                        {
                            case TORLATIX.ValvaRia.Core.Consts.MARK__Picture_Quick_JPG:
                                newFileName = MediaNaming.ComposeName(m_nodPicNaming, fileItem.DataObjects);
                                break;
                            case TORLATIX.ValvaRia.Core.Consts.MARK__Video_MPG:
                            case TORLATIX.ValvaRia.Core.Consts.MARK__Video_WMV:
                                newFileName = MediaNaming.ComposeName(m_nodVidNaming, fileItem.DataObjects);
                                break;
                            default:
                                break;
                        }

                        // dic is shared with the section pass. A node file whose name is already a
                        // key from either pass throws here and ends the node pass.
                        dic.Add(fileName1, newFileName);
                    }

                    #endregion
                }
                catch
                {
                }
            }

            // The outer connector is closed after the database built on a connector derived from
            // it has been disposed.
            dataconnector.Close();

            // After a failure in either pass, the dictionary holds only the entries added before
            // the exception.
            return dic;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Dem Medienset
        /// </summary>
        public TORLATIX.ValvaRia.MediaDistribution.MediaSet MediaSet { get { return m_mediaSet; } set { m_mediaSet = value; } }

        public int MediaType { get { return m_mediaType; } set { m_mediaType = value; } }

        public long MediaSize { get { return m_mediaSize; } set { m_mediaSize = value; } }

        public string MediaFolder { get { return m_mediaFolder; } set { m_mediaFolder = value; } }

        public bool PicsOnFirstOnly { get { return m_picsOnFirstOnly; } set { m_picsOnFirstOnly = value; } }

        public bool SeparateProjects { get { return m_separateProjects; } set { m_separateProjects = value; } }

        public bool RegisterMediaSet { get { return m_registerMediaSet; } set { m_registerMediaSet = value; } }

        public string SizePerMedia { get { return m_sizePerMedia; } set { m_sizePerMedia = value; } }

        public string NeededMedias { get { return m_neededMedias; } set { m_neededMedias = value; } }

        public string FreeDiskspace { get { return m_freeDiskspace; } set { m_freeDiskspace = value; } }

        public string SystemFolder { get { return m_systemFolder; } set { m_systemFolder = value; } }

        /// <summary>
        /// Distribute reads the section and node picture and video lists, so they should be
        /// assigned before it is called.
        /// </summary>
        public List<NamingPart> SecPicNaming { get { return m_secPicNaming; } set { m_secPicNaming = value; } }

        public List<NamingPart> NodPicNaming { get { return m_nodPicNaming; } set { m_nodPicNaming = value; } }

        public List<NamingPart> LatPicNaming { get { return m_latPicNaming; } set { m_latPicNaming = value; } }

        public List<NamingPart> SecVidNaming { get { return m_secVidNaming; } set { m_secVidNaming = value; } }

        public List<NamingPart> NodVidNaming { get { return m_nodVidNaming; } set { m_nodVidNaming = value; } }

        public List<NamingPart> LatVidNaming { get { return m_latVidNaming; } set { m_latVidNaming = value; } }

        public string AutorunFolder { get { return m_autorunFolder; } set { m_autorunFolder = value; } }

        /// <summary>
        /// Read-only. Distribute resets it to false at the start of each call.
        /// </summary>
        public bool FileOverrun { get { return m_fileOverrun; } }

        #endregion
    }
}
