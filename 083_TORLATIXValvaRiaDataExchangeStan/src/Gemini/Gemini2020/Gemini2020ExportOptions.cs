/*
 * Attribute that carries per-field export settings: a value type, an integral length, a decimal
 * count, an optionality flag and an optional field name. The decimal count defaults to zero when
 * it is omitted.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Gemini.Gemini2020
{
    class Gemini2020ExportOptions : Attribute
    {
        public Gemini2020Type Type;
        public int LengthIntegral;
        public int LengthDecimal;
        public bool Optional;
        public string Name;

        public Gemini2020ExportOptions(Gemini2020Type type, int lengthIntegral, bool optional = false, string name = null, int numberOfDecimals = 0)
        {
            this.Type = type;
            this.LengthIntegral = lengthIntegral;
            this.LengthDecimal = numberOfDecimals;
            Optional = optional;
            Name = name;
        }
    }
}
