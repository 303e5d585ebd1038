/*
 * Names five SMU interface platforms, numbered from zero in declaration order.
 */
namespace RALNOZA.TILib.Kratos
{
    public enum SMUInterfaceType
    {
        NG548_STANDARDINTERFACE,
        NJ319_HIGHVOLTAGE,
        NJ616_KRATOSLITE,
        NM639_H1_HIGHVOLTAGE_WITH_HV_RCM_CHANNELS,
        NM639_H2_HIGHVOLTAGE
    }
}
