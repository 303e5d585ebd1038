/*
 * Converts between the public ThemeName and the Common ThemeName in both directions, so a theme
 * crosses between the two types under the same member name.
 */
using RALNOZA.WPF.Controls.CustomControls.Common;
using System;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public static class Extensions
    {
        #region Theme

        static public RALNOZA.WPF.Controls.CustomControls.Common.ThemeName Convert(this ThemeName value)
        {
            RALNOZA.WPF.Controls.CustomControls.Common.ThemeName ret = Common.ThemeName.Dark;
            // Matching is by name, not by number: Light becomes "Light" and parses to the other
            // enum's Light. A failed parse gives the default value zero, which is Dark.
            Enum.TryParse(value.ToString(), out ret);
            return ret;
        }

        static public ThemeName Convert(this RALNOZA.WPF.Controls.CustomControls.Common.ThemeName value)
        {
            ThemeName ret = ThemeName.Dark;
            Enum.TryParse(value.ToString(), out ret);
            return ret;
        }

        #endregion
    }
}
