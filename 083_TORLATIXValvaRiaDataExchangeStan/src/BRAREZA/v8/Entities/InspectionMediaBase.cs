/*
 * Abstract base for inspection media records: a media Guid, the owning inspection's Guid and a
 * file name, which subclasses extend with a path or location string.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public abstract class InspectionMediaBase
    {
        [PacpName("MediaID")]
        public Guid MediaId { get; set; }

        [PacpName("InspectionID")]
        public Guid InspectionId { get; set; }

        [PacpName("File_Name")]
        public string FileName { get; set; }
    }
}
