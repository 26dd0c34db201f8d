/*
 * Maps each wizard workflow type to the standard name string used to pick the exchange definition
 * for auto-mapping. Some of these names, such as "INFONET", are the same strings the Infonet
 * handlers pass to EnsureStandardIsValid, so renaming a value must be matched there. Workflow
 * types that are not listed have no entry: the indexer throws KeyNotFoundException, while
 * TryGetValue returns false.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
    /// <summary>
    /// Specifies the relevant SVM that will be used to run the auto-mapping wizard.
    /// </summary>
    public static class WizardMappings
    {
        #region Public Properties

        /// <summary>
        /// Contains the link between the Wizard Configuration and the proper standard exchange SVM to use for the
        /// auto-mapping process.
        /// </summary>
        public static Dictionary<WizardWorkflowType, string> WizardWorkflowTypeToStandardMap
        {
            // Builds a new dictionary on each access. Changes a caller makes do not reach later
            // callers, but every read allocates.
            get
            {
                // The collection initializer calls Add for each pair. A repeated key throws
                // ArgumentException each time the property is read, so every key must appear only
                // once.
                return new Dictionary<WizardWorkflowType, string>
                {
                    { WizardWorkflowType.ToSIA405, "INTERLIS SIA405"},
		    { WizardWorkflowType.ToSIA405_2020, "INTERLIS SIA405 2020"},
                    { WizardWorkflowType.ToInterlis, "INTERLIS_2"},
                    { WizardWorkflowType.ToInterlis2020, "INTERLIS_2020"},
                    
                    { WizardWorkflowType.ToEn13508, "EN13508_STANDARD"},
                    { WizardWorkflowType.ToInfonet, "INFONET"},
                    { WizardWorkflowType.ToWellator, "WELLATOR"},
                    { WizardWorkflowType.ToSufrib, "SUFRIB_21"},
                    { WizardWorkflowType.ToRibX, "RIBX"},

                    { WizardWorkflowType.ToIsybauXml, "ISYBAU 2006"},
                    { WizardWorkflowType.ToIsybau2013, "ISYBAU 2013"},
                    { WizardWorkflowType.ToIsybau2017, "ISYBAU 2017"},
                    { WizardWorkflowType.ToIsybau2001, "ISYBAU 0601"},
                    { WizardWorkflowType.ToIsybau0196, "ISYBAU 0196"},
                    { WizardWorkflowType.ToDaltarel, "DALTAREL"},

                    { WizardWorkflowType.ToDwaM150Xml, "DWA M-150"},
                    { WizardWorkflowType.ToPacpLacpMacp8, "PACP / LACP / MACP 8.0"},
                    { WizardWorkflowType.ToPacpLacpMacp7, "PACP / LACP / MACP 7.0"},
                    { WizardWorkflowType.ToPacpLacpMacp6, "PACP / LACP / MACP 6.0"},
                    { WizardWorkflowType.ToPacpLacpMacp4_4, "PACP / LACP / MACP 4.4"},
                    { WizardWorkflowType.ToPacpMacp4_2, "PACP / MACP 4.2"},

                    { WizardWorkflowType.ToBefdss, "BEFDSS"},
                    { WizardWorkflowType.ToBefdssV2, "BEFDSS V2.0"},
		    { WizardWorkflowType.ToGemini, "GEMINI"},
		    { WizardWorkflowType.ToGemini_235_2018, "GEMINI 235/2018"},
		    { WizardWorkflowType.ToGemini_252_2020, "GEMINI 252/2020"},
                    { WizardWorkflowType.ToHansen, "HANSEN"},

                    { WizardWorkflowType.ToGis, "GIS Export"},
                    { WizardWorkflowType.ToDdms, "DDMS"},
                    { WizardWorkflowType.ToGdms, "GDMS"},
                    { WizardWorkflowType.ToTv3, "TV_31"},
                    { WizardWorkflowType.ToTv4, "TV_40"},
                    { WizardWorkflowType.ToNZPIM3MOATA, "NZPIM3 MOATA"},
                    { WizardWorkflowType.ToNZPIM4MOATA, "NZPIM4 MOATA"},
                    { WizardWorkflowType.ToWRc3, "WRC 3"},
                    { WizardWorkflowType.ToWRc4, "WRC 4"},
                    { WizardWorkflowType.ToWRc5, "WRC 5"},
                    
                    { WizardWorkflowType.ToDanDas246, "DANDAS 2.4.6"},
                    { WizardWorkflowType.ToDanDas252, "DANDAS 2.5.2"},
                    { WizardWorkflowType.ToDanDas260, "DANDAS 2.6"},
                };
            }
        }
        #endregion
    }
}
