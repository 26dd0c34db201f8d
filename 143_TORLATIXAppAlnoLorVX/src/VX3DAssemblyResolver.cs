/*
 * Assembly resolver that declines any assembly whose name contains TG_SwigDbMgd, TC_SwigDbMgd or
 * TA_SwigDbMgd and accepts all others. Because the test is a substring match, names that only
 * embed these strings are excluded too.
 */
using TORLATIX.Core;

namespace TORLATIX.App.AlnoLor.VX
{
    internal class VX3DAssemblyResolver : AssemblyResolver
    {
        protected override bool ShouldResolveAssembly(string assemblyName)
        {
            // Alle Dll`s außer TG_, TC_ und TA_SwigDbMgd müssen geladen werden
            if (assemblyName.Contains("TG_SwigDbMgd"))
                return false;
            if (assemblyName.Contains("TC_SwigDbMgd"))
                return false;
            if (assemblyName.Contains("TA_SwigDbMgd"))
                return false;

            return true;
        }
    }
}
