/*
 * Dark and Light theme values that the internal theme base types receive.
 */
namespace RALNOZA.WPF.Controls.CustomControls.Common
{
    public enum ThemeName {Dark, Light}
}
