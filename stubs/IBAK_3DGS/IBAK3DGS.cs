// Device stand-in for IBAK's 3DGS sensor library (IBAK_3DGS.IBAK3DGS), as 061's IBAK3DGSwc calls it. No source
// holds this SDK's values: the return and panel-type numbers are placeholders, and no such device is here.
// Activation answers that no sensor is there, so the driver reports no device; the other calls keep nothing and
// answer the same. Only the names the driver uses.
namespace IBAK_3DGS
{
    public enum EIBAK3DGS_ReturnValue { OK = 0, NotActivated = -1 }

    public enum EControlPanelType { Invalid = 0 }

    public class IBAK3DGS
    {
        public EIBAK3DGS_ReturnValue Activate(string licenseKey) => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue SetComPortName(string portName) => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue SetControlPanelInitTimeoutInMillseconds(int timeout) => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue ResetAvailableControlPanelTypeOutput() => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue GetNextAvailableControlPanelTypeName(ref EControlPanelType type, ref string name) => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue ActivateControlPanel(EControlPanelType type) => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue DeactivateControlPanel() => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue SetStartPosition(double x, double y, double z) => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue SetStartDirection(double x, double y) => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue StartMeasurement(double lengthCounter) => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue StopMeasurement() => EIBAK3DGS_ReturnValue.NotActivated;
        public EIBAK3DGS_ReturnValue Update(double lengthCounter, out double x, out double y, out double z)
        {
            x = y = z = 0;
            return EIBAK3DGS_ReturnValue.NotActivated;
        }
    }
}
