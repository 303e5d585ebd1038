/*
 * Country code values 0 to 2, with 3 marking an invalid value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum CountryCodeEnum
    {
        NorthAmerica_Europe_Japan = 0, 
        France = 1, 
        RESERVED = 2, 
        InvalidCountryCodeValue = 3, 
    }
}
