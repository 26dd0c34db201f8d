/*
 * Drives a single static splash screen during startup and fills it with release type, progress,
 * service-pack and license-expiry information. Show creates and positions the screen once; later
 * calls do nothing until Close clears it. SetVXLicenseAndRefresh stores the license and rebuilds
 * the cached service packs from the Subscription entries of the Modules enum. The refresh methods
 * render only when both a splash and a license exist, so either one may be set first and the
 * second call fills in the display. Progress, info and parent updates are ignored while no splash
 * is open.
 */
using System;
using ReleaseVersionType = TORLATIX.ValvaRia.SplashScreen.SplashScreen.ReleaseVersionType;


namespace TORLATIX.App.ValvaRia.VX
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using TORLATIX.Core;
    using TORLATIX.Core.LOGIC;
    using TORLATIX.Net;
    using TORLATIX.Net.Enums;
    using TORLATIX.ValvaRia.SplashScreen;
    using SHARED;
    using Modules = TORLATIX.Net.Enums.Modules;

    internal class SplashScreenGateway
    {
        /// <summary>
        /// Lowest service-pack year kept in the cache. The highest is the current UTC year.
        /// </summary>
        private const int StartServicePackYear = 2020;
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.SplashScreenGateway";

        /// <summary>
        /// Null means no splash is showing. Show creates it only while it is null.
        /// </summary>
        private static TORLATIX.ValvaRia.SplashScreen.VXSplashScreen splash = null;
        /// <summary>
        /// Stays null until SetVXLicenseAndRefresh receives a non-null license. Until then the
        /// service-pack and expiry refreshes do nothing.
        /// </summary>
        private static Net license = null;
        
        // Service Pack provider cache collection.
        private static List<ServicePack> _servicePackCache = new List<ServicePack>();


        public static void Show(Form parentForm, int numberOfSteps, string initMessage = "")
        {
            if (splash == null) 
            {
                // Only the first release attribute is read, because of the break after the switch.
                // "DEV" and "STAGE" map to their types; any other value, or no attribute, means
                // PRODUCTION.
                var newVersion =
                    Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyReleaseVersionType), false).Cast<AssemblyReleaseVersionType>();

                ReleaseVersionType releaseVersionType = ReleaseVersionType.PRODUCTION;
                foreach (var a in newVersion)
                {
                    var value = a.Value;
                    switch (value)
                    {
                        case "DEV":
                            releaseVersionType = ReleaseVersionType.DEVELOPMENT;
                            break;
                        case "STAGE":
                            releaseVersionType = ReleaseVersionType.STAGE;
                            break;
                        default:
                            releaseVersionType = ReleaseVersionType.PRODUCTION;
                            break;
                    }
                    break;
                }

                splash = new TORLATIX.ValvaRia.SplashScreen.VXSplashScreen(
                    parentForm,
                    new SplashScreenProgressBarSettings()
                    {
                        MinValue = 0,
                        MaxValue = numberOfSteps,
                        Step = 1,
                        InitialValue = 0,
                        InitialMessage = initMessage
                    },
                    releaseVersionType
                );


                // Lets the parent form be activated again once the splash closes.
                splash.FormClosing += OnSplashClosing;
                SetSplashScreenLocation(parentForm);
                splash.ShowSplashScreen();
                // Renders only if a license was set before Show; otherwise SetVXLicenseAndRefresh
                // does it later.
                RefreshServicePacks();
                RefreshExpiryWarning();
            }
        }


        private static void SetSplashScreenLocation(Form parentForm)
        {
            string jsonFilePath = GetScreenSettingsFileName();

            if (parentForm != null)
            {
                // Centers the splash over the parent. Example: parent left 100 and width 800 with
                // splash width 400 gives x = 100 + 400 - 200 = 300.
                splash.Location = new Point(
                    parentForm.DesktopBounds.Left + parentForm.Width / 2 - splash.Width / 2,
                    parentForm.DesktopBounds.Top + parentForm.Height / 2 - splash.Height / 2);
            }
            else if (File.Exists(jsonFilePath))
            {
                // Without a parent, a hidden window takes on the saved main-form position. The
                // recursive call then centers the splash over it; that call ends at once because
                // the window is not null.
                string name = "TORLATIX.App.ValvaRia.VX.MainForm";

                var window = new InvisibleFullscreenWindow();
                clsScreenSettingsHelper.RestoreScreenSettings(window, jsonFilePath, clsScreenSettingsHelper.ScreenRestoreOptions.UPDATE_POSITION, name);
                window.Show();
                SetSplashScreenLocation(window);
                window.Close();
            }
            else // center on primary screen
            {
                splash.Location = new Point(
                    Screen.PrimaryScreen.Bounds.Left + Screen.PrimaryScreen.Bounds.Width / 2 - splash.Width / 2,
                    Screen.PrimaryScreen.Bounds.Top + Screen.PrimaryScreen.Bounds.Height / 2 - splash.Height / 2);
            }
        }


        /// <summary>
        /// Screen settings - show up possibility
        /// </summary>
        /// <returns></returns>
        static string GetScreenSettingsFileName()
        {
            // A per-user root "<root>-<user name>" is preferred when that folder exists.
            string userRootFolder = $"{V9DataStructure.RootFolder}-{Environment.UserName}";
            string actualRoot = Directory.Exists(userRootFolder) ? userRootFolder : V9DataStructure.RootFolder;

            return Path.Combine(actualRoot, @"ValvaRiaVX\Config\ScreenSettings.xml");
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
            var enumType = typeof(Modules);
            // Only enum names of "Subscription" followed by digits match. Example:
            // "Subscription2023" gives year 2023, which is kept only if it lies between 2020 and
            // the current UTC year.
            var regex = new System.Text.RegularExpressions.Regex(@"^Subscription(\d+)$");

            // Determine the current year cap dynamically
            int currentYear = DateTime.UtcNow.Year;

            _servicePackCache = Enum.GetNames(enumType)
                .Where(i => regex.IsMatch(i))
                .Select(i => new ServicePack(i, regex.Match(i).Groups[1].Value))
                .Where(i => i.Year <= currentYear && i.Year >= StartServicePackYear)
                .ToList();

            if (license != null)
            {
                // Without a license every pack stays inactive, the value the constructor gives it.
                _servicePackCache.ForEach(i =>
                    i.IsActive = license.CheckFeature((int)i.LicenceFeature).Value == LicResult.Ok
                );
            }
        }


        public static void SetVXLicenseAndRefresh(Net currentLicense)
        {
            if (currentLicense != null)
            {
                license = currentLicense;
                // The check runs before KeyMode is read. For a demo key the license is still
                // stored, so later refreshes see it.
                license.CheckKey("", true);  // perform the license check

                // If the license represents demo mode, do nothing more.
                if (currentLicense.KeyMode == LicMode.DEMO)
                {
                    return;
                }

                RefreshServicePackCache();
                RefreshServicePacks();
                RefreshExpiryWarning();
            }
        }


        public static void RefreshServicePacks()
        {
            if (splash == null || license == null) return;

            // An empty cache leaves whatever list the splash already shows.
            if (_servicePackCache.Any())
            {
                splash.ClearServicePackList();

                // Shows the newest active pack, then up to four newest inactive ones in ascending
                // order. Example: inactive 2020 to 2024 gives 2024, 2023, 2022, 2021, reversed to
                // 2021 through 2024.
                var activeServicePacks = _servicePackCache
                    .Where(i => i.IsActive)
                    .OrderByDescending(i => i.Year)
                    .Take(1);

                var inactiveServicePacks = _servicePackCache
                    .Where(i => !i.IsActive)
                    .OrderByDescending(i => i.Year)
                    .Take(4)
                    .Reverse();

                activeServicePacks.ForEach(i => splash.AddServicePack(i.Name, i.IsActive));
                inactiveServicePacks.ForEach(i => splash.AddServicePack(i.Name, i.IsActive));
            }
        }


        public static void RefreshExpiryWarning()
        {
            if (splash == null || license == null) return;

            var expirationDate = license.ExpirationDate;

            // Compared with today's UTC date. Days gives whole days, so an expiry 10 days and 5
            // hours ahead counts as 10.
            TimeSpan remainingLicenseTimeSpan = license.ExpirationDate.Subtract(DateTime.UtcNow.Date);
            var remainingDays = remainingLicenseTimeSpan.Days;

            if (Net.ShouldDisplayExpirationMessage(remainingDays, out int previewRemainingDays))
            {
                // The warning is marked urgent when the previewed count is seven days or fewer.
                splash.ShowExpiryWarning(previewRemainingDays, previewRemainingDays <= 7);
            }
        }


        internal static void UpdateParent(Form parentForm)
        {
            splash?.UpdateParent(parentForm);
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
                // The closing handler is removed only after CloseSplashScreen, so it is still
                // attached while that call runs. Clearing the field lets a later Show build a new
                // splash.
                splash.CloseSplashScreen();
                splash.FormClosing -= OnSplashClosing;
                splash = null;
            }
        }


        static void OnSplashClosing(object sender, FormClosingEventArgs e)
        {
            if (sender is TORLATIX.ValvaRia.SplashScreen.VXSplashScreen currentSplashScreen)
            {
                if (currentSplashScreen.CurrentParentForm != null)
                {
                    // BeginInvoke queues Activate on the parent's message loop, so it runs after
                    // the close has finished and not inside FormClosing.
                    currentSplashScreen.CurrentParentForm.BeginInvoke(
                        (Action)currentSplashScreen.CurrentParentForm.Activate);
                }
            }
        }


        /// <summary>
        /// Provides extra features necessary for Service Pack activation over a
        /// standard enumeration, like a Name, Year and active state based on
        /// the license check result.
        /// </summary>
        private class ServicePack
        {
            public Modules LicenceFeature { get; set; }

            public string Name
            {
                // Example: Year 2023 gives "Service Pack 2023".
                get { return string.Format("Service Pack {0}", Year); }
            }

            public int Year { get; set; }

            public bool IsActive { get; set; }

            public ServicePack(string subscribtionName, string year)
            {
                // The name always comes from Enum.GetNames of Modules, so the parse matches an
                // existing member.
                LicenceFeature = (Modules)Enum.Parse(typeof(Modules), subscribtionName);
                Year = int.Parse(year);
                IsActive = false;
            }
        }
    }
}
