/*
 * Hosts the tile-caching window. At construction it reads the command line into a CacheTilesModel
 * used as the data context, lists the bulk-cacheable imagery sets as layers, and localizes the
 * controls. The start handler checks that a layer is selected, disables the settings, and runs
 * TileCacher on a background task against the same model. A continuation on the UI thread then
 * restores the controls. The cancel button either closes the idle window or sets AbortCaching for
 * the running job, and minimizing hides the window behind a tray icon whose click restores it.
 */
using System.Drawing;
using Caching;
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Net;
using System.Threading.Tasks;
using System.Linq;
using App.Strings;
using MessageBox = System.Windows.MessageBox;

namespace TileCacheBuilder
{
	public partial class MainWindow : Window
	{
		private const string className = "PeldeVex.TileCacheBuilder.MainWindow";
		public MainWindow()
		{
			// Runs before InitializeComponent. On a bad command line it returns before setting vm
			// or DataContext.
			InitialsieDataContext();
			InitializeComponent();
			notifyIcon = new System.Windows.Forms.NotifyIcon();
			notifyIcon.Icon = ImageResources.ValvaRia_Map;
			notifyIcon.Click += OnToggleWindowVisible;
			InitScreen();

		}

		TileCacheBuilder.Model.CacheTilesModel vm;
		System.Windows.Forms.NotifyIcon notifyIcon;
		private void InitScreen()
		{
			this.Title = Translation.Txt(StringTable.GetString19(), StringTable.GetString20(), StringTable.GetString21());
			this.hintLabel.Content = Translation.Txt(StringTable.GetString19(), StringTable.GetString22(), StringTable.GetString23());
			this.hintLabel.ToolTip = Translation.Txt(StringTable.GetString19(), StringTable.GetString24(), StringTable.GetString25());
			this.infoLabel.Content = Translation.Txt(StringTable.GetString19(), StringTable.GetString26(), StringTable.GetString27());
			this.overwriteCheckBox.Content = Translation.Txt(StringTable.GetString19(), StringTable.GetString28(), StringTable.GetString29());
			this.cancelButton.ToolTip = Translation.Txt(StringTable.GetString19(), StringTable.GetString30(), StringTable.GetString31());
			this.startButton.ToolTip = Translation.Txt(StringTable.GetString19(), StringTable.GetString32(), StringTable.GetString33());
			this.settingsGroup.Header = Translation.Txt(StringTable.GetString19(), StringTable.GetString34(), StringTable.GetString35());
			this.layerGroup.Header = Translation.Txt(StringTable.GetString19(), StringTable.GetString36(), StringTable.GetString37());
			this.mainGroup.Header = Translation.Txt(StringTable.GetString19(), StringTable.GetString38(), StringTable.GetString39());
			this.progressLabel.Content = Translation.Txt(StringTable.GetString19(), StringTable.GetString40(), StringTable.GetString41());
			this.notifyIcon.BalloonTipText = Translation.Txt(StringTable.GetString19(), StringTable.GetString42(), StringTable.GetString43());
			this.notifyIcon.BalloonTipTitle = this.Title;
			this.notifyIcon.Text = this.Title;
		}

		private void InitialsieDataContext()
		{           
			// Index 0 is the program path, [1] is the start level text, [2] is the cache folder
			// and [3] is an optional layer name. A length of 2 or less means fewer than two user
			// arguments.
			var comandTokens = Environment.GetCommandLineArgs();
			if (comandTokens.Length <= 2)
			{
				Close();
				MessageBox.Show(Translation.Txt(StringTable.GetString19(), StringTable.GetString44(), StringTable.GetString45()));
				return;
			}

			Net.DocumentsRootPath = VXRootPathsProvider.DocumentsRootPath;
			vm = new TileCacheBuilder.Model.CacheTilesModel()
			{
				CacheFolder = string.Empty,
				ProgressTotal = 100,
				ProgressCurrent = 0,
				StartLevelString = comandTokens[1],
			};
			// Only providers with SupportBulkCache are listed. Tile receives the set's WebName,
			// which is the key TileCacher uses to find the provider.
			vm.LayersToCache.AddRange(TileCacheBuilder.Model.TileProviderFactory.GetTileProviders().Where(tp => tp.SupportBulkCache).SelectMany(tp => tp.GetImagerySets()).Select(ims => new TileCacheBuilder.Model.LayerInfo()
													{
														Name = ims.Name,
														Tile = ims.WebName,
														BaseLayer = StringTable.GetString146()
													}));


			// A blank folder argument shows the usage message and leaves DataContext unset.
			if (string.IsNullOrWhiteSpace(comandTokens[2]))
			{
				MessageBox.Show(Translation.Txt(StringTable.GetString19(), StringTable.GetString44(), StringTable.GetString45()));
				return;
			}
			vm.CacheFolder = comandTokens[2];

			if (comandTokens.Length >= 4)
			{
				// Matches on the display Name. If nothing matches, no layer is selected and
				// CacheTiles refuses to start until the user picks one.
				var ims = vm.LayersToCache.FirstOrDefault(ims4 => ims4.Name == comandTokens[3]);
				if (ims != null)
					ims.Selected = true;
			}
			this.DataContext = vm;
		}

