/*
 * Maps two Hansen tables onto the shared SCTV section columns: SRCESCTV adds nothing of its own,
 * while NEWSCTV adds NEWINSPNO, INSPNO and a list of observations bound under NEWSMFO.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    // класс для таблицы SRCESCTV
    [DataExchangeName("SRCESCTV")]
    class SectionExtendedHansen:SCTV
    {
        public SectionExtendedHansen()
        {
        }
    }

    // класс для таблицы NEWSCTV
    [DataExchangeName("NEWSCTV")]
    class NewSectionExtendedHansen : SCTV
    {
       
        [DataExchangeName("NEWINSPNO")]
        public string NEWINSPNO { get; set; }

        /// <summary>
        /// No constructor here creates this list, so it stays null until it is assigned.
        /// </summary>
        [DataExchangeName("NEWSMFO")]
        public List<NewSectionObservationHansen> NewSectionObservations { get; set; }


        [DataExchangeName("INSPNO")]
        public string INSPNO { get; set; }
        public NewSectionExtendedHansen()
        {
        }
    }
}
