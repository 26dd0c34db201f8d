using System.Windows.Forms;
using TORLATIX.ValvaRia.RM.UI.PRuleMachine;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.RM.UI
{
    public partial class frmRuleDefinition : Form
    {
    }
}
