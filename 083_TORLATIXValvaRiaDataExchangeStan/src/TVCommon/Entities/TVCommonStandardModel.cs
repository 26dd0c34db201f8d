/*
 * Collects the parsed rows of one exchange file in six lists, one per record kind, which the
 * constructor creates empty so parsers can append without null checks.
 */
using System.Collections.Generic;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    public class TVCommonStandardModel
    {
        /// <summary>
        /// Defaults to Windows code page 1252; the TV31 import reads its file independently of this
        /// value.
        /// </summary>
        public Encoding Encoding { get; set; } = Encoding.GetEncoding(1252);

        public List<TvAdm> TvAdms { get; set; }

        public List<TvDat> TvDats { get; set; }

        public List<ProfilAdm> ProfilAdms { get; set; }

        public List<ProfilDat> ProfilDats { get; set; }

        public List<BrAdm> BrAdms { get; set; }

        public List<BrDat> BrDats { get; set; }

        public TVCommonStandardModel()
        {
            this.TvAdms = new List<TvAdm>();
            this.TvDats = new List<TvDat>();
            this.ProfilAdms = new List<ProfilAdm>();
            this.ProfilDats = new List<ProfilDat>();
            this.BrAdms = new List<BrAdm>();
            this.BrDats = new List<BrDat>();
        }
    }
}
