/*
 * Identifiers for keyboard shortcuts; the messages log window entry is fixed at 0.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.ShortcutManager
{
    public enum ShortcutIds
    {
        F3MessgaesLogWindow = 0
    };
}
