// TORLATIX.Tech.Multimedia: the start of live video of the template grabber (StartDevice calls it), in the form of
// its StopLiveVideo: without an opened device it reports that it is not initialized, else the live video runs.
using System;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.Tech.Multimedia;

public partial class clsGrabberTemplate
{
    public enmRetCodes StartLiveVideo(IntPtr hWnd)
    {
        if (!m_bDeviceOpened)
        {
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.ERROR_MSG, CLASS_TYPE, CLASS_NAME, "StartLiveVideo", "Error: not initialized");
            return enmRetCodes.RET_ERR_NOT_INITIALIZED;
        }
        m_bLiveVideo = true;
        return enmRetCodes.RET_OK;
    }
}
