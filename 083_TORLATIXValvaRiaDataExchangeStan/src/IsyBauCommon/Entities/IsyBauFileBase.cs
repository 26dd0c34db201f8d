/*
 * Base for IsyBau file types. Each derived class names its FileType and implements Validate, which
 * returns a sequence of strings. The two header records are shared as settable properties.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities
{
	public abstract class IsyBauFileBase
	{
		public abstract string FileType { get; }
		public RecordA HeaderA { get; set; }
		public RecordB HeaderB { get; set; }

		public abstract IEnumerable<string> Validate();
	}
}
