namespace CSTCore.CommonEnums
{
    // Band, channel, bandwidth and country code of a WLAN configuration: the common structures hold
    // them and print them; no caller names a value.
    public enum WLANBand { }
    public enum WLANChannel { }
    public enum WLANBandwidth { }
    public enum WLANCountryCode { }
}
