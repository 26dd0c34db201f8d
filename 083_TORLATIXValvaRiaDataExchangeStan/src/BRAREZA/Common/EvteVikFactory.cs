/*
 * Maps a standard name to its validator: only the exact 8.0 string yields an EvteVikV8, and any
 * other value, null included, throws NotSupportedException.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Validation;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common
{
    public static class EvteVikFactory
    {
        public static IEvteVik GetValidator(string standard)
        {
            if (standard == "PACP / LACP / MACP 8.0")
            {
                return new EvteVikV8();
            }
            
            throw new NotSupportedException($"Standard {standard} is not supported.");
        }
    }
}
