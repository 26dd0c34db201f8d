/*
 * Extends the common TV model with DefAdm and DefDat lists, both created in the constructor so a
 * new model starts with empty lists rather than null ones.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV40.Entities
{
    public class TV40StandardModel : TVCommonStandardModel
    {
        public TV40StandardModel()
        {
            DefAdms = new List<DefAdm>();
            DefDats = new List<DefDat>();
        }

        public List<DefAdm> DefAdms { get; set; }

        public List<DefDat> DefDats { get; set; }
    }
}
