/*
 * Turns an operating-system setting into a new access-point or station implementation and returns
 * it through an out parameter. The two switches accept different values: NoDevice is handled only
 * for the AP role and Winx86 only for the STA role. Any value without a case throws a plain
 * Exception, so the out parameter is assigned on every normal return.
 */
using System;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices
{
    internal static class InitHelper
    {
        /// <summary>
        /// For example, OpenWrt yields an OpenWrt_AP. Winx86 has no AP case, so it reaches the
        /// default branch and throws "Unsupported DUT Type as AP".
        /// </summary>
        public static void CreateAPObject(WLAN11adDevicesUnitConfigOS osType, out IWLAN_11adAP apDeviceHandle)
        {
            switch (osType)
            {
                case WLAN11adDevicesUnitConfigOS.Linux:
                    apDeviceHandle = new Linux_x86DeviceAP();
                    return;
                case WLAN11adDevicesUnitConfigOS.Android:
                    apDeviceHandle = new Android_DeviceAP();
                    return;
                case WLAN11adDevicesUnitConfigOS.NoDevice:
                    apDeviceHandle = new NoDevice_AP();
                    return;
                case WLAN11adDevicesUnitConfigOS.OpenWrt:
                    apDeviceHandle = new OpenWrt_AP();
                    return;
                default:
                    throw new Exception("Unsupported DUT Type as AP");
            }
        }

        /// <summary>
        /// Linux yields a Linux_x86DeviceSTA. NoDevice has no STA case and throws "Unsupported DUT
        /// Type as STA".
        /// </summary>
        public static void CreateSTAObject(WLAN11adDevicesUnitConfigOS osType, out IWLAN_11adSTA staDeviceHandle)
        {
            switch (osType)
            {
                case WLAN11adDevicesUnitConfigOS.Linux:
                    staDeviceHandle = new Linux_x86DeviceSTA();
                    return;
                case WLAN11adDevicesUnitConfigOS.Android:
                    staDeviceHandle = new Android_DeviceSTA();
                    return;
                case WLAN11adDevicesUnitConfigOS.Winx86:
                    staDeviceHandle = new Winx86_DeviceSTA();
                    return;
                case WLAN11adDevicesUnitConfigOS.OpenWrt:
                    staDeviceHandle = new OpenWrt_STA();
                    return;
                default:
                    throw new Exception("Unsupported DUT Type as STA");
            }
        }
    }
}
