/*
 * Supplies the auto-naming choices for a picker: each item pairs an AutoNameFormat value with its
 * display caption.
 */
using static TORLATIX.Core.AutoNaming;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix
{
    public class MiraculixAutonamingDto
    {
        public AutoNameFormat Type { get; set; }

        public string Caption { get; set; }
    }

    public static class MiraculixAutonamingService
    {
        /// <summary>
        /// Returns a new list on each call, so callers can bind or change it without affecting one
        /// another. Items appear in the order listed, and Caption is the text shown for each Type.
        /// </summary>
        public static BindingList<MiraculixAutonamingDto> GetComboList()
        {
            var res = new BindingList<MiraculixAutonamingDto>()
            {
                new MiraculixAutonamingDto(){Type = AutoNameFormat.None, Caption = "None"},
                new MiraculixAutonamingDto(){Type = AutoNameFormat.Upstream, Caption = "Upstream"},
                new MiraculixAutonamingDto(){Type = AutoNameFormat.UpstreamDownstream, Caption = "UpstreamDownstream"},
                new MiraculixAutonamingDto(){Type = AutoNameFormat.UpstreamHyphenDownstream, Caption = "Upstream-Downstream"},
                new MiraculixAutonamingDto(){Type = AutoNameFormat.UpstreamHyphenDownstreamHyphenSuffix, Caption = "Upstream-Downstream-Suffix"},
                new MiraculixAutonamingDto(){Type = AutoNameFormat.PlrSuffix, Caption = "PlrSuffix"},
                new MiraculixAutonamingDto(){Type = AutoNameFormat.Disabled, Caption = "Disabled"},
                new MiraculixAutonamingDto(){Type = AutoNameFormat.StartNodeHyphenEndNode, Caption = "StartNode-EndNode"},
            };

            return res;
        }
    }
}
