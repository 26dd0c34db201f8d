namespace TORLATIX.Core.Units
{
    /// <summary>
    /// Converting between a multiplication or division by some constant
    /// </summary>
    internal enum ConversionFactorKind
    {
        /// <summary>
        /// States whether the conversion constant is applied by dividing or by multiplying.
        /// </summary>
        Divide,
        Multiply
    }
}
