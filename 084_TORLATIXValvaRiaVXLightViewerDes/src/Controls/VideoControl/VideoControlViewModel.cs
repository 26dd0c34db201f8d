/*
 * Drives playback of one selected video at a time. Setting Videos selects the first item, and each
 * selection change opens its file. OpenVideo asks for a VLC player (or WPF on OS versions below
 * 6), closes what was open and opens the file, and it retries with a WPF player when VLC reports
 * the format unsupported. It then polls for the length, starts playing and runs a 100 ms
 * DispatcherTimer that refreshes the progress text and slider until pause, stop or end of media.
 * Two flags keep the slider and player from fighting: _isUpdatingSlider marks code-driven slider
 * moves so they are not turned into seeks, and _isDraggingSlider keeps timer updates off the thumb
 * during a drag. _openVersion makes results of superseded opens be dropped, and Dispose tears the
 * player down and sets it to null, after which progress updates are skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.Abstractions;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.VLC;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl.VideoPlayer.WPF;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Common.ViewModels;
using Prism.Commands;
using NLog;
using Application = System.Windows.Application;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl;

public class VideoControlViewModel : ViewModelBase, IDisposable
{
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Ticks on the UI thread; its interval is set on every start, and it runs only between Play
    /// and Pause, Stop or the end of the media.
    /// </summary>
    private DispatcherTimer _timer = new DispatcherTimer();
    private IVideoPlayer _player = null;
    private TimeSpan _currentVideoLength = new TimeSpan(0);
    private bool _wasPlayingBeforeDrag = false;
    private bool _isUpdatingSlider = false;
    private bool _isDraggingSlider = false;
    private bool _isDisposing = false;
    private bool _isRotationDragging = false;
    /// <summary>
    /// Incremented by every OpenVideo; each awaited step compares its own copy with it and quits
    /// once a newer open has begun.
    /// </summary>
    private int _openVersion = 0;

    public Grid VideoHost;

    public bool IsRotationDragging
    {
        get => _isRotationDragging;
        set
        {
            _isRotationDragging = value;
            RaisePropertyChanged();
            RaisePropertyChanged(nameof(SliderEffectiveEnabled));
        }
    }

    /// <summary>
    /// Bound in place of SliderEnabled so the slider is locked while the player reports a rotation
    /// drag; the IsRotationDragging setter raises the change for it.
    /// </summary>
    public bool SliderEffectiveEnabled => SliderEnabled && !IsRotationDragging;

    public VideoControlViewModel()
    {
        PlayCommand = new DelegateCommand(Play);
        PauseCommand = new DelegateCommand(Pause);
        StopCommand = new DelegateCommand(Stop);
        SliderDragStartedCommand = new DelegateCommand(SliderDragStarted);
        SliderDragCompletedCommand = new DelegateCommand(SliderDragCompleted);
        ShowInfoCommand = new DelegateCommand(ShowInfo);
        // At construction _player is null, so this call returns at once; the slider's start values
        // of 0 of 100 are therefore written straight to the fields below, which raises no change
        // and causes no seek.
        UpdateProgressStatus(TimeSpan.Zero, TimeSpan.Zero);
        _sliderPosition = 0;
        _sliderMaximum = 100;

        _timer.Tick += TimerTick;
    }

    private bool Is3dRenderingSupported()
    {
        // Version 6 and above pass; below that, a request for VLC is swapped for WPF in
        // EnsurePlayerCreated.
        return (Environment.OSVersion.Version.Major >= 6);
    }

    public ICommand PlayCommand { get; }
    public ICommand PauseCommand { get; }
    public ICommand StopCommand { get; }
    public ICommand ShowInfoCommand { get; }
    public ICommand SliderDragStartedCommand { get; }
    public ICommand SliderDragCompletedCommand { get; }

    /// <summary>
    /// With Videos null the lifted comparison is false, as it is for zero or one item.
    /// </summary>
    public bool HasMultipleVideos => Videos?.Count() > 1;

    public IVideoPlayer Player => _player;

    /// <summary>
    /// A click on the video toggles between play and pause, using the view model's IsPlaying and
    /// not the player's own flag.
    /// </summary>
    private void OnVideoClicked(object? sender, EventArgs e)
    {
        if (_player == null)
            return;

        if (IsPlaying)
        {
            Pause();
        }
        else
        {
            Play();
        }
    }


    private void OnRotationDragStarted(object? sender, EventArgs e)
    {
        IsRotationDragging = true;
    }

    private void OnRotationDragCompleted(object? sender, EventArgs e)
    {
        IsRotationDragging = false;
    }

    private void SliderDragStarted()
    {
        _isDraggingSlider = true; // ✨ USTAWIĆ FLAGĘ
        // Stored so SliderDragCompleted can resume playback only when the video was playing when
        // the drag began.
        _wasPlayingBeforeDrag = _player.IsPlaying;
        if (_player.IsPlaying)
            Pause();
    }

    internal void GoToVideoPosition(TimeSpan position)
    {
        if (_player == null || !_player.IsOpened)
            return;
        // The target position is passed on explicitly, so the text and slider show it even before
        // the player reports the new position.
        _player.SetVideoPosition(position);
        UpdateProgressStatus(position);
    }

    private void SliderDragCompleted()
    {
        _isDraggingSlider = false; // ✨ RESET FLAGI

        if (_player == null || !_player.IsOpened)
            return;

        // Slider values are seconds, so 75.5 seeks to 1 min 15.5 s.
        TimeSpan newPosition = TimeSpan.FromSeconds(_sliderPosition);
        _player.SetVideoPosition(newPosition);

        if (_wasPlayingBeforeDrag)
        {
            // Resumes after 100 ms; the continuation runs on a pool thread and is marshalled back
            // to the UI dispatcher, and the null check skips Play once Dispose has cleared the
            // player.
            Task.Delay(100).ContinueWith(_ =>
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (_player != null)
                        Play();
                });
            });
        }
    }

    private void TimerTick(object sender, EventArgs e)
    {
        if (_isDisposing)
            return;

        // The refresh runs first, so the last tick before the end still shows the player's own
        // reading.
        UpdateProgressStatus();

        if (_player != null && _player.IsOpened)
        {
            TimeSpan position = _player.MediaPosition;
            TimeSpan total = _player.TotalLength;

            // Reaching the end stops the timer, clears IsPlaying and pins the thumb to the full
            // length; the flag keeps any write-back from the bound slider during the notification
            // from being turned into a seek.
            if (total > TimeSpan.Zero && position >= total)
            {
                StopUpdatingProgress();
                IsPlaying = false;

                _isUpdatingSlider = true;
                _sliderPosition = total.TotalSeconds;
                RaisePropertyChanged(nameof(SliderPosition));
                _isUpdatingSlider = false;
            }
        }
    }

    private void StartUpdatingProgress()
    {
        // 100 ms gives about ten progress refreshes a second.
        _timer.Interval = TimeSpan.FromMilliseconds(100);
        _timer.Start();
    }

    private void StopUpdatingProgress()
    {
        _timer.Stop();
    }

    private void Play()
    {
        if (_player != null)
        {
            _player.Play();
            StartUpdatingProgress();
            IsPlaying = true;
        }
    }

    private void Pause()
    {
        if (_player != null)
        {
            _player.Pause();
            StopUpdatingProgress();
            IsPlaying = false;
        }
    }


    private void Stop()
    {
        if (_player != null)
        {
            // The position is reset to zero before stopping, and the progress is then shown as
            // zero of the current length.
            _player.SetVideoPosition(new TimeSpan(0));
            _player.Stop();
        }

        StopUpdatingProgress();
        IsPlaying = false;
        UpdateProgressStatus(TimeSpan.Zero);
    }

    private void ShowInfo()
    {
        UpdateInfo();
        // The text is rebuilt first, so the panel shows the current file and player type whenever
        // it opens.
        InfoVisibility = InfoVisibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
    }

    private void UpdateInfo()
    {
        if (SelectedVideo?.FullPath == null)
        {
            InfoText = "No video selected";
            return;
        }

        // Shows the file's name and folder; with no player, the player type part is left empty.
        FileInfo info = new(SelectedVideo.FullPath);
        InfoText = $"Filename:  {info.Name}\n" +
                   $"Location:  {info.Directory}\n" +
                   $"Player Type: {_player?.Type.ToString()}";
    }

    public Visibility InfoVisibility
    {
        get => _infoVisibility;
        set
        {
            _infoVisibility = value;
            RaisePropertyChanged();
        }
    }
    private Visibility _infoVisibility = Visibility.Collapsed;

    public string InfoText
    {
        get => _infoText;
        set
        {
            _infoText = value;
            RaisePropertyChanged();
        }
    }

    private string _infoText;

    public IEnumerable<VideoModel> Videos
    {
        get => _videos;
        set
        {
            _videos = value;
            // Picking the first item starts its open through SelectedVideo; a null or empty
            // sequence sets the selection to null, and OnSelectedVideoChanged then returns without
            // opening or closing anything.
            SelectedVideo = _videos?.FirstOrDefault();
            RaisePropertyChanged();
            RaisePropertyChanged(nameof(HasMultipleVideos));
        }
    }

    private IEnumerable<VideoModel> _videos;

    private VideoModel _selectedVideo { get; set; }
    public VideoModel SelectedVideo
    {
        get => _selectedVideo;
        set
        {
            // Assigning the same video again is ignored, so it is not reopened.
            if (_selectedVideo == value)
                return;
            _selectedVideo = value;
            RaisePropertyChanged(nameof(SelectedVideo));

            // This is async void: the setter returns at the first await inside the open, and
            // exceptions are not seen by the caller.
            OnSelectedVideoChanged(_selectedVideo);
        }
    }

    private void EnsurePlayerCreated(VideoPlayerType requestedPlayerType)
    {
        if ((!Is3dRenderingSupported()) && VideoPlayerType.VLC == requestedPlayerType)
            requestedPlayerType = VideoPlayerType.WPF;

        // A player of the requested type is reused; one of another type is unsubscribed and
        // disposed before it is replaced.
        if (_player != null)
        {
            if (_player.Type == requestedPlayerType)
                return;
            _player.VideoClicked -= OnVideoClicked;
            _player.RotationDragStarted -= OnRotationDragStarted;
            _player.RotationDragCompleted -= OnRotationDragCompleted;
            _player.Dispose();
        }

        if (requestedPlayerType == VideoPlayerType.VLC)
            _player = new VLCVideoPlayer();
        else if (requestedPlayerType == VideoPlayerType.WPF)
            _player = new WPFVideoPlayer();

        _player.VideoClicked += OnVideoClicked;
        _player.RotationDragStarted += OnRotationDragStarted;
        _player.RotationDragCompleted += OnRotationDragCompleted;
        // The control sets VideoHost in its constructor and after every unload, before any video
        // is selected.
        if (VideoHost == null)
            throw new ArgumentNullException(nameof(VideoHost));

        _player.CreateControl(VideoHost);
    }
    /// <summary>
    /// EnsureClosed leaves State and ErrorText alone, so the error stays shown until a later open
    /// overwrites them.
    /// </summary>
    public void ShowError(string errorText)
    {
        State = VideoControlState.Error;
        ErrorText = errorText;
        EnsureClosed();
    }

    private async void OnSelectedVideoChanged(VideoModel? selectedVideo)
    {
        // A blank path or a file that does not exist leaves the current player and state
        // untouched.
        if (string.IsNullOrWhiteSpace(selectedVideo?.FullPath) ||
            !File.Exists(selectedVideo.FullPath))
        {
            return;
        }

        await OpenVideo(selectedVideo.FullPath);
    }


    private void EnsureClosed()
    {
        // Stop also rewinds and halts the timer before the file is closed; afterward the slider is
        // disabled and progress reads zero of zero (skipped when there is no player).
        if (_player?.IsOpened ?? false)
        {
            if (_player.IsPlaying)
            {
                Stop();
            }
            _player.Close();
        }
        SliderEnabled = false;
        UpdateProgressStatus(TimeSpan.Zero, TimeSpan.Zero);
        UpdateInfo();
    }
    private async Task OpenVideo(string? videoPath)
    {
        // Example: selecting A and then B quickly gives versions 1 and 2; when A's OpenFile
        // returns, 1 no longer matches 2, so A stops without touching what B has set.
        int openVersion = ++_openVersion;
        // VLC is always requested first, so a WPF player left by an earlier fallback is swapped
        // back.
        EnsurePlayerCreated(VideoPlayerType.VLC);

        EnsureClosed();

        if (videoPath == null)
        {
            _logger.Error($"Cannot open video: path is null or file does not exist. Path: '{videoPath}'");
            return;
        }

        State = VideoControlState.LoadingVideo;
        VideoLoadResultType result = await _player.OpenFile(videoPath);
        // Also quits when Dispose has cleared the player during the await.
        if (openVersion != _openVersion || _player == null)
            return;

        if (result == VideoLoadResultType.FileNotSupported && _player.Type == VideoPlayerType.VLC)
        {
            // The VLC player is disposed and a WPF player is built in the same host before the
            // second attempt.
            EnsurePlayerCreated(VideoPlayerType.WPF);
            result = await _player.OpenFile(videoPath);
            if (openVersion != _openVersion || _player == null)
                return;
        }

        UpdateInfo();
        ErrorText = GetErrorText(result);
        // Seeking is allowed only for a successful open; every other result ends here in the Error
        // state with its message.
        SliderEnabled = (result == VideoLoadResultType.Success);

        if (result != VideoLoadResultType.Success)
        {
            State = VideoControlState.Error;
            return;
        }

        // Retry logic for TotalLength - it may need time to load video metadata
        const int maxAttempts = 20;
        int attempt = 0;
        TimeSpan totalLength = TimeSpan.Zero;

        while (attempt < maxAttempts)
        {
            await Task.Delay(100);
            if (openVersion != _openVersion || _player == null)
                return;
            totalLength = _player.TotalLength;

            if (totalLength > TimeSpan.Zero)
                break;

            attempt++;
        }

        // If still invalid after all attempts, use a minimum default
        if (totalLength <= TimeSpan.Zero)
        {
            // If no length arrived, 1 second is used so the slider's range is not zero.
            totalLength = TimeSpan.FromSeconds(1);
        }

        _currentVideoLength = totalLength;
        // In seconds: a length of 1 min 30.25 s gives 90.25.
        SliderMaximum = _currentVideoLength.TotalSeconds;

        // Play starts the timer; the following refresh reads both values from the player.
        Play();
        UpdateProgressStatus();
        State = VideoControlState.VideoLoaded;

    }

    private string GetErrorText(VideoLoadResultType result)
    {
        return result switch
        {
            VideoLoadResultType.Success => "",
            VideoLoadResultType.FileNotFound => "File not found",
            VideoLoadResultType.FileNotSupported => "Video format is not supported",
            VideoLoadResultType.OtherError => "Unknown error",
            _ => ""
        };
    }

    /// <summary>
    /// Explicit values override the player's readings. With neither given, the call does nothing
    /// until the player reports a positive length. SliderMaximum follows the length only when they
    /// differ by more than 0.1 s, so with a maximum of 90.0 a reading of 90.05 leaves it alone
    /// while 90.2 replaces it.
    /// </summary>
    private void UpdateProgressStatus(TimeSpan? videoPosition = null, TimeSpan? totalLength = null)
    {
        // Guard against calls during disposal
        if (_player == null || _isDisposing)
            return;
            
        TimeSpan position = videoPosition ?? _player.MediaPosition;
        TimeSpan total = totalLength ?? _player.TotalLength;

        // Skip update if both are zero (no data available)
        if (!videoPosition.HasValue && !totalLength.HasValue && total <= TimeSpan.Zero)
        {
            return;
        }
        
        if (total > TimeSpan.Zero)
        {
            _currentVideoLength = total;
            
            if (Math.Abs(SliderMaximum - total.TotalSeconds) > 0.1)
            {
                SliderMaximum = total.TotalSeconds;
            }
        }

        // Shows both as hours, minutes, seconds and milliseconds; 75.5 s becomes 00:01:15.500.
        ProgressStatus = $"{position:hh\\:mm\\:ss\\.fff}/{total:hh\\:mm\\:ss\\.fff}";

        // During a drag the thumb is not moved, so it stays under the pointer; the flag stops the
        // setter from seeking to the value being set.
        if (!_isDraggingSlider)
        {
            _isUpdatingSlider = true;
            _sliderPosition = position.TotalSeconds;
            RaisePropertyChanged(nameof(SliderPosition));
            _isUpdatingSlider = false;
        }
    }

    public string ProgressStatus
    {
        get => _progressStatus;
        set
        {
            // Unchanged text raises no notification, as happens on ticks while paused.
            if (string.Equals(_progressStatus, value))
                return;
            _progressStatus = value;
            RaisePropertyChanged();
        }
    }
    private string _progressStatus;

    public double SliderMaximum
    {
        get => _sliderMaximum;
        set
        {
            _sliderMaximum = value; RaisePropertyChanged();
        }
    }
    private double _sliderMaximum;

    public double SliderPosition
    {
        get => _sliderPosition;
        set
        {
            if (_sliderPosition == value)
                return;
            
            _sliderPosition = value; 
            RaisePropertyChanged();
            
            // A change coming from the bound slider seeks at once, including on every move during
            // a drag; SliderDragCompleted then seeks again to the final value.
            if (!_isUpdatingSlider && _player != null && _player.IsOpened)
            {
                TimeSpan newPosition = TimeSpan.FromSeconds(_sliderPosition);
                _player.SetVideoPosition(newPosition);
            }
        }
    }
    private double _sliderPosition;

    public bool SliderEnabled
    {
        get => _sliderEnabled;
        set
        {
            _sliderEnabled = value;
            RaisePropertyChanged();
        }
    }
    private bool _sliderEnabled = false;

    public VideoControlState State
    {
        get => _state;
        set
        {
            _state = value; RaisePropertyChanged();
        }
    }
    private VideoControlState _state;

    public string ErrorText
    {
        get => _errorText;
        set
        {
            _errorText = value; RaisePropertyChanged();
        }
    }
    private string _errorText;
    
    public bool IsPlaying
    {
        get => _isPlaying;
        set
        {
            _isPlaying = value;
            RaisePropertyChanged();
        }
    }
    private bool _isPlaying = false;

    public void Dispose()
    {
        // Repeated calls do nothing; the flag is never cleared, so TimerTick and
        // UpdateProgressStatus stay inert from here on.
        if (_isDisposing)
            return;
        
        _isDisposing = true;
        
        try
        {
            _logger.Info("VideoControlViewModel ===== STARTING FORCED DISPOSAL =====");
            
            // 1. Stop timer FIRST
            if (_timer != null)
            {
                // The timer is stopped before the player is touched, so no tick reads a player
                // that is being torn down.
                _timer.Stop();
                _timer.Tick -= TimerTick;
                _logger.Info("Timer stopped");
            }

            // 2. Unsubscribe ALL events
            if (_player != null)
            {
                _player.VideoClicked -= OnVideoClicked;
                _player.RotationDragStarted -= OnRotationDragStarted;
                _player.RotationDragCompleted -= OnRotationDragCompleted;
                _logger.Info("Events unsubscribed");
            }

            // 3. Close & Dispose player
            if (_player != null)
            {
                // Stop/close errors are caught separately from dispose errors, so Dispose on the
                // player is still attempted after a failed close.
                try
                {
                    if (_player.IsPlaying)
                    {
                        _player.Stop();
                        _logger.Info("Player stopped");
                    }

                    if (_player.IsOpened)
                    {
                        _player.Close();
                        _logger.Info("Player closed");
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Error stopping/closing player");
                }

                try
                {
                    _player.Dispose();
                    _logger.Info("Player disposed");
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Error disposing player");
                }
                
                // Clearing the reference makes Play, Pause, seeks and pending resumes skip their
                // work.
                _player = null;
            }

            _logger.Info("VideoControlViewModel ===== DISPOSAL COMPLETED =====");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "FATAL error disposing VideoControlViewModel");
        }
    }
}
