/*
 * Holds the parsed WELLATOR records; the import mapping handler reads only ImportSections and
 * rejects the model when that list is empty.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities
{
  internal class WellatorStandardModel
  {
    public List<SectionWellator> Sections { get; set; }

    public List<SectionTvWellator> ImportSections { get; set; }

    public WellatorStandardModel()
    {
      Sections = new List<SectionWellator>();
      ImportSections = new List<SectionTvWellator>();
    }
  }
}
