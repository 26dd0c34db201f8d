/*
 * Catalog lookup contract keyed by opcode strings: it returns Guid? keys and long flag masks, the
 * types of an observation's OBS_Code_REF and OBS_CodeTypeFlags, and builds observation text.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Data.SpecialModules
{
    public interface IDdmsCatalogHelper
    {
        string BaseType { get; }
        string CustomType { get; }
        string GenerateObservationText(string code, object observation, IObservationTextDataProvider observationTextDataProvider);
        Guid? GetOpCodeKey(string opCode);
        long GetOpCodeTypeFlags(string opCode);
        HashSet<Guid?> GetCodeREFsWithCodeTypeFlags(long requiredCodeTypeFlags);
        object GetReverseOpCode(string val);
    }
}
