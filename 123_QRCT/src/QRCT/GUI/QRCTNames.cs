// Names the QRCT pages use from elsewhere: the EVDO settings of the custom XML pages (006), and namespaces
// of the full product that the pages name in a using directive but take no type from.
global using EVDO_DRC_LOCK_PERIOD = RALNOZA.QRCT.CustomXML.Legacy.EVDO_DRC_LOCK_PERIOD;
global using EVDO_DRC_LOCK_LENGTH = RALNOZA.QRCT.CustomXML.Legacy.EVDO_DRC_LOCK_LENGTH;
global using EVDO_MAC_ACK_Mode_Enum = RALNOZA.QRCT.CustomXML.Legacy.EVDO_MAC_ACK_Mode_Enum;
global using EVDO_RAB_LENGTH = RALNOZA.QRCT.CustomXML.Legacy.EVDO_RAB_LENGTH;
global using EVDO_REVA_ACCESS_RATE = RALNOZA.QRCT.CustomXML.Legacy.EVDO_REVA_ACCESS_RATE;
global using EVDO_REVA_ARQ_MODE = RALNOZA.QRCT.CustomXML.Legacy.EVDO_REVA_ARQ_MODE;
global using EVDO_REVA_CAPACITY = RALNOZA.QRCT.CustomXML.Legacy.EVDO_REVA_CAPACITY;
global using EVDO_REVA_DRC_LENGTH = RALNOZA.QRCT.CustomXML.Legacy.EVDO_REVA_DRC_LENGTH;
global using EVDO_REVA_DRC_LOCK_LENGTH = RALNOZA.QRCT.CustomXML.Legacy.EVDO_REVA_DRC_LOCK_LENGTH;
global using EVDO_REVA_PREAMBLE_LENGTH = RALNOZA.QRCT.CustomXML.Legacy.EVDO_REVA_PREAMBLE_LENGTH;
global using EVDO_REVA_RPC_STEP = RALNOZA.QRCT.CustomXML.Legacy.EVDO_REVA_RPC_STEP;
// The BER session pages' enums, the same as 037's cellular constants (its newer names, same members).
global using FTM_GSM_BER_DCCH_BAND = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmGsmBerDcchBand;
global using FTM_GSM_BER_TCH_LOOPBACK_TYPE = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmGsmBerTchLoopbackType;
global using FTM_GSM_BER_TCH_MODE = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmGsmBerTchMode;
global using FTM_GSM_BER_TCH_SLOT = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmGsmBerTchSlot;
global using FTM_HSDPA_BLER_DSCH_HARQ_SoftBits = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmHsdpaBlerDschHarqSoftBits;
global using FTM_WCDMA_BER_N312_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmWcdmaBerN312;
global using FTM_WCDMA_BER_N313_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmWcdmaBerN313;
global using FTM_WCDMA_BER_N315_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmWcdmaBerN315;
global using FTM_WCDMA_BER_PCA_Size_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmWcdmaBerStepSize;
global using FTM_WCDMA_BER_PCA_Type_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmWcdmaBerPcaType;
global using FTM_WCDMA_BER_RMC_Type_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmWcdmaBerRmcType;
global using FTM_WCDMA_BER_RMC_DL_TFCS_CONFIG_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmBerRmcDlTfcsConfig;
global using FTM_WCDMA_BER_RMC_UL_TFCS_CONFIG_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmBerRmcUlTfcsConfig;
global using FTM_TDSCDMA_BER_RMC_DL_TFCS_CONFIG_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmBerRmcDlTfcsConfig;
global using FTM_TDSCDMA_BER_RMC_UL_TFCS_CONFIG_Enum = RALNOZA.QRCT.Technologies.Cellular.Constants.FtmBerRmcUlTfcsConfig;

