/*
 * Numbers the configuration items an OTP access can address from 0 to 4, with 5, one past the
 * last, as the invalid value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum CfgTypeOtpAccessEnum
  {
    OTP_ACCESS_CFG_TYPE_PROD_RSAKEY = 0,
    OTP_ACCESS_CFG_TYPE_PRIMARY_BD_ADDRESS = 1,
    OTP_ACCESS_CFG_TYPE_BTCusBDAddr1 = 2,
    OTP_ACCESS_CFG_TYPE_BTCusBDAddr2 = 3,
    OTP_ACCESS_CFG_TYPE_BOARD_ID = 4,
    InvalidCfgTypeOtpAccessValue = 5, // 0x00000005
  }
}
