/*
 * String lookups by key. The Resources properties read Resources.resx through the generated
 * ResourceManager and resourceCulture. RMResource builds its own manager for RMResource.resx on
 * first use, and Translation reads that second table with the key as fallback. Every property read
 * performs a new lookup, so a change of resourceCulture applies from the next read on.
 */
namespace TORLATIX.ValvaRia.RM.UI.Properties
{
    // The strings of Resources.resx the console reads (the generated part beside it holds only the resource manager).
    internal partial class Resources
    {
        /// <summary>
        /// ResourceManager.GetString returns null for a key missing from the resources, so such a
        /// property reads as null instead of failing.
        /// </summary>
        internal static string Client => ResourceManager.GetString("Client", resourceCulture);
        internal static string DLLExtension => ResourceManager.GetString("DLLExtension", resourceCulture);
        internal static string EXEExtension => ResourceManager.GetString("EXEExtension", resourceCulture);
        internal static string EntryName => ResourceManager.GetString("EntryName", resourceCulture);
        internal static string EntryValue => ResourceManager.GetString("EntryValue", resourceCulture);
        internal static string EntryXML => ResourceManager.GetString("EntryXML", resourceCulture);
        internal static string ExecutionDate => ResourceManager.GetString("ExecutionDate", resourceCulture);
        internal static string FileNotFound => ResourceManager.GetString("FileNotFound", resourceCulture);
        internal static string ID => ResourceManager.GetString("ID", resourceCulture);
        internal static string JobResult => ResourceManager.GetString("JobResult", resourceCulture);
        internal static string Name => ResourceManager.GetString("Name", resourceCulture);
        internal static string Owner => ResourceManager.GetString("Owner", resourceCulture);
        internal static string PositionCount => ResourceManager.GetString("PositionCount", resourceCulture);
        internal static string Priority => ResourceManager.GetString("Priority", resourceCulture);
        internal static string Reason => ResourceManager.GetString("Reason", resourceCulture);
        internal static string Result => ResourceManager.GetString("Result", resourceCulture);
        /// <summary>
        /// The position editor copies these six event names into each of a position definition's
        /// three methods when saving it.
        /// </summary>
        internal static string RuleMachine_ConditionCheckedEvent => ResourceManager.GetString("RuleMachine_ConditionCheckedEvent", resourceCulture);
        internal static string RuleMachine_ExecutedEvent => ResourceManager.GetString("RuleMachine_ExecutedEvent", resourceCulture);
        internal static string RuleMachine_FailedEvent => ResourceManager.GetString("RuleMachine_FailedEvent", resourceCulture);
        internal static string RuleMachine_InitializedEvent => ResourceManager.GetString("RuleMachine_InitializedEvent", resourceCulture);
        internal static string RuleMachine_MessageEvent => ResourceManager.GetString("RuleMachine_MessageEvent", resourceCulture);
        internal static string RuleMachine_ResultCheckedEvent => ResourceManager.GetString("RuleMachine_ResultCheckedEvent", resourceCulture);
        internal static string Status => ResourceManager.GetString("Status", resourceCulture);
        /// <summary>
        /// Compared with the runtime type name of the external form's parameter property value;
        /// only a match is taken as the parameter XML.
        /// </summary>
        internal static string StringTypeName => ResourceManager.GetString("StringTypeName", resourceCulture);
        internal static string constExtensionForExecutable => ResourceManager.GetString("constExtensionForExecutable", resourceCulture);
        internal static string constID => ResourceManager.GetString("constID", resourceCulture);
        internal static string constMinusOne => ResourceManager.GetString("constMinusOne", resourceCulture);
        internal static string constNoPrevRulePosIntID => ResourceManager.GetString("constNoPrevRulePosIntID", resourceCulture);
        internal static string headerTemplateName => ResourceManager.GetString("headerTemplateName", resourceCulture);
    }

    /// <summary>The console's captions and messages (RMResource.resx), read by key.</summary>
    internal static class RMResource
    {
        /// <summary>
        /// Created on first read and kept. Two threads reading first at the same time may each
        /// create one, and the last assignment stays.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("TORLATIX.ValvaRia.RM.UI.Properties.RMResource", typeof(RMResource).Assembly));
    }
}

namespace TORLATIX.ValvaRia.RM.UI
{
    /// <summary>The console's message texts by key (in RMResource.resx); the key itself where none is kept.</summary>
    internal static class Translation
    {
        /// <summary>
        /// No culture is passed, so the current UI culture decides. A key with no entry comes back
        /// unchanged, so the caller shows the key rather than nothing.
        /// </summary>
        public static string FromFile(string key, int id) => Properties.RMResource.ResourceManager.GetString(key) ?? key;
    }
}
