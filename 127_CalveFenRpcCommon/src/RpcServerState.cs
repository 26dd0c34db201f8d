/*
 * Shares a server's API URL between processes through a user-level environment variable, mirrored
 * in UserEnvironmentStore. A server calls the Notify methods, and clients read the URL back
 * through ApiUrl or IsServerRunning.
 */
namespace CalveFen.Rpc.Common
{
    public static class RpcServerState
    {
        public const string ENVIRONMENT_VARIABLE_NAME = "ValvaRiaVX_Api_Url";

        public static bool IsServerRunning(out string apiUrl)
        {
            apiUrl = ApiUrl;
            // An empty URL means no server. This also covers the case where neither source has a
            // value.
            return !string.IsNullOrEmpty(apiUrl);
        }

        /// <summary>
        /// The user environment variable is read first, and the store is used only when it returns
        /// null.
        /// </summary>
        public static string ApiUrl => Environment.GetEnvironmentVariable(ENVIRONMENT_VARIABLE_NAME, EnvironmentVariableTarget.User) ?? UserEnvironmentStore.Get(ENVIRONMENT_VARIABLE_NAME) ?? string.Empty;

        public static void NotifyServerStarted(string url)
        {
            Console.WriteLine($"{ENVIRONMENT_VARIABLE_NAME}: {url}");
            // The writes run on a task that is not awaited, so a read made just after this call
            // may still see the old value.
            Task.Run( () =>
            {
                Environment.SetEnvironmentVariable(ENVIRONMENT_VARIABLE_NAME, url, EnvironmentVariableTarget.User);
                UserEnvironmentStore.Set(ENVIRONMENT_VARIABLE_NAME, url);
            });
        }
        public static void NotifyServerStopped()
        {
            Console.WriteLine($"{ENVIRONMENT_VARIABLE_NAME}: [none]");
            Task.Run(() =>
            {
                // Setting null removes the user-level variable.
                Environment.SetEnvironmentVariable(ENVIRONMENT_VARIABLE_NAME, null, EnvironmentVariableTarget.User);
                UserEnvironmentStore.Set(ENVIRONMENT_VARIABLE_NAME, null);
            });
        }
    }
}
