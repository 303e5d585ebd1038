using System.Windows.Forms;
using Microsoft.Win32;
namespace QRCT.GUI
{
    public enum CUSTOMIZABLE_MENUS
    {
        FTM_COMMANDS = 1100,
        TOOL,
        CUSTOM_APIS,   // index 1102
    }
}
