/*
 * Builds or updates JOB records in the shared import model from an IsyBau identification document,
 * with one overload for master-data collections and one for condition-data collections. Both
 * overloads match jobs by Kennung against JOB_Key, copy header, order and Kennungen values onto
 * the job, then stamp the model's default catalogs and templates. Each overload also mirrors its
 * non-null values onto the first "TVI" job in the model. The condition-data path resolves an
 * inspection location through LocationCreator. Both creators share the model fetched from the same
 * DataExchangeContext.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    public class JobCreator
    {
        /// <summary>
        /// Shares the context's model, so locations it adds land in the same import as the jobs.
        /// </summary>
        private readonly LocationCreator m_locationCreator;
        private readonly ValvariaModelImport m_valvariaModel;

        public JobCreator(DataExchangeContext context)
        {
            m_locationCreator = new LocationCreator(context);
            m_valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
        }

        /// <summary>
        /// Upserts: an existing job with the same key is updated in place rather than duplicated,
        /// so repeated collections refine one job.
        /// </summary>
        internal JOB CreateJob(Identifikation standardModel, StammdatenType stammdatenkollektiv)
        {
            DatenkollektiveType kolletiveType = standardModel.Datenkollektive;
            JOB job = m_valvariaModel.Jobs.FirstOrDefault(t => t.JOB_Key == stammdatenkollektiv.Kennung);

            if (job == null)
            {
                job = new JOB()
                {
                    JOB_PK = Guid.NewGuid()
                };
                // The job is added before it is filled, so it is already in Jobs when FillTviJob
                // searches that collection.
                m_valvariaModel.Jobs.Add(job);
            }

            // Keeps the type of an existing job. Only a job whose type is still null falls back to
            // "TVI".
            job.JOB_Type = job.JOB_Type ?? "TVI";
            job.JOB_Key = stammdatenkollektiv.Kennung;
            job.JOB_Memo = stammdatenkollektiv.Beschreibung;

            job.JOB_ProcessingState = kolletiveType.Datenstatus;
            job.JOB_ProcessingMemo = kolletiveType.Kommentar;
            job.JOB_ExecutionDate = kolletiveType.Erstellungsdatum;

            // Only the first order of the collection is read. A null or empty order list leaves
            // the number, description, date and contract fields untouched.
            var auftrag = stammdatenkollektiv.Auftraege != null ? stammdatenkollektiv.Auftraege.FirstOrDefault() : null;
            if (auftrag != null)
            {
                job.JOB_Number = auftrag.Auftragsnummer;
                job.JOB_Description = auftrag.Auftragsbezeichnung;
                job.JOB_Date = CommonExtensions.ToNullableDateTime(auftrag.Auftragsdatum);
                job.JOB_ContractNumber = auftrag.Auftragskennung;
            }

            if (kolletiveType.Kennungen != null)
            {
                // The timestamp is written once. Later imports of the same key do not move it.
                if (!job.JOB_TimeStamp.HasValue)
                {
                    job.JOB_TimeStamp = kolletiveType.Kennungen.Where(x => x.Kennung == stammdatenkollektiv.Kennung).Select(x => x.Bearbeitungsstand).FirstOrDefault();
                }
                // Overwrites the description taken from Beschreibung above. If no Kennungen entry
                // matches the key, the memo becomes null.
                job.JOB_Memo = kolletiveType.Kennungen.Where(x => x.Kennung == stammdatenkollektiv.Kennung).Select(x => x.Kommentar).FirstOrDefault();
            }

            FillTviJob(job);
            SetTemplatesAndCatalogs(job);

            return job;
        }

        /// <summary>
        /// Unlike the other overload, a job found by key is returned unchanged, so later condition
        /// collections with the same Kennung update nothing.
        /// </summary>
        internal JOB CreateJob(Identifikation standardModel, ZustandsdatenType zustandsdatenType)
        {
            var existingJob = m_valvariaModel.Jobs.FirstOrDefault(x=> x.JOB_Key == zustandsdatenType.Kennung);
            if (existingJob != null) 
                return existingJob;

            DatenkollektiveType kolletiveType = standardModel.Datenkollektive;
            var job = new JOB();
            job.JOB_PK = Guid.NewGuid();
            job.JOB_Type = "TVI";
            job.JOB_Key = zustandsdatenType.Kennung;

            job.JOB_Memo = zustandsdatenType.Beschreibung;
            job.JOB_ProcessingState = kolletiveType.Datenstatus;
            job.JOB_ProcessingMemo = kolletiveType.Kommentar;
            job.JOB_ExecutionDate = CommonExtensions.ToNullableDateTime(kolletiveType.Erstellungsdatum);

            var auftrag = zustandsdatenType.Auftraege != null ? zustandsdatenType.Auftraege.FirstOrDefault() : null;
            if (auftrag != null)
            {
                // A non-null order type replaces the "TVI" default. The job may then be a
                // different job from the one FillTviJob finds.
                job.JOB_Type = auftrag.Auftragsart ?? job.JOB_Type;
                job.JOB_Number = auftrag.Auftragsnummer;
                job.JOB_Description = auftrag.Auftragsbezeichnung;
                job.JOB_Date = CommonExtensions.ToNullableDateTime(auftrag.Auftragsdatum);
                job.JOB_Version = auftrag.Version;
                job.JOB_Purpose = auftrag.Inspektionszweck;
                job.JOB_ContractNumber = auftrag.Auftragskennung;
                job.JOB_SystemName = auftrag.Systemname;
                job.JOB_DefStandard = auftrag.Kodiersystem;
                job.JOB_EndDate = CommonExtensions.ToNullableDateTime(auftrag.InspektionsdatumEnde);
                // Reuses an address location with the same Inspektionsort where one exists,
                // otherwise creates one. The job only stores its key.
                var location = m_locationCreator.CreateLocation(auftrag);
                job.JOB_Location_REF = location.LOC_PK;
            }

            // Checked in debug builds only. Release builds accept an empty key.
            System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(job.JOB_Key));

            if (kolletiveType.Kennungen != null)
            {
                if (!job.JOB_TimeStamp.HasValue)
                {
                    job.JOB_TimeStamp = kolletiveType.Kennungen.Where(x => x.Kennung == zustandsdatenType.Kennung).Select(x => x.Bearbeitungsstand).FirstOrDefault();
                }
                job.JOB_Memo = kolletiveType.Kennungen.Where(x => x.Kennung == zustandsdatenType.Kennung).Select(x => x.Kommentar).FirstOrDefault();
            }

            SetTemplatesAndCatalogs(job);

            FillTviJob(job);

            // Added only after FillTviJob, so the "TVI" job it updates must already be in Jobs.
            // Otherwise First throws InvalidOperationException.
            m_valvariaModel.Jobs.Add(job);
            return job;
        }

        /// <summary>
        /// Copies each listed field only when the job's value is non-null. For example, a null
        /// JOB_Number leaves the TVI job's "A1" in place. Purpose, key, type and timestamp are not
        /// copied. When the first "TVI" job is the job itself, every assignment is a no-op.
        /// </summary>
        private void FillTviJob(JOB job)
        {
            var tviJob = m_valvariaModel.Jobs.First(x => x.JOB_Type == "TVI");

            tviJob.JOB_Memo = job.JOB_Memo ?? tviJob.JOB_Memo;
            tviJob.JOB_ProcessingState = job.JOB_ProcessingState ?? tviJob.JOB_ProcessingState;
            tviJob.JOB_ProcessingMemo = job.JOB_ProcessingMemo ?? tviJob.JOB_ProcessingMemo;
            tviJob.JOB_ExecutionDate = job.JOB_ExecutionDate ?? tviJob.JOB_ExecutionDate;
            tviJob.JOB_Number = job.JOB_Number ?? tviJob.JOB_Number;
            tviJob.JOB_Description = job.JOB_Description ?? tviJob.JOB_Description;
            tviJob.JOB_Date = job.JOB_Date ?? tviJob.JOB_Date;
            tviJob.JOB_ContractNumber = job.JOB_ContractNumber ?? tviJob.JOB_ContractNumber;
            tviJob.JOB_Version = job.JOB_Version ?? tviJob.JOB_Version;
            tviJob.JOB_SystemName = job.JOB_SystemName ?? tviJob.JOB_SystemName;
            tviJob.JOB_DefStandard = job.JOB_DefStandard ?? tviJob.JOB_DefStandard;
            tviJob.JOB_EndDate = job.JOB_EndDate ?? tviJob.JOB_EndDate;
            tviJob.JOB_Location_REF = job.JOB_Location_REF ?? tviJob.JOB_Location_REF;
        }

        /// <summary>
        /// Overwrites any existing catalog and template references with the model defaults on every
        /// call, including updates of existing jobs.
        /// </summary>
        private void SetTemplatesAndCatalogs(JOB job) {
            job.JOB_DefSectionCat_REF = m_valvariaModel.DefaultSecCatalogId;
            job.JOB_DefNodeCat_REF = m_valvariaModel.DefaultNodCatalogId;
            job.JOB_DefLateralCat_REF = m_valvariaModel.DefaultLatCatalogId;
            job.JOB_DefSectionTpl_REF = m_valvariaModel.DefaultSecTemplateId;
            job.JOB_DefNodeTpl_REF = m_valvariaModel.DefaultNodTemplateId;
            job.JOB_DefLateralTpl_REF = m_valvariaModel.DefaultLatTemplateId;
        }
    }
}
