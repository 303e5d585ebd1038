/*
 * Reports a theme change in public ThemeName values and converts both to the Common enum the base
 * class stores.
 */
using RALNOZA.WPF.Controls.CustomControls.Common;
using System;
using System.Text;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class ThemeEventArgs : ThemeInternalEventArgs
    {
        public ThemeEventArgs(ThemeName previousTheme, ThemeName currentTheme)
            : base(previousTheme.Convert(), currentTheme.Convert())
        {
            
        }
    }
}
