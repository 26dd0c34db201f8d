/*
 * Holds GDMS key names for media and sweeping fields. It also lists the event kinds a sweeping
 * record can have: a regular observation, the start or end of a continuous defect, and a component
 * change.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.Helpers
{
    public static class GdmsConstants
    {
        internal const string COMP_REF = "COMP_REF";  //MEDIA
        internal const string SUPP_REF = "SUPP_REF";  //MEDIA
        internal const string START_CH = "START_CH";  //SWEEPING
        internal const string END_CH = "END_CH";    //SWEEPING
        internal const string ACTIV_TYPE = "ACTIV_TYPE";  //SWEEPING
        internal const string ASSET_REF = "ASSET_REF";    //SWEEPING
    }

    public enum SweepingEventType
    {
        RegularObservation = 0,
        ContinuousDefectStart = 1,
        ContinuousDefectEnd = 2,
        ComponentChange = 3
    }
}
