using System;
using System.Globalization;

namespace TORLATIX.Core
{
    //
    //  Globalization helper class
    //
    //  Class provides a set of functions to handle GbzLib
    //
    //
    //  **********************************************************
    //
    public class GbzLib
    {
        private const string    CLASS_NAME = "clsGlobalization";

        /// <summary>
        /// Read once at type initialization; a later change of the current culture is not picked
        /// up.
        /// </summary>
        public static string    DECSEP     = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        //-- ReplaceDecSep() --------------------------------------------------------
        //
        //  Replaces decimal separators in passed string to the correct format for the
        //  current settings.
        //
        //------------------------------------------------------------------------------
        //
        public static string ReplaceDecSep(string value)
        {
	        // Both separator characters are swapped, so thousands separators become decimal ones
	        // too; e.g. with "," the input 1.234,5 becomes 1,234,5.
	        if(DECSEP == ".")
		        return value.Replace(',', '.');
	        else if(DECSEP == ",")
		        return value.Replace('.', ',');
	        else
                MBLib.ErrMsg("Invalid decimal seperator: " + DECSEP);

            return value;
        }   // end ReplaceDecSep

    }   // end GbzLib
}
