namespace RALNOZA.QRCT.UI.LocalizationResources
{
    /// <summary>
    /// The shell's localization resources, registered by App as "UILocalizationResource": the
    /// shell's views look up no localized strings, so it holds none.
    /// </summary>
    public class Resources
    {
    }
}
