/*
 * Contract for recording and replaying macros. Recording starts with a name, a starting panel
 * state and a unique name, and StopRecording returns the IMacro. PlayMacro replays one, optionally
 * highlighting controls, and IsRecording and IsPlayingMacro report the current mode. Log, warning
 * and error events carry messages, and macros and panel states can be saved and loaded.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.ModuleLib.Macro
{
    public delegate void LogMessageHandler(string message, System.EventArgs e);
    public delegate void WarningMessageHandler(string warningMessage, System.EventArgs e);


    public interface IMacroEngine
    {        
        event LogMessageHandler LogMessageEvent;
        event ErrorMessageHandler ErrorMessageEvent;
        event WarningMessageHandler WarningMessageEvent;

        bool IsRecording { get; }
        bool IsPlayingMacro { get; }

        void StartRecording(string macroName, PanelCollection initialState, string uniqueName);
        void StartRecording();
        IMacro StopRecording();
        void StopPlayback();

        IMacro LoadMacro();
        void SaveMacro();

        void SaveState(string macroName, string uniqueName);
        IMacro LoadState();

        void PlayMacro(IMacro macro);
        void PlayMacro(IMacro macro, bool isHighlightControls);
    }
}
