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

namespace QRCT.Utility { }
namespace QRCT.ExternalDevice { }
namespace QRCT.Protocol { }
namespace QRCT.qmsl_interface_lib { }
namespace QRCT.Utilities.QCHARTUTILITIES { }
namespace QRCT.Utilities.IGLog { }
namespace QRCT.MyControls { }
// The outside QMSL library's namespace: pageCDMA2000 and pageFTM_Sequencer name it and take no type from it.
namespace QMSL { }
// Namespaces of the full product that the GSM, LTE and MediaFLO frames and pages name in a using
// directive and take no type from.
namespace Global { }
namespace QCN { }
namespace xoogler { }
namespace WELVIRIO.FTMCommands { }
