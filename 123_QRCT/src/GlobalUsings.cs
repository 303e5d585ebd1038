// Names the QRCT pages (namespace QRCT.GUI) use from elsewhere: the FTM data sizes of the UI (RALNOZA.QRCT.UI.Logs) and the chart choice and custom-API position of the custom XML pages (006).
global using FTMDATASIZE = RALNOZA.QRCT.UI.Logs.FTMDATASIZE;
global using FTM_LOG_FIELD_CHART_CHOICE = RALNOZA.QRCT.CustomXML.Legacy.FTM_LOG_FIELD_CHART_CHOICE;
global using QRCTCUSTOMAPIPOSITION = RALNOZA.QRCT.CustomXML.Legacy.QRCTCUSTOMAPIPOSITION;
// The QMSL library mode (QPHONEMS, QPST, ...) the QRCT pages read from the main frame: 124's QmslLibraryMode.
global using QMSL_LIBRARY_MODE = RALNOZA.QRCT.ModuleLib.Interfaces.QmslLibraryMode;
