/*
 * Mapping step for ISYBAU 2017 imports. It checks the standard label before the shared
 * XML-to-model mapping runs, and it narrows when a model is treated as a Strang project.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2017.ImportHandlers
{
    using Base.Infrastructure;
    using IsyBauCommon.Entities.IdentifikationXml;
    using IsyBauCommon.Import;
    using System.Linq;

    public class IsyBau2017VxModelMappingHandler : IsyBauXmlVxModelMappingHandler
    {
        public IsyBau2017VxModelMappingHandler(DataExchangeHandler successor) :
            base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "ISYBAU 2017");
            base.HandleRequestInternal(context);
        }

        /// <summary>
        /// Returns false as soon as any facility under any master-data collective has a non-empty
        /// LISAGUID. When the collective list is null, or no facility has such a GUID, the base
        /// decision applies.
        /// </summary>
        internal override bool IsStrangProject(Identifikation standardModel)
        {
            var anlageTypes = standardModel.Datenkollektive.Stammdatenkollektiv?.SelectMany(it => it.AbwassertechnischeAnlage);
            var projectIsValid = anlageTypes?.Any(it => !string.IsNullOrEmpty(it.LISAGUID)) ?? false;

            return projectIsValid ? false : base.IsStrangProject(standardModel);
        }
    }
}
