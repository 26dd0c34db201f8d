namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// the enumeration of the available management template unit types
    /// </summary>
    public enum TemplateUnits
    {
        /// <summary>
        /// Unknown is 0 and is the default. Unspecified is a separate value meaning no unit is
        /// given. Metric units come first, then imperial.
        /// </summary>
        Unknown,
        Unspecified,        //unspezifiziert
	    /// <summary>
	    /// Values come from position, so add new units at the end to keep stored numbers valid.
	    /// </summary>
	    mm,                 //mm
        cm,                 //cm
        dm,                 //dm
	    m,                  //m
        km,                 //km
        inch,               //inch
	    ft,                 //ft
        yard,               //yard
        mile,               //mile
    }
}
