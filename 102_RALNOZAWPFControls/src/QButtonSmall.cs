/*
 * QButton fixed at a height of 20 with 15,2,15,0 padding; these local values override style
 * setters.
 */
using System.Windows;

namespace RALNOZA.WPF.Controls.CustomControls
{

    public class QButtonSmall : QButton
    {
        public QButtonSmall()
        {
            Customize();
        }
        private void Customize()
        {
            Height = 20;
            Padding = new Thickness(15, 2, 15, 0);
        }

    }
}
