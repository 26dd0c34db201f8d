using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Lucity.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Import;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure
{
	/// <summary>
	/// Zuständige Klasse für die Erzeugung von Handlern
	/// 
	/// Welche Art von Handlern erzeugt wird, hängt hier von der Id des Austauschformats ab.
	/// 
	/// </summary>
	public partial class DataExchangeHandlerFactory : IDataExchangeHandlerFactory
	{
        /// <summary>
        /// The constructor takes no arguments and sets no state, so a factory can be created with
        /// new wherever an IDataExchangeHandlerFactory is needed. Because the class is partial, any
        /// field initializers in its other declarations still run before this body. Setup that a
        /// chosen exchange format needs therefore does not belong here; it must happen when the
        /// handlers for that format are created.
        /// </summary>
        public DataExchangeHandlerFactory()
        {
            
        }
	}
}
