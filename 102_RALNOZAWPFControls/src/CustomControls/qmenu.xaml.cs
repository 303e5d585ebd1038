/*
 * Menu that loads Menu.xaml for each instance and applies its QMenuStyle entry as Style. If the
 * key is absent, the style is left unset.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QMenu : Menu
    {
        const string Menu = "QMenuStyle";        

        public QMenu()
        {
            // Load the skin and set the style.
            var stylesDictionary = new ResourceDictionary() { Source = new Uri("/RALNOZA.WPF.Controls;component/CustomControls/Themes/Menu.xaml", UriKind.RelativeOrAbsolute) };
            if (stylesDictionary.Contains(Menu))
            {
                // The as cast yields null if the entry is not a Style.
                Style = (stylesDictionary[Menu] as Style);
            }
        }
    }
}
