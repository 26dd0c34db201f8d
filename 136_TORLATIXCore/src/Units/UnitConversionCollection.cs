/*
 * Keeps exact conversion factors for pairs of length units and builds them through a fluent chain.
 * Add(unit) returns a UnitConfiguration whose Is call records the pair in both directions, then
 * returns the collection for the next Add.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.Core.Units
{
    internal class ConversionFactorCollection
    {
        private readonly Dictionary<LengthUnit, Dictionary<LengthUnit, ConversionFactor>> _factors = new Dictionary<LengthUnit, Dictionary<LengthUnit, ConversionFactor>>();

        public ConversionFactorCollection AddFactor(LengthUnit fromUnit, LengthUnit toUnit, ConversionFactor factor)
        {
            if (!_factors.ContainsKey(fromUnit))
            {
                _factors.Add(fromUnit, new Dictionary<LengthUnit, ConversionFactor>());
            }

            // Each direction of a pair may be registered only once; a second factor for the same
            // from and to units throws.
            if (_factors[fromUnit].ContainsKey(toUnit))
            {
                throw new Exception($"Factor for {fromUnit}->{toUnit} is already added");
            }

            _factors[fromUnit].Add(toUnit, factor);

            return this;
        }

        public UnitConfiguration Add(LengthUnit lengthUnit)
        {
            return new UnitConfiguration(lengthUnit, this);
        }

        /// <summary>
        /// Returns null when no factor was registered for this exact direction, so the caller can
        /// fall back to another route.
        /// </summary>
        public decimal? Convert(LengthUnit fromUnit, LengthUnit toUnit, decimal value)
        {
            if (!_factors.TryGetValue(fromUnit, out var convFactors))
            {
                return null;
            }

            if (!convFactors.TryGetValue(toUnit, out var conv))
            {
                return null;
            }

            return conv.Compute(value);
        }
    }

    internal class UnitConfiguration
    {
        public UnitConfiguration(LengthUnit unit, ConversionFactorCollection conversionFactorCollection)
        {
            _fromUnit = unit;
            _conversionFactorCollection = conversionFactorCollection;
        }

        /// <summary>
        /// Records the forward direction as multiply and the reverse as divide. Add(Feet).Is(12,
        /// Inch) turns 3 ft into 36 in and 36 in into 3 ft.
        /// </summary>
        public ConversionFactorCollection Is(decimal multiplier, LengthUnit toUnit)
        {
            _conversionFactorCollection.AddFactor(_fromUnit, toUnit, ConversionFactor.MultiplyBy(multiplier));
            _conversionFactorCollection.AddFactor(toUnit, _fromUnit, ConversionFactor.DivideBy(multiplier));
            return _conversionFactorCollection;
        }

        private readonly LengthUnit _fromUnit;
        private readonly ConversionFactorCollection _conversionFactorCollection;
    }
}
