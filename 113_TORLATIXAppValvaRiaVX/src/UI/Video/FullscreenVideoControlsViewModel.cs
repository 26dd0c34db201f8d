/*
 * View model for fullscreen video controls. It turns bound commands and slider drags into calls on
 * the current player. It turns the player's state and position events into bindable texts, slider
 * values and button visibility flags. UpdatePlayer swaps the player and moves the event
 * subscriptions from the old player to the new one; it must run before any command, slider change
 * or key that calls the player. Mouse movement over the video and Escape go out as ShowRequested
 * and CloseRequested, and the window acts on them.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.UI.Video.Helpers;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
	public class FullscreenVideoControlsViewModel : ViewModelBase, IDisposable
	{
		/// <summary>
		/// Maps a video state to the set of controls that apply; the visibility flags are read from
		/// that set.
		/// </summary>
		VideoControlStateProvider _videoControlStateProvider = new VideoControlStateProvider();
		private IVideoPlayer _player;
		/// <summary>
		/// Captured when a slider drag starts, so the end of the drag can resume the same playback
		/// direction.
		/// </summary>
		private VideoState _videoStateBeforeDrag;
		private string _currentPositionText;
		private string _totalLengthText;
		private double _sliderMaximum;
		private double _sliderPosition;
		private bool _backwardsPlayVisible;
		private bool _playVisible;
		private bool _pauseVisible;
		private bool _stopVisible;
		private bool _takePictureVisible;
		private bool _isDisposed;

		public event EventHandler CloseRequested;
		public event EventHandler ShowRequested;

		public FullscreenVideoControlsViewModel()
		{
			PlayBackwardsCommand            = new RelayCommand(PlayBackwards);
			PlayCommand                     = new RelayCommand(Play);
			PauseCommand                    = new RelayCommand(Pause);
			StopCommand                     = new RelayCommand(Stop);
			SliderDragStartedCommand        = new RelayCommand(SliderDragStarted);
			SliderDragCompletedCommand      = new RelayCommand(SliderDragCompleted);
			CloseCommand                    = new RelayCommand(Close);

			// default states
			PlayVisible          = true;
			PauseVisible         = true;
			StopVisible          = true;
			BackwardsPlayVisible = true;
			TakePictureVisible = true;
		}

		private void Close()
		{
			CloseRequested?.Invoke(this, EventArgs.Empty);
		}

		public void UpdatePlayer(IVideoPlayer player)
		{
			// Detaching from the previous player first stops its events from updating this view
			// model. Passing null only detaches and leaves the texts and slider unchanged.
			UnregisterFromPlayerEvents(_player);

			_player = player;

			if (player == null)
				return;

			UpdateCurrentPosition(_player.MediaPosition);

			UpdateTotalLength();

			// The slider works in seconds, like SliderPosition, so a two-minute video gives a
			// maximum of 120.
			SliderMaximum = _player.TotalLength.TotalSeconds;

			RegisterForPlayerEvents(_player);

			// Applied from the current state directly, because the subscription only reacts to
			// later state changes.
			UpdateControlsVisibility(_player.State);
		}

		private void RegisterForPlayerEvents(IVideoPlayer player)
		{
			if (player == null)
				return;

			player.VideoStateChanged += OnVideoStateChanged;
			player.VideoClicked += OnPlayerClicked;
			player.VideoDoubleClicked += OnPlayerDoubleClicked;
			player.VideoPositionChanged += OnVideoPositionChanged;
			player.VideoMouseMoved += OnVideoMouseMove;
		}

		private void UnregisterFromPlayerEvents(IVideoPlayer player)
		{
			if (player == null)
				return;

			player.VideoStateChanged -= OnVideoStateChanged;
			player.VideoClicked -= OnPlayerClicked;
			player.VideoDoubleClicked -= OnPlayerDoubleClicked;
			player.VideoPositionChanged -= OnVideoPositionChanged;
			player.VideoMouseMoved -= OnVideoMouseMove;
		}

		private void OnVideoPositionChanged(object sender, TimeSpan videoPosition)
		{
			UpdateCurrentPosition(videoPosition);
		}

		private void OnVideoMouseMove(object sender, EventArgs e)
		{
			ShowRequested?.Invoke(this, EventArgs.Empty);
		}

		private void OnPlayerDoubleClicked(object sender, EventArgs e)
		{
		}

		private void OnPlayerClicked(object sender, EventArgs e)
		{
		}

		private void OnVideoStateChanged(object sender, VideoStateChangedEventArgs args)
		{
			UpdateControlsVisibility(args.NewState);
		}

		private void UpdateControlsVisibility(VideoState state)
		{
			var enabledControls = _videoControlStateProvider.GetEnabledControls(state);
			BackwardsPlayVisible = enabledControls.IsControlEnabled(VideoControlType.PlayReverse);
			PlayVisible          = enabledControls.IsControlEnabled(VideoControlType.Play);
			PauseVisible         = enabledControls.IsControlEnabled(VideoControlType.Pause);
			StopVisible          = enabledControls.IsControlEnabled(VideoControlType.Stop);
			TakePictureVisible   = enabledControls.IsControlEnabled(VideoControlType.TakePicture);
		}

		private void SliderDragCompleted()
		{
			// Only a playing direction is resumed. A drag that started while paused or stopped
			// leaves the player as it is.
			if (_videoStateBeforeDrag == VideoState.Playing)
				Play();

			if (_videoStateBeforeDrag == VideoState.PlayingBackwards)
				PlayBackwards();
		}

		private void SliderDragStarted()
		{
			// The state is recorded before pausing; read afterwards, it would always be paused.
			_videoStateBeforeDrag = _player.State;

			if (_player.IsPlaying)
				Pause();
		}

		private void Stop()
		{
			_player.Stop();
		}

		private void Pause()
		{
			_player.Pause();
		}

		private void PlayBackwards()
		{
			_player.PlayReverse();
		}

		private void Play()
		{
			_player.Play();
		}

		private void UpdateTotalLength()
		{
			// The mm format is the minutes component only, so 75 seconds shows 01:15 but 3725
			// seconds (1 h 2 min 5 s) shows 02:05.
			TotalLengthText = _player.TotalLength.ToString(@"mm\:ss", CultureInfo.InvariantCulture);
		}

		private void UpdateCurrentPosition(TimeSpan position)
		{
			CurrentPositionText = position.ToString(@"mm\:ss", CultureInfo.InvariantCulture);

			// Sets the backing field directly, because the SliderPosition setter would seek the
			// player on every position report.
			_sliderPosition = position.TotalSeconds;
			RaisePropertyChanged(nameof(SliderPosition));
		}

		public string CurrentPositionText
		{
			get => _currentPositionText;
			set
			{
				// Equal strings raise no change notification, unlike the numeric and visibility
				// setters.
				if (string.Equals(_currentPositionText, value))
					return;
				
				_currentPositionText = value;
				RaisePropertyChanged(nameof(CurrentPositionText));
			}
		}

		public string TotalLengthText
		{
			get => _totalLengthText;
			set
			{
				if (string.Equals(_totalLengthText, value))
					return;
				
				_totalLengthText = value;
				RaisePropertyChanged(nameof(TotalLengthText));
			}
		}

		public double SliderMaximum
		{
			get => _sliderMaximum;
			set
			{
				_sliderMaximum = value;
				RaisePropertyChanged(nameof(SliderMaximum));
			}
		}

		public double SliderPosition
		{
			get => _sliderPosition;
			set
			{
				_sliderPosition = value;
				RaisePropertyChanged(nameof(SliderPosition));

				// Every set from the binding seeks the player, so dragging seeks continuously;
				// 90.5 seconds becomes a position of 1:30.5.
				var seekPosition = TimeSpan.FromSeconds(_sliderPosition);
				_player.SetVideoPosition(seekPosition);
				UpdateCurrentPosition(seekPosition); // the player does not report the new position while paused
			}
		}

		public void OnKeyDown(Key key)
		{
			// The two checks are independent. Escape only raises CloseRequested and leaves the
			// closing to the window's handler.
			if (key == Key.Escape)
				Close();

			if (key == Key.Space)
			{
				_player.TogglePlaying();
			}
		}

		public ICommand PlayBackwardsCommand { get; }

		public ICommand PlayCommand { get; }

		public ICommand PauseCommand { get; }

		public ICommand StopCommand { get; }

		public ICommand SliderDragStartedCommand { get; }
		public ICommand SliderDragCompletedCommand { get; }

		public ICommand CloseCommand { get; }

		/// <summary>
		/// The visibility setters notify on every set, even when the value does not change.
		/// </summary>
		public bool BackwardsPlayVisible
		{
			get => _backwardsPlayVisible;
			set
			{
				_backwardsPlayVisible = value;
				RaisePropertyChanged(nameof(BackwardsPlayVisible));
			}
		}

		public bool PlayVisible
		{
			get => _playVisible;
			set
			{
				_playVisible = value;
				RaisePropertyChanged(nameof(PlayVisible));
			}
		}

		public bool PauseVisible
		{
			get => _pauseVisible;
			set
			{
				_pauseVisible = value;
				RaisePropertyChanged(nameof(PauseVisible));
			}
		}

		public bool StopVisible
		{
			get => _stopVisible;
			set
			{
				_stopVisible = value;
				RaisePropertyChanged(nameof(StopVisible));
			}
		}
		
		public bool TakePictureVisible
		{
			get => _takePictureVisible;
			set
			{
				_takePictureVisible = value;
				RaisePropertyChanged(nameof(TakePictureVisible));
			}
		}

		public void Dispose()
		{
			// A second call throws ObjectDisposedException. The first call detaches from the
			// current player but leaves the CloseRequested and ShowRequested subscribers attached.
			if (_isDisposed)
				throw new ObjectDisposedException("FullscreenVideoControlsViewModel");

			_isDisposed = true;
			UnregisterFromPlayerEvents(_player);
		}
	}
}
