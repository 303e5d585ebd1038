/*
 * Separator with no added behaviour; it keeps Separator's default theme style.
 */
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QPeripheralToolbarSectionDivider : Separator
    {
        public QPeripheralToolbarSectionDivider()
        {

        }
    }
}
