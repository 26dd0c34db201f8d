using System.Windows.Forms;

namespace TORLATIX.Core.UI.DialogsV2
{
    /// <summary>
    /// Lets a dialog load its own translated texts and images, kept as two separate steps.
    /// </summary>
    public interface ISelfInitializable
    {
        /// <summary>
        /// Initializes object translations
        /// </summary>
        void InitializeTranslations();

        /// <summary>
        /// Initializes object images
        /// </summary>
        void InitializeImages();
    }
}
