using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Template.Conversion.EFDTO
{
    /// <summary>
    /// Model for EFDTO mainly used for Deserializing the Template Data. The names of the Objects in here can not be changed and should not overlap the DB-Field Names
    /// otherwise conflicts occur.
    /// </summary>

    public class EFDTOModel
    {
        /// <summary>
        /// Each list starts empty rather than null, so a section missing from the input still gives
        /// an empty list that callers can loop over without a null check.
        /// </summary>
        public List<EFDTOSYSTPL> SYSTPL { get; set; } = new List<EFDTOSYSTPL>();
        public List<EFDTOSYSCOL> SYSCOL { get; set; } = new List<EFDTOSYSCOL>();
        public List<EFDTOSYSLIST> SYSLIST { get; set; } = new List<EFDTOSYSLIST>();
        public List<EFDTOSYSCLASS> SYSCLASS { get; set; } = new List<EFDTOSYSCLASS>();
        /// <summary>
        /// These list names must not be renamed, because deserialization matches them by name.
        /// </summary>
        public List<EFDTOSYSCTX> SYSCTX { get; set; } = new List<EFDTOSYSCTX>();
    }
}