		private void SelectCacheFolder(object sender, RoutedEventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				// Preselects the current folder only if it still exists.
				if (!string.IsNullOrWhiteSpace(vm.CacheFolder) && Directory.Exists(vm.CacheFolder))
				{
					dlg.SelectedPath = vm.CacheFolder;
				}

				if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					vm.CacheFolder = dlg.SelectedPath;
				}
			}
		}

		private void CacheTiles(object sender, RoutedEventArgs e)
		{
			this.startButton.IsEnabled = false;

			// With no layer selected, the button is re-enabled and nothing starts.
			if (vm.LayersToCache.Count(l => l.Selected) == 0)
			{
				MessageBox.Show(Translation.Txt(StringTable.GetString19(), StringTable.GetString46(), StringTable.GetString47()));
				this.startButton.IsEnabled = true;
				return;
			}

			this.startButton.IsEnabled = false;
			this.cancelButton.ToolTip = Translation.Txt(StringTable.GetString19(), StringTable.GetString48(), StringTable.GetString49());
			this.statusImage.Source = new BitmapImage(new Uri(StringTable.GetString50()));
			this.settingsGroup.IsEnabled = false;
			this.layerGroup.IsEnabled = false;

			// Clears the previous run's cancel flag.
			// TaskScheduler.FromCurrentSynchronizationContext below runs CachePerfomeEnd on the UI
			// thread so that it can touch the controls.
			vm.AbortCaching = false;
			// Using task to keep tha UI responsive
			Task.Factory.StartNew(CachePerfomStart).ContinueWith(CachePerfomeEnd, TaskScheduler.FromCurrentSynchronizationContext());
		}

		private void AbortTileCaching(object sender, RoutedEventArgs e)
		{
			// An enabled start button means no job is running, so the button closes the window.
			// Otherwise it only sets the flag, which TileCacher checks between tiles and layers,
			// so the current request finishes first.
			if (this.startButton.IsEnabled)
			{
				Close();
				return;
			}
			vm.AbortCaching = true;
		}

		private void OnTraceListStateChanged(object sender, EventArgs e)
		{
			// Minimizing hides the window and shows a tray balloon for 2000 ms. Any other state is
			// remembered so that a restore can return to it.
			if (this.WindowState == WindowState.Minimized)
			{
				this.Hide();
				if (notifyIcon != null) notifyIcon.ShowBalloonTip(2000);
			}
			else
				windowStateBeforeHiding = this.WindowState;
		}

		private void OnTraceListVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			ShowHideMenuItem();
		}

		#region NotifyIcon menu item handlers

		private void OnToggleWindowVisible(object sender, EventArgs e)
		{
			// Restores the state saved before hiding instead of always using Normal.
			Show();
			this.WindowState = windowStateBeforeHiding;
		}
		#endregion

		/// <summary>
		/// Shows the NotifyIcon while the window is hidden and hides it
		/// while the window is visible.
		/// </summary> 
		private void ShowHideMenuItem()
		{
			SetNotifyIconVisible(!this.IsVisible);
		}

		private void SetNotifyIconVisible(bool visible)
		{
			if (notifyIcon != null) notifyIcon.Visible = visible;
		}

		/// <summary>
		/// Handles the Closed event of the window. Attempting to show this window
		/// after it has been closed will result in a new window being created.
		/// However, the NotifyIcon component will remain in the system tray; therefore,
		/// the NotifyIcon should be disposed when the Window is closed.
		/// </summary>
		private void OnTraceListClosed(object sender, EventArgs e)
		{
			// Disposing removes the tray icon. The null lets later visibility and balloon calls
			// skip it.
			notifyIcon.Dispose();
			notifyIcon = null;
		}


		System.Windows.WindowState windowStateBeforeHiding = System.Windows.WindowState.Normal;


		private void CachePerfomStart()
		{
			// Builds a fresh TileCacher for each run on the worker thread. The model is shared
			// with the UI, so progress written here updates the bound controls.
			TileCacher tileCache = new TileCacher(TileCacheBuilder.Model.TileProviderFactory.GetTileProviders());
			tileCache.CacheTiles(vm);
			return;
		}

		private void CachePerfomeEnd(Task T)
		{
			// Runs after success, abort or fault alike, and re-enables the inputs.
			this.startButton.IsEnabled = true;
			this.cancelButton.ToolTip = Translation.Txt(StringTable.GetString19(), StringTable.GetString30(), StringTable.GetString31());
			this.statusImage.Source = new BitmapImage(new Uri(StringTable.GetString52()));
			this.settingsGroup.IsEnabled = true;
			this.layerGroup.IsEnabled = true;
			// A faulted task shows only the innermost exception message.
			if (T.IsFaulted && T.Exception != null)
				MessageBox.Show(T.Exception.GetBaseException().Message);
			// Brings a minimized, hidden window back so the user sees that the job has finished.
			if (this.WindowState == WindowState.Minimized)
			{
				this.Show();
				this.WindowState = windowStateBeforeHiding;
			}
			return;
		}
	}
}
