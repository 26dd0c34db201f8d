/*
 * Adds to the partial RehabCatalogEditor control a private holder pairing a navigator tree node
 * with its data fields, and a parameterless void delegate type.
 */
using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.UI;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class RehabCatalogEditor : UserControl
    {
        #region INNER CLASSES
        
        private class TreeDataItem
        {
            public NavigatorTreeNode Node;
            /// <summary>
            /// Nullable, so an item can carry no key.
            /// </summary>
            public Guid? DataKey;
            public string DataType;
            public string DataText;
            public int DataLevel;
        }
        
        #endregion
        #region PRIVATE_METHODS
        
        private delegate void InitializeMethodEditors();
        #endregion
    }
}
