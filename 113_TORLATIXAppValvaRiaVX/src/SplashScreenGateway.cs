/*
 * Drives one static startup splash screen and the licence details shown on it. Show builds the
 * splash once, with a progress bar of the given number of steps and a release badge read from an
 * assembly attribute, places it, and then refreshes the service-pack list and expiry warning. The
 * licence arrives separately through SetVXLicenseAndRefresh, which rebuilds the service-pack cache
 * from the subscription names of the Modules enum; both refresh methods return until splash and
 * licence are both present, so the two can arrive in either order. SetInfo and UpdateProgress
 * forward to the splash only while it exists, and Close tears it down.
 */
using TORLATIX.App.ValvaRia.SHARED;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.Net.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace TORLATIX.App.ValvaRia.VX
{
    internal class SplashScreenGateway
    {
        /// <summary>
        /// Service packs older than this year are never listed.
        /// </summary>
        private const int StartServicePackYear = 2020;

        private const String CLASS_NAME = "TORLATIX.App.ValvaRia.VX.SplashScreenGateway";

        /// <summary>
        /// Non-null between Show and Close; Show does nothing while one exists.
        /// </summary>
        private static VXSplashScreen splash = null;

        private static Net.Net license = null;

        /// <summary>
        /// Stays empty until a non-trial licence is set, so the list remains unfilled before that.
        /// </summary>
        private static List<ServicePack> _servicePackCache = new List<ServicePack>();

        public static void Show(Form parentForm, int numberOfSteps, String initMessage = "")
        {
            if (splash == null)
            {
                var customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyReleaseVersionType), false).Cast<AssemblyReleaseVersionType>();
                var type = SplashScreen.ReleaseVersionType.None;
                foreach (var customAttribute in customAttributes)
                {
                    switch (customAttribute.Value)
                    {
                        case "DEV":
                            type = SplashScreen.ReleaseVersionType.DEV;
                            break;

                        case "STAGE":
                            type = SplashScreen.ReleaseVersionType.STAGE;
                            break;

                        default:
                            type = SplashScreen.ReleaseVersionType.None;
                            break;
                    }
                    // Only the first release attribute is read. Without any, the splash shows no
                    // release badge (a production release).
                    break;
                }

                // The bar runs from 0 to numberOfSteps in steps of 1; the closing handler is
                // attached before showing so that Close still reactivates the parent.
                splash = new VXSplashScreen(parentForm, new SplashScreenProgressBarSettings { MinValue = 0, MaxValue = numberOfSteps, Step = 1, InitialValue = 0, InitialMessage = initMessage }, type);
                splash.FormClosing += OnSplashClosing;
                SetSplashScreenLocation(parentForm);
                splash.ShowSplashScreen();
                RefreshServicePacks();
                RefreshExpiryWarning();
            }
        }

        /// <summary>
        /// Centres on the parent when one is given; for example, a parent at left 100 and width 800
        /// with a 400-wide splash gives x = 100 + 400 - 200 = 300. Without a parent, saved
        /// main-form screen settings are applied to an invisible full-screen window, which is shown
        /// so its bounds take effect, used as the parent in a recursive call, and then closed;
        /// otherwise the splash is centred on the primary screen.
        /// </summary>
        private static void SetSplashScreenLocation(Form parentForm)
        {
            var screenTtingsFilePath = GetScreenSettingsFileName();

            if (parentForm != null) // Center on parent form
            {
                splash.Location = new System.Drawing.Point(parentForm.DesktopBounds.Left + (parentForm.Width / 2) - (splash.Width / 2), parentForm.DesktopBounds.Top + (parentForm.Height / 2) - (splash.Height / 2));
            }
            else if (File.Exists(screenTtingsFilePath))
            {
                string moduleFullName = "TORLATIX.App.ValvaRia.VX.MainForm";

                InvisibleFullscreenWindow win = new InvisibleFullscreenWindow();
                clsScreenSettingsHelper.RestoreScreenSettings(win, screenTtingsFilePath, clsScreenSettingsHelper.ScreenRestoreOptions.All, moduleFullName);
                win.Show();
                SetSplashScreenLocation(win);
                win.Close();
            }
            else //Center on primary display
            {
                splash.Location = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Left + (Screen.PrimaryScreen.Bounds.Width / 2) - (splash.Width / 2), Screen.PrimaryScreen.Bounds.Top + (Screen.PrimaryScreen.Bounds.Height / 2) - (splash.Height / 2));
            }
        }

        private static string GetScreenSettingsFileName()
        {
            var upDataFolder = TORLATIX.Core.LOGIC.V9DataStructure.RootFolder;
            // A per-user folder named "<root>-<user name>" is preferred when it exists.
            var upDataUserFolder = $"{upDataFolder}-{Environment.UserName}";
            var effectiveDataFolder = Directory.Exists(upDataUserFolder) ? upDataUserFolder : upDataFolder;

            var screenSettingsFilePath = Path.Combine(effectiveDataFolder, @"ValvaRiaVX\Config\ScreenSettings.xml");

            return screenSettingsFilePath;
        }

        public static void SetInfo(String info)
        {
            if (splash != null)
            {
                splash.SetInfo = info;
            }
        }

        /// <summary>
        /// Enum names of the form "Subscription" followed by digits become packs whose year is
        /// those digits; only years from 2020 up to the current UTC year are kept, and a pack is
        /// active when the licence check for its feature returns Valid.
        /// </summary>
        private static void RefreshServicePackCache()
        {
            string subscriptionPrefix = "Subscription";
            var subscriptions = typeof(Modules);
            var regex = new Regex($"^{subscriptionPrefix}(\\d+)$");
            var currentYear = DateTime.UtcNow.Year;

            _servicePackCache = Enum.GetNames(subscriptions)
                .Where(i => regex.IsMatch(i))
                .Select(i => new ServicePack(i, regex.Match(i).Groups[1].Value))
                .Where(i => i.Year <= currentYear && i.Year >= StartServicePackYear)
                .ToList();

            if (license != null)
            {
                _servicePackCache.ForEach(i => i.IsActive = license.CheckFeature((Int32)i.LicenceFeature).Value == LicResult.Valid);
            }
        }

        /// <summary>
        /// A null licence is ignored; a trial licence is stored and checked, but the cache and
        /// splash are not refreshed.
        /// </summary>
        public static void SetVXLicenseAndRefresh(Net.Net currentLicense)
        {
            if (currentLicense != null)
            {
                license = currentLicense;
                // Check the license immediately
                license.CheckKey();

                if (!currentLicense.TrialLicense)
                {
                    RefreshServicePackCache();
                    RefreshServicePacks();
                    RefreshExpiryWarning();
                }
            }
        }

        /// <summary>
        /// Shows the newest active pack and up to four newest inactive ones in ascending year; for
        /// inactive 2020 to 2024 the list shows 2021, 2022, 2023, 2024, and an empty cache leaves
        /// the current list unchanged.
        /// </summary>
        public static void RefreshServicePacks()
        {
            if (splash == null || license == null)
            {
                return;
            }
            if (_servicePackCache.Any())
            {
                splash.ClearServicePackList();

                var activeServicePacks = _servicePackCache
                    .Where(i => i.IsActive)
                    .OrderByDescending(i => i.Year)
                    .Take(1);

                var expiredServicePacks = _servicePackCache
                    .Where(i => !i.IsActive)
                    .OrderByDescending(i => i.Year)
                    .Take(4)
                    .Reverse(); // For better design

                activeServicePacks.ForEach(i => splash.AddServicePack(i.Name, i.IsActive));

                expiredServicePacks.ForEach(i => splash.AddServicePack(i.Name, i.IsActive));
            }
        }

        public static void RefreshExpiryWarning()
        {
            if (splash == null || license == null)
            {
                return;
            }

            var today = DateTimeOffset.UtcNow.Date;
            var _ = license.ExpirationDate;
            // Days left until expiration: positive when it lies ahead, negative once passed, so an
            // expiry ten days away gives 10.
            var diffDays = -(today - license.ExpirationDate).Days;

            if (Net.Net.ShouldDisplayExpirationMessage(diffDays, out int days))
            {
                // Net decides whether to warn and which day count to show; the warning is marked
                // as urgent at seven days or fewer.
                splash.ShowExpiryWarning(days, days <= 7);
            }
        }

        internal static void UpdateParent(Form parentForm)
        {
            splash?.UpdateParent(parentForm);
        }

        public static void UpdateProgress(String message, Boolean updateStep = true)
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
                // The handler is removed only after closing, so OnSplashClosing still runs for
                // this close.
                splash.FormClosing -= OnSplashClosing;
                splash = null;
            }
        }

        private static void OnSplashClosing(Object sender, FormClosingEventArgs e)
        {
            var splash = sender as VXSplashScreen;

            if (splash != null)
            {
                if (splash.CurrentParentForm != null)
                {
                    // BeginInvoke queues the activation on the parent's message loop instead of
                    // running it inside the closing event.
                    splash.CurrentParentForm.BeginInvoke(new Action(splash.CurrentParentForm.Activate));
                }
            }
        }

        private class ServicePack
        {
            public Modules LicenceFeature { get; set; }

            public String Name
            {
                get
                {
                    return $"Service Pack {Year}";
                }
            }

            public Int32 Year { get; set; }

            public Boolean IsActive { get; set; }

            /// <summary>
            /// The name must be a Modules member and the year text must parse as an integer; every
            /// pack starts inactive until the licence check.
            /// </summary>
            public ServicePack(String subscribtionName, String year)
            {
                LicenceFeature = (Modules)Enum.Parse(typeof(Modules), subscribtionName);
                Year = Int32.Parse(year);
                IsActive = false;
            }
        }
    }
}
