/*
 * Declares a COM-exposed interface for attaching a window to a host handle, showing, hiding or
 * closing it, picking a device by name and toggling a live state, plus a video-norm enum.
 */
using System;
using System.Runtime.InteropServices;

namespace TORLATIX.Tech.Multimedia
{
    [ComVisible(true)]
    [Guid("7E65D2D6-BA3B-45f5-A443-3DB0C979BD1B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IclsIC3WDM
    {
        [DispId(1)]
        void Init(IntPtr hWnd);
        void Show();

        void Hide();

        void Close();

        void SetNewOwner(IntPtr hWnd);

        string[] GetDeviceNames();

        bool SetDevice(string DeviceName);

        bool LiveStatus { get; set; }
    }

    [Guid("31248B85-8F85-4cc7-9C40-07AA349F665D")]
    [ComVisible(true)]
    public enum enmVideoNorms
    {
        /// <summary>
        /// With no explicit values, None is 0, PAL_B is 1 and NTSC is 2.
        /// </summary>
        None,
        PAL_B,
        NTSC
    }
}
