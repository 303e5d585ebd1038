using RALNOZA.TILib.WCNTester;
using QC.QMSLPhone;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
#if QTA_TEST
#endif

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
	public partial class WLANTestSuite
	{
        #region helper functions
        private uint rxRateSS(WLAN_RATE rate)
        {
            switch (rate)
            {
                case WLAN_RATE.WLAN_RATE_6p5MBPS_MCS0_HT20: return 1;
                case WLAN_RATE.WLAN_RATE_13MBPS_MCS1_HT20: return 1;
                case WLAN_RATE.WLAN_RATE_19p5MBPS_MCS2_HT20: return 1;
                case WLAN_RATE.WLAN_RATE_26MBPS_MCS3_HT20: return 1;
                case WLAN_RATE.WLAN_RATE_39MBPS_MCS4_HT20: return 1;
                case WLAN_RATE.WLAN_RATE_52MBPS_MCS5_HT20: return 1;
                case WLAN_RATE.WLAN_RATE_58p5MBPS_MCS6_HT20: return 1;
                case WLAN_RATE.WLAN_RATE_65MBPS_MCS7_HT20: return 1;
                case WLAN_RATE.WLAN_RATE_13p5MBPS_MCS0_HT40: return 1;
                case WLAN_RATE.WLAN_RATE_27MBPS_MCS1_HT40: return 1;
                case WLAN_RATE.WLAN_RATE_40p5MBPS_MCS2_HT40: return 1;
                case WLAN_RATE.WLAN_RATE_54MBPS_MCS3_HT40: return 1;
                case WLAN_RATE.WLAN_RATE_81MBPS_MCS4_HT40: return 1;
                case WLAN_RATE.WLAN_RATE_108MBPS_MCS5_HT40: return 1;
                case WLAN_RATE.WLAN_RATE_121p5MBPS_MCS6_HT40: return 1;
                case WLAN_RATE.WLAN_RATE_135MBPS_MCS7_HT40: return 1;
                case WLAN_RATE.WLAN_RATE_6p5MBPS_NTXSTS1_MCS0_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_13MBPS_NTXSTS1_MCS1_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_19p5MBPS_NTXSTS1_MCS2_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_26MBPS_NTXSTS1_MCS3_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_39MBPS_NTXSTS1_MCS4_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_52MBPS_NTXSTS1_MCS5_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_58p5MBPS_NTXSTS1_MCS6_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_65MBPS_NTXSTS1_MCS7_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_78MBPS_NTXSTS1_MCS8_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_86p7MBPS_NTXSTS1_MCS9_VHT20: return 1;
                case WLAN_RATE.WLAN_RATE_13p0MBPS_MCS0_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_26MBPS_MCS1_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_40p5MBPS_MCS2_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_54MBPS_MCS3_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_81MBPS_MCS4_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_108MBPS_MCS5_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_121p5MBPS_MCS6_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_135MBPS_MCS7_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_292p5MBPS_MCS8_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_180MBPS_MCS9_VHT40: return 1;
                case WLAN_RATE.WLAN_RATE_13p5MBPS_MCS0_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_27MBPS_MCS1_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_40p5MBPS_MCS2_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_54MBPS_MCS3_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_81MBPS_MCS4_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_108MBPS_MCS5_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_121p5MBPS_MCS6_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_135MBPS_MCS7_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_175p5MBPS_MCS8_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_195MBPS_MCS9_VHT80: return 1;
                case WLAN_RATE.WLAN_RATE_13MBPS_MCS0_HT20: return 2;
                case WLAN_RATE.WLAN_RATE_26MBPS_MCS1_HT20: return 2;
                case WLAN_RATE.WLAN_RATE_39MBPS_MCS2_HT20: return 2;
                case WLAN_RATE.WLAN_RATE_52MBPS_MCS3_HT20: return 2;
                case WLAN_RATE.WLAN_RATE_78MBPS_MCS4_HT20: return 2;
                case WLAN_RATE.WLAN_RATE_104MBPS_MCS5_HT20: return 2;
                case WLAN_RATE.WLAN_RATE_117MBPS_MCS6_HT20: return 2;
                case WLAN_RATE.WLAN_RATE_130MBPS_MCS7_HT20: return 2;
                case WLAN_RATE.WLAN_RATE_27MBPS_MCS0_HT40: return 2;
                case WLAN_RATE.WLAN_RATE_54MBPS_MCS1_HT40: return 2;
                case WLAN_RATE.WLAN_RATE_81MBPS_MCS2_HT40: return 2;
                case WLAN_RATE.WLAN_RATE_108MBPS_MCS3_HT40: return 2;
                case WLAN_RATE.WLAN_RATE_162MBPS_MCS4_HT40: return 2;
                case WLAN_RATE.WLAN_RATE_216MBPS_MCS5_HT40: return 2;
                case WLAN_RATE.WLAN_RATE_243MBPS_MCS6_HT40: return 2;
                case WLAN_RATE.WLAN_RATE_270MBPS_MCS7_HT40: return 2;
                case WLAN_RATE.WLAN_RATE_6p5MBPS_NTXSTS2_MCS0_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_13MBPS_NTXSTS2_MCS1_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_19p5MBPS_NTXSTS2_MCS2_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_26MBPS_NTXSTS2_MCS3_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_39MBPS_NTXSTS2_MCS4_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_52MBPS_NTXSTS2_MCS5_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_58p5MBPS_NTXSTS2_MCS6_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_65MBPS_NTXSTS2_MCS7_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_78MBPS_NTXSTS2_MCS8_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_86p7MBPS_NTXSTS2_MCS9_VHT20: return 2;
                case WLAN_RATE.WLAN_RATE_13p0MBPS_NTXSTS2_MCS0_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_26MBPS_NTXSTS2_MCS1_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_39MBPS_NTXSTS2_MCS2_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_52MBPS_NTXSTS2_MCS3_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_78MBPS_NTXSTS2_MCS4_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_104MBPS_NTXSTS2_MCS5_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_117MBPS_NTXSTS2_MCS6_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_135MBPS_NTXSTS2_MCS7_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_270MBPS_NTXSTS2_MCS8_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_300MBPS_NTXSTS2_MCS9_VHT40: return 2;
                case WLAN_RATE.WLAN_RATE_13p5MBPS_NTXSTS2_MCS0_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_27MBPS_NTXSTS2_MCS1_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_40p5MBPS_NTXSTS2_MCS2_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_54MBPS_NTXSTS2_MCS3_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_81MBPS_NTXSTS2_MCS4_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_108MBPS_NTXSTS2_MCS5_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_121P5MBPS_NTXSTS2_MCS6_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_135MBPS_NTXSTS2_MCS7_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_175p5MBPS_NTXSTS2_MCS8_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_195MBPS_NTXSTS2_MCS9_VHT80: return 2;
                case WLAN_RATE.WLAN_RATE_19p5MBPS_MCS0_HT20: return 3;
                case WLAN_RATE.WLAN_RATE_39MBPS_MCS1_HT20: return 3;
                case WLAN_RATE.WLAN_RATE_58p5MBPS_MCS2_HT20: return 3;
                case WLAN_RATE.WLAN_RATE_78MBPS_MCS3_HT20: return 3;
                case WLAN_RATE.WLAN_RATE_117MBPS_MCS4_HT20: return 3;
                case WLAN_RATE.WLAN_RATE_156MBPS_MCS5_HT20: return 3;
                case WLAN_RATE.WLAN_RATE_175p5MBPS_MCS6_HT20: return 3;
                case WLAN_RATE.WLAN_RATE_195MBPS_MCS7_HT20: return 3;
                case WLAN_RATE.WLAN_RATE_40p5MBPS_MCS0_HT40: return 3;
                case WLAN_RATE.WLAN_RATE_81MBPS_MCS1_HT40: return 3;
                case WLAN_RATE.WLAN_RATE_121p5MBPS_MCS2_HT40: return 3;
                case WLAN_RATE.WLAN_RATE_162MBPS_MCS3_HT40: return 3;
                case WLAN_RATE.WLAN_RATE_243MBPS_MCS4_HT40: return 3;
                case WLAN_RATE.WLAN_RATE_324MBPS_MCS5_HT40: return 3;
                case WLAN_RATE.WLAN_RATE_364p5MBPS_MCS6_HT40: return 3;
                case WLAN_RATE.WLAN_RATE_405MBPS_MCS7_HT40: return 3;
                case WLAN_RATE.WLAN_RATE_19p5MBPS_NTXSTS3_MCS0_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_39MBPS_NTXSTS3_MCS1_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_58p5MBPS_NTXSTS3_MCS2_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_78MBPS_NTXSTS3_MCS3_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_117MBPS_NTXSTS3_MCS4_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_156MBPS_NTXSTS3_MCS5_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_175p5MBPS_NTXSTS3_MCS6_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_195MBPS_NTXSTS3_MCS7_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_234MBPS_NTXSTS3_MCS8_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_260MBPS_NTXSTS3_MCS9_VHT20: return 3;
                case WLAN_RATE.WLAN_RATE_40p5MBPS_NTXSTS3_MCS0_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_81MBPS_NTXSTS3_MCS1_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_121p5MBPS_NTXSTS3_MCS2_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_162MBPS_NTXSTS3_MCS3_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_243MBPS_NTXSTS3_MCS4_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_324MBPS_NTXSTS3_MCS5_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_364p5MBPS_NTXSTS3_MCS6_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_405MBPS_NTXSTS3_MCS7_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_486MBPS_NTXSTS3_MCS8_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_540MBPS_NTXSTS3_MCS9_VHT40: return 3;
                case WLAN_RATE.WLAN_RATE_40p5MBPS_NTXSTS3_MCS0_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_81MBPS_NTXSTS3_MCS1_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_121p5MBPS_NTXSTS3_MCS2_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_162MBPS_NTXSTS3_MCS3_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_243MBPS_NTXSTS3_MCS4_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_324MBPS_NTXSTS3_MCS5_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_364p5MBPS_NTXSTS3_MCS6_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_405MBPS_NTXSTS3_MCS7_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_486MBPS_NTXSTS3_MCS8_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_540MBPS_NTXSTS3_MCS9_VHT80: return 3;
                case WLAN_RATE.WLAN_RATE_26MBPS_MCS0_HT20: return 4;
                case WLAN_RATE.WLAN_RATE_52MBPS_MCS1_HT20: return 4;
                case WLAN_RATE.WLAN_RATE_78MBPS_MCS2_HT20: return 4;
                case WLAN_RATE.WLAN_RATE_104MBPS_MCS3_HT20: return 4;
                case WLAN_RATE.WLAN_RATE_156MBPS_MCS4_HT20: return 4;
                case WLAN_RATE.WLAN_RATE_208MBPS_MCS5_HT20: return 4;
                case WLAN_RATE.WLAN_RATE_234MBPS_MCS6_HT20: return 4;
                case WLAN_RATE.WLAN_RATE_260MBPS_MCS7_HT20: return 4;
                case WLAN_RATE.WLAN_RATE_54MBPS_MCS0_HT40: return 4;
                case WLAN_RATE.WLAN_RATE_108MBPS_MCS1_HT40: return 4;
                case WLAN_RATE.WLAN_RATE_162MBPS_MCS2_HT40: return 4;
                case WLAN_RATE.WLAN_RATE_216MBPS_MCS3_HT40: return 4;
                case WLAN_RATE.WLAN_RATE_324MBPS_MCS4_HT40: return 4;
                case WLAN_RATE.WLAN_RATE_432MBPS_MCS5_HT40: return 4;
                case WLAN_RATE.WLAN_RATE_486MBPS_MCS6_HT40: return 4;
                case WLAN_RATE.WLAN_RATE_540MBPS_MCS7_HT40: return 4;
                case WLAN_RATE.WLAN_RATE_26MBPS_NTXSTS4_MCS0_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_52MBPS_NTXSTS4_MCS1_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_78MBPS_NTXSTS4_MCS2_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_104MBPS_NTXSTS4_MCS3_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_156MBPS_NTXSTS4_MCS4_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_208MBPS_NTXSTS4_MCS5_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_234MBPS_NTXSTS4_MCS6_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_260MBPS_NTXSTS4_MCS7_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_312MBPS_NTXSTS4_MCS8_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_346p7MBPS_NTXSTS4_MCS9_VHT20: return 4;
                case WLAN_RATE.WLAN_RATE_54MBPS_NTXSTS4_MCS0_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_108MBPS_NTXSTS4_MCS1_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_162MBPS_NTXSTS4_MCS2_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_216MBPS_NTXSTS4_MCS3_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_324MBPS_NTXSTS4_MCS4_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_432MBPS_NTXSTS4_MCS5_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_486MBPS_NTXSTS4_MCS6_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_540MBPS_NTXSTS4_MCS7_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_648MBPS_NTXSTS4_MCS8_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_720MBPS_NTXSTS4_MCS9_VHT40: return 4;
                case WLAN_RATE.WLAN_RATE_54MBPS_NTXSTS4_MCS0_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_108MBPS_NTXSTS4_MCS1_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_162MBPS_NTXSTS4_MCS2_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_216MBPS_NTXSTS4_MCS3_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_324MBPS_NTXSTS4_MCS4_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_432MBPS_NTXSTS4_MCS5_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_486MBPS_NTXSTS4_MCS6_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_540MBPS_NTXSTS4_MCS7_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_648MBPS_NTXSTS4_MCS8_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_720MBPS_NTXSTS4_MCS9_VHT80: return 4;
                case WLAN_RATE.WLAN_RATE_58p5MBPS_NTXSTS1_MCS0_VHT160:
                case WLAN_RATE.WLAN_RATE_117MBPS_NTXSTS1_MCS1_VHT160:
                case WLAN_RATE.WLAN_RATE_175p5MBPS_NTXSTS1_MCS2_VHT160:
                case WLAN_RATE.WLAN_RATE_234MBPS_NTXSTS1_MCS3_VHT160:
                case WLAN_RATE.WLAN_RATE_351MBPS_NTXSTS1_MCS4_VHT160:
                case WLAN_RATE.WLAN_RATE_468MBPS_NTXSTS1_MCS5_VHT160:
                case WLAN_RATE.WLAN_RATE_526p5MBPS_NTXSTS1_MCS6_VHT160:
                case WLAN_RATE.WLAN_RATE_585MBPS_NTXSTS1_MCS7_VHT160:
                case WLAN_RATE.WLAN_RATE_702MBPS_NTXSTS1_MCS8_VHT160:
                case WLAN_RATE.WLAN_RATE_780MBPS_NTXSTS1_MCS9_VHT160:
                    return 1;
                case WLAN_RATE.WLAN_RATE_117MBPS_NTXSTS2_MCS0_VHT160:
                case WLAN_RATE.WLAN_RATE_234MBPS_NTXSTS2_MCS1_VHT160:
                case WLAN_RATE.WLAN_RATE_351MBPS_NTXSTS2_MCS2_VHT160:
                case WLAN_RATE.WLAN_RATE_468MBPS_NTXSTS2_MCS3_VHT160:
                case WLAN_RATE.WLAN_RATE_702MBPS_NTXSTS2_MCS4_VHT160:
                case WLAN_RATE.WLAN_RATE_936MBPS_NTXSTS2_MCS5_VHT160:
                case WLAN_RATE.WLAN_RATE_1053MBPS_NTXSTS2_MCS6_VHT160:
                case WLAN_RATE.WLAN_RATE_1170MBPS_NTXSTS2_MCS7_VHT160:
                case WLAN_RATE.WLAN_RATE_1404MBPS_NTXSTS2_MCS8_VHT160:
                case WLAN_RATE.WLAN_RATE_1560MBPS_NTXSTS2_MCS9_VHT160:
                    return 2;
                case WLAN_RATE.WLAN_RATE_175p5MBPS_NTXSTS3_MCS0_VHT160:
                case WLAN_RATE.WLAN_RATE_351MBPS_NTXSTS3_MCS1_VHT160:
                case WLAN_RATE.WLAN_RATE_526p5MBPS_NTXSTS3_MCS2_VHT160:
                case WLAN_RATE.WLAN_RATE_702MBPS_NTXSTS3_MCS3_VHT160:
                case WLAN_RATE.WLAN_RATE_1053MBPS_NTXSTS3_MCS4_VHT160:
                case WLAN_RATE.WLAN_RATE_1404MBPS_NTXSTS3_MCS5_VHT160:
                case WLAN_RATE.WLAN_RATE_1579p5MBPS_NTXSTS3_MCS6_VHT160:
                case WLAN_RATE.WLAN_RATE_1755MBPS_NTXSTS3_MCS7_VHT160:
                case WLAN_RATE.WLAN_RATE_2106MBPS_NTXSTS3_MCS8_VHT160:
                case WLAN_RATE.WLAN_RATE_2340MBPS_NTXSTS3_MCS9_VHT160:
                    return 3;
                case WLAN_RATE.WLAN_RATE_234MBPS_NTXSTS4_MCS0_VHT160:
                case WLAN_RATE.WLAN_RATE_468MBPS_NTXSTS4_MCS1_VHT160:
                case WLAN_RATE.WLAN_RATE_702MBPS_NTXSTS4_MCS2_VHT160:
                case WLAN_RATE.WLAN_RATE_936MBPS_NTXSTS4_MCS3_VHT160:
                case WLAN_RATE.WLAN_RATE_1404MBPS_NTXSTS4_MCS4_VHT160:
                case WLAN_RATE.WLAN_RATE_1872MBPS_NTXSTS4_MCS5_VHT160:
                case WLAN_RATE.WLAN_RATE_2106MBPS_NTXSTS4_MCS6_VHT160:
                case WLAN_RATE.WLAN_RATE_2340MBPS_NTXSTS4_MCS7_VHT160:
                case WLAN_RATE.WLAN_RATE_2808MBPS_NTXSTS4_MCS8_VHT160:
                case WLAN_RATE.WLAN_RATE_3120MBPS_NTXSTS4_MCS9_VHT160:
                    return 4;
                case WLAN_RATE.WLAN_RATE_58p5MBPS_NTXSTS1_MCS0_VHT80_80:
                case WLAN_RATE.WLAN_RATE_117MBPS_NTXSTS1_MCS1_VHT80_80:
                case WLAN_RATE.WLAN_RATE_175p5MBPS_NTXSTS1_MCS2_VHT80_80:
                case WLAN_RATE.WLAN_RATE_234MBPS_NTXSTS1_MCS3_VHT80_80:
                case WLAN_RATE.WLAN_RATE_351MBPS_NTXSTS1_MCS4_VHT80_80:
                case WLAN_RATE.WLAN_RATE_468MBPS_NTXSTS1_MCS5_VHT80_80:
                case WLAN_RATE.WLAN_RATE_526p5MBPS_NTXSTS1_MCS6_VHT80_80:
                case WLAN_RATE.WLAN_RATE_585MBPS_NTXSTS1_MCS7_VHT80_80:
                case WLAN_RATE.WLAN_RATE_702MBPS_NTXSTS1_MCS8_VHT80_80:
                case WLAN_RATE.WLAN_RATE_780MBPS_NTXSTS1_MCS9_VHT80_80:
                    return 1;
                case WLAN_RATE.WLAN_RATE_117MBPS_NTXSTS2_MCS0_VHT80_80:
                case WLAN_RATE.WLAN_RATE_234MBPS_NTXSTS2_MCS1_VHT80_80:
                case WLAN_RATE.WLAN_RATE_351MBPS_NTXSTS2_MCS2_VHT80_80:
                case WLAN_RATE.WLAN_RATE_468MBPS_NTXSTS2_MCS3_VHT80_80:
                case WLAN_RATE.WLAN_RATE_702MBPS_NTXSTS2_MCS4_VHT80_80:
                case WLAN_RATE.WLAN_RATE_936MBPS_NTXSTS2_MCS5_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1053MBPS_NTXSTS2_MCS6_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1170MBPS_NTXSTS2_MCS7_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1404MBPS_NTXSTS2_MCS8_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1560MBPS_NTXSTS2_MCS9_VHT80_80:
                    return 2;
                case WLAN_RATE.WLAN_RATE_175p5MBPS_NTXSTS3_MCS0_VHT80_80:
                case WLAN_RATE.WLAN_RATE_351MBPS_NTXSTS3_MCS1_VHT80_80:
                case WLAN_RATE.WLAN_RATE_526p5MBPS_NTXSTS3_MCS2_VHT80_80:
                case WLAN_RATE.WLAN_RATE_702MBPS_NTXSTS3_MCS3_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1053MBPS_NTXSTS3_MCS4_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1404MBPS_NTXSTS3_MCS5_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1579p5MBPS_NTXSTS3_MCS6_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1755MBPS_NTXSTS3_MCS7_VHT80_80:
                case WLAN_RATE.WLAN_RATE_2106MBPS_NTXSTS3_MCS8_VHT80_80:
                case WLAN_RATE.WLAN_RATE_2340MBPS_NTXSTS3_MCS9_VHT80_80:
                    return 3;
                case WLAN_RATE.WLAN_RATE_234MBPS_NTXSTS4_MCS0_VHT80_80:
                case WLAN_RATE.WLAN_RATE_468MBPS_NTXSTS4_MCS1_VHT80_80:
                case WLAN_RATE.WLAN_RATE_702MBPS_NTXSTS4_MCS2_VHT80_80:
                case WLAN_RATE.WLAN_RATE_936MBPS_NTXSTS4_MCS3_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1404MBPS_NTXSTS4_MCS4_VHT80_80:
                case WLAN_RATE.WLAN_RATE_1872MBPS_NTXSTS4_MCS5_VHT80_80:
                case WLAN_RATE.WLAN_RATE_2106MBPS_NTXSTS4_MCS6_VHT80_80:
                case WLAN_RATE.WLAN_RATE_2340MBPS_NTXSTS4_MCS7_VHT80_80:
                case WLAN_RATE.WLAN_RATE_2808MBPS_NTXSTS4_MCS8_VHT80_80:
                case WLAN_RATE.WLAN_RATE_3120MBPS_NTXSTS4_MCS9_VHT80_80:
                    return 4;
                default: return 0;
            }
        }
                        private double GetRxcbStateFreqShift(Phone.WLAN_Gen6_ChannelBondingState cbState, WLAN_RATE rate)
        {
		    double freqShift=0;
            switch(cbState){
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHAINS_SEGMENT0_20MHZ_LopoweredHighMrc:
                    switch(rxRateBW(rate)){
						case 20:
							freqShift=-30;
							break;
						case 40:
							freqShift=-20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHAINS_SEGMENT0_20MHZ_Combined:
                    switch(rxRateBW(rate)){
						case 20:
							freqShift=-10;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHAINS_SEGMENT1_20MHZ_LopoweredHighMrc:
                    switch(rxRateBW(rate)){
						case 20:
							freqShift=10;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHAINS_SEGMENT1_20MHZ_HighpowredLowMrc:
                    switch(rxRateBW(rate)){
						case 20:
							freqShift=30;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TRI_CHAINS_SEGMENT0_20MHZ_LopoweredHighMrc:
                    switch(rxRateBW(rate)){
						case 20:
							freqShift=-30;
							break;
						case 40:
							freqShift=-20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TRI_CHAINS_SEGMENT0_20MHZ_Combined:
                    switch(rxRateBW(rate)){
						case 20:
							freqShift=-10;
							break;
						case 40:
							freqShift=-20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TRI_CHAINS_SEGMENT1_20MHZ_LopoweredHighMrc:
                    switch(rxRateBW(rate)){
						case 20:
							freqShift=10;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TRI_CHAINS_SEGMENT1_20MHZ_Combined:
                    switch(rxRateBW(rate)){
						case 20:
							freqShift=30;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				}

            return freqShift;
		    
		}
				            private double GetRxcbStateFreqShift2(Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_UniversalRateBW rateBw)
        {
		    double freqShift=0;
            switch(cbState){
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHAINS_SEGMENT0_20MHZ_LopoweredHighMrc:
                    switch(rxRateBW(rateBw)){
						case 20:
							freqShift=-30;
							break;
						case 40:
							freqShift=-20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHAINS_SEGMENT0_20MHZ_Combined:
                    switch(rxRateBW(rateBw)){
						case 20:
							freqShift=-10;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHAINS_SEGMENT1_20MHZ_LopoweredHighMrc:
                    switch(rxRateBW(rateBw)){
						case 20:
							freqShift=10;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHAINS_SEGMENT1_20MHZ_HighpowredLowMrc:
                    switch(rxRateBW(rateBw)){
						case 20:
							freqShift=30;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TRI_CHAINS_SEGMENT0_20MHZ_LopoweredHighMrc:
                    switch(rxRateBW(rateBw)){
						case 20:
							freqShift=-30;
							break;
						case 40:
							freqShift=-20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TRI_CHAINS_SEGMENT0_20MHZ_Combined:
                    switch(rxRateBW(rateBw)){
						case 20:
							freqShift=-10;
							break;
						case 40:
							freqShift=-20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TRI_CHAINS_SEGMENT1_20MHZ_LopoweredHighMrc:
                    switch(rxRateBW(rateBw)){
						case 20:
							freqShift=10;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
				case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_TRI_CHAINS_SEGMENT1_20MHZ_Combined:
                    switch(rxRateBW(rateBw)){
						case 20:
							freqShift=30;
							break;
						case 40:
							freqShift=20;
							break;
						case 80:
							freqShift=-1;
							break;
						case 160:
							freqShift=0;
							break;
						}
					break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT0_20MHZ_LopoweredHighMrc:
                    switch (rxRateBW(rateBw      ))
                    {
                        case 20:
                            freqShift = -30;
                            break;
                        case 40:
                            freqShift = -20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT0_20MHZ_Combined:
                    switch (rxRateBW(rateBw      ))
                    {
                        case 20:
                            freqShift = -10;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT1_20MHZ_LopoweredHighMrc:
                    switch (rxRateBW(rateBw      ))
                    {
                        case 20:
                            freqShift = 10;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT1_20MHZ_HighpowredLowMrc:
                    switch (rxRateBW(rateBw      ))
                    {
                        case 20:
                            freqShift = 30;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT2_20MHZ_LopoweredHighMrc:
                    switch (rxRateBW(rateBw      ))
                    {
                        case 20:
                            freqShift = -30;
                            break;
                        case 40:
                            freqShift = -20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT2_20MHZ_Combined:
                    switch (rxRateBW(rateBw      ))
                    {
                        case 20:
                            freqShift = -10;
                            break;
                        case 40:
                            freqShift = -20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT3_20MHZ_LopoweredHighMrc:
                    switch (rxRateBW(rateBw      ))
                    {
                        case 20:
                            freqShift = 10;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT3_20MHZ_Combined:
                    switch (rxRateBW(rateBw      ))
                    {
                        case 20:
                            freqShift = 30;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT4_20MHZ_LopoweredHighMrc:
                    switch (rxRateBW(rateBw))
                    {
                        case 20:
                            freqShift = -30;
                            break;
                        case 40:
                            freqShift = -20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT4_20MHZ_Combined:
                    switch (rxRateBW(rateBw))
                    {
                        case 20:
                            freqShift = -10;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT5_20MHZ_LopoweredHighMrc:
                    switch (rxRateBW(rateBw))
                    {
                        case 20:
                            freqShift = 10;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT5_20MHZ_HighpowredLowMrc:
                    switch (rxRateBW(rateBw))
                    {
                        case 20:
                            freqShift = 30;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT6_20MHZ_LopoweredHighMrc:
                    switch (rxRateBW(rateBw))
                    {
                        case 20:
                            freqShift = -30;
                            break;
                        case 40:
                            freqShift = -20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT6_20MHZ_Combined:
                    switch (rxRateBW(rateBw))
                    {
                        case 20:
                            freqShift = -10;
                            break;
                        case 40:
                            freqShift = -20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT7_20MHZ_LopoweredHighMrc:
                    switch (rxRateBW(rateBw))
                    {
                        case 20:
                            freqShift = 10;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_QUAD_CHAINS_SEGMENT7_20MHZ_Combined:
                    switch (rxRateBW(rateBw))
                    {
                        case 20:
                            freqShift = 30;
                            break;
                        case 40:
                            freqShift = 20;
                            break;
                        case 80:
                            freqShift = -1;
                            break;
                        case 160:
                            freqShift = 0;
                            break;
                    }
                    break;
                }

            return freqShift;
		    
		}
        #endregion
	}
}
