/*
 * Each instance loads the menu theme dictionary from the assembly resource URI and takes the keyed
 * style from it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Context menu that applies the "MenuContextMenu" style from the menu theme dictionary.
    /// </summary>
    public class QContextMenu : ContextMenu
    {
        private const string contextMenu = "MenuContextMenu";

        public QContextMenu()
            : base()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary();

            resourceDictionary.Source = new Uri("/RALNOZA.WPF.Controls;component/CustomControls/Themes/Menu.xaml", UriKind.RelativeOrAbsolute);
            // If the key is absent, Style is left as it was; a value under the key that is not a
            // Style sets Style to null.
            if (resourceDictionary.Contains(contextMenu))
            {
                Style = resourceDictionary[contextMenu] as Style;
            }
        }
    }
}
