using IPCamConfig;
using IPCamNotifier;

using TORLATIX.Core;

namespace TORLATIX.MiraRio {
  internal class clsOSDPanelCode {

    #region " Objekt- und Modulvariablen "
    private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.ltLvl1;
    private const string CLASS_NAME = "OSDPanelCode";
    private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ctForm;
    private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.OSDPanelCode";
    ValvaRiaCOMM m_wc;
    #endregion

    #region " Klasse ist nur intern benutzbar "
    /// <summary>
    /// Keeps the passed ValvaRiaCOMM instance, so the panel helper always works against that object.
    /// </summary>
    public clsOSDPanelCode(ValvaRiaCOMM wc) {
      m_wc = wc;
    }
    #endregion
  }
}
