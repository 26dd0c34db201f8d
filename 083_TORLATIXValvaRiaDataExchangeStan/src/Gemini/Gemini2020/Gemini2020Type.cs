/*
 * Flag values for field data types. Each value is a distinct bit, so types can be combined.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Gemini.Gemini2020
{
    [Flags()]
    internal enum Gemini2020Type
    {
        String = 1,
        Integer = 2,
        Float = 4,
        Date = 8,
        Time = 16,
        Guid = 32,
    }
}
