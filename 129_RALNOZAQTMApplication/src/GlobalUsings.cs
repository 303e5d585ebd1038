// The later version keeps the trace log and the message dialog in RALNOZA.QsprShared; the earlier
// version's files use them without a using directive.
global using RALNOZA.QsprShared.Trace;
global using RALNOZA.QsprShared.Dialogs;
// The tree classes compiled from 134_RALNOZACompareTestTree keep that part's namespace.
global using RALNOZA.CompareTestTree;
// The application's own namespaces, which its earlier files use without a using directive.
global using RALNOZA.QTMApplication;
global using RALNOZA.QTMApplication.Registry;
global using RALNOZA.QTMApplication.TestConditions;
global using ManagedQSPR;
global using RALNOZA.QsprShared.Config;
// Files shared with the later WPF version name this version's main window QTM and its UltraTree
// test-tree view by the later names; QTM and TTDUltraTreeView create them with themselves.
global using QSPRMainWindow = RALNOZA.QTMApplication.QTM;
global using TTDWpfTreeView = RALNOZA.QTMApplication.TTDUltraTreeView;
// QTMUtility/QsprUtility (QsprMiscShared) and PathUtils (RALNOZA.QSPR), used without a using directive.
global using QsprMiscShared.Utilities;
global using RALNOZA.QSPR;
global using RALNOZA.QTMApplication.Scenarios;
