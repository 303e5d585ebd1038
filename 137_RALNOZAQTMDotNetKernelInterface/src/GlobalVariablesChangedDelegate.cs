/*
 * Sender-plus-arguments handler signature whose event data travels in GlobalVariableEventArgs.
 */
namespace RALNOZA.QTMDotNetKernelInterface
{
    public delegate void GlobalVariablesChangedDelegate(object sender, GlobalVariableEventArgs e);
}
