/*
 * Declares a single factory method that produces a Brareza8DbVersion record.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators
{
    public interface IDbVersionCreator
    {
        Brareza8DbVersion CreateDbVersionRecord();
    }
}
