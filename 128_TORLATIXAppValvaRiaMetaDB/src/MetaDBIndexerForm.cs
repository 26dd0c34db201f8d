/*
 * Declares a callback type for passing a text message along with its sender.
 */
namespace TORLATIX.App.ValvaRia.MetaDB
{
    public delegate void MetaDBIndexer_ShowMessage(object sender, string message);

}
