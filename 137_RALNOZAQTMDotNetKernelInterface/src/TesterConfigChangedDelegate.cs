/*
 * Sender-plus-arguments handler signature whose event data travels in TesterConfigEventArgs.
 */
namespace RALNOZA.QTMDotNetKernelInterface
{
    public delegate void TesterConfigChangedDelegate(object sender, TesterConfigEventArgs e);
}
