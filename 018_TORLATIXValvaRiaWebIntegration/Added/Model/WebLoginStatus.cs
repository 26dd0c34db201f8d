namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    /// <summary>
    /// How a web sign-in ended, as the main window and the project graph wait for it. The callers
    /// name the same outcome in several spellings; those stand here as aliases of one value.
    /// </summary>
    public enum WebLoginStatus
    {
        None = 0,
        /// <summary>The sign-in has just been completed.</summary>
        Success = 1,
        /// <summary>The user was signed in already.</summary>
        LoggedIn = 2,
        Failed = 3,
        /// <summary>The sign-in was not completed in time.</summary>
        TimedOut = 4,
        /// <summary>The user chose to close the program instead of signing in.</summary>
        CloseApplication = 5,

        // aliases used by the callers
        SUCCESS = Success, LoginSuccess = Success,
        LOGGEDIN = LoggedIn,
        TIMEDOUT = TimedOut, LoginInterrupted = TimedOut,
    }
}
