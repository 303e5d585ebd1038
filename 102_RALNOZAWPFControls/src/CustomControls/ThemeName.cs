/*
 * Public theme choices, converted by name to the Common ThemeName.
 */
namespace RALNOZA.WPF.Controls.CustomControls
{
    public enum ThemeName {Dark, Light}
}
