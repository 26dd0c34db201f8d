/*
 * Runs one shared splash screen for the application and feeds it license details. Show builds the
 * splash only while none exists, labels it with a release type read from an assembly attribute,
 * positions it and displays it. Later callers push info text and progress steps to it until Close
 * drops it. A license handed to SetVXLicenseAndRefresh fills a cache of yearly service packs from
 * enum names of the form SubscriptionNNNN and drives an expiry warning. The splash, license and
 * cache are static state shared by all calls, so both refreshes do nothing until a splash and a
 * license are both present.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.SplashScreen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace TORLATIX.App.ValvaRia.VX
{
	class SplashScreenGateway
	{
		private const int StartServicePackYear = 2020;
		private static VXSplashScreen splash = null;
		private static Net license = null;		
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.SplashScreenGateway";
		private static List<ServicePack> _servicePackCache = new List<ServicePack>();

		#region PublicMethods

		public static void Show(Form parentForm, int numberOfSteps, string initMessage = "")
		{
			if (splash == null)
			{
				var attributes = from attr in Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(TORLATIX.App.ValvaRia.SHARED.AssemblyReleaseVersionType), false)
								 select attr;

				// Release is kept when the assembly carries no such attribute, and any
				// unrecognised value also maps to Release.
				SplashScreen.ReleaseVersionType releaseType = SplashScreen.ReleaseVersionType.Release;
				foreach (TORLATIX.App.ValvaRia.SHARED.AssemblyReleaseVersionType attribute in attributes)
				{
					switch (attribute.Value)
					{
						case "DEV": releaseType = SplashScreen.ReleaseVersionType.Dev; break;
						case "STAGE": releaseType = SplashScreen.ReleaseVersionType.Stage; break;
						default: releaseType = SplashScreen.ReleaseVersionType.Release; break;
					}
					// Only the first attribute is read, so a later one cannot override the choice.
					break;// Exit.
				}

				// The bar runs from 0 to numberOfSteps in steps of 1, so each UpdateProgress call
				// that advances the step moves it one unit.
				splash = new VXSplashScreen(parentForm, new SplashScreenProgressBarSettings() { MinValue = 0, MaxValue = numberOfSteps, Step = 1, InitialValue = 0, InitialMessage = initMessage }, releaseType);
				// Close removes this handler before dropping the splash.
				splash.FormClosing += OnSplashClosing;
				SetSplashScreenLocation(parentForm);
				splash.ShowSplashScreen();

				RefreshServicePacks();
				RefreshExpiryWarning();
			}
		}

		private static void SetSplashScreenLocation(Form parentForm)
		{
			String screenSettingsFile = GetScreenSettingsFileName();
			if (parentForm != null)
			{
				// This centres the splash on the parent; e.g. parent Left 100, Width 800 and
				// splash Width 400 give x = 100 + 400 - 200 = 300.
				splash.Location = new Point((parentForm.DesktopBounds.Left
											 + parentForm.Width / 2) - (splash.Width / 2),
											 (parentForm.DesktopBounds.Top
											+ parentForm.Height / 2) - (splash.Height / 2));
			}
			else if (File.Exists(screenSettingsFile))
			{
				var main = "TORLATIX.App.ValvaRia.VX.MainForm";
				// With no parent, a hidden window is restored to the saved bounds of the main form
				// and shown so its bounds apply. The recursive call then centres the splash on it
				// through the parent branch, and the window is closed.
				var invisibleWnd = new InvisibleFullscreenWindow();
				clsScreenSettingsHelper.RestoreScreenSettings(
					invisibleWnd, screenSettingsFile, clsScreenSettingsHelper.ScreenRestoreOptions.DetermineScreenBoundsByWindow, main
				);
				invisibleWnd.Show();
				SetSplashScreenLocation(invisibleWnd);
				invisibleWnd.Close();
			}
			else
			{
				// Without a parent or a settings file, the splash is centred on the primary
				// screen.
				splash.Location = new Point((Screen.PrimaryScreen.Bounds.Left
											 + Screen.PrimaryScreen.Bounds.Width / 2) - (splash.Width / 2),
											 (Screen.PrimaryScreen.Bounds.Top
											+ Screen.PrimaryScreen.Bounds.Height / 2) - (splash.Height / 2));
			}
		}

		private static string GetScreenSettingsFileName()
		{
			// A per-user folder named with a dash and the user name is preferred when it exists.
			String v9Folder = V9DataStructure.RootFolder + "-" + Environment.UserName;
			var v9FolderToUse = Directory.Exists(v9Folder) ? v9Folder : V9DataStructure.RootFolder;
			return Path.Combine(v9FolderToUse, @"ValvaRiaVX\Config\ScreenSettings.xml");
		}

		public static void SetInfo(string info)
		{
			if (splash != null)
			{
				splash.SetInfo = info;
			}
		}

		private static void RefreshServicePackCache()
		{
			Type servicePacks = typeof(TORLATIX.Net.Enums.Modules);
			Regex servicePatternRegex = new Regex("^Subscription(\\d+)$");

			int currentYear = DateTime.UtcNow.Year;
			// Only names in the range from StartServicePackYear to the current year are kept; with
			// the year 2024, Subscription2019 and Subscription2025 would both be dropped.
			_servicePackCache = Enum.GetNames(servicePacks)
				.Where(i => servicePatternRegex.IsMatch(i))
				.Select(i => new ServicePack(i, servicePatternRegex.Match(i).Groups[1].Value))
				.Where(i => i.Year <= currentYear && i.Year >= StartServicePackYear).ToList();

			if (license != null)
			{
				// Without a license every pack keeps the IsActive false set by its constructor.
				_servicePackCache.ForEach(i => i.IsActive = license.CheckFeature((int)i.LicenceFeature).Value == LicResult.Valid);
			}
		}

		public static void SetVXLicenseAndRefresh(Net currentLicense)
		{
			if (currentLicense != null)
			{
				license = currentLicense;
				license.CheckKey("", true);
				// For a perpetual key this call leaves the cache, service pack list and expiry
				// warning untouched.
				if (currentLicense.KeyMode != LicMode.Perpetual)
				{
					RefreshServicePackCache();
					RefreshServicePacks();
					RefreshExpiryWarning();
				}
			}
		}

		public static void RefreshServicePacks()
		{
			if (splash == null || license == null) return;
			// With an empty cache the list on the splash is left as it was.
			if (_servicePackCache.Any())
			{
				splash.ClearServicePackList();

				// Only the newest active pack is listed first. Up to four of the newest inactive
				// packs follow, reversed into ascending year order: inactive 2020 to 2024 shows as
				// 2021, 2022, 2023, 2024.
				var activePacks = _servicePackCache
					.Where(i => i.IsActive)
					.OrderByDescending(i => i.Year)
					.Take(1);

				//Older inactive Service packs
				var inActiveServicePack = _servicePackCache
					.Where(i => !i.IsActive)
					.OrderByDescending(i => i.Year)
					.Take(4)
					.Reverse();

				activePacks.ForEach(i => splash.AddServicePack(i.Name, i.IsActive));
				inActiveServicePack.ForEach(i => splash.AddServicePack(i.Name, i.IsActive));
			}
		}

		public static void RefreshExpiryWarning()
		{
			if (splash == null || license == null) return;
			var expirationDate = license.ExpirationDate;
			// The difference is taken from today's UTC date, and Days drops any partial day.
			var diff = license.ExpirationDate - DateTimeOffset.UtcNow.Date;
			int daysToExpire = diff.Days;
			int daysToShowWarning;
			if (Net.ShouldDisplayExpirationMessage(daysToExpire, out daysToShowWarning))
			{
				// The second argument flags the warning once 7 or fewer days remain.
				splash.ShowExpiryWarning(daysToShowWarning, daysToShowWarning <= 7);
			}
		}

		internal static void UpdateParent(Form parentForm)
		{
			if (splash != null)
			{
				splash.UpdateParent(parentForm);
			}
		}

		public static void UpdateProgress(string message, bool updateStep = true)
		{
			if (splash != null)
			{
				splash.PerformStep(message, updateStep);
			}
		}

		public static void Close()
		{
			if (splash != null)
			{
				splash.CloseSplashScreen();
				splash.FormClosing -= OnSplashClosing;
				// Clearing the field lets a later Show build a new splash.
				splash = null;
			}
		}

		/// <summary>
		/// Bring splashscreen parent to front.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void OnSplashClosing(object sender, FormClosingEventArgs e)
		{
			VXSplashScreen senderSplash = sender as VXSplashScreen;
			if (senderSplash != null)
			{
				if (senderSplash.CurrentParentForm != null)
				{
					// BeginInvoke queues Activate on the parent's thread instead of running it
					// inside the closing event.
					senderSplash.CurrentParentForm.BeginInvoke(new Action(senderSplash.CurrentParentForm.Activate));
				}
			}
		}

		#endregion PublicMethods

		#region CalssHelper

		/// <summary>
		/// Service Pack
		/// </summary>
		class ServicePack
		{
			/// <summary>
			/// License feature of the service pack
			/// </summary>
			public Modules LicenceFeature { get; set; }
			/// <summary>
			/// Service pack display name
			/// </summary>
			public string Name
			{
				get
				{
					// For example, Year 2021 gives "Service Pack 2021".
					return string.Format("Service Pack {0}", Year);
				}
			}
			/// <summary>
			/// Service pack year.
			/// </summary>
			public int Year { get; set; }
			/// <summary>
			/// Indicates whether license is valid
			/// </summary>
			public bool IsActive { get; set; }

			/// <summary>
			/// Service pack ctor
			/// </summary>
			/// <param name="subscribtionName"></param>
			/// <param name="year"></param>
			public ServicePack(string subscribtionName, string year)
			{
				// The name comes from the enum's own names, so Enum.Parse finds a matching member.
				this.LicenceFeature = (Modules)Enum.Parse(typeof(Modules), subscribtionName);
				this.Year = int.Parse(year);
				this.IsActive = false;
			}
		}
		#endregion

	}

}
