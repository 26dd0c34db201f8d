// TORLATIX.MiraRio: the joystick buttons the virtual OSD's control panel reacts to (UIDevice_VirtualOSD), numbered
// as clsCameraJoystick reports them: the button's bit index in the joystick's button state.
namespace TORLATIX.MiraRio
{
    internal partial class clsCameraJoystick
    {
        public enum enmButtons
        {
            CAM_STOP = 0,
            CRAWLER_FWD,
            CRAWLER_STOP,
            CRAWLER_BACK,
            LASER_ON,
            LASER_OFF,
            ALL_STOP,
        }
    }
}
