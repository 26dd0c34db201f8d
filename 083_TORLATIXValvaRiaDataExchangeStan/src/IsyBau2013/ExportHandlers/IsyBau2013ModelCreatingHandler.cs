/*
 * Builds the ISYBAU 2013 export model on top of the shared ISYBAU XML creating handler. After the
 * inherited handling, it fetches the export model from the context and calls the inherited
 * CreateModel with an Identifikation2013 whose Version is "2013-02". Its overrides pick the
 * Kodiersystem from the jobs and tidy the condition lists returned by the base. Empty
 * ZustandSanierung strings become null, and for Kodiersystem 7, 9 and 10 RVerfahrenSanierung is
 * cleared.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2013.ExportHandlers
{
    public class IsyBau2013ModelCreatingHandler : IsyBauXmlModelCreatingHandler
    {
        /// <summary>
        /// Assigned after the base handling and before CreateModel. GetKodiersystem reads it, so it
        /// stays null until HandleRequestInternal has reached that point.
        /// </summary>
        private ValvariaModelExport m_model;

        public IsyBau2013ModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.HandleRequestInternal(context);

            m_model = context.GetValvariaModel<ValvariaModelExport>();

            CreateModel();
        }

        private void CreateModel()
        {
            CreateModel(new Identifikation2013
            {
                Version = "2013-02"
            } );
        }

        protected override string GetKodiersystem()
        {
            // Prefers the first TVI job. Otherwise it takes the first job that is not REH, and
            // an empty job (no standard, no catalogue, so "10") when no such job exists.
            var job = m_model.Jobs.FirstOrDefault(x => x.JOB_Type == "TVI") ?? m_model.Jobs.FirstOrDefault(x => x.JOB_Type != "REH") ?? new JOB();

            int val;
            // A numeric JOB_DefStandard takes precedence and is returned verbatim, so "04" stays
            // "04". Null or non-numeric text falls through to the catalogue lookup.
            if (int.TryParse(job.JOB_DefStandard, out val))
            {
                return job.JOB_DefStandard;
            }


            if (!job.JOB_DefSectionCat_REF.HasValue)
            {
                return "10";
            }

            // Guid.ToString gives lowercase hex, so the value is upper-cased to match the case
            // labels. A catalogue not listed here yields "10", the same as a missing one.
            switch (job.JOB_DefSectionCat_REF.ToString().ToUpperInvariant())
            {
                case "AC2C67F0-629A-41F9-B170-023A08A17B68":
                    return "2";

                case "C0386B9E-B768-4686-A9E5-ADFAFA77AA40":
                    return "10";

                case "51119F6C-5A53-45EF-A9AA-1D2AF5F2C4B5":
                    return "9";

                case "2CA57D14-A579-4FB1-A3B3-C5799350144B":
                    return "4";

                case "FCF596A2-C27B-404C-9A8E-AFBCEB31D1D8":
                    return "7";

                default:
                    return "10";
            }
        }

        /// <summary>
        /// Adding indicators based on kodiersystem
        /// </summary>
        /// <param name="inspection"></param>
        /// <param name="kodierSystem"></param>
        /// <param name="observation"></param>
        /// <returns></returns>
        protected override List<RZustandType> GetRZustand(SECINSP inspection,
                                                          int kodierSystem,
                                                          SECOBS observation)
        {
            var list = base.GetRZustand(inspection,
                                        kodierSystem,
                                        observation);

            foreach (var rZustandType in list)
            {
                // Only exact empty strings are turned into null; whitespace and other values stay
                // as the base produced them.
                if (rZustandType.BALZustandSanierung == string.Empty)
                {
                    rZustandType.BALZustandSanierung = null;
                }

                if (rZustandType.BAKZustandSanierung == string.Empty)
                {
                    rZustandType.BAKZustandSanierung = null;
                }
            }

            // Other Kodiersystem values keep the RVerfahrenSanierung set by the base.
            switch (kodierSystem)
            {
                case 7:
                case 9:
                case 10:
                    // should be empty
                    list.ForEach(x =>
                                 {
                                    x.RVerfahrenSanierung = null;
                                } );
                    break;
            }

            return list;
        }

        protected override List<KZustandType> GetKZustand(NODINSP inspection,
                                                          int kodierSystem,
                                                          NODOBS observation)
        {
            // Applies the same empty-to-null rule as GetRZustand to the two node fields, but with
            // no Kodiersystem-dependent clearing.
            var list = base.GetKZustand(inspection,
                                        kodierSystem,
                                        observation);

            foreach (var kZustandType in list)
            {
                if (kZustandType.DAKZustandSanierung == string.Empty)
                {
                    kZustandType.DAKZustandSanierung = null;
                }

                if (kZustandType.DALZustandSanierung == string.Empty)
                {
                    kZustandType.DALZustandSanierung = null;
                }
            }

            return list;
        }
    }
}
