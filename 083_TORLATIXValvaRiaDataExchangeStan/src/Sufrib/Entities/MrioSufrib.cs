/*
 * Reuses every MeetSufrib property and only changes the record tag to "*MRIO".
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    public class MrioSufrib : MeetSufrib
    {
        private const string RECORD_TYPE = "*MRIO";
        public override string RecordType => RECORD_TYPE;
    }
}
