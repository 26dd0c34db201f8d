/*
 * Holds one conversion step that either multiplies a value by a decimal factor or divides it by
 * that factor.
 */
using System;

namespace TORLATIX.Core.Units
{
    internal class ConversionFactor
    {
        public ConversionFactor(ConversionFactorKind kind, decimal factor)
        {
            _kind = kind;
            _factor = factor;
        }

        public static ConversionFactor DivideBy(decimal factor)
        {
            return new ConversionFactor(ConversionFactorKind.Divide, factor);
        }

        public static ConversionFactor MultiplyBy(decimal factor)
        {
            return new ConversionFactor(ConversionFactorKind.Multiply, factor);
        }

        /// <summary>
        /// Multiply with 12 turns 3 into 36, and Divide with 12 turns 36 into 3. A zero divide
        /// factor throws DivideByZeroException, and a kind other than these two throws
        /// InvalidOperationException.
        /// </summary>
        public decimal Compute(decimal value)
        {
            switch (_kind)
            {
                case ConversionFactorKind.Divide:
                    return value / _factor;
                case ConversionFactorKind.Multiply:
                    return value * _factor;
                default:
                    throw new InvalidOperationException();
            }
        }

        private readonly ConversionFactorKind _kind;
        private readonly decimal _factor;
    }
}
