/*
 * Lists the wizard workflows: From members take data from a file or CityWorks, and To members
 * write it to a file, to CityWorks or to a format and version.
 */
namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    public enum WizardWorkflowType
    {
        /// <summary>
        /// FromFile has no explicit value, so it is 0 and is also what an unset field of this type
        /// holds.
        /// </summary>
        FromFile,
        FromCityWorks,

        /// <summary>
        /// Numbering jumps here: FromFile is 0 and FromCityWorks is 1, ToFile is pinned to 3 so no
        /// member takes 2, and each later member counts on from it, e.g. ToCityWorksImportedProject
        /// is 4 and ToTv3 is 6.
        /// </summary>
        ToFile = 3,
        ToCityWorksImportedProject,
        ToCityWorksNewProject,
        ToTv3,
        ToIsybauXml,
        ToDwaM150Xml,
        ToPacpLacpMacp,
        ToWellator,
        ToSufrib,
        ToRibX,
        ToInfonet,
        ToInterlis,
        ToEn13508,
        ToIsybau2001,
        ToIsybau0196,
        ToIsybau2013,
        ToPacpMacp4_2,
        ToPacpLacpMacp4_4,
        ToPacpLacpMacp6,
        ToPacpLacpMacp7,
        ToBefdss,
        ToGemini,
        ToGemini_235_2018,
        ToGemini_252_2020,
        ToHansen,
        ToGis,
        ToDdms,
        ToDaltarel,
        ToBefdssV2,
        ToNZPIM3,
        ToNZPIM3MOATA,
        ToNZPIM4MOATA,
        ToIsybau2017,
        ToSIA405,
        ToWRc3,
        ToWRc4,
        ToWRc5,
        ToTv4,
        ToDanDas246,
        ToDanDas252,
        ToDanDas260,
        ToInterlis2020,
        ToSIA405_2020,
        ToGdms,
        ToPacpLacpMacp8,

        /// <summary>
        /// Migrating a project of another ValvaRia edition (the catalog dialog then lists every
        /// catalog); no wizard of this version starts it.
        /// </summary>
        MigratePro
    }
}
