/*
 * Numeric codes for CDMA2000 test traffic settings: reverse and supplemental channel rates, coding
 * types, forward radio configurations and data rates.
 */
using System;

namespace QRCT.GUI
{
   public enum CDMA2000_RFCH_RATE
   {
      FTM_REV_FCH_FULL_RATE = 0x0000,  /* Full rate        */
      FTM_REV_FCH_HALF_RATE = 0x0001,  /* Half rate        */
      FTM_REV_FCH_QTR_RATE = 0x0002,  /* Quarter rate     */
      FTM_REV_8TH_RATE = 0x0003   /* Eighth rate      */
   };

   public enum CDMA2000_SCH_CODING_TYPE
   {
      FTM_CODING_CONVOLUTIONAL = 0x0000,
      FTM_CODING_TURBO = 0x0001
   }

   public enum CDMA2000_FSCH_RATE
   {
      FTM_RATE_1x = 0x0000,
      FTM_RATE_2x = 0x0001,
      FTM_RATE_4x = 0x0002,
      FTM_RATE_8x = 0x0003,
      FTM_RATE_16x = 0x0004,
      FTM_RATE_32x = 0x0005
   };

   /// <summary>
   /// Values run from 0 to 7 in rising rate order, from the 1.5 rate up to the 153.6 rate as named.
   /// </summary>
   public enum CDMA2000_RSCH_RATE
   {
      FTM_RSCH_1_5_RATE = 0x0000,
      FTM_RSCH_2_7_RATE = 0x0001,
      FTM_RSCH_4_8_RATE = 0x0002,
      FTM_RSCH_9_6_RATE = 0x0003,
      FTM_RSCH_19_2_RATE = 0x0004,
      FTM_RSCH_38_4_RATE = 0x0005,
      FTM_RSCH_76_8_RATE = 0x0006,
      FTM_RSCH_153_6_RATE = 0x0007
   }

   /// <summary>
   /// Unlike the other enums here, this one starts at 1, so RC_1 goes out as 0x01, not 0.
   /// </summary>
   public enum CDMA2000_FWD_RC_ENUM
   {
      RC_1 = 0x01,
      RC_2 = 0x02,
      RC_3 = 0x03,
      RC_4 = 0x04,
      RC_5 = 0x05
   };

   /// <summary>
   /// Only two rates exist here: 0 for 85.3 kbps and 1 for the 102.4 rate.
   /// </summary>
   public enum CDMA2000_NS_DR_TYPE
   {
      FTM_CDMA2000_NS_DR_85_3 = 0x0000, /* 85.3 kbps traffic data rate   */
      FTM_CDMA2000_NS_DR_102_4 = 0x0001
   }
}
