/*
 * Maps a parsed ISYBAU XML exchange model, rooted at Identifikation, into the ValvaRia import
 * model held by the data-exchange context. HandleRequestInternal validates the input, stores the
 * context, config and target models in fields and builds one creator per entity kind.
 * MapStandardModelToValvariaModel then creates the project and a base job, the master-data objects
 * (nodes, sections, node parts, buildings, documents, participants), and then the condition
 * collections with their inspections, observations, protocols and photos. Film entries are linked
 * last in each condition collection, by searching observations already present in the target
 * model, so they depend on the object pass having run first.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    /// <summary>
    /// Import handler that turns the standard model into ValvaRia entities, delegating each entity
    /// kind to a creator object. Its fields stay unset until HandleRequestInternal runs, and all
    /// other methods rely on that call having set them.
    /// </summary>
    public class IsyBauXmlVxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Context of the running request; the mapping methods read the standard model and media
        /// model from it again instead of passing them along.
        /// </summary>
        DataExchangeContext m_context;
        /// <summary>
        /// Import settings; the directory of its ImportFileName is the base directory for every
        /// media file handed to AddMediaToImport.
        /// </summary>
        DataExchangeImportConfig m_config;

        /// <summary>
        /// One creator per target entity kind; new instances are built from the context on each
        /// request.
        /// </summary>
        ProjectCreator          m_projectCreator;
        JobCreator              m_jobCreator;
        SectionCreator          m_sectionCreator;
        InspectionCreator       m_inspectionCreator;
        ObservationCreator      m_observationCreator;
        StatisticsCreator       m_statisticsCreator;
        NodeCreator             m_nodeCreator;
        NodePartCreator         m_nodePartCreator;
        NodeBuildingCreator     m_nodeBuildingCreator;
        OperatorCreator         m_operatorCreator;
        ParticipantCreator      m_participantCreator;
        DocumentCreator         m_documentCreator;

        /// <summary>
        /// Target model whose collections receive jobs and media here and are searched by the film
        /// lookups in CreateSectionMedia and CreateNodeMedia.
        /// </summary>
        ValvariaModelImport       m_valvariaModel;
        MediaImportModel        m_mediaModel;

        int                     m_sortOrder;

        public IsyBauXmlVxModelMappingHandler(DataExchangeHandler successor)
                : base(successor)
        {
        }

        /// <summary>
        /// Entry point for the handler. Validation runs before any creator is built, so input
        /// without data fails with an InvalidOperationException before any mapping work starts. The
        /// creators must exist before MapStandardModelToValvariaModel, which uses them throughout.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context  = context;
            m_config = context.GetConfig<DataExchangeImportConfig>();
            var standardModel = context.GetStandardModel<Identifikation>();
            m_valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
            m_mediaModel  = m_context.GetMediaModel<MediaImportModel>();

            // Later steps read Datenkollektive without null checks, so this check has to come
            // first.
            EnsureStandardModelHasData(standardModel);
            EnsureValvariaModelNotNull(m_valvariaModel);

            m_jobCreator            = new JobCreator(context);
            m_sectionCreator        = new SectionCreator(context);
            m_nodeCreator           = new NodeCreator(context);
            m_projectCreator        = new ProjectCreator(context);
            m_inspectionCreator     = new InspectionCreator(context);
            m_observationCreator    = new ObservationCreator(context);
            m_statisticsCreator     = new StatisticsCreator(context);
            m_nodePartCreator       = new NodePartCreator(context);
            m_nodeBuildingCreator   = new NodeBuildingCreator(context);
            m_operatorCreator       = new OperatorCreator(context);
            m_participantCreator    = new ParticipantCreator(context);
            m_documentCreator       = new DocumentCreator(context);

            MapStandardModelToValvariaModel();
        }

        /// <summary>
        /// Rejects a missing model, missing Admindaten or missing Datenkollektive. Inner lists such
        /// as Kennungen, Stammdatenkollektiv or Zustandsdatenkollektiv may still be null and are
        /// checked where they are used.
        /// </summary>
        void EnsureStandardModelHasData(Identifikation standardModel)
        {
            if (standardModel == null || standardModel.Admindaten == null || standardModel.Datenkollektive == null)
            {
                throw new InvalidOperationException("No data to process. There is no standard model.");
            }
        }

        /// <summary>
        /// Virtual so a derived handler can decide strand mode differently; the result is computed
        /// once per mapping and passed to every node, section and observation creator call.
        /// </summary>
        internal virtual bool IsStrangProject(Identifikation standardModel)
        {
            return standardModel.IsStrangProject();
        }

        /// <summary>
        /// Runs the whole mapping in a fixed order: project and base job, then objects from the
        /// master-data collections, then inspected objects from the condition collections.
        /// </summary>
        protected void MapStandardModelToValvariaModel()
        {
            // m_sortOrder is reset to 0 here and is incremented for each node and section
            // inspection created during one import, so each gets its own INS_SortOrder.
            m_sortOrder = 0;
            var standardModel = m_context.GetStandardModel<Identifikation>();
            bool isStrangProject = IsStrangProject(standardModel);

            //Project
            PROJECT project = CreateProject(m_context);
            // The base job gets its key from the first Kennung when one exists. With Kennungen
            // null or empty, FirstOrDefault yields null and the key stays as CreateProjectJob set
            // it.
            JOB job = CreateProjectJob(m_context, 0);
            var zustandsdaten = standardModel.Datenkollektive?.Kennungen?.FirstOrDefault();
            if (zustandsdaten != null)
            {
                job.JOB_Key = zustandsdaten.Kennung;
            }

            m_valvariaModel.Jobs.Add(job);

            m_projectCreator.CreateProject(project);

            //Objekte ohne Beschriebenen Zustand
            this.CreateNoInspectedObjects(project, isStrangProject);

            //Obkekte mit Festgestelltem Zustand
            this.CreateInspections(project, isStrangProject);
        }

        /// <summary>
        /// Each condition collection becomes its own job through CreateJob; a null list produces no
        /// jobs and no inspections.
        /// </summary>
        protected void CreateInspections(PROJECT project, bool isStrangProject)
        {
            var standardModel       = m_context.GetStandardModel<Identifikation>();

            if (standardModel.Datenkollektive.Zustandsdatenkollektiv != null)
            {
                //Bauauftrag
                foreach (var zustandsdaten in standardModel.Datenkollektive.Zustandsdatenkollektiv)
                {
                    CreateJob(zustandsdaten, project, isStrangProject);
                }
            }
        }

        /// <summary>
        /// Builds one job for a condition collection and hangs participants, inspected assets,
        /// leak-test protocols and films off it. Films come last because their lookup only finds
        /// observations created before it runs.
        /// </summary>
        protected void CreateJob(ZustandsdatenType zustandsdaten, PROJECT project, bool isStrangProject)
        {
            var standardModel = m_context.GetStandardModel<Identifikation>();
            var job = m_jobCreator.CreateJob(standardModel, zustandsdaten);

            // Each order with a non-empty contractor adds one "CON" participant, so two orders
            // naming the same contractor cause two calls.
            if (zustandsdaten.Auftraege != null)
            {
                foreach (AuftragType auftrag in zustandsdaten.Auftraege)
                {
                    if (!string.IsNullOrEmpty(auftrag.Auftragnehmer))
                    {
                        m_participantCreator.CreatorParticipant("CON", auftrag.Auftragnehmer, job);
                    }
                }
            }


            //Beschriebene abwassertechnische Anlage
            if (zustandsdaten.InspizierteAbwassertechnischeAnlage == null)
            {
                // Returning here also skips the Filme of this collection, because that loop comes
                // after the asset loop.
                return;
            }

            foreach (var anlage in zustandsdaten.InspizierteAbwassertechnischeAnlage)
            {
                var inspektion = anlage.OptischeInspektion;
                // Creates the pipe and node inspections first, so that
                // inspektion.Rohrleitung.InspectionPk is available to the protocol documents
                // below.
                this.CreateObjectDetails(anlage, inspektion, project, job, isStrangProject);

                if (anlage.Dichtheitspruefungen != null)
                {
                    foreach (var dicht in anlage.Dichtheitspruefungen)
                    {
                        if (dicht.PruefProtokolle != null && inspektion.Rohrleitung != null)
                        {
                            foreach (DokumentenType doc in dicht.PruefProtokolle)
                            {
                                // Protocols are attached to the pipe inspection. For a node-only
                                // asset, Rohrleitung is null and its protocols are skipped.
                                DOCU document = m_documentCreator.CreateDocument(doc, inspektion.Rohrleitung.InspectionPk);
                                // Each protocol document is registered with the media import, with
                                // paths resolved against the import file's folder.
                                AddMediaToImport(m_context.GetMediaModel<MediaImportModel>(), System.IO.Path.GetDirectoryName(m_config.ImportFileName), document);
                            }
                        }
                    }
                }
            }

            //Filme
            if (zustandsdaten.Filme != null)
            {
                // Each film is matched against observations that already exist in the target
                // model, including those from earlier condition collections.
                foreach (var film in zustandsdaten.Filme)
                {
                    CreateMovie(film);
                }
            }
        }

        /// <summary>
        /// The pipe part runs before the node part; each checks its own data, so one asset can
        /// yield a section inspection, a node inspection or both.
        /// </summary>
        protected void CreateObjectDetails(InspizierteAbwassertechnischeAnlageType anlage, OptischeInspektionType inspektion, PROJECT project, JOB job, bool isStrangProject)
        {
            CreateFromRohrleitung(anlage, inspektion, project, job, isStrangProject);
            CreateFromKnoten(anlage, inspektion, project, job, isStrangProject);
        }

        /// <summary>
        /// Creates a node, its inspection, observations and photo media for an asset whose
        /// Anlagentyp is "3" and whose optical inspection has node data; for other types the method
        /// does nothing.
        /// </summary>
        void CreateFromKnoten(InspizierteAbwassertechnischeAnlageType anlage, OptischeInspektionType inspektion, PROJECT project, JOB job, bool isStrangProject)
        {
            if (anlage.Anlagentyp == "3")
            {
                if (inspektion.Knoten != null)
                {
                    var inspektionKonten = inspektion.Knoten;

                    // A null node ends the method, so no operator, inspection or observations are
                    // created for that asset.
                    NODE node = m_nodeCreator.CreateNode( anlage, inspektionKonten,  isStrangProject);
                    if (node == null)
                    {
                        return;
                    }

                    // The operator record comes from the optical inspection and is handed to the
                    // inspection update.
                    OPERATOR model  = m_operatorCreator.CreateOperator(inspektion);

                    // nodeInspetion may be null, yet observations and media are still created with
                    // it. CreateNodeMedia then leaves the photo medium unset.
                    var nodeInspetion = m_inspectionCreator.UpdateNodInspection(anlage, inspektion.Knoten, node, job, model );
                    
                    if (nodeInspetion != null)
                    {
                        nodeInspetion.INS_SortOrder = m_sortOrder++;
                    }

                    if (inspektionKonten.Inspektionsdaten != null)
                    {
                        // Each condition entry produces one observation and at most one medium;
                        // CreateNodeMedia returns null when the entry names no photo file.
                        foreach (var k in inspektionKonten.Inspektionsdaten)
                        {
                            var model1 = m_observationCreator.CreateNodeObservation(anlage, k, node, nodeInspetion);

                            var media     = CreateNodeMedia( k, model1, nodeInspetion);

                            AddMediaToImport(m_context.GetMediaModel<MediaImportModel>(), System.IO.Path.GetDirectoryName(m_config.ImportFileName), media);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the pipe side of an inspected asset, with no check of Anlagentyp; it runs
        /// whenever the optical inspection has pipe data.
        /// </summary>
        protected void CreateFromRohrleitung(InspizierteAbwassertechnischeAnlageType anlage, OptischeInspektionType inspektion, PROJECT project, JOB job, bool isStrangProject)
        {
            //Rohrleitungsdaten
            if (inspektion.Rohrleitung != null)
            {
                var inspektionRohr = inspektion.Rohrleitung;

                if (inspektionRohr.RGrunddaten != null)
                {
                    // The start and end nodes are created from the pipe's base data before the
                    // section. Without RGrunddaten the section is still created, but neither end
                    // node is.
                    m_nodeCreator.CreateFromNode(anlage, inspektionRohr.RGrunddaten, isStrangProject);
                    m_nodeCreator.CreateToNode(anlage, inspektionRohr.RGrunddaten, isStrangProject);
                }

                SECTION section = m_sectionCreator.CreateSecOrLat(anlage, inspektionRohr, isStrangProject);
                if (section == null)
                {
                    // Without a section there is nothing to attach the inspection to, so the
                    // operator, inspection and observations are skipped.
                    return;
                }

                OPERATOR model = m_operatorCreator.CreateOperator(inspektion);

                var sectionInspetion = m_inspectionCreator.UpdateSecOrLatInspection(anlage, inspektionRohr, section, job, model );

                if (sectionInspetion != null)
                {
                    // Node and section inspections share this counter, so their sort orders
                    // interleave in processing order. For example, a pipe, then a node, then a
                    // pipe get 0, 1 and 2.
                    sectionInspetion.INS_SortOrder = m_sortOrder++;
                }

                
                if (inspektionRohr.Inspektionsdaten != null)
                {
                    foreach (var k in inspektionRohr.Inspektionsdaten)
                    {
                        // Each condition entry becomes one section or lateral observation; the
                        // medium below is created only when the entry has a photo file.
                        var model1  = m_observationCreator.CreateSecOrLatObservation(anlage, k, sectionInspetion, isStrangProject);

                        var media   = CreateSecOrLatMedia(k,model1, sectionInspetion);

                        AddMediaToImport(m_context, System.IO.Path.GetDirectoryName(m_config.ImportFileName), media);
                    }
                }
            }

        }

        //Nicht befahren bzw. nicht Begehbar
        void CreateNoInspectedObjects(PROJECT project, bool isStrangProject)
        {
           

            var standardModel = m_context.GetStandardModel<Identifikation>();

            if (standardModel.Datenkollektive.Stammdatenkollektiv != null)
            {
                //Anlaqgenkenndaten, welche noch nicht untersucht wurden.
                foreach (var stammdaten in standardModel.Datenkollektive.Stammdatenkollektiv)
                {
                    var job = m_jobCreator.CreateJob(standardModel, stammdaten);

                    if (stammdaten.AbwassertechnischeAnlage != null)
                    {
                        // Fallback sort order for nodes in this collection, restarting at 1 for
                        // each master-data collection.
                        int i = 1;
                        // Assets without an Objektbezeichnung are skipped entirely, including
                        // their documents.
                        foreach (var t in stammdaten.AbwassertechnischeAnlage.Where(x => !string.IsNullOrEmpty(x.Objektbezeichnung)))
                        {
                            if (t.Kante != null)
                            {
                                // Both end nodes are created before the section that joins them;
                                // the section returned here is not used further.
                                m_nodeCreator.CreateFromNode(t, t.Kante, isStrangProject);
                                m_nodeCreator.CreateToNode(t, t.Kante, isStrangProject);


                                m_sectionCreator.CreateSecOrLat(t, t.Kante, isStrangProject);
                            }

                            if (t.Knoten != null)
                            {
                                NODE node = m_nodeCreator.CreateNode(t, t.Knoten, isStrangProject);
                                if (node != null)
                                {
                                    // Only nodes without a sort order use the counter. For
                                    // example, with three nodes where the second already has 5,
                                    // they end up with 1, 5 and 2.
                                    if (node.OBJ_SortOrder == null)
                                    {
                                        node.OBJ_SortOrder = i;
                                        i++;
                                    }
                                    // Parts come from the shaft description and then from building
                                    // lids; buildings are created afterwards with the same node.
                                    CreateNodeParts(t, node);
                                    CreateNodeBuildings(t, node);
                                }
                            }

                            if (t.Dokumente != null)
                            {
                                foreach (DokumentType doc in t.Dokumente)
                                {
                                    // Master-data documents use the overload without an inspection
                                    // key, unlike the leak-test protocols in CreateJob.
                                    DOCU document = m_documentCreator.CreateDocument(doc);
                                    AddMediaToImport(m_context.GetMediaModel<MediaImportModel>(), System.IO.Path.GetDirectoryName(m_config.ImportFileName), document);
                                }
                            }
                        }

                    }

                    CreateParticipants(stammdaten, job);
                }
            }
        }

        /// <summary>
        /// Turns each order of a master-data collection into up to four participants of the job,
        /// one per non-empty role field: contractor "CON", construction supervision "MAN", quality
        /// supervision "CAR" and object care "OCC". An order with all four filled creates four
        /// participants.
        /// </summary>
        void CreateParticipants(StammdatenType stammdatenType, JOB job)
        {
            if (stammdatenType.Auftraege != null)
            {
                foreach (StammAuftragType auftrag in stammdatenType.Auftraege)
                {
                    if (!string.IsNullOrEmpty(auftrag.Auftragnehmer))
                    {
                        m_participantCreator.CreatorParticipant("CON", auftrag.Auftragnehmer, job);
                    }

                    if (!string.IsNullOrEmpty(auftrag.Bauueberwachung))
                    {
                        m_participantCreator.CreatorParticipant("MAN", auftrag.Bauueberwachung, job);
                    }

                    if (!string.IsNullOrEmpty(auftrag.Qualitaetsueberwachung))
                    {
                        m_participantCreator.CreatorParticipant("CAR", auftrag.Qualitaetsueberwachung, job);
                    }

                    if (!string.IsNullOrEmpty(auftrag.Objektbetreuung))
                    {
                        m_participantCreator.CreatorParticipant("OCC", auftrag.Objektbetreuung, job);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a building record for each structure kind present on the node's Bauwerk. Several
        /// kinds can coexist, and each non-null one adds its own record. All of them share the
        /// single participant built from the Bauwerk.
        /// </summary>
        void CreateNodeBuildings(AbwassertechnischeAnlageType anlage, NODE node)
        {
            if (anlage.Knoten == null)
            {
                return;
            }
            var bauwerk = anlage.Knoten.Bauwerk;

            if (bauwerk != null)
            {
                // Created once before any building, so every building of this node refers to the
                // same participant.
                PARTICIPANT participant = m_participantCreator.CreatorParticipant(bauwerk);

                if (bauwerk.Pumpwerk != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Pumpwerk, node, participant);
                    //NODEBLD
                    //PUMPING_STATION
                }
                if (bauwerk.Becken != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Becken, node, participant);
                    //NODEBLD
                    //BASIN
                }

                if (bauwerk.Klaeranlage != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Klaeranlage, node, participant);
                    //NODEBLD
                    //SEWAGE_PLANT
                }

                if (bauwerk.Auslaufbauwerk != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Auslaufbauwerk, node, participant);
                    //NODEBLD
                    //OUTFALL_STRUCTURE
                }

                if (bauwerk.Pumpe != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Pumpe, node, participant);
                    //NODEBLD
                    //PUMP
                }

                if (bauwerk.Wehr_Ueberlauf != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Wehr_Ueberlauf, node, participant);
                    //NODEBLD
                    //WEIR_OVERFLOW
                }

                if (bauwerk.Drossel != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Drossel, node, participant);
                    //NODEBLD
                    //THROTTLE
                }

                if (bauwerk.Schieber != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Schieber, node, participant);
                    //NODEBLD
                    //GATE
                }

                if (bauwerk.Rechen != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Rechen, node, participant);
                    //NODEBLD
                    //SCREEN
                }

                if (bauwerk.Sieb != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Sieb, node, participant);
                    //NODEBLD
                    //SIEVE
                }

                if (bauwerk.Zisterne != null)
                {
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, bauwerk.Zisterne, node, participant);
                    //NODEBLD
                    //CISTERN
                }
                // A treatment plant only produces records when its Anlagen list is non-null. The
                // first entry gets an extra record that carries the plant itself, then every
                // entry, the first included, is checked for its separator and basin kinds.
                if (bauwerk.Behandlungsanlage != null)
                {
                    if (bauwerk.Behandlungsanlage.Anlagen != null)
                    {
                        // FirstOrDefault guards an empty list; then no plant-level record is made
                        // and the loop below does nothing.
                        var anlageFirst = bauwerk.Behandlungsanlage.Anlagen.FirstOrDefault();
                        if (anlageFirst != null)
                        {
                            m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, anlageFirst, bauwerk.Behandlungsanlage, node, participant);
                        }

                        foreach (var anlageItem in bauwerk.Behandlungsanlage.Anlagen)
                        {
                            if (anlageItem.Schlammfang != null)
                            {
                                m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, anlageItem, anlageItem.Schlammfang, node, participant);
                                //NODEBLD
                                //MUD_COLLECT
                            }

                            if (anlageItem.LfAbscheider != null)
                            {
                                m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, anlageItem, anlageItem.LfAbscheider, node, participant);
                                //NODEBLD
                                //OIL_SEPARATOR
                            }

                            if (anlageItem.Fettabscheider != null)
                            {
                                m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, anlageItem, anlageItem.Fettabscheider, node, participant);
                                //NODEBLD
                                //FAT_SEPARATOR
                            }

                            if (anlageItem.Staerkeabscheider != null)
                            {
                                m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, anlageItem, anlageItem.Staerkeabscheider, node, participant);
                                //NODEBLD
                                //STARCH_SEPARATOR
                            }

                            if (anlageItem.Stapelbecken != null)
                            {
                                m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, anlageItem, anlageItem.Stapelbecken, node, participant);
                                //NODEBLD
                                //STOCKPILE_BASIN
                            }

                            if (anlageItem.Emulsionspaltanlage != null)
                            {
                                m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, anlageItem, anlageItem.Emulsionspaltanlage, node, participant);
                                //NODEBLD
                                //EMULSION_CRACKING_PLANT
                            }

                            if (anlageItem.Neutralisationsanlage != null)
                            {
                                m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, anlageItem, anlageItem.Neutralisationsanlage, node, participant);
                                //NODEBLD
                                //NEUTRALIZATION_PLANT
                            }
                        }
                    }
                }


                // An infiltration plant gets one record of its own plus one for each of its
                // sub-structures that is present.
                if (bauwerk.Versickerungsanlage != null)
                {
                    var item = bauwerk.Versickerungsanlage;
                    m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, item, node, participant);
                    //NODEBLD
                    //INFILTRATION_PLANT

                    if (item.Mulde_Teich != null)
                    {
                        m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, item, item.Mulde_Teich, node, participant);
                        //NODEBLD
                        //DITCH_POND
                    }

                    if (item.Rohr_Rigole != null)
                    {
                        m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, item, item.Rohr_Rigole, node, participant);
                        //NODEBLD
                        //PIPE_DRAIN
                    }

                    if (item.Versickerungsschacht != null)
                    {
                        m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, item, item.Versickerungsschacht, node, participant);
                        //NODEBLD
                        //INFILTRATION
                    }

                    if (item.Versickerungsflaeche != null)
                    {
                        m_nodeBuildingCreator.CreateNodeBuilding(bauwerk, item, item.Versickerungsflaeche, node, participant);
                        //NODEBLD
                        //INFILTRATION_AREA
                    }
                }
            }
        }

        /// <summary>
        /// Callers pass only assets whose Knoten is set, which this method relies on when it reads
        /// Knoten.Bauwerk. Shaft parts are created before the building lids.
        /// </summary>
        void CreateNodeParts(AbwassertechnischeAnlageType anlage, NODE node)
        {
            var bauwerk = anlage.Knoten.Bauwerk;
            //NODEPART
            var schacht = anlage.Knoten;

            CreateNodePartsFromSchacht(schacht, node);

            CreateNodePartsFromBauwerk(bauwerk, node);
        }

        /// <summary>
        /// Adds one lid part per Deckel entry. Only pump stations, basins, treatment plant entries
        /// and cisterns contribute lids here; the other building kinds add none.
        /// </summary>
        void CreateNodePartsFromBauwerk(BauwerkType bauwerk, NODE node)
        {
            if (bauwerk == null)
            {
                return;
            }

            if (bauwerk.Pumpwerk != null)
            {
                if (bauwerk.Pumpwerk.Deckel != null)
                {
                    foreach (var deckel in bauwerk.Pumpwerk.Deckel)
                    {
                        m_nodePartCreator.CreateDeckel(deckel, node);
                    }
                }
            }

            if (bauwerk.Becken != null)
            {
                if (bauwerk.Becken.Deckel != null)
                {
                    foreach (var deckel in bauwerk.Becken.Deckel)
                    {
                        m_nodePartCreator.CreateDeckel(deckel, node);
                    }
                }
            }

            if (bauwerk.Behandlungsanlage != null)
            {
                if (bauwerk.Behandlungsanlage.Anlagen != null)
                {
                    foreach (var anlagenItem in bauwerk.Behandlungsanlage.Anlagen)
                    {
                        if (anlagenItem.Deckel != null)
                        {
                            foreach (var deckel in anlagenItem.Deckel)
                            {
                                m_nodePartCreator.CreateDeckel(deckel, node);
                            }
                        }
                    }
                }
            }

            if (bauwerk.Zisterne != null)
            {
                if (bauwerk.Zisterne.Deckel != null)
                {
                    foreach (var deckel in bauwerk.Zisterne.Deckel)
                    {
                        m_nodePartCreator.CreateDeckel(deckel, node);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the node parts of a shaft in a fixed order: access, cover, top, shaft, lower
        /// zone, chamber and channel. Nothing is created when the node has no Schacht.
        /// </summary>
        void CreateNodePartsFromSchacht(StammKnotenType knoten, NODE node)
        {
            var schacht = knoten.Schacht;
            if (schacht == null)
            {
                return;
            }

            // Ensures at most one top part is created across the three cases below.
            bool hasTop = false;
            // An access part is created for every shaft, whatever other data it has.
            m_nodePartCreator.CreateAccess(schacht, node);

            // The first Deckel of the node's Abdeckungen wins over the shaft's own Abdeckung. With
            // Abdeckungen null, `?.Count > 0` is false and the shaft cover is used.
            if (knoten.Abdeckungen?.Deckels.Count > 0)
            {
                m_nodePartCreator.CreateCover(knoten.Abdeckungen.Deckels.First(), node);
            }
            else if (schacht.Abdeckung != null)
            {
                m_nodePartCreator.CreateCover(schacht.Abdeckung, node);
            }

            if (schacht.Aufbau != null && schacht.Auflagering != null)
            {
                // Top case one, with both a structure and a bearing ring: the ring is the second
                // input.
                m_nodePartCreator.CreateTop(schacht.Aufbau, schacht.Auflagering, node);
                hasTop = true;
            }

            if (schacht.Aufbau != null)
            {
                if (!hasTop)
                {
                    // Top case two, a structure without a bearing ring: the shaft cover is the
                    // second input and may itself be null.
                    m_nodePartCreator.CreateTop(schacht.Aufbau, schacht.Abdeckung, node);
                    hasTop = true;
                }
                m_nodePartCreator.CreateSchacht(schacht.Aufbau, node);
            }

            if (!hasTop && schacht.Abdeckung != null)
            {
                // Top case three, no structure but a cover: the cover supplies both inputs.
                m_nodePartCreator.CreateTop(schacht.Abdeckung, schacht.Abdeckung, node);
            }

            if (schacht.UntereSchachtzone != null)
            {
                m_nodePartCreator.CreateLoz(schacht.UntereSchachtzone, node);
            }

            if (schacht.Unterteil != null)
            {
                m_nodePartCreator.CreateChamber(schacht.Unterteil, node);

                // A channel is added only when the chamber states a channel form or channel
                // material.
                if (schacht.Unterteil.Gerinneform != null ||
                    schacht.Unterteil.MaterialGerinne != null)
                {
                    m_nodePartCreator.CreateChannel(schacht.Unterteil, node);
                }
            }
        }

        /// <summary>
        /// Routes each film object by its Typ: "1" and "2" to section media, "3" to node media.
        /// Other values and a null FilmObjekte list add nothing.
        /// </summary>
        public void CreateMovie(FilmType film)
        {
            if (film.FilmObjekte != null)
            {
                foreach (var item in film.FilmObjekte)
                {
                    if (item.Typ == "1" ||
                        item.Typ == "2")
                    {
                        CreateSectionMedia(item, film);
                    }
                    else if (item.Typ == "3")
                    {
                        CreateNodeMedia(item, film);
                    }
                }
            }
        }

        void CreateSectionMedia(FilmObjektType filmObjekt, FilmType film)
        {
            // "U" maps to direction 2; any other value, null included, maps to 1.
            var inspectionDir   = filmObjekt.Inspektionsrichtung == "U" ? 2 : 1;
            // Only "1" or "2" reach this method, so "1" selects SEC and "2" selects LAT.
            string sectionType  = filmObjekt.Typ == "1" ? "SEC" : "LAT";

            // Finds the first observation whose inspection belongs to a section of the right type,
            // whose key contains the film's object name and whose inspection direction matches.
            // The match is a substring test, so an object name "S1" also matches a key "S12". Only
            // one observation gets the film.
            var obs = m_valvariaModel.SectionObservations
                            .Join(m_valvariaModel.SectionInspections,
                                    obs     => obs.OBS_Inspection_FK,
                                    insp    => insp.INS_PK,
                                    (obs, insp) => new { obs, insp })
                                    .Join(m_valvariaModel.Sections,
                                            a       => a.insp.INS_Section_FK,
                                            sec     => sec.OBJ_PK,
                                            (a, sec) => new { a, sec })
                                            .Where(a => a.sec.OBJ_Type == sectionType
                                            && a.sec.OBJ_Key.Contains(filmObjekt.Objektbezeichnung)
                                            && a.a.insp.INS_InspectionDir == inspectionDir)
                                            .Select(a => a.a.obs )
                                            .FirstOrDefault();

            // When no observation matches, the film is dropped without an error.
            if (obs == null)
            {
                return;
            }

            // A film medium always has type "CLI" and links to the matched observation through its
            // key.
            var media = new TORLATIX.ValvaRia.Data.EF.SECOBSMM();
            media.OMM_PK            = Guid.NewGuid();
            media.OMM_FileName      = film.Filmname;
            media.OMM_Type          = "CLI";
            media.OMM_Observation_FK= obs.OBS_PK;


            AddMediaToImport(m_context, System.IO.Path.GetDirectoryName(m_config.ImportFileName), media);

            // Adding to SectionMedias also makes a later photo for the same observation count as a
            // mosaic image in CreateSecOrLatMedia.
            m_valvariaModel.SectionMedias.Add(media);
        }

        /// <summary>
        /// Node counterpart of CreateSectionMedia. The search filters only on the node key
        /// containing the object name, with no direction or type test, and takes the first matching
        /// observation.
        /// </summary>
        void CreateNodeMedia(FilmObjektType filmObjekt, FilmType film)
        {
            var obs = m_valvariaModel.NodeObservations
                            .Join(m_valvariaModel.NodeInspections,
                                    obs  => obs.OBS_Inspection_FK,
                                    insp => insp.INS_PK,
                                    (obs, insp) => new { obs, insp })
                            .Join(m_valvariaModel.Nodes,
                                    a    => a.insp.INS_Node_FK,
                                    nod  => nod.OBJ_PK,
                                    (a, nod) => new { a, nod })
                            .Where(a => a.nod.OBJ_Key.Contains(filmObjekt.Objektbezeichnung))
                                            .Select(a => a.a.obs)
                                            .FirstOrDefault();

            if (obs == null)
            {
                return;
            }

            var media = new TORLATIX.ValvaRia.Data.EF.NODOBSMM();
            media.OMM_PK = Guid.NewGuid();
            media.OMM_FileName = film.Filmname;
            media.OMM_Type = "CLI";
            media.OMM_Observation_FK = obs.OBS_PK;


            // Uses the media model cached in HandleRequestInternal, where the other calls in this
            // file fetch it from the context.
            AddMediaToImport(m_mediaModel, System.IO.Path.GetDirectoryName(m_config.ImportFileName), media);

            m_valvariaModel.NodeObservationMedias.Add(media);
        }

        /// <summary>
        /// Builds the medium for one section condition entry. It returns null when the entry has no
        /// photo file, and the callers pass that result straight on to AddMediaToImport.
        /// </summary>
        SECOBSMM CreateSecOrLatMedia(RZustandType rZustandType, SECOBS observation,  SECINSP inspection)
        {
            if (string.IsNullOrEmpty(rZustandType.Fotodatei))
            {
                return null;
            }

            var media = new TORLATIX.ValvaRia.Data.EF.SECOBSMM();
            media.OMM_PK = Guid.NewGuid();
            media.OMM_Observation_FK = observation.OBS_PK;

            if (rZustandType.Fotodatei != null)
            {
                // The type comes from the file name via MediaHelper: video gives "CLI", picture
                // gives "PI1" or "PI2", and anything else gives "UKN".
                if (MediaHelper.IsVideoFile(rZustandType.Fotodatei))
                {
                    media.OMM_Type = "CLI";
                }
                else if (MediaHelper.IsPictureFile(rZustandType.Fotodatei))
                {
                    // The check runs before this medium is added, so the first picture of an
                    // observation gets PI1 and the second gets PI2. An earlier film on the same
                    // observation also counts.
                    if (m_valvariaModel.SectionMedias.Any(x => x.OMM_Observation_FK.Equals(media.OMM_Observation_FK)))
                    {
                        media.OMM_Type = "PI2"; //MOSAIC_IMAGE
                    }
                    else
                    {
                        media.OMM_Type = "PI1"; //single image
                    }
                }
                else
                {
                    media.OMM_Type = "UKN";  //Unknown;
                }
            }

            media.OMM_FileName = rZustandType.Fotodatei;
            media.OMM_FileType = rZustandType.Fotonummer;

            // The inspection takes the storage medium of the first photo entry that reaches this
            // point while its value is still empty. An empty FotoSpeichermedium leaves it open for
            // the next entry.
            if (inspection != null && string.IsNullOrEmpty(inspection.INS_PhotoMedia))
            {
                inspection.INS_PhotoMedia = rZustandType.FotoSpeichermedium;
            }

            // Adding here also feeds the mosaic check for later photos of the same observation.
            m_valvariaModel.SectionMedias.Add(media);
            return media;
        }

        /// <summary>
        /// Node counterpart of CreateSecOrLatMedia, returning null without a photo file. Pictures
        /// are always "PI1" here; there is no mosaic check.
        /// </summary>
        NODOBSMM CreateNodeMedia(KZustandType kZustandType, NODOBS observation, NODINSP inspection)
        {
            if (string.IsNullOrEmpty(kZustandType.Fotodatei))
            {
                return null;
            }

            var media = new TORLATIX.ValvaRia.Data.EF.NODOBSMM();
            media.OMM_PK = Guid.NewGuid();
            media.OMM_Observation_FK = observation.OBS_PK;

            if (kZustandType.Fotodatei != null)
            {
                if (MediaHelper.IsVideoFile(kZustandType.Fotodatei))
                {
                    media.OMM_Type = "CLI";
                }
                else if (MediaHelper.IsPictureFile(kZustandType.Fotodatei))
                {
                    media.OMM_Type = "PI1";
                }
                else
                {
                    media.OMM_Type = "UKN";  //Unknown;
                }
            }
            

            // As for sections, the first photo entry that carries a storage medium fills the
            // inspection's INS_PhotoMedia. A null inspection is skipped, and the medium is still
            // created.
            if (inspection != null && string.IsNullOrEmpty(inspection.INS_PhotoMedia))
            {
                inspection.INS_PhotoMedia = kZustandType.FotoSpeichermedium;
            }

            media.OMM_FileName = kZustandType.Fotodatei;
            media.OMM_FileType = kZustandType.Fotonummer;

            // Storing the medium here makes it part of the target model that the node film lookup
            // also searches.
            m_valvariaModel.NodeObservationMedias.Add(media);
            return media;
        }
    }
}
