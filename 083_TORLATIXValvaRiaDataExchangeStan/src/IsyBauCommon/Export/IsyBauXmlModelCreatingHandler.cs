/*
 * Builds the IsyBau XML identification model from the exported ValvaRia model as one step in a
 * chain of data exchange handlers. HandleRequestInternal stores the context, export model and
 * IsyBau XML config, creates one creator per XML part and lets the config adjust itself to the
 * model. CreateModel, which only a derived class can call, then fills the admin data and the data
 * collectives and stores the result on the context. It relies on HandleRequestInternal having run
 * first, since every builder reads the fields set there. Condition data comes from section and
 * node inspections, their observations and media files; master data comes from the filtered
 * sections and nodes.
 */
#region Usings

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    /// <summary>
    /// Subclasses must supply GetKodiersystem and may override the admin data and the per-object
    /// builders to change single parts of the output.
    /// </summary>
    public abstract class IsyBauXmlModelCreatingHandler : ModelCreatingHandler
    {
        #region Constants

        /// <summary>
        /// Scope name passed to Translation.Msg when wrapping export failures for a section or
        /// node.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.IsyBauCommon.Export.IsyBauXmlModelCreatingHandler";
        /// <summary>
        /// Folder names that are joined under the export file's directory to form media locations,
        /// such as SECTIONS\VIDEO.
        /// </summary>
        private const string SECTIONS = "SECTIONS";
        private const string LATERALS = "LATERALS";
        private const string NODES = "NODES";
        private const string VIDEO = "VIDEO";

        #endregion

        #region Members

        /// <summary>
        /// All of these are null until HandleRequestInternal runs, so any builder called earlier
        /// throws a NullReferenceException.
        /// </summary>
        private DataExchangeContext m_context;
        private ValvariaModelExport m_model;
        private DataExchangeExportConfigIsyBauXml m_config;
        private AdmindatenCreator m_admindatenCreator;
        private DatenkollektiveCreator m_datenkollektiveCreator;
        private KennungenCreator m_kennungenCreator;
        private StammdatenkollektivCreator m_stammdatenkollektivCreator;
        private ZustandsdatenkollektivCreator m_zustandsdatenkollektiv;
        private AuftraegeCreator m_auftraegeCreator;
        private AnlageCreator m_anlageCreator;
        private FilmeCreator m_filmeCreator;
        private LageCreator m_lageCreator;
        private OptischeInspektionCreator m_optischeInspektionCreator;
        private KnotenCreator m_knotenCreator;
        private KanteCreator m_kanteCreator;
        private UmweltparameterCreator m_umweltparameterCreator;
        private GeometrieCreator m_geometrieCreator;
        private DokumenteCreator m_dokumenteCreator;

        #endregion

        #region Abstract methods

        /// <summary>
        /// The result is parsed with Convert.ToInt32, so it must be an integer string; a
        /// non-numeric value throws FormatException, and null gives 0.
        /// </summary>
        protected abstract string GetKodiersystem();

        #endregion

        public IsyBauXmlModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Creators are rebuilt on every request, so nothing carries over between exports; only the
        /// Umweltparameter and Lage creators are built without the context.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            m_config = context.GetConfig<DataExchangeExportConfigIsyBauXml>();

            m_admindatenCreator = new AdmindatenCreator(context);
            m_datenkollektiveCreator = new DatenkollektiveCreator(context);
            m_kennungenCreator = new KennungenCreator(context);
            m_stammdatenkollektivCreator = new StammdatenkollektivCreator(context);
            m_zustandsdatenkollektiv = new ZustandsdatenkollektivCreator(context);
            m_auftraegeCreator = new AuftraegeCreator(context);
            m_anlageCreator = new AnlageCreator(context);
            m_filmeCreator = new FilmeCreator(context);
            m_knotenCreator = new KnotenCreator(context);
            m_kanteCreator = new KanteCreator(context);
            m_dokumenteCreator = new DokumenteCreator(context);
            m_umweltparameterCreator = new UmweltparameterCreator();
            m_geometrieCreator = new GeometrieCreator(context);
            m_lageCreator = new LageCreator();
            m_optischeInspektionCreator = new OptischeInspektionCreator(context);

            // Runs last because the config preparation reads m_model, which is set just above.
            PrepareConfig();
        }

        private void PrepareConfig()
        {
            m_context.GetConfig<DataExchangeExportConfigIsyBauXml>().PrepareConfig(m_model);
        }

        /// <summary>
        /// Virtual so a derived standard can replace the admin data block.
        /// </summary>
        protected virtual AdmindatenType GetAdmindatenType()
        {
            return m_admindatenCreator.GetAdmindaten();
        }

        /// <summary>
        /// Mutates the given model in place and only stores it on the context after both parts are
        /// filled, so the context never holds a half-built model.
        /// </summary>
        protected void CreateModel(Identifikation standardModel)
        {
            standardModel.Admindaten = GetAdmindatenType();
            standardModel.Datenkollektive = GetDatenkollektive();
            m_context.SetStandardModel(standardModel);
        }

        /// <summary>
        /// The collective object comes from its creator and is then filled with identifiers, master
        /// data and condition data, in that order.
        /// </summary>
        private DatenkollektiveType GetDatenkollektive()
        {
            var datenkollektive = m_datenkollektiveCreator.GetDatenkollektive();
            datenkollektive.Kennungen = m_kennungenCreator.GetKennungen();
            datenkollektive.Stammdatenkollektiv = GetStammdatenkollektiv();
            datenkollektive.Zustandsdatenkollektiv = GetZustandsdatenkollektiv();
            return datenkollektive;
        }

        /// <summary>
        /// Returns null when there are no section or node inspections, so the condition data
        /// element is left out; otherwise the list always holds exactly one entry.
        /// </summary>
        private List<ZustandsdatenType> GetZustandsdatenkollektiv()
        {
            if (!m_model.SectionInspections.Any() && !m_model.NodeInspections.Any())
                return null;

            var zustandsdaten = new List<ZustandsdatenType>();

            // The job is chosen by precedence: a job whose key starts with "ZUS" is preferred,
            // then any "TVI" job, then any job that is not "REH", else an empty job.
            var job = m_model.Jobs.FirstOrDefault(x => x.JOB_Key != null && x.JOB_Key.StartsWith("ZUS")) ??
                        m_model.Jobs.FirstOrDefault(x => x.JOB_Type == "TVI") ??
                        m_model.Jobs.FirstOrDefault(x => x.JOB_Type != "REH") ?? new JOB();

            // Parsed once here and passed down to the orders, every observation and every
            // condition entry.
            var kodierSystem = Convert.ToInt32(GetKodiersystem());

            var zustandsdatenkollektiv = m_zustandsdatenkollektiv.GetZustandsdaten(job);
            zustandsdatenkollektiv.Auftraege = m_auftraegeCreator.GetAuftraege(job, kodierSystem);
            zustandsdatenkollektiv.InspizierteAbwassertechnischeAnlage = GetInspizierteAbwassertechnischeAnlage(kodierSystem);
            zustandsdatenkollektiv.Filme = GetFilme();
            zustandsdaten.Add(zustandsdatenkollektiv);
            return zustandsdaten;
        }

        /// <summary>
        /// Sections come first, then nodes, each ordered by INS_SortOrder. An inspection is used
        /// only if INS_Control is non-zero and at least one observation has no OBS_Deleted value. A
        /// section is looked up among FilteredSections, a node in the full Nodes list, and either
        /// is skipped without notice when it is missing, has a null key or its key contains "New ".
        /// </summary>
        private List<InspizierteAbwassertechnischeAnlageType> GetInspizierteAbwassertechnischeAnlage(int kodierSystem)
        {
            var inspizierteAbwassertechnischeAnlagen = new List<InspizierteAbwassertechnischeAnlageType>();

            foreach (var inspection in m_model.SectionInspections.Where(x => x.INS_Control != 0 && x.SECOBS.Any(obs => !obs.OBS_Deleted.HasValue)).OrderBy(x => x.INS_SortOrder))
            {
                var section = m_model.FilteredSections.FirstOrDefault(x => x.OBJ_PK == inspection.INS_Section_FK && x.OBJ_Key != null && !x.OBJ_Key.Contains("New "));
                if (section != null)
                {
                    var inspizierteAbwassertechnischeAnlage = m_anlageCreator.GetInspizierteAbwassertechnischeAnlage(inspection, section);
                    inspizierteAbwassertechnischeAnlage.Lage = m_lageCreator.GetOrtLage(section);
                    inspizierteAbwassertechnischeAnlage.OptischeInspektion = GetOptischeInspektion(inspection, section, kodierSystem);
                    inspizierteAbwassertechnischeAnlagen.Add(inspizierteAbwassertechnischeAnlage);
                }
            }

            foreach (var inspection in m_model.NodeInspections.Where(x => x.INS_Control != 0 && x.NODOBS.Any(obs => !obs.OBS_Deleted.HasValue)).OrderBy(x => x.INS_SortOrder))
            {
                var node = m_model.Nodes.FirstOrDefault(x => x.OBJ_PK == inspection.INS_Node_FK && x.OBJ_Key != null && !x.OBJ_Key.Contains("New "));
                if (node != null)
                {
                    var inspizierteAbwassertechnischeAnlage = m_anlageCreator.GetInspizierteAbwassertechnischeAnlage(inspection, node);
                    inspizierteAbwassertechnischeAnlage.Lage = m_lageCreator.GetOrtLage(node);
                    inspizierteAbwassertechnischeAnlage.OptischeInspektion = GetOptischeInspektion(inspection, node, kodierSystem);
                    inspizierteAbwassertechnischeAnlagen.Add(inspizierteAbwassertechnischeAnlage);
                }
            }

            return inspizierteAbwassertechnischeAnlagen;
        }

        /// <summary>
        /// The Rohrleitung part gets base data and observations; the rating is added only when
        /// ExportWithoutRate is false, and reports are prepared only when ExportPdfFiles is set.
        /// </summary>
        private OptischeInspektionType GetOptischeInspektion(SECINSP inspection, SECTION section, int kodierSystem)
        {
            var optischeInspektion = m_optischeInspektionCreator.GetOptischeInspektion(inspection, section);
            var rohrType = m_optischeInspektionCreator.GetRohrleitung(inspection, section);
            rohrType.RGrunddaten = m_optischeInspektionCreator.GetRGrunddaten(inspection, section);
            rohrType.Inspektionsdaten = GetInspektionsdaten(inspection, kodierSystem);
            if (!m_config.ExportWithoutRate)
            {
                rohrType.Bewertung = m_optischeInspektionCreator.GetBewertung(inspection);
            }

            if (m_config.ExportPdfFiles)
            {
                m_optischeInspektionCreator.PrepareReports(inspection);
            }

            optischeInspektion.Rohrleitung = rohrType;
            return optischeInspektion;
        }

        /// <summary>
        /// Same steps as the section overload, but the result goes into the Knoten part with
        /// KGrunddaten.
        /// </summary>
        private OptischeInspektionType GetOptischeInspektion(NODINSP inspection, NODE node, int kodierSystem)
        {
            var optischeInspektion = m_optischeInspektionCreator.GetOptischeInspektion(inspection, node);
            var knotenType = m_optischeInspektionCreator.GetKnoten(inspection, node);
            knotenType.KGrunddaten = m_optischeInspektionCreator.GetKGrunddaten(inspection, node);
            knotenType.Inspektionsdaten = GetInspektionsdaten(inspection, kodierSystem);
            if (!m_config.ExportWithoutRate)
            {
                knotenType.Bewertung = m_optischeInspektionCreator.GetBewertung(inspection);
            }

            if (m_config.ExportPdfFiles)
            {
                m_optischeInspektionCreator.PrepareReports(inspection);
            }
            optischeInspektion.Knoten = knotenType;
            return optischeInspektion;
        }

        /// <summary>
        /// Observations are ordered by OBS_SortOrder, then OBS_Depth. None at all gives null; if
        /// every observation has an empty opcode, the loop skips them all and an empty list is
        /// returned instead of null.
        /// </summary>
        private List<KZustandType> GetInspektionsdaten(NODINSP inspection, int kodierSystem)
        {
            var observations = m_model.NodeObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK && x.OBS_OpCode != null).OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Depth).ToList();
            if (!observations.Any())
                return null;

            var kZustande = new List<KZustandType>();
            foreach (var observation in observations)
            {
                if (string.IsNullOrEmpty(observation.OBS_OpCode))
                    continue;

                var kZustand = GetKZustand(inspection, kodierSystem, observation);
                kZustande.AddRange(kZustand);
            }

            return kZustande;
        }

        /// <summary>
        /// Observations with the codes listed below are left out, and the rest are ordered by
        /// OBS_SortOrder, then OBS_Distance. One observation can add several condition entries,
        /// hence AddRange. No matching observations give null.
        /// </summary>
        private List<RZustandType> GetInspektionsdaten(SECINSP inspection, int kodierSystem)
        {
            var codeToSkipp = new[] {"AEA", "AEB", "AEE", "AEF", "AEG" };
            var observations = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK && x.OBS_OpCode != null && !x.OBS_OpCode.In(codeToSkipp)).OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Distance).ToList();
            if (!observations.Any())
                return null;

            var rZustande = new List<RZustandType>();
            foreach (var observation in observations)
            {
                var rZustand = GetRZustand(inspection, kodierSystem, observation);
                rZustande.AddRange(rZustand);
            }

            return rZustande;
        }

        /// <summary>
        /// Overridable hook; the rate flag is the inverse of ExportWithoutRate, and
        /// PrepareMediaModel is handed on so the creator can attach media to each entry.
        /// </summary>
        protected virtual List<RZustandType> GetRZustand(SECINSP inspection, int kodierSystem, SECOBS observation)
        {
            return m_optischeInspektionCreator.GetRZustand(inspection, observation, !m_config.ExportWithoutRate, kodierSystem, PrepareMediaModel);
        }

        /// <summary>
        /// Node counterpart of GetRZustand, with the same rate flag and media callback.
        /// </summary>
        protected virtual List<KZustandType> GetKZustand(NODINSP inspection, int kodierSystem, NODOBS observation)
        {
            return m_optischeInspektionCreator.GetKZustand(inspection, observation, !m_config.ExportWithoutRate, kodierSystem, PrepareMediaModel);
        }

        /// <summary>
        /// Section films come first, then node films; an empty result becomes null so the Filme
        /// element is omitted.
        /// </summary>
        private List<FilmType> GetFilme()
        {
            var fielme = GetFilmeSection();
            fielme.AddRange(GetFilmeNode());
            if (fielme.Count == 0)
                fielme = null;

            return fielme;
        }

        /// <summary>
        /// Joins media to observation, inspection and filtered section and keeps only CLI media
        /// that have a file name or a path. DistinctBy on the inspection key keeps the first such
        /// media per inspection, so each inspection yields at most one film.
        /// </summary>
        private List<FilmType> GetFilmeSection()
        {
            var filme = new List<FilmType>();
            var mediaList = m_model.SectionObservationMedias.Join(m_model.SectionObservations, vid => vid.OMM_Observation_FK,
                obs => obs.OBS_PK, (vid, obs) => new { vid, obs })
                .Join(m_model.SectionInspections, a => a.obs.OBS_Inspection_FK, ins => ins.INS_PK, (a, ins) => new { a, ins })
                .Join(m_model.FilteredSections, a => a.ins.INS_Section_FK, sec => sec.OBJ_PK, (a, sec) => new {a, sec})
                .Where(a => a.a.a.vid.OMM_Type == "CLI" && (a.a.a.vid.OMM_FileName != null || a.a.a.vid.OMM_FilePath != null)).Select(a => new
                {
                    Media = a.a.a.vid,
                    JobFK = a.a.ins.INS_Job_FK,
                    InspectionPK = a.a.a.obs.OBS_Inspection_FK
                }).DistinctBy(f => f.InspectionPK).ToList();

            if (!mediaList.Any())
                return filme;

            var filmeCreator = new FilmeCreator(m_context);
            // Caches jobs by id so each job is looked up in m_model.Jobs only once per call.
            var jobs = new Dictionary<Guid, JOB>();
            foreach (var mediaObject in mediaList)
            {
                JOB job;
                // A null job key maps to Guid.Empty; a key with no matching job yields a new empty
                // JOB, so GetFilm always receives a job.
                var jobId = mediaObject.JobFK != null ? mediaObject.JobFK.GetValueOrDefault() : Guid.Empty;
                if (!jobs.TryGetValue(jobId, out job))
                {
                    job = m_model.Jobs.FirstOrDefault(x => x.JOB_PK == jobId) ?? new JOB();
                    jobs[jobId] = job;
                }

                var film = filmeCreator.GetFilm(mediaObject.Media, job);

                // Section films are added only when a location exists. Example: with
                // ExportSections set and a lateral inspection, the location is empty and that film
                // is dropped.
                var mediaFileLocation = SetMediaFileLocation(mediaObject.Media.SECOBS.SECINSP);
                if (!string.IsNullOrEmpty(mediaFileLocation))
                {
                    PrepareMediaModel(mediaObject.Media, x => film.Filmname = x, mediaFileLocation, null);
                    filme.Add(film);
                }
            }

            return filme;
        }

        /// <summary>
        /// Chooses the video folder from LimitExportedData; a section counts when OBJ_Type is
        /// "SEC", anything else as a lateral. Example: ExportFileName C:\out\export.xml,
        /// ExportSectionsAndLaterals and a lateral give C:\out\LATERALS\VIDEO. Any other setting
        /// returns an empty string.
        /// </summary>
        private string SetMediaFileLocation(SECINSP inspection)
        {
            var fileLocation = string.Empty;
            var isSection = inspection.SECTION.OBJ_Type == "SEC";
            switch (m_config.ConfigInfo.LimitExportedData)
            {
                case Database.Model.LimitExportedData.ExportSections:
                    if (isSection)
                        fileLocation = PrepareFileName(SECTIONS, VIDEO);
                    break;
                case Database.Model.LimitExportedData.ExportLaterals:
                    if (!isSection)
                        fileLocation = PrepareFileName(LATERALS, VIDEO);
                    break;
                case Database.Model.LimitExportedData.ExportSectionsAndLaterals:
                    fileLocation = PrepareFileName(isSection ? SECTIONS : LATERALS, VIDEO);
                    break;
                case Database.Model.LimitExportedData.None:
                    fileLocation = PrepareFileName(VIDEO);
                    break;
            }

            return fileLocation;
        }

        /// <summary>
        /// Joins the export file's directory with one folder; Path.GetDirectoryName throws on an
        /// empty file name.
        /// </summary>
        private string PrepareFileName(string fotos)
        {
            return Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), fotos);
        }
        /// <summary>
        /// Joins the export file's directory with two folders, for example SECTIONS then VIDEO.
        /// </summary>
        private string PrepareFileName(string secs, string fotos)
        {
            return Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), secs, fotos);
        }

        /// <summary>
        /// Node counterpart of GetFilmeSection, built on FilteredNodes and node media. Here the
        /// film is added even when no location is found; in that case PrepareMediaModel is not
        /// called and Filmname stays as GetFilm set it.
        /// </summary>
        private List<FilmType> GetFilmeNode()
        {
            var filme = new List<FilmType>();

            var mediaList = m_model.NodeObservationMedias.Join(m_model.NodeObservations, vid => vid.OMM_Observation_FK,
                obs => obs.OBS_PK, (vid, obs) => new { vid, obs })
                .Join(m_model.NodeInspections, a => a.obs.OBS_Inspection_FK, ins => ins.INS_PK, (a, ins) => new { a, ins })
                .Join(m_model.FilteredNodes, a => a.ins.INS_Node_FK, sec => sec.OBJ_PK, (a, sec) => new { a, sec })
                .Where(a => a.a.a.vid.OMM_Type == "CLI" && (a.a.a.vid.OMM_FileName != null || a.a.a.vid.OMM_FilePath != null)).Select(a => new
                {
                    Media = a.a.a.vid,
                    JobFK = a.a.ins.INS_Job_FK,
                    InspectionPK = a.a.a.obs.OBS_Inspection_FK
                }).DistinctBy(f => f.InspectionPK).ToList();

            if (!mediaList.Any())
                return filme;

            var filmeCreator = new FilmeCreator(m_context);
            var jobs = new Dictionary<Guid, JOB>();
            foreach (var mediaObject in mediaList)
            {
                JOB job;
                var jobId = mediaObject.JobFK != null ? mediaObject.JobFK.GetValueOrDefault() : Guid.Empty;
                if (!jobs.TryGetValue(jobId, out job))
                {
                    job = m_model.Jobs.FirstOrDefault(x => x.JOB_PK == jobId) ?? new JOB();
                    jobs[jobId] = job;
                }

                var film = filmeCreator.GetFilm(mediaObject.Media, job);

                var mediaFileLocation = SetMediaNodeFileLocation(mediaObject.Media.NODOBS.NODINSP);
                if (!string.IsNullOrEmpty(mediaFileLocation))
                    PrepareMediaModel(mediaObject.Media, x => film.Filmname = x, mediaFileLocation, null);
                
                filme.Add(film);
            }

            return filme;
        }

        /// <summary>
        /// Only None, ExportNodes and ExportSectionsAndNodes yield a path, and the latter two only
        /// for objects whose OBJ_Type is "NOD". Example: ExportNodes and a node give &lt;export
        /// dir&gt;\NODES\VIDEO; ExportSections gives an empty string.
        /// </summary>
        private string SetMediaNodeFileLocation(NODINSP inspection)
        {
            var fileLocation = string.Empty;
            var isNode = inspection.NODE.OBJ_Type == "NOD";
            switch (m_config.ConfigInfo.LimitExportedData)
            {
                case Database.Model.LimitExportedData.None:
                    fileLocation = PrepareFileName(VIDEO);
                    break;
                case Database.Model.LimitExportedData.ExportNodes:
                case Database.Model.LimitExportedData.ExportSectionsAndNodes:
                    if (isNode)
                        fileLocation = PrepareFileName(NODES, VIDEO);
                    break;
            }

            return fileLocation;
        }

        /// <summary>
        /// Job precedence is a key starting with "STA", then any "TVI" job, then any non-"REH" job.
        /// Unlike the condition data there is no empty-job fallback: with no matching job, master
        /// data is null.
        /// </summary>
        private List<StammdatenType> GetStammdatenkollektiv()
        {
            var stammdaten = new List<StammdatenType>();

            var job = m_model.Jobs.FirstOrDefault(x => x.JOB_Key != null && x.JOB_Key.StartsWith("STA")) ??
                      m_model.Jobs.FirstOrDefault(x => x.JOB_Type == "TVI") ??
                      m_model.Jobs.FirstOrDefault(x => x.JOB_Type != "REH");
            if (job == null)
                return null;

            var stammdatenkollektiv = m_stammdatenkollektivCreator.GetStammdaten(job);
            stammdatenkollektiv.Auftraege = m_auftraegeCreator.GetStammAuftraege(job);
            stammdatenkollektiv.AbwassertechnischeAnlage = GetAbwassertechnischeAnlage();

            stammdaten.Add(stammdatenkollektiv);
            return stammdaten;
        }

        /// <summary>
        /// Virtual so a derived standard can change how a section's master data entry is built.
        /// </summary>
        protected virtual AbwassertechnischeAnlageType GetAbwasserTechnischeAnlageType(SECTION section)
        {
            var abwassertechnischeAnlage = m_anlageCreator.GetAbwassertechnischeAnlage(section);
            abwassertechnischeAnlage.Kante = m_kanteCreator.GetKante(section);
            abwassertechnischeAnlage.Lage = m_lageCreator.GetLage(section);
            abwassertechnischeAnlage.Umweltparameter = m_umweltparameterCreator.GetUmweltparameter(section);
            abwassertechnischeAnlage.Geometrie = m_geometrieCreator.GetGeometrie(section);
            abwassertechnischeAnlage.Dokumente = m_dokumenteCreator.GetDokumente(section.OBJ_PK);

            return abwassertechnischeAnlage;
        }

        /// <summary>
        /// The base version ignores cover and top; they are passed so overrides can use the node's
        /// parts.
        /// </summary>
        protected virtual StammKnotenType GetKnotenType(NODE node, NODPART cover, NODPART top)
        {
            return m_knotenCreator.GetKnoten(node);
        }

        /// <summary>
        /// Takes the first part of type "COV" and the first of type "TOP" for the node; either may
        /// be null.
        /// </summary>
        protected virtual AbwassertechnischeAnlageType GetAbwasserTechnischeAnlageType(NODE node)
        {
            var cover = m_model.NodeParts.FirstOrDefault(t => t.NOP_Node_FK == node.OBJ_PK && t.NOP_Type == "COV");
            var top = m_model.NodeParts.FirstOrDefault(t => t.NOP_Node_FK == node.OBJ_PK && t.NOP_Type == "TOP");

            var abwassertechnischeAnlage = m_anlageCreator.GetAbwassertechnischeAnlage(node);
            abwassertechnischeAnlage.Knoten = GetKnotenType(node, cover, top);
            abwassertechnischeAnlage.Lage = m_lageCreator.GetLage(node);
            abwassertechnischeAnlage.Umweltparameter = m_umweltparameterCreator.GetUmweltparameter(node);
            abwassertechnischeAnlage.Geometrie = m_geometrieCreator.GetGeometrie(node);
            abwassertechnischeAnlage.Dokumente = m_dokumenteCreator.GetDokumente(node.OBJ_PK);

            return abwassertechnischeAnlage;
        }

        /// <summary>
        /// Section keys are made unique without regard to case, keeping the first section per key;
        /// the list is then ordered by key. ToList runs the filter before grouping.
        /// </summary>
        private List<AbwassertechnischeAnlageType> GetAbwassertechnischeAnlage()
        {
            var abwassertechnischeAnlagen = new List<AbwassertechnischeAnlageType>();

            var sections = m_model.FilteredSections.Where(x => x.OBJ_Key != null && !x.OBJ_Key.Contains("New ")).ToList().GroupBy(x => x.OBJ_Key, StringComparer.InvariantCultureIgnoreCase)
                .Select(x => x.FirstOrDefault()).OrderBy(x => x.OBJ_Key).ToList();

            // Entries without a ReihenfolgeID get numbers after the highest sort order. Example:
            // with a highest OBJ_SortOrder of 12, the first two such sections get 13 and 14; if
            // there are no sections, Max yields null and counting starts from 0.
            var sortOrder = sections.Max(t => t.OBJ_SortOrder) ?? 0;
            foreach (var section in sections)
            {
                try
                {
                    var abwassertechnischeAnlage = GetAbwasserTechnischeAnlageType(section);
                    if (string.IsNullOrEmpty(abwassertechnischeAnlage.ReihenfolgeID))
                        abwassertechnischeAnlage.ReihenfolgeID = (++sortOrder).ToString();

                    abwassertechnischeAnlagen.Add(abwassertechnischeAnlage);
                }
                catch (Exception e)
                {
                    // Rethrows with the section key in the message and the original exception as
                    // inner exception, so the whole export stops at the first failing section.
                    throw new Exception(Translation.Msg(CLASS_NAME, "FailedExportSection", "Export failed on section\\lateral {0} with message: '{1}'", section.OBJ_Key, e.Message), e);
                }
            }

            // Nodes are not made unique by key and are ordered by sort order; numbering restarts
            // from the highest node sort order, not where the sections stopped.
            var nodes = m_model.FilteredNodes.Where(x => x.OBJ_Key != null && !x.OBJ_Key.Contains("New ")).OrderBy(x => x.OBJ_SortOrder).ToList();
            sortOrder = nodes.Max(t => t.OBJ_SortOrder) ?? 0;
            foreach (var node in nodes)
            {
                try
                {
                    var abwassertechnischeAnlage = GetAbwasserTechnischeAnlageType(node);
                    if (string.IsNullOrEmpty(abwassertechnischeAnlage.ReihenfolgeID))
                        abwassertechnischeAnlage.ReihenfolgeID = (++sortOrder).ToString();

                    abwassertechnischeAnlagen.Add(abwassertechnischeAnlage);
                }
                catch (Exception e)
                {
                    // Same wrapping as for sections, naming the failing node key.
                    throw new Exception(Translation.Msg(CLASS_NAME, "FailedExportNode", "Export failed on node {0} with message: '{1}'", node.OBJ_Key, e.Message), e);
                }
            }

            return abwassertechnischeAnlagen;
        }
    }
}
