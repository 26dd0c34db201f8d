namespace TORLATIX.ValvaRia.Catalog
{
    public static class WCCatalogExtensions
    {
        /// <summary>
        /// Builds a new lookup on every call; callers that need it repeatedly should keep the
        /// result.
        /// </summary>
        public static WCCatalogHelper ToCatalogHelper(this WCCatalog catalog)
        {
            return WCCatalogHelperFactory.CreateFromWCCatalog(catalog);
        }

        /// <summary>
        /// Safely converts a double value to a decimal by checking if the value is within the decimal range
        /// and handling NaN or Infinity values.
        /// </summary>
        /// <param name="value">The double value to convert.</param>
        /// <param name="defaultValue">An optional default value to return in case of an error.</param>
        /// <returns>The converted decimal value, or the default value if the conversion is not possible.</returns>
        internal static decimal SafeConvertToDecimal(this double value, decimal defaultValue = 0)
        {
            // Out-of-range, NaN and infinite values give the default instead of the
            // OverflowException a direct cast would throw.
            if (double.IsNaN(value) || double.IsInfinity(value) || value < (double)decimal.MinValue || value > (double)decimal.MaxValue)
            {
                return defaultValue;
            }
            else
            {
                return (decimal)value;
            }
        }
    }
}
