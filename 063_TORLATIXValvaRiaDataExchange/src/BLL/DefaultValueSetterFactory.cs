/*
 * Maps a norm name to a defaults setter: each of the twelve listed PACP, LACP and MACP names gets
 * a DefaultValuesSetter bound to the given schema path, and any other name yields null.
 */
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class DefaultValueSetterFactory : IDefaulValuesSetterFactoy
    {
        #region IDefaulValuesSetterFactoy Members

        public IDefaulValuesSetter GetValueSetter(string normName, string xsdPath)
        {
            IDefaulValuesSetter valueSetter = null;
            switch (normName)
            {
                case "PACP 6.0":
                case "PACP 4.4":
                case "PACP 4.2":
                case "PACP 2.2":
                case "LACP 6.0":
                case "LACP 4.4":
                case "LACP 4.2":
                case "LACP 2.2":
                case "MACP 6.0":
                case "MACP 4.4":
                case "MACP 4.2":
                case "MACP 2.2":
                    valueSetter = new DefaultValuesSetter(xsdPath);
                    break;
            }

            // The file check runs only when a setter was built, so an unknown norm still returns
            // null even if the path is missing, while a known norm with a missing schema fails
            // here instead of later when SetDefaultValues reads it.
            if (valueSetter != null && !File.Exists(xsdPath))
                throw new FileNotFoundException(string.Format("Could not find file: {0}", xsdPath));

            return valueSetter;
        }

        #endregion
    }
}
