/*
 * Holds the current login data and roles under one lock and tracks when the login token expires.
 * UpdateConnectionData parses CommonLoginToken as a JWT. It copies the token's BaseUrl claim into
 * the data and arms a one-shot timer for the token's ValidTo time. When the timer fires, IsExpired
 * becomes true and Expired is raised. If the token is missing or unreadable, everything is cleared
 * instead. All state reads and writes take the same lock, so readers never see data from one login
 * mixed with roles from another.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Threading;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    class WebTokenManager
    {
        private WebConnectorTokenData _connectionData;
        private List<string> _roles;

        private JwtSecurityToken _token;
        private Timer _expirationTimer;

        public event EventHandler<EventArgs> Expired;

        private object _lock = new object();

        private bool _isExpired;

        public bool IsExpired
        {
            get
            {
                lock (_lock)
                {
                    return _isExpired;
                }
            }
        }

        public WebConnectorTokenData ConnectionData 
        {
            get
            {
                lock (_lock)
                {
                    return _connectionData;
                }
            }
        }

        public IReadOnlyList<string> Roles
        {
            get
            {
                lock (_lock)
                {
                    return _roles;
                }
            }
        }

        /// <summary>
        /// Replaces any earlier data and timer; the roles passed in are also dropped by
        /// ClearConnectionData if the token turns out to be missing or unreadable.
        /// </summary>
        public void UpdateConnectionData(WebConnectorTokenData connectionData, List<string> roles)
        {
            lock (_lock)
            {
                _connectionData = connectionData;
                _roles = roles;

                if (_connectionData?.CommonLoginToken != null)
                {
                    _token = GetJwtSecurityToken(_connectionData.CommonLoginToken);

                    if (_token != null)
                    {
                        var baseUrlClaim = _token.Claims.FirstOrDefault(c => c.Type == "BaseUrl");

                        if (baseUrlClaim != null && !string.IsNullOrEmpty(baseUrlClaim.Value))
                            _connectionData.BaseUrl = baseUrlClaim.Value;

                        // Example: ValidTo five minutes ahead fires after five minutes; a ValidTo
                        // already past is clamped to zero and fires at once.
                        var dueTime = _token.ValidTo - DateTime.UtcNow;

                        _expirationTimer?.Dispose();
                        _isExpired = false;

                        _expirationTimer = new Timer(
                            (state) => OnExpired(),
                            null,
                            dueTime < TimeSpan.Zero ? TimeSpan.Zero : dueTime,
                            Timeout.InfiniteTimeSpan
                        );
                        return;
                    }
                }

                ClearConnectionData();
            }
        }

        /// <summary>
        /// Returns true only when there was data to clear, so callers can tell whether a login was
        /// actually dropped.
        /// </summary>
        public bool ClearConnectionDataIfNotNull()
        {
            lock (_lock)
            {
                if (_connectionData == null)
                {
                    return false;
                }

                ClearConnectionData();

                return true;
            }
        }

        /// <summary>
        /// Callers must already hold _lock; both callers do.
        /// </summary>
        private void ClearConnectionData()
        {
            _expirationTimer?.Dispose();
            _token = null;
            _connectionData = null;
            _roles = null;
            _isExpired = false;
        }

        private JwtSecurityToken GetJwtSecurityToken(string token)
        {
            var handler = new JwtSecurityTokenHandler();

            // Unreadable input yields null, which sends UpdateConnectionData to its clearing path.
            if (!handler.CanReadToken(token))
            {
                return null;
            }

            return handler.ReadJwtToken(token);
        }

        private void OnExpired()
        {
            lock (_lock)
            {
                _isExpired = true;

                _expirationTimer.Dispose();
            }

            // Raised after the lock is released, so handlers run without holding it.
            Expired?.Invoke(this, EventArgs.Empty);
        }
    }
}
