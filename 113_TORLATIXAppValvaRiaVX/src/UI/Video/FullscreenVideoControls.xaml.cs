/*
 * Window that hosts the fullscreen playback controls. It forwards keys and the player to its view
 * model and closes itself when the view model asks to close. It fades in when the view model asks
 * to show, or for a caller-given time through FadeIn.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
	/// <summary>
	/// Interaction logic for FullscreenVideoControls.xaml
	/// </summary>
	public partial class FullscreenVideoControls : Window, IDisposable
	{
		private FadeInFadeOutEffectController _fadeInFadeOut;
		private bool _isDisposed;

		public FullscreenVideoControls()
		{
			InitializeComponent();
			_fadeInFadeOut = new FadeInFadeOutEffectController(this, "FadeInAnimation", "FadeOutAnimation");
			viewModel.CloseRequested += ViewModelCloseRequested;
			viewModel.ShowRequested += ViewModelShowRequested;
		}

		private void ViewModelShowRequested(object sender, EventArgs e)
		{
			// Each mouse movement over the video keeps the controls up for 1.5 seconds after the
			// latest request.
			_fadeInFadeOut.StartFadeIn(TimeSpan.FromMilliseconds(1500));
		}

		private void ViewModelCloseRequested(object sender, EventArgs e)
		{
			this.Close();
		}

		public void FadeIn(TimeSpan timeToStayVisible)
		{
			_fadeInFadeOut.StartFadeIn(timeToStayVisible);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			viewModel.OnKeyDown(e.Key);
			base.OnKeyDown(e);
		}

		public void RaiseKeyDown(Key key)
		{
			viewModel.OnKeyDown(key);
		}

		public void UpdatePlayer(IVideoPlayer player)
		{
			viewModel.UpdatePlayer(player);
		}

		public void Dispose()
		{
			// A second Dispose call throws instead of being ignored.
			if (_isDisposed)
				throw new ObjectDisposedException("FullscreenVideoControls");

			_isDisposed = true;
			// Disposing the view model detaches it from the current player's events.
			viewModel.Dispose();
			_fadeInFadeOut.Dispose();
			viewModel.ShowRequested -= ViewModelShowRequested;
			viewModel.CloseRequested -= ViewModelCloseRequested;
		}
	}
}
