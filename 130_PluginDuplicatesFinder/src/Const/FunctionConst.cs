namespace PluginDuplicatesFinder.Const
{
    /// <summary>
    /// Function ids that are called from main project executed with reflection.
    /// </summary>
    public static class FunctionConst
    {
        /// <summary>
        /// Runs the refresh project function;
        /// </summary>
        public const string RUN_REFRESH_PROJECT_FUNCTION = "RunFunction_ProjectRefresh";
    }
}
