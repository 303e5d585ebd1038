/*
 * Numeric codes for CDMA2000 factory-test settings: reverse power control types, pilot acquisition
 * modes, and band classes BC0 through BC17.
 */
namespace QRCT.GUI
{
   public enum CDMA2000_NS_REV_POWER_TYPE
   {
      FTM_1X_TX_POWER_TYPE_AGC_SETPOINT = 0x0000,
      FTM_1X_TX_POWER_TYPE_RPC_ENABLE = 0x0001,
      FTM_1X_TX_POWER_TYPE_RPC_DISABLE = 0x0002,
      FTM_1X_TX_POWER_TYPE_POWER_UP = 0x0003,
      FTM_1X_TX_POWER_TYPE_POWER_DOWN = 0x0004,

      /// <summary>
      /// These two reuse 1 and 0, the values already held by RPC_ENABLE and AGC_SETPOINT, so an
      /// integer cast back to this enum cannot tell them apart.
      /// </summary>
      FTM_1X_TX_POWER_TYPE_AGC_OVERRIDE_ENABLED = 0x0001,
      FTM_1X_TX_POWER_TYPE_AGC_OVERRIDE_DISABLED = 0x0000
   }

   public enum CDMA2000_PILOT_ACQ_MODE
   {
      FULL = 0x0000,
      MINI = 0x0001,
      MICRO = 0x0002
   };

   // Band Class
   public enum CDMA2000_PILOT_BAND_CLASS
   {
      BC0 = 0,
      BC1,
      BC2,
      BC3,
      BC4,
      BC5,
      BC6,
      BC7,
      BC8,
      BC9,
      BC10,
      BC11,
      BC12,
      BC13,
      BC14,
      BC15,
      BC16,
      BC17
   };
}
