/*
 * Macro description with alias, unique name, starting panel state and file path, plus a signature
 * for error message callbacks.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
namespace RALNOZA.QRCT.ModuleLib.Macro
{
    public delegate void ErrorMessageHandler(string errorMessage, System.EventArgs e);

    public interface IMacro
    {
        string Alias { get; }
        string UniqueName { get; }
        PanelCollection InitialState { get; set; }
        string FilePath { get; set; }
    }
}
