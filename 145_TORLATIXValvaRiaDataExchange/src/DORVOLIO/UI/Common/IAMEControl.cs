using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common
{
    /// <summary>
    /// One step of an exchange wizard, loaded with the shared DORVOLIOConfig and advanced with Next.
    /// </summary>
    public interface IAMEControl
    {
        /// <summary>
        /// Navigates to the next step in a multi-step process.
        /// </summary>
        /// <param name="success">
        /// An optional callback action that can be invoked if the navigation is successful.
        /// This allows the caller to perform additional operations or handle specific success scenarios.
        /// </param>
        /// <returns>
        /// A boolean indicating the success or failure of the navigation.
        /// </returns>
        bool Next(Action success = null);

        /// <summary>
        /// Gives the step the shared exchange configuration that it displays and edits.
        /// </summary>
        void Load(DORVOLIOConfig config);
    }
}
