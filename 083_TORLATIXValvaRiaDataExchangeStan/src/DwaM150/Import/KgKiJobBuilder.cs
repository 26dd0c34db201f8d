/*
 * Resolves the job for an inspection record and returns the primary key of an existing or newly
 * added job in the import model. When KI002 holds a job number, the job is matched on its first
 * eight characters, trimmed. A missing record or a blank KI002 uses a default job with no number.
 * New jobs are added to the shared model, so later calls with the same number reuse them.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import;

internal class KgKiJobBuilder
{
    public Guid BuildJobHi(DATAKGKI? hi, ValvariaModelImport valvariaModel)
    {
        // A default job is built first only to read its JOB_Number for the lookup. If a job with
        // that number already exists, its key is returned and the built job is dropped.
        if (hi == null || string.IsNullOrWhiteSpace(hi.KI002))
        {
            var defaultJob = CreateDefualtJob(valvariaModel);

            var existingDefaultJob = valvariaModel.Jobs.FirstOrDefault(x =>
                x.JOB_Number == defaultJob.JOB_Number);

            if (existingDefaultJob != null)
            {
                return existingDefaultJob.JOB_PK;
            }

            valvariaModel.Jobs.Add(defaultJob);
            return defaultJob.JOB_PK;
        }

        // This uses the same truncation as CreateNewJob applies to JOB_Number. For example, KI002
        // "ABCDEFGHIJ" matches a job numbered "ABCDEFGH".
        var existingJob = valvariaModel.Jobs.FirstOrDefault(x =>
            x.JOB_Number == hi.KI002.SafeSubstringAndTrim(0, 8));

        if (existingJob != null)
        {
            return existingJob.JOB_PK;
        }

        var job = CreateNewJob(hi, valvariaModel);
        valvariaModel.Jobs.Add(job);
        return job.JOB_PK;
    }

    /// <summary>
    /// Number and key both come from the truncated KI002, and the standard comes from KI005. The
    /// section, lateral and node catalog and template references come from the model's defaults.
    /// </summary>
    private static JOB CreateNewJob(DATAKGKI hi, ValvariaModelImport valvariaModel)
    {
        var job = new JOB()
        {
            JOB_PK = Guid.NewGuid(),
            JOB_Type = "TVI",
            JOB_Number = hi.KI002.SafeSubstringAndTrim(0, 8),
            JOB_Key = hi.KI002.SafeSubstringAndTrim(0, 8),
            JOB_ProcessingState = hi.KI007,
            JOB_ProcessingMemo = hi.KI008,
            JOB_DefStandard = DwaM150Constants.GetJobStandard(hi.KI005),
            JOB_DefSectionTpl_REF = valvariaModel.DefaultSecTemplateId,
            JOB_DefSectionCat_REF = valvariaModel.DefaultSecCatalogId,
            JOB_DefLateralCat_REF = valvariaModel.DefaultLatCatalogId,
            JOB_DefLateralTpl_REF = valvariaModel.DefaultLatTemplateId,
            JOB_DefNodeCat_REF = valvariaModel.DefaultNodCatalogId,
            JOB_DefNodeTpl_REF = valvariaModel.DefaultNodTemplateId
        };

        return job;
    }

    /// <summary>
    /// Like CreateNewJob, but it leaves number, key, processing state and standard unset. It sets
    /// only the type and the default references.
    /// </summary>
    private JOB CreateDefualtJob(ValvariaModelImport valvariaModel)
    {
        var job = new JOB()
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
