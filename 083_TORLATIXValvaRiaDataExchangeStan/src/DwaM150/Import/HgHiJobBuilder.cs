/*
 * Resolves the JOB an inspection header belongs to and returns its key, reusing any job in the
 * model whose JOB_Number matches HI002, so headers with equal numbers share one job. New jobs are
 * typed "TVI", take their standard from HI005 and copy the model's default template and catalog
 * references. A null header or blank HI002 falls back to a default job with no number.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgHiJobBuilder
    {
        public Guid BuildJobHi(DATAHGHI hi, ValvariaModelImport valvariaModel)
        {
            if(hi == null || string.IsNullOrWhiteSpace(hi.HI002))
            {
                // A fresh default job is built first only to read its number, which is never set.
                // The lookup therefore matches any job whose JOB_Number is null, and the built job
                // is discarded when one exists.
                var defaultJob = CreateDefualtJob(valvariaModel);
                var existingDefaultJob =
                    valvariaModel.Jobs.FirstOrDefault(x => x.JOB_Number == defaultJob.JOB_Number);
                if (existingDefaultJob != null)
                {
                    return existingDefaultJob.JOB_PK;
                }
                valvariaModel.Jobs.Add(defaultJob);
                return defaultJob.JOB_PK;
                
            }
            // The match is an exact string comparison, so numbers differing only in case or
            // padding produce separate jobs.
            var existingJob = valvariaModel.Jobs.FirstOrDefault(x => x.JOB_Number == hi.HI002);
            if (existingJob != null)
            {
                return existingJob.JOB_PK;
            }

            var job = CreateNewJob(hi, valvariaModel);
            valvariaModel.Jobs.Add(job);
            return job.JOB_PK;
        }

        private static JOB CreateNewJob(DATAHGHI hi, ValvariaModelImport valvariaModel)
        {
            var job = new JOB
            {
                JOB_Type = "TVI",
                JOB_PK = Guid.NewGuid(),
                JOB_Number = hi.HI002,
                JOB_Key = hi.HI002,
                JOB_ProcessingState = hi.HI007,
                JOB_ProcessingMemo = hi.HI008,
                JOB_DefStandard = DwaM150Constants.GetJobStandard(hi.HI005),
                JOB_DefSectionTpl_REF = valvariaModel.DefaultSecTemplateId,
                JOB_DefSectionCat_REF = valvariaModel.DefaultSecCatalogId,
                JOB_DefLateralCat_REF = valvariaModel.DefaultLatCatalogId,
                JOB_DefLateralTpl_REF = valvariaModel.DefaultLatTemplateId,
                JOB_DefNodeCat_REF = valvariaModel.DefaultNodCatalogId,
                JOB_DefNodeTpl_REF = valvariaModel.DefaultNodTemplateId
            };
            return job;
        }
        
        private JOB CreateDefualtJob(ValvariaModelImport valvariaModel)
        {
            var job = new JOB
            {
                JOB_PK = Guid.NewGuid(),
                JOB_Type = "TVI",
                JOB_DefSectionTpl_REF = valvariaModel.DefaultSecTemplateId,
                JOB_DefSectionCat_REF = valvariaModel.DefaultSecCatalogId,
                JOB_DefLateralCat_REF = valvariaModel.DefaultLatCatalogId,
                JOB_DefLateralTpl_REF = valvariaModel.DefaultLatTemplateId,
                JOB_DefNodeCat_REF = valvariaModel.DefaultNodCatalogId,
                JOB_DefNodeTpl_REF = valvariaModel.DefaultNodTemplateId
            };
            return job;
        }
    }
}
