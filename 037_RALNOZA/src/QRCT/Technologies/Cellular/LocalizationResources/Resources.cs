namespace RALNOZA.QRCT.Technologies.Cellular.LocalizationResources
{
    /// <summary>
    /// The module's localization resources that the QRCT host collects per module (ILocalization):
    /// the cellular panels look up no localized strings, so it holds none.
    /// </summary>
    public class Resources
    {
    }
}
