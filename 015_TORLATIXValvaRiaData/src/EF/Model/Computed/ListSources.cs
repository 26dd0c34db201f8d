namespace TORLATIX.ValvaRia.Data.EF
{
    // The sources of listed classes and symbols (USRCLASS.V_CLASS_Source, USRSYMBOL.V_SYM_Source):
    // Reduced is the one the system database sets on the entries it lists.
    public enum USRCLASS_V_CLASS_Source { Reduced = 1 }

    public enum USRSYMBOL_V_SYM_Source { Reduced = 1 }
}
