using System;

using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet
{
    /// <summary>
    /// This Attribute displays an importer/exporter under the "Data Exchange -> Infonet" category on <see cref="WizardConnectionForm"/>
    /// </summary>
    public class InfonetDataExchangeAttribute : DataExchangeName
    {
        /// <summary>
        /// Sort position of the entry within the Infonet category; lower values are listed first.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="InfonetDataExchangeAttribute"/>.
        /// </summary>
        /// <param name="name">
        /// The name of the standard to display.
        /// </param>
        /// <param name="order">
        /// The position where this item should be displayed.
        /// </param>
        public InfonetDataExchangeAttribute(string name, int order)
            : base(name)
        {
            // The name is handled by the base attribute; only the ordering is stored here.
            this.Order = order;
        }
    }
}
