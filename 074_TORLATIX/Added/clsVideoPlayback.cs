using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// The video player VX plays recorded inspection videos with (113 TorlatixVideoPlayer, VideoSetPositionDispatcher,
    /// the video container and settings): it opens a file for the chosen player type, runs play/pause/stop, keeps the
    /// position and playback rate, and reports its graph state. The player engines (Elecard, DirectShow, GStreamer,
    /// VLC: clsVideoPlayback* beside it) and their codecs are not here; in their place the position is a clock that
    /// runs at the playback rate while playing, and no picture is shown.
    /// The clip's length is read with ffprobe and a frame at the position (a photo from the video) is taken with ffmpeg.
    /// </summary>
    public class clsVideoPlayback
    {
        private const string CLASS_NAME = "clsVideoPlayback";

        public enum enmVPPlayerType
        {
            PlayerUNKNOWN = 0,
            PlayerElecard = 1,
            PlayerDirectShow = 2,
            PlayerGStreamer = 3,
            PlayerVLC = 4,
            // the names the video container's player choice uses
            Elecard = PlayerElecard,
            DShow = PlayerDirectShow,
            GStreamer = PlayerGStreamer,
            VLC = PlayerVLC,
            // the names of the player fallback policy
            UNKNOWN = PlayerUNKNOWN,
            ELECARD = PlayerElecard,
            DIRECT_SHOW = PlayerDirectShow,
            GSTREAMER = PlayerGStreamer
        }

        public enum enmVPGraphState
        {
            VPGraphStateClosed = 0,
            VPGraphStateStopped,
            VPGraphStatePaused,
            VPGraphStatePlaying,
            VPGraphStateError
        }

        /// <summary>The functions and values VX calls through ExecuteFunction, GetValue and SetValue.</summary>
        public enum enmVPFuncID
        {
            LetTheDeedDo = 1,               // init: "window handle[;engine path]"
            Destroy,
            CloseMedia,
            PlayMedia,
            PauseMedia,
            StopMedia,
            GetVPGraphState,
            GetVideoPosition,               // seconds (double)
            GetVideoLength,                 // seconds (double)
            SetVPLiveStreamPlaybackRate,
            GetVPLiveStreamPlaybackRate,
            LetTheChuckShowProperties,      // the engine's property page
            UpdateVideoSizeToContol,
            GetPauseNeedsUpdateVideoSize,
            UnlockLicense,
            GetFrame,
            GrabPitcture,
            vpfidActivate,
            vpfidPause = PauseMedia,
            vpfidCurrentPlayingPosition     // set the position, seconds (double)
        }

        public static bool EnablePlayerElecard = true;
        public static bool EnablePlayerDirectShow = true;
        public static bool EnablePlayerGStreamer = true;
        public static bool EnablePlayerVLC = true;

        private readonly Stopwatch m_Clock = new Stopwatch();
        private IntPtr m_hWnd;
        private string m_File;
        private enmVPGraphState m_State = enmVPGraphState.VPGraphStateClosed;
        private double m_Position;          // seconds, at the last start of m_Clock
        private double m_Length;
        private double m_Rate = 1d;

        public enmVPPlayerType? CurrentPlayerType { get; private set; }
        public enmVPPlayerType ApplicationPlayerType { get; set; }

        /// <summary>The wanted (else the configured) player when it is enabled, else the policy's fallback; PlayerUNKNOWN when none is.</summary>
        private enmVPPlayerType ChoosePlayer(enmVPPlayerType wanted)
        {
            if (wanted == enmVPPlayerType.PlayerUNKNOWN) wanted = ApplicationPlayerType;
            return PlayerFallbackPolicy.Resolve(wanted, new PlayerAvailability(EnablePlayerElecard, EnablePlayerDirectShow, EnablePlayerGStreamer, EnablePlayerVLC));
        }

        public enmRetCodes OpenMediaFile(string path, enmVPPlayerType playerType)
        {
            Close();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.ERR, clsCore.enmClassTypes.CLASS_MULTIMEDIA, CLASS_NAME, "OpenMediaFile", "not found: " + path);
                return enmRetCodes.CantFindSpecifiedMedia;
            }
            enmVPPlayerType t = ChoosePlayer(playerType);
            if (t == enmVPPlayerType.PlayerUNKNOWN)
            {
                m_State = enmVPGraphState.VPGraphStateError;
                return enmRetCodes.CantCreateFilterGraph;
            }
            CurrentPlayerType = t;
            m_File = path;
            m_Length = new clsMediaInfo(path).Duration;
            m_State = enmVPGraphState.VPGraphStateStopped;
            return enmRetCodes.ReturnSuccess;
        }

        private double Position => m_Position + (m_Clock.IsRunning ? m_Clock.Elapsed.TotalSeconds * m_Rate : 0d);

        private void SetPosition(double seconds)
        {
            m_Position = Math.Max(0d, m_Length > 0 ? Math.Min(seconds, m_Length) : seconds);
            if (m_Clock.IsRunning) m_Clock.Restart();
        }

        private void Close()
        {
            m_Clock.Reset();
            m_File = null;
            m_Position = 0;
            m_Length = 0;
            CurrentPlayerType = null;
            m_State = enmVPGraphState.VPGraphStateClosed;
        }

        private bool IsOpen => m_File != null;

        public enmRetCodes ExecuteFunction(enmVPFuncID id, object arg = null)
        {
            switch (id)
            {
                case enmVPFuncID.LetTheDeedDo:
                    long h;
                    string[] parts = Convert.ToString(arg).Split(';');
                    if (!long.TryParse(parts[0], out h)) return enmRetCodes.RET_ERR_FAILED;
                    m_hWnd = new IntPtr(h);
                    return enmRetCodes.ReturnSuccess;
                case enmVPFuncID.Destroy:
                case enmVPFuncID.CloseMedia:
                    Close();
                    return enmRetCodes.ReturnSuccess;
                case enmVPFuncID.PlayMedia:
                    if (!IsOpen) return enmRetCodes.RET_ERR_FAILED;
                    m_State = enmVPGraphState.VPGraphStatePlaying;
                    m_Clock.Restart();
                    return enmRetCodes.ReturnSuccess;
                case enmVPFuncID.PauseMedia:
                    if (!IsOpen) return enmRetCodes.RET_ERR_FAILED;
                    m_Position = Position;
                    m_Clock.Reset();
                    m_State = enmVPGraphState.VPGraphStatePaused;
                    return enmRetCodes.ReturnSuccess;
                case enmVPFuncID.StopMedia:
                    if (!IsOpen) return enmRetCodes.RET_ERR_FAILED;
                    m_Clock.Reset();
                    m_Position = 0;
                    m_State = enmVPGraphState.VPGraphStateStopped;
                    return enmRetCodes.ReturnSuccess;
                case enmVPFuncID.vpfidActivate:
                case enmVPFuncID.UpdateVideoSizeToContol:
                    return enmRetCodes.ReturnSuccess;
                case enmVPFuncID.LetTheChuckShowProperties:
                    ShowVideoPlayerSettings(System.Windows.Forms.Control.FromHandle(m_hWnd));
                    return enmRetCodes.ReturnSuccess;
                case enmVPFuncID.UnlockLicense:
                    // the engines' codec licences are not here: nothing is unlocked
                    return enmRetCodes.ret_InvalidVideoLicense;
                case enmVPFuncID.GrabPitcture:
                    // the frame at the position, into the file the argument names
                    string target = Convert.ToString(arg);
                    if (!IsOpen || string.IsNullOrEmpty(target)) return enmRetCodes.RET_ERR_FAILED;
                    return clsMediaInfo.GrabFrame(m_File, Position, target) ? enmRetCodes.ReturnSuccess : enmRetCodes.RET_ERR_FAILED;
                default:
                    return enmRetCodes.failFunctionNotSupported;
            }
        }

        public object GetValue(enmVPFuncID id)
        {
            switch (id)
            {
                case enmVPFuncID.GetVPGraphState: return (int)m_State;
                case enmVPFuncID.GetVideoPosition: return IsOpen ? (object)Position : null;
                case enmVPFuncID.GetVideoLength: return IsOpen ? (object)m_Length : null;
                case enmVPFuncID.GetVPLiveStreamPlaybackRate: return m_Rate;
                case enmVPFuncID.GetPauseNeedsUpdateVideoSize: return false;
                case enmVPFuncID.GetFrame: return IsOpen ? Frame() : null;
                default: return null;
            }
        }

        public enmRetCodes SetValue(enmVPFuncID id, object value)
        {
            switch (id)
            {
                case enmVPFuncID.vpfidCurrentPlayingPosition:
                    if (!IsOpen) return enmRetCodes.RET_ERR_FAILED;
                    SetPosition(Convert.ToDouble(value));
                    return enmRetCodes.ReturnSuccess;
                case enmVPFuncID.SetVPLiveStreamPlaybackRate:
                    m_Position = Position;
                    if (m_Clock.IsRunning) m_Clock.Restart();
                    m_Rate = Convert.ToDouble(value);
                    return enmRetCodes.ReturnSuccess;
                default:
                    return enmRetCodes.failFunctionNotSupported;
            }
        }

        /// <summary>The frame at the position as a bitmap; null where none can be taken.</summary>
        private System.Drawing.Bitmap Frame()
        {
            string file = Path.Combine(Path.GetTempPath(), "vpframe_" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                if (!clsMediaInfo.GrabFrame(m_File, Position, file)) return null;
                using (var image = System.Drawing.Image.FromFile(file))
                    return new System.Drawing.Bitmap(image);
            }
            finally
            {
                if (File.Exists(file)) File.Delete(file);
            }
        }

        /// <summary>Lets the user choose which players may be used (the static switches).</summary>
        public static void ShowVideoPlayerSettings(IWin32Window owner)
        {
            using (Form dlg = new Form { Text = IFaceVXTranslation.Txt(CLASS_NAME, "Title", "Video players"), Width = 260, Height = 200, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
                CheckBox el = new CheckBox { Text = "Elecard", Checked = EnablePlayerElecard, AutoSize = true };
                CheckBox ds = new CheckBox { Text = "Direct Show", Checked = EnablePlayerDirectShow, AutoSize = true };
                CheckBox gs = new CheckBox { Text = "GStreamer", Checked = EnablePlayerGStreamer, AutoSize = true };
                CheckBox vl = new CheckBox { Text = "VLC", Checked = EnablePlayerVLC, AutoSize = true };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                p.Controls.AddRange(new System.Windows.Forms.Control[] { el, ds, gs, vl, ok });
                dlg.Controls.Add(p);
                dlg.AcceptButton = ok;
                if (dlg.ShowDialog(owner) != DialogResult.OK) return;
                EnablePlayerElecard = el.Checked;
                EnablePlayerDirectShow = ds.Checked;
                EnablePlayerGStreamer = gs.Checked;
                EnablePlayerVLC = vl.Checked;
            }
        }
    }
}
