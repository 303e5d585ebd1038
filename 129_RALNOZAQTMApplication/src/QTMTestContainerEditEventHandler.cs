/*
 * Handler signature for edits that carry RegistryContainerNodeNameChangeEventArgs.
 */
namespace RALNOZA.QTMApplication
{
    public delegate void QTMTestContainerEditEventHandler(object sender, RegistryContainerNodeNameChangeEventArgs e);
}
