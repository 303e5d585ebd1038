// The later version keeps the trace log and the message dialog in RALNOZA.QsprShared; the earlier
// version's files use them without a using directive.
global using RALNOZA.QsprShared.Trace;
global using RALNOZA.QsprShared.Dialogs;
