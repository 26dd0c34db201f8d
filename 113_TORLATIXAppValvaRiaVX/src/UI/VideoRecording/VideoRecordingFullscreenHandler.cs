/*
 * Moves the live video control between its panel and a maximised borderless form and back.
 * FullscreenButtonClick toggles fullscreen. Opening works only in LiveVideo mode: it removes the
 * PictureBox from the panel, blackens its background, hands it to the form with the recorder, and
 * fills the panel with a notice label. When the form requests a transfer back, the handler
 * restores the background colour, returns the control to the panel, removes the label and repaints
 * the video. The recorder set through SetRecorder is passed to the form and used for that repaint.
 */
using TORLATIX.Core;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording;

internal class VideoRecordingFullscreenHandler : IDisposable
{
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.VideoRecording.VideoRecordingFullscreenHandler";

    /// <summary>
    /// Queried on every open request; only LiveVideo lets fullscreen open.
    /// </summary>
    private readonly Func<VideoContainer.ContainerMode> _getVideoContainerMode;
    private readonly Panel _videoContainerPanel;
    private readonly PictureBox _videoPlaybackControl;
    private readonly UltraToolTipManager _ultraToolTipManager;

    public bool IsFullScreen { get; private set; }

    private FullscreenVideoRecordingForm _fullscreenVideoRecordingForm;
    private Label _fullscreenLabel;
    /// <summary>
    /// Background colour of the playback control before fullscreen, restored on return.
    /// </summary>
    private Color _previousPlaybackBackColor;
    private IVideoRecorder _recorder;

    public VideoRecordingFullscreenHandler(UltraButton fullscreenButton, Func<VideoContainer.ContainerMode> getVideoContainerMode, Panel videoContainerPanel, PictureBox videoPlaybackControl, UltraToolTipManager ultraToolTipManager)
    {
        _getVideoContainerMode = getVideoContainerMode;
        _videoContainerPanel = videoContainerPanel;
        _videoPlaybackControl = videoPlaybackControl;
        _ultraToolTipManager = ultraToolTipManager;
    }

    private void UnregisterFromEvents()
    {
        if (_fullscreenVideoRecordingForm != null)
        {
            UnregisterFromForm();
        }
    }

    // The form's members are reached only in methods of their own, called once the form exists: its type (with its
    // WPF controls) cannot be loaded where there is no WPF, which would stop every caller compiled with it.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UnregisterFromForm()
    {
        _fullscreenVideoRecordingForm.OnTransferRequestedBack -= FullscreenVideoRecordingFormTransferRequestedBack;
    }

    public void FullscreenButtonClick()
    {
        if (IsFullScreen)
        {
            EnsureFullscreenClosed();
            return;
        }
        OpenFullscreenMode();
    }

    [SuppressMessage("ReSharper", "AccessToDisposedClosure", Justification = "its fine")]
    private void OpenFullscreenMode()
    {
        if (IsFullScreen)
        {
            return;
        }
        if (_getVideoContainerMode.Invoke() != VideoContainer.ContainerMode.LiveVideo)
        {
            return;
        }

        _fullscreenVideoRecordingForm = new FullscreenVideoRecordingForm()
        {
            WindowState = FormWindowState.Maximized,
            FormBorderStyle = FormBorderStyle.None
        };
        _fullscreenVideoRecordingForm.SetRecorder(_recorder);

        // Removing the control and saving its colour here lets the transfer-back handler put both
        // back as they were.
        _videoContainerPanel.Controls.Remove(_videoPlaybackControl);
        _previousPlaybackBackColor = _videoPlaybackControl.BackColor;
        _videoPlaybackControl.BackColor = Color.Black;
        
        // Handle closing the fullscreen form and returning the video playback to the parent
        _fullscreenVideoRecordingForm.OnTransferRequestedBack += FullscreenVideoRecordingFormTransferRequestedBack;
        // Because the handler is subscribed before TransferVideoPlayback, a transfer-back request
        // raised from inside that call still reaches it.
        _fullscreenVideoRecordingForm.TransferVideoPlayback(_recorder, _videoPlaybackControl);
        
        IsFullScreen = true;

        ShowFullscreenLabel();
    }

    /// <summary>
    /// Only closes the form; putting the control, colour and label back is left to the
    /// OnTransferRequestedBack handler.
    /// </summary>
    public void EnsureFullscreenClosed()
    {
        if (!IsFullScreen)
        {
            return;
        }

        _fullscreenVideoRecordingForm?.Close();
        IsFullScreen = false;
    }

    [SuppressMessage("ReSharper", "AccessToDisposedClosure", Justification = "its fine")]
    private void FullscreenVideoRecordingFormTransferRequestedBack(object sender, EventArgs e)
    {
        _fullscreenVideoRecordingForm.OnTransferRequestedBack -= FullscreenVideoRecordingFormTransferRequestedBack;
        _videoPlaybackControl.BackColor = _previousPlaybackBackColor;
        _videoContainerPanel.Controls.Add(_videoPlaybackControl);
        _fullscreenVideoRecordingForm = null;
        IsFullScreen = false;

        HideFullscreenLabel();
        // Repaints after re-parenting so the video fits the control's size inside the panel.
        _recorder.UpdateVideoSizeToControlSize();
    }

    // Fullscreen message when the mode is active
    private void ShowFullscreenLabel()
    {
        // Dock Fill makes the text cover the panel where the video was; the text is looked up
        // through Translation with CLASS_NAME as its scope.
        _fullscreenLabel = new Label
        {
            Text = Translation.Txt(CLASS_NAME, "fullscreenLabel", "Video is currently recorded in fullscreen mode"),
            TextAlign = ContentAlignment.MiddleCenter,
            Dock = DockStyle.Fill
        };

        _videoContainerPanel.Controls.Add(_fullscreenLabel);
    }

    // Message should not be shown when no fullscreen mode is active
    private void HideFullscreenLabel()
    {
        // Does nothing when no label is shown. Otherwise the label is removed, disposed and
        // cleared, so a later open creates a fresh one.
        if (_fullscreenLabel != null)
        {
            _videoContainerPanel.Controls.Remove(_fullscreenLabel);
            _fullscreenLabel.Dispose();
            _fullscreenLabel = null;
        }
    }

    /// <summary>
    /// Stores the recorder for later opens and, when a fullscreen form is open, passes it on at
    /// once.
    /// </summary>
    internal void SetRecorder(IVideoRecorder recorder)
    {
        _recorder = recorder;
        if (_fullscreenVideoRecordingForm != null)
            SetFormRecorder(recorder);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetFormRecorder(IVideoRecorder recorder)
    {
        _fullscreenVideoRecordingForm.SetRecorder(recorder);
    }

    /// <summary>
    /// Only detaches from an open form; it neither closes the form nor returns the control to the
    /// panel.
    /// </summary>
    public void Dispose()
    {
        UnregisterFromEvents();
    }
    
}
