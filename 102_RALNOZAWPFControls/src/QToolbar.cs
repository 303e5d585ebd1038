/*
 * ItemsControl with no added behaviour; it keeps ItemsControl's default theme style.
 */
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls
{
    public class QToolbar : ItemsControl
    {
        public QToolbar()
        {
            
        }
    }
}
