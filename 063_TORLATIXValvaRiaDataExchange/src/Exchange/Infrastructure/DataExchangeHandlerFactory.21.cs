using TORLATIX.ValvaRia.CommonBase.Handlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Exchange.Export.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure.Handlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Pdf;
using TORLATIX.ValvaRia.DataExchange.ExternalMedia;
using TORLATIX.ValvaRia.DataExchange.Html;
using TORLATIX.ValvaRia.DataExchange.Lucity.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Models.Common;
using TORLATIX.ValvaRia.DataExchange.Models.Export;
using TORLATIX.ValvaRia.DataExchange.Models.Pdf;
using TORLATIX.ValvaRia.DataExchange.Models.Sic;
using TORLATIX.ValvaRia.DataExchange.Models.Sic.Export;
using TORLATIX.ValvaRia.DataExchange.Models.Sic.Import;
using TORLATIX.ValvaRia.DataExchange.Models.Xls;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DIN933000801;
using TORLATIX.ValvaRia.DataExchange.Standards.Docan;
using TORLATIX.ValvaRia.DataExchange.Standards.Docan.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.Docan.Export.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Docan.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.Docan.Import.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Inspecta1000;
using TORLATIX.ValvaRia.DataExchange.Standards.Kind.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.Kind.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.Kind.Import.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.KORDIS.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.KORDISRouts.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.NLT_XML.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.NLT_XML.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.PACP;
using TORLATIX.ValvaRia.DataExchange.Standards.SewerGems;
using TORLATIX.ValvaRia.DataExchange.Standards.SsIS.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.SsIS.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.TEWS.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.WSA_WRc.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.WSA_WRc.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.XTf_14.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.XTf_14.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.XTF_40.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.XTF_40.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.XTF35_BW.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.YAXSON.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.YAXSON.Import;
using TORLATIX.ValvaRia.DataExchange.Standards.ZKCAS155.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.ZKCAS155.Import;
using TORLATIX.ValvaRia.DataExchange.SufX.Import;
using TORLATIX.ValvaRia.DataExchange.TelStudy.Export;
using TORLATIX.ValvaRia.DataExchange.TelStudy.Import;
using TORLATIX.ValvaRia.DataExchange.Xml;
using TORLATIX.ValvaRia.Template.Export;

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
