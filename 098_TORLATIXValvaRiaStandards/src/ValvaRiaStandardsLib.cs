// ==========================================================================
//  ValvaRiaStandards
// ==========================================================================
using System.Data.SqlClient;

using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards {
    /// <summary>
    /// Has only an empty public constructor and no fields, so an instance holds no state and does
    /// nothing.
    /// </summary>
    public class ValvaRiaStandardsLib {
        public ValvaRiaStandardsLib () {}        
    }
}
