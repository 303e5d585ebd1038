namespace Evnezo.CustomControls
{
    #region Enums

    /// <summary>
    /// Separate from the ThemeName in RALNOZA.WPF.Controls.CustomControls.Common; the two do not
    /// convert into each other.
    /// </summary>
    public enum ThemeName
    {
        Dark,
        Light
    }

    #endregion Enums
}
