/*
 * Builds the lh part of an IsyBau standard model from the exported ValvaRia data. Inspections of
 * sections of type LAT are grouped into one top-level record per start date and city. Each
 * top-level record holds one record per inspection, and each of those holds its observation
 * records. HandleRequestInternal must run before CreateModel, because it stores the model, the
 * config, the photo folder and the photo counter that the builders read. Photo file names are
 * built from the observation time fields plus either the inspection's video reference or a running
 * number.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    /// <summary>
    /// Klasa bazowa do handlerów eksportu modelu Isy (czynności L i H).
    /// </summary>
    public abstract class IsyBauCommonModelCreatingTypeLhHandler : ModelCreatingHandler
    {
        private ValvariaModelExport m_model;
        private DataExchangeExportConfig m_config;
        /// <summary>
        /// Running photo number used in default file names when an inspection has no video
        /// reference. It is shared by all inspections of one run and reset to 0 by
        /// HandleRequestInternal.
        /// </summary>
        private int m_fotoNumber;

        private string m_outputDirectoryPath;

        public IsyBauCommonModelCreatingTypeLhHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Captures the state the builders need; the fields stay unset until this has run, so
        /// CreateModel depends on it.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            // Photos go into a FOTOLH folder next to the export file, so an export file in folder
            // Out gives Out\FOTOLH.
            m_outputDirectoryPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "FOTOLH");
            m_fotoNumber = 0;
        }

        /// <summary>
        /// Metoda wypełnia model Isy typu lh.
        /// </summary>
        /// <param name="headerCreator">Instancja tworząca nagłówki plików lk oraz lh.</param>
        /// <param name="recordLhCreator">Instancja tworząca rekordy pliku lh.</param>
        /// <param name="standardModel">Model standardu Isybau.</param>
        public void CreateModel(IIsyBauHeaderCreator headerCreator, IIsyBauToRecordLhCreator recordLhCreator, IsyBau0196StandardModel standardModel)
        {
            var fileLh = new FileLh();
            // The new file is attached to the standard model first and then filled in: header A,
            // then header B, then the inspections.
            standardModel.FileLh = fileLh;

            fileLh.HeaderA = headerCreator.CreateHeaderA();
            fileLh.HeaderB = headerCreator.CreateHeaderB();
            fileLh.Inspections = CreateInspections(recordLhCreator);
        }

        private List<FileLhRecord1> CreateInspections(IIsyBauToRecordLhCreator recordLhCreator)
        {
            var inspections = new List<FileLhRecord1>();

            // Pairs each inspection with its filtered section, keeps only sections of type LAT,
            // and groups the inspections by start date and city. Inspections whose section is not
            // in FilteredSections are left out.
            var groupedInspections = m_model.SectionInspections
                                            .Join(m_model.FilteredSections, insp => insp.INS_Section_FK, sec => sec.OBJ_PK, (insp, sec) => new { insp, sec })
                                            .Where(a => a.sec.OBJ_Type == "LAT")
                                            .GroupBy(a => new { a.insp.INS_StartDate, a.sec.OBJ_City }, a => a.insp)
                                            .ToList();

            // Name of the first participant of type CON, or null when there is none; every
            // top-level record gets this same value.
            var operatorsCode = m_model.Participants.Where(x => x.P_Type == "CON")
                                                    .Select(x => x.P_Name1)
                                                    .FirstOrDefault();

            foreach (var strasseInspektionen in groupedInspections)
            {
                var strasse = strasseInspektionen.Key;
                FileLhRecord1 fileLhR1 = recordLhCreator.CreateRecord1(strasse.INS_StartDate, operatorsCode, strasse.OBJ_City);
                fileLhR1.Laterals = new List<FileLhRecord2>();

                foreach (var inspection in strasseInspektionen)
                {
                    // First throws if no section in the full Sections list has this key.
                    var section = m_model.Sections.First(x => x.OBJ_PK == inspection.INS_Section_FK);

                    FileLhRecord2 fileLhR2 = recordLhCreator.CreateRecord2(inspection, section);
                    fileLhR2.LateralDetails = recordLhCreator.CreateRecord3(inspection, section);
                    fileLhR2.Observations = CreateObservations(recordLhCreator, inspection, section);
                    fileLhR1.Laterals.Add(fileLhR2);
                }

                inspections.Add(fileLhR1);
            }
            return inspections;
        }

        private List<FileLhRecord4> CreateObservations(IIsyBauToRecordLhCreator recordLhCreator, SECINSP inspection, SECTION section)
        {
            var observations = new List<FileLhRecord4>();
            // Observations of this inspection in sort order, with ties broken by distance.
            var inspectionObservations = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK)
                                                                    .OrderBy(x => x.OBS_SortOrder)
                                                                    .ThenBy(x => x.OBS_Distance)
                                                                    .ToList();

            foreach (var observation in inspectionObservations)
            {
                // Szukamy zdjęcia 1 dla zaobaserwowania
                SECOBSMM observationMedia = m_model.SectionObservationMedias.FirstOrDefault(x => x.OMM_Observation_FK == observation.OBS_PK
                                                                                    && x.OMM_Type == "PI1");

                // A record is written for every observation even without a PI1 picture, in which
                // case the media passed is null; the list built so far is passed along as well.
                FileLhRecord4 observationRecord4 = recordLhCreator.CreateRecord4(inspection, section, observation, observationMedia, observations);
                observations.Add(observationRecord4);

                if (observationMedia != null)
                {
                    string defaultFileName = BuildDefaultFileName(observationRecord4, inspection);

                    // PrepareMediaModel reports the final name through the callback, which stores
                    // it on this record.
                    PrepareMediaModel(observationMedia, (x) => { observationRecord4.FileName = x; }, m_outputDirectoryPath, defaultFileName);
                }

                // Szukamy zdjęcia 2 dla zaobaserwowania
                SECOBSMM observationMedia2 = m_model.SectionObservationMedias.FirstOrDefault(x => x.OMM_Observation_FK == observation.OBS_PK
                                                                                    && x.OMM_Type == "PI2");
                // A PI2 picture adds a second record right after the first one; without a PI2
                // picture, nothing more is added.
                if (observationMedia2 != null)
                {
                    FileLhRecord4 observationRecord4Pi2 = recordLhCreator.CreateRecord4Picture2(inspection, section, observation, observationMedia2);
                    observations.Add(observationRecord4Pi2);

                    string defaultFileName = BuildDefaultFileName(observationRecord4Pi2, inspection);

                    PrepareMediaModel(observationMedia2, (x) => { observationRecord4Pi2.FileName = x; }, m_outputDirectoryPath, defaultFileName);
                }
            }
            return observations;
        }

        private string BuildDefaultFileName(FileLhRecord4 record4, SECINSP inspection)
        {
            // Keeps the running number within 1 to 999: after 999 the counter restarts at 0 and
            // the next increment gives 1. This check runs even when the video reference is used.
            if (m_fotoNumber >= 999)
            {
                m_fotoNumber = 0;
            }

            // The counter only advances when the inspection has no video reference, and the number
            // is padded to three digits, so counter 6 gives 007.
            string fotoNumber = (!string.IsNullOrEmpty(inspection.INS_VideoRef)) ? inspection.INS_VideoRef : (++m_fotoNumber).ToString("000");

            // Each time part is written with at least two digits, then a dot and the number: time
            // parts 1, 2, 3 and 4 with number 007 give 01020304.007.
            return $"{record4.TimeCtr:00}{record4.TimeCtrMin:00}{record4.TimeCtrSec:00}{record4.TimeCtrScreen:00}.{fotoNumber}";
        }
    }
}
