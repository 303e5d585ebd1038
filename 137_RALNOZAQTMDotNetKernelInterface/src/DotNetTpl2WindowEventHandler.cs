/*
 * Handler signature taking a debug window name, a Tpl2Command and its Tpl2Info.
 */
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface
{
    public delegate void DotNetTpl2WindowEventHandler(string debugWindowName, Tpl2Command command, Tpl2Info commandInfo);
}
