/*
 * Pairs one SDK frame result with the brush used to show it.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using System.Windows.Media;

namespace TORLATIX.ValvaRia.AI.UI.WPF.Model
{
    public class Defect
    {
        public FrameResult Result { get; set; }
        public Brush Color { get; set; }
    }
}
