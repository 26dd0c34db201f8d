/*
 * Declares what every optical pipeline observation exposes: its identifiers, the typed location
 * and video time beside their Xml_ string forms, the Specified flags, and the coded finding as
 * Item with its ItemElementName choice identifier.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    internal interface IOpticalPipelineObservation_V2
    {
        string ObservationIdnr { get; set; }
        string InspectionIdnr { get; set; }
        decimal LongitudinalLocation { get; set; }
        string Xml_LongitudinalLocation { get; set; }
        bool LongitudinalLocationSpecified { get; set; }
        DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECT ContinuousDefect { get; set; }
        bool ContinuousDefectSpecified { get; set; }
        DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT? Joint { get; set; }
        bool ShouldSerializeJoint();
        string PhotoRef { get; set; }
        string Xml_VideoRef { get; set; }
        DateTime VideoRef { get; set; }
        object ItemCommonOpCode { get; set; }
        /// <summary>
        /// In the stationary implementation, Item and ItemCommonOpCode share one field.
        /// </summary>
        object Item { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        ItemChoiceType ItemElementName { get; set; }
    }
}
