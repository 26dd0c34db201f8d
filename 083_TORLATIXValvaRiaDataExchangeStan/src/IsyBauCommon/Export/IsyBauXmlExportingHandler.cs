/*
 * Writes an IsyBau identification model to one or more ISO-8859-1 XML files, splitting the master
 * data objects into sections, laterals and nodes as the export configuration asks.
 * HandleRequestInternal classifies the objects, inspections and films once, up front. For each
 * output file it then calls PrepareInspizierteAbwassertechnischeAnlage to put the matching
 * inspections and films into the shared model, and next calls ExportData, which narrows the master
 * data to the chosen objects and writes the file. Both steps change the same model object, so each
 * Prepare must come before its ExportData, and every pair overwrites what the one before it set.
 * PrepareOutputXml serializes the model, removes blank attributes and adds validation results
 * through the context kept in a static field, and ExportData writes the text and then records a
 * checksum.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    /// <summary>
    /// A handler in a chain: the successor goes to the base DataExchangeHandler, and the export
    /// work is done in the HandleRequestInternal override.
    /// </summary>
    public class IsyBauXmlExportingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Opens every output file; ExportData asks it for FileMode.Create with write access once
        /// per written file.
        /// </summary>
        private readonly IFileStreamProvider m_fileStreamProvider;

        /// <summary>
        /// Static so that the static PrepareOutputXml can pass the context to ValidationHelper; it
        /// holds the context of the latest HandleRequestInternal call on any instance.
        /// </summary>
        private static DataExchangeContext m_context;

        public IsyBauXmlExportingHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider) : base(successor)
        {
            m_fileStreamProvider = fileStreamProvider;
        }

        /// <summary>
        /// Reads the export configuration and the IsyBau model from the context; it returns
        /// nothing, and the written files are its only result.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            DataExchangeExportConfig config = context.GetConfig<DataExchangeExportConfig>();
            Identifikation model = context.GetStandardModel<Identifikation>();

            // Separate files go into the directory of the configured export file and reuse its
            // extension; for example, an export file out\net.xml gives out\sections.xml and
            // out\laterals.xml.
            var singleFileDirectoryName = Path.GetDirectoryName(config.ExportFileName);
            var singleFileFileExtension = Path.GetExtension(config.ExportFileName);

            // Must be set before any ExportData call, because PrepareOutputXml reads it when
            // adding validation results.
            m_context = context;

            var sections = new List<AbwassertechnischeAnlageType>();
            var laterals = new List<AbwassertechnischeAnlageType>();
            var nodes = new List<AbwassertechnischeAnlageType>();

            // Only a model with at least one master data collection is split; otherwise the whole
            // model goes unchanged into one file at the configured path, at the end of this
            // method.
            if (model.Datenkollektive?.Stammdatenkollektiv != null && model.Datenkollektive.Stammdatenkollektiv.Any())
            { 
                foreach (var item in model.Datenkollektive.Stammdatenkollektiv)
                {
                    // Edges with type code "0" count as sections and those with "1" as laterals;
                    // objects with a Knoten part count as nodes. Each pass replaces the three
                    // lists instead of adding to them, so after the loop they hold the objects of
                    // the last master data collection.
                    sections = item.AbwassertechnischeAnlage.Where(x => x.Kante != null && x.Kante.KantenTyp == "0").ToList();
                    laterals = item.AbwassertechnischeAnlage.Where(x => x.Kante != null && x.Kante.KantenTyp == "1").ToList();
                    nodes = item.AbwassertechnischeAnlage.Where(x => x.Knoten != null).ToList();

                    // Each node whose designation matches an inflow or outflow node of some
                    // section is added to the section list, so a sections file carries its end
                    // nodes. The cross join yields a node once per matching section, and
                    // DistinctBy on Objektbezeichnung keeps only the first. Example: sections A
                    // (S1 to S2) and B (S2 to S3) give S1, S2, S2, S3 before deduplication and S1,
                    // S2, S3 after it.
                    var sectionNodes = SequenceExtensions.DistinctBy(from node in nodes
                                                                 from section in sections
                                                                 where node.Objektbezeichnung == section.Kante.KnotenZulauf ||
                                                                       node.Objektbezeichnung == section.Kante.KnotenAblauf
                                                                 select node, x => x.Objektbezeichnung).ToList();

                    sections.AddRange(sectionNodes);

                    // Laterals get their connected nodes the same way. A node linked to both a
                    // section and a lateral then sits in both lists as the same instance.
                    var lateralNodes = SequenceExtensions.DistinctBy(from node in nodes
                                                                 from lateral in laterals
                                                                 where node.Objektbezeichnung == lateral.Kante.KnotenZulauf ||
                                                                       node.Objektbezeichnung == lateral.Kante.KnotenAblauf
                                                                 select node, x => x.Objektbezeichnung).ToList();

                    laterals.AddRange(lateralNodes);
                }

                // Collected before any Prepare call, because Prepare replaces the inspection and
                // film lists inside the condition data collections. Collecting them later would
                // see a model that an earlier export has already narrowed.
                var sectionInspections = GetInspections(model, "SEC");
                var lateralInspections = GetInspections(model, "LAT");
                var nodeInspections = GetInspections(model, "NOD");

                // A film is listed for every kind its film objects refer to, so one film can be in
                // more than one of these lists.
                var sectionFilmTypes = GetZustandsdatenTypeListBasedOnFilmType(model, "SEC");
                var lateralFilmTypes = GetZustandsdatenTypeListBasedOnFilmType(model, "LAT");
                var nodeFilmTypes = GetZustandsdatenTypeListBasedOnFilmType(model, "NOD");

                // LimitExportedData is matched against exact flag combinations. A single flag
                // writes one file, two or three flags consult LimitExportDataIntoSeparateData, and
                // None writes everything into one file.
                switch (config.ConfigInfo.LimitExportedData)
                {
                    case LimitExportedData.Sections:
                        PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                        // A single-kind export always goes to a fixed name, such as sections plus
                        // the extension, and never to the configured file name.
                        ExportData(Path.Combine(singleFileDirectoryName, "sections" + singleFileFileExtension), model, sections);
                        break;
                    case LimitExportedData.Laterals:
                        PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                        ExportData(Path.Combine(singleFileDirectoryName, "laterals" + singleFileFileExtension), model, laterals);
                        break;
                    case LimitExportedData.Nodes:
                        PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                        ExportData(Path.Combine(singleFileDirectoryName, "nodes" + singleFileFileExtension), model, nodes);
                        break;
                    // With two kinds, the kind chosen as separate goes to its own fixed-name file
                    // and the other kind goes to the configured file. When both kinds are
                    // separate, both get fixed names and the configured file is not written.
                    case LimitExportedData.Sections | LimitExportedData.Laterals:
                        switch (config.ConfigInfo.LimitExportDataIntoSeparateData)
                        {
                            case LimitExportDataIntoSeparateData.ExportSectionsIntoSeparateData:
                                // Keep Prepare and ExportData paired in this order: ExportData
                                // serializes whatever inspections and films the Prepare before it
                                // put into the model.
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "sections" + singleFileFileExtension), model, sections);

                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                // When ExportFileName is a rooted path, Path.Combine returns it
                                // unchanged, so this file lands at the configured location.
                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, laterals);
                                break;
                            case LimitExportDataIntoSeparateData.ExportLateralsIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "laterals" + singleFileFileExtension), model, laterals);

                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, sections);
                                break;
                            case LimitExportDataIntoSeparateData.ExportSectionsAndLateralsIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "sections" + singleFileFileExtension), model, sections);

                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "laterals" + singleFileFileExtension), model, laterals);
                                break;
                            // Any other separation setting writes both kinds into the configured
                            // file. Union removes duplicates, so a node instance that is in both
                            // the section and the lateral list is written once.
                            default:
                                // The inspection and film lists are merged in the same way, so a
                                // film that refers to both a section and a lateral is kept once.
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections.Union(lateralInspections).ToList(), sectionFilmTypes.Union(lateralFilmTypes).ToList());

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, sections.Union(laterals).ToList());
                                break;
                        }
                        break;
                    case LimitExportedData.Sections | LimitExportedData.Nodes:
                        switch (config.ConfigInfo.LimitExportDataIntoSeparateData)
                        {
                            case LimitExportDataIntoSeparateData.ExportSectionsIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "sections" + singleFileFileExtension), model, sections);

                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, nodes);
                                break;
                            case LimitExportDataIntoSeparateData.ExportNodesIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "nodes" + singleFileFileExtension), model, nodes);

                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, sections);
                                break;
                            case LimitExportDataIntoSeparateData.ExportSectionsAndNodesIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "sections" + singleFileFileExtension), model, sections);

                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "nodes" + singleFileFileExtension), model, nodes);
                                break;
                            default:
                                // The section list already holds its connected node instances,
                                // taken from nodes, so the union with nodes keeps each of them
                                // once.
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections.Union(nodeInspections).ToList(), sectionFilmTypes.Union(nodeFilmTypes).ToList());

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, sections.Union(nodes).ToList());
                                break;
                        }
                        break;
                    case LimitExportedData.Laterals | LimitExportedData.Nodes:
                        switch (config.ConfigInfo.LimitExportDataIntoSeparateData)
                        {
                            case LimitExportDataIntoSeparateData.ExportLateralsIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "laterals" + singleFileFileExtension), model, laterals);

                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, nodes);
                                break;
                            case LimitExportDataIntoSeparateData.ExportNodesIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "nodes" + singleFileFileExtension), model, nodes);

                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, laterals);
                                break;
                            case LimitExportDataIntoSeparateData.ExportLateralsAndNodesIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "laterals" + singleFileFileExtension), model, laterals);

                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "nodes" + singleFileFileExtension), model, nodes);
                                break;
                            default:
                                // Laterals and nodes are merged like the other pairs, and again
                                // each shared node instance is written once.
                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections.Union(nodeInspections).ToList(), lateralFilmTypes.Union(nodeFilmTypes).ToList());

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, laterals.Union(nodes).ToList());
                                break;
                        }
                        break;
                    // With all three kinds, one separated kind gets its own file and the other two
                    // share a file with a combined fixed name such as laterals_nodes. With two
                    // separated kinds, the third kind goes to the configured file. With all three
                    // separated, the configured file is not written.
                    case LimitExportedData.Sections | LimitExportedData.Laterals | LimitExportedData.Nodes:
                        // This inner switch has no default, so a setting outside the listed cases
                        // writes no file at all.
                        switch (config.ConfigInfo.LimitExportDataIntoSeparateData)
                        {
                            case LimitExportDataIntoSeparateData.ExportSectionsIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "sections" + singleFileFileExtension), model, sections);

                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections.Union(nodeInspections).ToList(), lateralFilmTypes.Union(nodeFilmTypes).ToList());

                                ExportData(Path.Combine(singleFileDirectoryName, "laterals_nodes" + singleFileFileExtension), model, laterals.Union(nodes).ToList());
                                break;
                            case LimitExportDataIntoSeparateData.ExportLateralsIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "laterals" + singleFileFileExtension), model, laterals);

                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections.Union(nodeInspections).ToList(), sectionFilmTypes.Union(nodeFilmTypes).ToList());

                                ExportData(Path.Combine(singleFileDirectoryName, "sections_nodes" + singleFileFileExtension), model, sections.Union(nodes).ToList());
                                break;
                            case LimitExportDataIntoSeparateData.ExportNodesIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "nodes" + singleFileFileExtension), model, nodes);

                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections.Union(lateralInspections).ToList(), sectionFilmTypes.Union(lateralFilmTypes).ToList());

                                ExportData(Path.Combine(singleFileDirectoryName, "sections_laterals" + singleFileFileExtension), model, sections.Union(laterals).ToList());
                                break;
                            case LimitExportDataIntoSeparateData.ExportSectionsAndLateralsIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "sections" + singleFileFileExtension), model, sections);

                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "laterals" + singleFileFileExtension), model, laterals);

                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, nodes);
                                break;
                            case LimitExportDataIntoSeparateData.ExportSectionsAndNodesIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "sections" + singleFileFileExtension), model, sections);

                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "nodes" + singleFileFileExtension), model, nodes);

                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, laterals);
                                break;
                            case LimitExportDataIntoSeparateData.ExportLateralsAndNodesIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "laterals" + singleFileFileExtension), model, laterals);

                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "nodes" + singleFileFileExtension), model, nodes);

                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, sections);
                                break;
                            case LimitExportDataIntoSeparateData.ExportSectionsAndLateralsAndNodesIntoSeparateData:
                                PrepareInspizierteAbwassertechnischeAnlage(model, sectionInspections, sectionFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "sections" + singleFileFileExtension), model, sections);

                                PrepareInspizierteAbwassertechnischeAnlage(model, lateralInspections, lateralFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "laterals" + singleFileFileExtension), model, laterals);

                                PrepareInspizierteAbwassertechnischeAnlage(model, nodeInspections, nodeFilmTypes);

                                ExportData(Path.Combine(singleFileDirectoryName, "nodes" + singleFileFileExtension), model, nodes);
                                break;
                            // Unlike the other branches, no Prepare call runs here, so the
                            // condition data collections keep the inspections and films the model
                            // arrived with.
                            case LimitExportDataIntoSeparateData.None:
                                // exports all of them into one file
                                ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, sections.Union(laterals).Union(nodes).ToList());
                                break;
                        }
                        break;
                    // This branch also runs no Prepare, so the condition data is written as it was
                    // loaded.
                    case LimitExportedData.None:
                        // exports everything into one file
                        ExportData(Path.Combine(singleFileDirectoryName, config.ExportFileName), model, sections.Union(laterals).Union(nodes).ToList());
                        break;
                    // Any other flag combination writes nothing, and the return below also skips
                    // the single-file export.
                    default:
                        break;
                }
                return;
            }
            // With no master data there is nothing to split. ExportData is called without objects,
            // so if Datenkollektive exists it ends up with one master data collection that holds
            // no objects.
            ExportData(config.ExportFileName, model);
        }

        /// <summary>
        /// Sets the film flag to "1" or "0" on the first identification entry whose collection
        /// properties carry condition data; other entries are left as they are.
        /// </summary>
        private void ModifyDatacollectionFilms(Identifikation model, bool hasFilms)
        {
            var attribute = model.Datenkollektive.Kennungen.FirstOrDefault(t => t.Kollektiveigenschaft.Zustandsdaten != null);
            attribute.Kollektiveigenschaft.Zustandsdaten.Film = hasFilms ? "1" : "0";
        }

        /// <summary>
        /// Puts the same inspection and film lists into every condition data collection in the
        /// model. The film flag then follows the film list. Without collections there is nothing
        /// to prepare.
        /// </summary>
        private void PrepareInspizierteAbwassertechnischeAnlage(Identifikation model, List<InspizierteAbwassertechnischeAnlageType> inspizierteAbwassertechnischeAnlageType, List<FilmType> filmTypes)
        {
            if (model.Datenkollektive.Zustandsdatenkollektiv == null)
            {
                return;
            }

            foreach (var zustandsdatenType in model.Datenkollektive.Zustandsdatenkollektiv)
            {
                zustandsdatenType.Filme = filmTypes;
                zustandsdatenType.InspizierteAbwassertechnischeAnlage = inspizierteAbwassertechnischeAnlageType;
            }

            // A null or empty film list gives false, so the flag becomes "0". The early return
            // above leaves the flag unchanged when the model has no condition data collections.
            ModifyDatacollectionFilms(model, filmTypes?.Count > 0);
        }

        /// <summary>
        /// Gathers inspections from all condition data collections by plant type code: "1" for SEC,
        /// "2" for LAT and "3" for NOD. Any other type string, or a model without condition data
        /// collections, gives an empty list.
        /// </summary>
        private List<InspizierteAbwassertechnischeAnlageType> GetInspections(Identifikation model, string type)
        {
            var inspections = new List<InspizierteAbwassertechnischeAnlageType>();

            if (model.Datenkollektive.Zustandsdatenkollektiv == null)
            {
                return inspections;
            }

            switch (type)
            {
                case "SEC":
                    inspections = model.Datenkollektive.Zustandsdatenkollektiv.SelectMany(zustandsdatenkollektiv => zustandsdatenkollektiv.InspizierteAbwassertechnischeAnlage.Where(x => x.Anlagentyp == "1")).ToList();
                    break;
                case "LAT":
                    inspections = model.Datenkollektive.Zustandsdatenkollektiv.SelectMany(zustandsdatenkollektiv => zustandsdatenkollektiv.InspizierteAbwassertechnischeAnlage.Where(x => x.Anlagentyp == "2")).ToList();
                    break;
                case "NOD":
                    inspections = model.Datenkollektive.Zustandsdatenkollektiv.SelectMany(zustandsdatenkollektiv => zustandsdatenkollektiv.InspizierteAbwassertechnischeAnlage.Where(x => x.Anlagentyp == "3")).ToList();
                    break;
            }

            return inspections;
        }

        /// <summary>
        /// Gathers films from all condition data collections when at least one film object has the
        /// requested type code: "1" for SEC, "2" for LAT and "3" for NOD. A film with objects of
        /// several kinds shows up in each matching list as the same instance. An unknown type
        /// string gives an empty list.
        /// </summary>
        private List<FilmType> GetZustandsdatenTypeListBasedOnFilmType(Identifikation model, string type)
        {
            var availableFilmTypes = new List<FilmType>();

            if (model.Datenkollektive.Zustandsdatenkollektiv == null)
            {
                return availableFilmTypes;
            }

            foreach (var zustandsdatenType in model.Datenkollektive.Zustandsdatenkollektiv)
            {
                switch (type)
                {
                    case "SEC":

                        // continue moves on to the next collection when it has no films; the NOD
                        // branch gets the same result with an if.
                        if (zustandsdatenType.Filme == null)
                        {
                            continue;
                        }

                        availableFilmTypes.AddRange(zustandsdatenType.Filme.Where(x => x.FilmObjekte.Any(y => y.Typ == "1")));
                        break;
                    case "LAT":
                        if (zustandsdatenType.Filme == null)
                        {
                            continue;
                        }

                        availableFilmTypes.AddRange(zustandsdatenType.Filme.Where(x => x.FilmObjekte.Any(y => y.Typ == "2")));
                        break;
                    case "NOD":

                        if (zustandsdatenType.Filme != null)
                        {
                            availableFilmTypes.AddRange(zustandsdatenType.Filme.Where(x => x.FilmObjekte.Any(y => y.Typ == "3")));
                        }

                        break;
                }
            }

            return availableFilmTypes;
        }

        /// <summary>
        /// Narrows the master data to the given objects, serializes the whole model and writes the
        /// text to path, adding a checksum afterwards when one applies.
        /// </summary>
        private void ExportData(string path, Identifikation model, List<AbwassertechnischeAnlageType> objects = null)
        {
            // The master data is reduced to one collection. The first existing collection is kept
            // with its other properties and only its object list is replaced; if none exists, a
            // new one is created. The model is shared, so this change stays for later exports, and
            // each of them sets its own objects again.
            if (model.Datenkollektive != null)
            {
                if (model.Datenkollektive.Stammdatenkollektiv == null)
                {
                    model.Datenkollektive.Stammdatenkollektiv = new List<StammdatenType>();
                }

                var stammdaten = model.Datenkollektive.Stammdatenkollektiv.FirstOrDefault();

                if (stammdaten == null)
                {
                    stammdaten = new StammdatenType { AbwassertechnischeAnlage = objects };
                }
                else
                {
                    stammdaten.AbwassertechnischeAnlage = objects;
                }

                model.Datenkollektive.Stammdatenkollektiv.Clear();
                model.Datenkollektive.Stammdatenkollektiv.Add(stammdaten);
            }

            var output = PrepareOutputXml(model);
            // The text is parsed once more to find its last node. That node is kept only if it is
            // a comment; otherwise checksumNode is null and no checksum is added.
            var checksumNode = XDocument.Parse(output.ToString()).LastNode as XComment;

            using (IFileStreamWrapper streamWriter = m_fileStreamProvider.Open(path, FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.GetEncoding("iso-8859-1")))
            {
                // Writes in chunks of 300000 characters and removes each chunk from the builder.
                // Example: 700000 characters give two full chunks and then a final write of
                // 100000. Exactly 300000 characters skip the loop and go out in the final write.
                while (output.Length > 300000)
                {
                    streamWriter.Write(output.ToString(0, 300000));

                    output.Remove(0, 300000);
                }

                streamWriter.Write(output.ToString());
            }

            // Runs only after the using block has closed the stream, so the file is complete when
            // AddChecksum gets its path.
            if (checksumNode != null)
            {
                ValidationHelper.AddChecksum(checksumNode, path);
            }
        }

        /// <summary>
        /// Builds the output text in steps: serialize into memory, reload as an XDocument, adjust
        /// it, add validation results, and save it to a StringBuilder.
        /// </summary>
        private static StringBuilder PrepareOutputXml(Identifikation model)
        {
            using (var ms = new MemoryStream())
            using (var stream = new XmlTextWriter(ms, Encoding.GetEncoding("iso-8859-1")))
            {
                var serializer = new XmlSerializer(model.GetType());
                var xmlNamespaces = new XmlSerializerNamespaces();

                // Identifikation2017 models get one default namespace and every other model gets
                // the other one. Both use an empty prefix, so the elements are written without a
                // prefix.
                if (model is Identifikation2017)
                {
                    xmlNamespaces.Add("", "http://www.bfr-abwasser.de");
                }
                else
                {
                    xmlNamespaces.Add("", "http://www.ofd-hannover.la/Identifikation");
                }

                IsyBauXmlExtensions.SerializeIsyBauXml(serializer, stream, model, xmlNamespaces);

                // The serializer leaves the stream at its end, so it has to be rewound for
                // XDocument.Load to read from the start.
                ms.Position = 0;
                var outPutDocument = XDocument.Load(ms);
                outPutDocument.Declaration.Standalone = "yes";

                // Blank attributes are removed before validation results are added, so attributes
                // that ValidationHelper adds afterwards are not filtered.
                ModifyDescendants(outPutDocument);

                // Reads the static m_context, so HandleRequestInternal must have set it before any
                // export.
                ValidationHelper.AddValidationResults(outPutDocument, m_context);

                var output = new StringBuilder();

                // The writer is given ISO-8859-1, the same encoding ExportData uses when it writes
                // the file.
                using (TextWriter writer = new EncodingStringWriter(output, Encoding.GetEncoding("iso-8859-1")))
                {
                    outPutDocument.Save(writer);
                }

                return output;
            }
        }

        /// <summary>
        /// Deletes every attribute whose value is empty or only whitespace, on the root and on all
        /// nested elements; for example, a="  " is removed while a="0" stays. Remove copies the
        /// matching sequence before deleting, so the removals do not disturb the running query.
        /// </summary>
        private static void ModifyDescendants(XDocument doc)
        {
            doc.Descendants().Attributes().Where(a => string.IsNullOrWhiteSpace(a.Value)).Remove();
        }
    }
}
