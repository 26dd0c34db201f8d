/*
 * Tracks whether the machine can reach the internet by polling. A timer fires every five seconds,
 * and each run first checks that a network interface is available, then pings a fixed address with
 * a one-second timeout. IsConnected holds the latest result and becomes false after any failure.
 * Instance gives a lazily created shared object whose constructor runs the first check
 * synchronously before starting the timer.
 */
using  System;
using System.Net;
using System.Net.NetworkInformation;
using System.Timers;

namespace TORLATIX.ValvaRia.Monitoring.Helpers
{
    public class InternetConnectivityHelper
    {
        private readonly Timer _internalTimer;
        private bool _isConnected;

        /// <summary>
        /// Lazy with its default constructor builds the instance once, on first access, even across
        /// threads; that first access waits for the initial check.
        /// </summary>
        private static Lazy<InternetConnectivityHelper> _lazyInstance = new Lazy<InternetConnectivityHelper>();
        public static InternetConnectivityHelper Instance { get => _lazyInstance.Value; }

        public bool IsConnected 
        { 
            get => _isConnected; 
            private set
            {
                lock (_isConnectedLock)
                {
                    _isConnected = value;
                }
            }
        }

        private object _isConnectedLock = new object();

        public InternetConnectivityHelper()
        {
            _internalTimer = new Timer();
            SetTimer();
            CheckInternetConnectivity(null,null);
            _internalTimer.Start();
        }

        private void SetTimer()
        {
            _internalTimer.AutoReset = true;
            _internalTimer.Interval = TimeSpan.FromSeconds( 5).TotalMilliseconds;
            _internalTimer.Enabled = true;
            _internalTimer.Elapsed += CheckInternetConnectivity;
        }

        private void CheckInternetConnectivity(object sender, ElapsedEventArgs e)
        {
            // Stopping the timer during a check keeps runs from overlapping when a ping is slow.
            // The finally block restarts it on every exit path, so the next check comes five
            // seconds after this one ends.
            _internalTimer.Stop();
            try
            {
                if (!NetworkInterface.GetIsNetworkAvailable())
                { 
                    IsConnected = false; 
                    return;
                }

                if (TryPing())
                {
                     IsConnected = true;
                    return;
                }
                else
                {
                    IsConnected = false;
                    return;
                }

            }
            catch (Exception)
            {
                IsConnected = false;
                return;
            }
            finally
            {
                _internalTimer.Start();
            }

        }

        private bool TryPing()
        {
            try
            {
                using (var ping = new Ping())
                {
                    var result = ping.Send(new IPAddress(new byte[] { 8, 8, 8, 8 }), 1000);
                    return result.Status == IPStatus.Success;
                }
            }
            catch (PingException)
            {
                //Ping failed but it is not an unexpected error
                return false;
            }
            catch (Exception)
            {
                //Other errors should not occur
                return false;
            }
        }
    }
}
