using System;
using ValvaRia.API.Shared.Bridges;
using ValvaRia.API.Shared.Logging;

namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Some general tools and utilities.
    /// </summary>
    public class ValvaRiaAPIShared
    {
        /// <summary>
        /// Created lazily on first read; any assignment, including null, replaces it for all
        /// callers.
        /// </summary>
        private static VXV1Translation _translation;
        /// <summary>
        /// Get the current production translation class.
        /// </summary>
        public static VXV1Translation Translation
        {
            get
            {
                // A null assigned through the setter is replaced again on the next read, so the
                // getter never returns null.
                if(_translation == null)
                    _translation = new VXV1Translation();
                return _translation;
            }
            set { _translation = value; }
        }

        /// <summary>
        /// Sets the V9 translation bridge.
        /// </summary>
        /// <param name="txtFunc"></param>
        /// <param name="msgFunc"></param>
        /// <param name="tipFunc"></param>
        public static void SetVXV1TranslationBridge(Func<string, string, string, object[], string> txtFunc,
        Func<string, string, string, object[], string> msgFunc,
        Func<string, string, string, object[], string> tipFunc)
        {
            // The three delegates supply text, message and tip translations for the bridge.
            Translation = new VXV1Translation(txtFunc, msgFunc, tipFunc);
        }

        /// <summary>
        /// Restore default V9 translation bridge.
        /// </summary>
        public static void SetVXV1TranslationBridge()
        {
            Translation = new VXV1Translation();
        }

        /// <summary>
        /// Check the environment and give an interface hint of a problem.
        /// </summary>
        /// <param name="message">Message wich can be used to give a hint of a problem to the API consumer.</param>
        /// <returns>Returns false if a problem in the environment was detected</returns>
        public static bool IsEnvironmentReady(out string message)
        {
            // Null means no problem was found.
            message = null;

            // With subscribed loggers and a translation the check passes at once.
            if (APILogProvider.Instance.SubscribedLoggers.Count > 0 && Translation != null)
            {
                return true;
            }

            // Reading Translation creates a default instance when none is set, so this is
            // reached when no logger is subscribed.
            string messageSub = "APILogProvider.Instance.Subscribe";
            string bridgeSub = nameof(ValvaRiaAPIShared) + "." + nameof(SetVXV1TranslationBridge);
            message = $"API environment is not ready. Use \"{messageSub}\" and \"{bridgeSub}\" before get use of ValvaRia API";
            return false;
        }

        /// <summary>
        /// Decrypt DB Authentication string.
        /// </summary>
        /// <param name="auth">Encrypted authentication string</param>
        /// <returns>Returns the decrypted auth string or the original value if decryption wasn't possible</returns>
        public static string DecryptDbAuthentication(string auth)
        {
            // Any failure, including input that is not encrypted, returns the input unchanged, so
            // callers cannot tell plain text from a decrypted value.
            try
            {
                var coder = new LegacyVXCryptoCoder();
                return coder.DecryptString(auth, null);
            }
            catch 
            {
                return auth;
            }
        }

        /// <summary>
        /// Encrypt DB Authentication string.
        /// </summary>
        /// <param name="auth">Plain authentication string</param>
        /// <returns>Returns the encrypted auth string or the original value if encryption wasn't possible</returns>
        public static string EncryptDbAuthentication(string auth)
        {
            // On failure the plain string is returned as is, so the result may still be
            // unencrypted.
            try
            {
                var coder = new LegacyVXCryptoCoder();
                return coder.EncryptString(auth, null);
            }
            catch
            {
                return auth;
            }
        }
    }
}
