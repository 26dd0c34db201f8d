/*
 * Produces the IsyBau model for the 2006 format by letting the shared XML base handler do the work
 * with an Identifikation2006 root tagged "2006-10". The only 2006-specific logic is the
 * Kodiersystem value, taken from the export model's jobs.
 */
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers
{
    public class IsyBau2006ModelCreatingHandler : IsyBauXmlModelCreatingHandler
    {
        private ValvariaModelExport m_model;

        public IsyBau2006ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // GetKodiersystem reads m_model, so the model must be set before the base handler and
            // CreateModel run.
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            base.HandleRequestInternal(context);
            CreateModel();
        }

        private void CreateModel()
        {
            // The version string is fixed for this format and goes into the root object passed to
            // the base CreateModel.
            CreateModel(new Identifikation2006 {Version = "2006-10"});
        }

        protected override string GetKodiersystem() 
        {
            // A TVI job is preferred; otherwise the first non-REH job is used, and an empty job
            // (no standard, no catalogue, so "2") when there is none.
            var job = m_model.Jobs.FirstOrDefault(x => x.JOB_Type == "TVI") ?? m_model.Jobs.FirstOrDefault(x => x.JOB_Type != "REH") ?? new JOB();

            // A numeric standard is returned as the original text, not as the parsed number, e.g.
            // "3" gives "3".
            if (int.TryParse(job.JOB_DefStandard, out _))
            {
                return job.JOB_DefStandard;
            }
            else
            {
                if (job.JOB_DefSectionCat_REF.HasValue)
                {
                    // A Guid formats in lowercase, so it is upper-cased to match the literals; an
                    // unknown catalogue reference falls back to "2", like a missing one.
                    switch (job.JOB_DefSectionCat_REF.ToString()
                               .ToUpperInvariant())
                    {
                        case "AC2C67F0-629A-41F9-B170-023A08A17B68":
                            return "2";
                        case "C0386B9E-B768-4686-A9E5-ADFAFA77AA40":
                            return "2";
                        case "2CA57D14-A579-4FB1-A3B3-C5799350144B":
                            return "4";
                        case "FCF596A2-C27B-404C-9A8E-AFBCEB31D1D8":
                            return "5";

                        default:
                                return "2";
                    }
                }
                else
                {
                    return "2";
                }
            }
        }
    }
}
