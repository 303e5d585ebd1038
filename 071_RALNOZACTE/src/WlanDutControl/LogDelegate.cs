/*
 * Defines the callback signature for passing one log message string.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public delegate void LogMessageDelegate(string msg);
}