namespace QRCT.Utility { }
namespace QRCT.ExternalDevice { }
namespace QRCT.Protocol { }
namespace QRCT.qmsl_interface_lib { }
namespace QRCT.Utilities.QCHARTUTILITIES { }
namespace QRCT.Utilities.IGLog { }
namespace QRCT.MyControls { }
// Namespaces the BER session pages name in a using directive (OBVIRO's FTM services, whose GSM BER enums and
// mode id are 037's and 123's; QComLib; the HSDPA BER enums, 037's) and take no type from.
namespace OBVIRO.Services.FTM { }
namespace QComLib { }
namespace QLIB_FTM_HSDPA_BER { }
// Namespaces of the full product that basicViewWCDMA names in a using directive and takes no type from.
namespace QRCT.GUI.common { }
namespace QRCT.GUI.pages.Common_Header_Files { }
namespace QRCT.GUI.pages.RF.PagePower { }
// The outside QMSL library's namespace: pageCDMA2000 and pageFTM_Sequencer name it and take no type from it.
namespace QMSL { }
// Namespaces of the full product that the GSM, LTE and MediaFLO frames and pages name in a using
// directive and take no type from.
namespace Global { }
namespace QCN { }
namespace xoogler { }
namespace WELVIRIO.FTMCommands { }
// More namespaces of the full product and of outside libraries (QCAT, QLIB, Codejock, TeeChart) that
// the pages, frames and WPF views name in a using directive and take no type from.
namespace Airborn { }
namespace AxXtremeReportControl { }
namespace BalambanTechGen { }
namespace C_FTM { }
namespace CommandCenter { }
namespace CommandInterface.QmslMessages { }
namespace EDIT_CONTROLS { }
namespace Interop.XtremeCommandBars { }
namespace Interop.XtremeSuiteControls { }
namespace Passport { }
namespace QCAT.SUPPORT { }
namespace QCAT.UI.Extension { }
namespace QCT.CommandCenter { }
namespace QCT.Config { }
namespace QCT.Diag { }
namespace QCT.DiagPacket { }
namespace QCT.Mask { }
namespace QLIB { }
namespace QLIB_TEST_API { }
namespace QLIB_WLAN_REG_INFO { }
namespace QLib2K { }
namespace QMSL.Advanced { }
namespace QMSL_CS { }
namespace QRCT.Configuration { }
namespace QRCT.Controls.BasicTestView { }
namespace QRCT.DIAG { }
namespace QRCT.DataModel { }
namespace QRCT.ExternDevice.AMSS { }
namespace QRCT.GUI.QCAT30 { }
namespace QRCT.GUI.pages.FTM_AP { }
namespace QRCT.GUICommon.CommonApi { }
namespace QRCT.GUICommon.CommonControls.RF.commonPage { }
namespace QRCT.GUICommon.Controls { }
namespace QRCT.IntfLayers { }
namespace QRCT.Misc { }
namespace QRCT.QLib { }
namespace QRCT.QMSLWrapper { }
namespace QRCT.SYS { }
namespace QRCT.XtraMSL { }
namespace QRCT.properties { }
namespace QRCT_Wrapper { }
namespace RALNOZA.QRCT.ModuleLib.Constants.Arguments { }
namespace RALNOZA.QRCT.ModuleLib.Controllers { }
namespace RALNOZA.QRCT.ModuleLib.DLF { }
namespace RALNOZA.QRCT.ModuleLib.Extensions { }
namespace RALNOZA.QRCT.ModuleLib.Logger { }
namespace RALNOZA.QRCT.ModuleLib.Messages.Global { }
namespace RALNOZA.QRCT.ModuleLib.Messages.MSMMessages { }
namespace RALNOZA.QRCT.ModuleLib.Messages.QDLMessages { }
namespace RALNOZA.QRCT.ModuleLib.Messages.UDTMessages { }
namespace RALNOZA.QRCT.ModuleLib.OEMWrapper { }
namespace RALNOZA.QRCT.ModuleLib.Parsers.F3 { }
namespace RALNOZA.QRCT.ModuleLib.QMSL { }
namespace RALNOZA.QRCT.UI.Common { }
namespace RALNOZA.QRCT.UI.Events { }
namespace RALNOZA.QRCT.UI.Instruments { }
namespace RALNOZA.WPF.Controls.CustomControls.Interfaces { }
namespace Steema.TeeChart.Functions { }
namespace WELVIRIO.CUSTOM { }
namespace WELVIRIO.Controls { }
namespace WELVIRIO.Exceptions { }
namespace WELVIRIO.clsActionScript { }
namespace xoogler.protocols { }
namespace xoogler.strings { }
