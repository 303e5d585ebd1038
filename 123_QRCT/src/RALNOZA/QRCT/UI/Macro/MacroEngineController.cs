/*
 * Drives macro recording, playback, saving and per-panel state for the command panels of the main
 * window, on behalf of the toolbar command layer. Each record, open, save-state or load-state call
 * replaces the macroEngine field with a fresh engine whose log, warning and error events go to the
 * shared logger. Later stop, play and save calls act on whichever engine was created last.
 * currentMacro holds the macro produced by stopping a recording or by loading, and
 * lastRecordedQRCTControl remembers the panel a recording started on so playback can reopen it.
 * Panels are matched through a comma-joined category, technology and display name.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Macro;
using RALNOZA.QRCT.ModuleLib.Module;
using RALNOZA.QRCT.UI.Mvvm;
using System.Collections.Generic;
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Macro
{
    public class MacroEngineController
    {
        /// <summary>
        /// Replaced on every record, open, save-state and load-state call. It is null until the
        /// first of these, which keeps IsRecording and IsPlayingBack false.
        /// </summary>
        private IMacroEngine macroEngine;
        /// <summary>
        /// Set by StopRecording, OpenSavedMacro and LoadState; null means no macro is loaded, which
        /// disables play and save in the toolbar.
        /// </summary>
        private IMacro currentMacro;
        CommandControl commandControl;
        /// <summary>
        /// Panel that was current when the last recording started. OpenSavedMacro clears it so
        /// playback falls back to finding the panel by the macro's names.
        /// </summary>
        IQRCTControl lastRecordedQRCTControl;

        public MacroEngineController()
        {
        }

        internal bool IsRecording
        {
            get
            {
                if (macroEngine != null && macroEngine.IsRecording)
                    return true;

                return false;
            }
        }

        internal bool IsPlayingBack
        {
            get
            {
                if (macroEngine != null && macroEngine.IsPlayingMacro)
                    return true;

                return false;
            }
        }

        internal bool IsAMacroCurrentlyLoaded
        {
            get
            {
                return currentMacro != null;
            }
        }

        internal bool IsAnyTabOpened
        {
            get
            {
                return CommandCtrl.CurrentCommandPanel != null;
            }
        }

        /// <summary>
        /// Shows only the file name part of FilePath; with no macro, or a blank FilePath, it yields
        /// "Un-named".
        /// </summary>
        internal string MacroFile
        {
            get
            {
                string macroFileName = "Un-named";

                if (currentMacro != null && !string.IsNullOrWhiteSpace(currentMacro.FilePath))
                {
                    macroFileName = Path.GetFileName(currentMacro.FilePath);
                }

                return macroFileName;
            }
        }

        /// <summary>
        /// Empty when no macro is loaded, otherwise the macro's Alias.
        /// </summary>
        internal string PanelName
        {
            get
            {
                string panelName = string.Empty;
                if (currentMacro != null)
                {
                    panelName = currentMacro.Alias;
                }

                return panelName;
            }
        }

        /// <summary>
        /// Looked up once by the name "CommandCtrl" under the main window and cached, so later
        /// calls reuse that first result.
        /// </summary>
        internal CommandControl CommandCtrl
        {
            get
            {
                if (commandControl == null)
                    commandControl = Application.Current.MainWindow.FindChildByName<CommandControl>("CommandCtrl");

                return commandControl;
            }
        }

        /// <summary>
        /// Starts on an engine bound to the command tabs control. With an open panel it records the
        /// panel's display name, its saved state when the panel implements IPanelState (otherwise
        /// null), and its unique name. With no panel it records without them.
        /// </summary>
        internal void StartRecordingNewMacro()
        {
            macroEngine = InitializeNewMacroEngine();
            if (CommandCtrl.CurrentCommandPanel != null)
            {
                var uniqueName = GenrateUniqueName(CommandCtrl.CurrentCommandPanel);
                var ctrlState = CommandCtrl.CurrentCommandPanel as IPanelState;
                if (ctrlState != null)
                    macroEngine.StartRecording(CommandCtrl.CurrentCommandPanel.DisplayName, ctrlState.SavePanelState(), uniqueName);
                else
                    macroEngine.StartRecording(CommandCtrl.CurrentCommandPanel.DisplayName, null, uniqueName);
            }
            else
                macroEngine.StartRecording();
            // Remembered even when null, so PlayLoadedMacro knows whether it can reopen this panel
            // directly.
            lastRecordedQRCTControl = CommandCtrl.CurrentCommandPanel;
        }

        internal void PlayLoadedMacro()
        {
            // There are three routes. A panel remembered from recording is reopened directly. A
            // macro with a non-empty Alias is matched to its panel and played with control
            // highlighting. Anything else is only logged as an error.
            if(lastRecordedQRCTControl != null)
            {
                {
                    CommandCtrl.InitiateMessageSend(ControlArea.Command, "SHOW_COMMAND", lastRecordedQRCTControl);
                    // Blocks the calling thread until the command control reports the requested
                    // panel as current, so playback starts against that panel.
                    while (CommandCtrl.CurrentCommandPanel != lastRecordedQRCTControl) { }
                }
                macroEngine.PlayMacro(currentMacro);
            }
            else if (!string.IsNullOrEmpty(currentMacro.Alias))
            {
                ActivatePanelAndPlayMacro(true, null);
            }
            else
            {
                MacroEngine_ErrorMessageEvent(string.Format("Cannot Play Macro"), new EventArgs());
            }
        }

        internal void StopPlayback()
        {
            macroEngine.StopPlayback();
        }

        internal void StopRecording()
        {
            // The macro returned by the engine becomes the loaded macro, which enables play and
            // save.
            currentMacro = macroEngine.StopRecording();
        }

        internal void OpenSavedMacro()
        {
            macroEngine = InitializeNewMacroEngine();
            currentMacro = macroEngine.LoadMacro();
            // Cleared so playback of a loaded macro goes through its Alias and the saved initial
            // state rather than a previously recorded panel.
            lastRecordedQRCTControl = null;
        }

        internal void SaveLoadedMacro()
        {
            macroEngine.SaveMacro();
        }

        internal IEnumerable<IQRCTControl> LoadedQRCTControls
        {
            get
            {
                return CommandCtrl.LoadedQRCTControls;
            }
        }

        /// <summary>
        /// Unlike recording, the engine here is bound to the panel's own control, and the state is
        /// saved under the panel's display name and unique name.
        /// </summary>
        internal void SaveState(IQRCTControlEx<UserControl> qRCTControl)
        {
            if (qRCTControl != null)
            {
                var uniqueName = GenrateUniqueName(qRCTControl);
                macroEngine = InitializeNewMacroEngine(qRCTControl.Control);
                macroEngine.SaveState(qRCTControl.DisplayName, uniqueName);
            }
            else
            { 
                LoggerFactory.Logger.LogMessage("Can not save state, no command Panel is not active.", LogCategory.Error);
            }
        }

        internal void LoadState(IQRCTControlEx<UserControl> qRCTControl)
        {
            macroEngine = InitializeNewMacroEngine(qRCTControl.Control);
            currentMacro = macroEngine.LoadState();
            if (currentMacro != null)
            {
                // Plays the state only when its stored unique name resolves to this same panel
                // instance; otherwise the mismatch is logged. Playback here runs without
                // highlighting.
                if (GetQRCTControl(currentMacro.UniqueName) == qRCTControl)
                {
                    ActivatePanelAndPlayMacro(false, qRCTControl);
                }
                else
                {
                    LoggerFactory.Logger.LogMessage(string.Format("Loaded state file does not belong to this '{0}' panel.", GenrateUniqueName(qRCTControl)), LogCategory.Error);
                }
            }
        }

        /// <summary>
        /// Shows the panel and waits until it is current. It restores the macro's initial state
        /// only when the panel supports IPanelState and a state was stored, then plays.
        /// isHighlightControls is true from PlayLoadedMacro and false from LoadState.
        /// </summary>
        private void ActivatePanelAndPlayMacro(bool isHighlightControls, IQRCTControlEx<UserControl> qRCTControl)
        {
            var control = qRCTControl ?? GetControl();
            if (control != null)
            {
                CommandCtrl.InitiateMessageSend(ControlArea.Command, "SHOW_COMMAND", control);
                while (CommandCtrl.CurrentCommandPanel != control) { }
                if (control is IPanelState)
                {
                    if (currentMacro.InitialState != null)
                        (control as IPanelState).LoadPanelState(currentMacro.InitialState);
                }
                macroEngine.PlayMacro(currentMacro, isHighlightControls);
            }
            else
            {
                MacroEngine_ErrorMessageEvent(string.Format("Could not find Panel associated with Macro: {0}", currentMacro.Alias), new EventArgs());
            }
        }

        /// <summary>
        /// Prefers an exact match on the macro's unique name. It falls back to the first control in
        /// the selection control's list whose display name equals the macro's Alias.
        /// </summary>
        private IQRCTControl GetControl()
        {
            var selectionCtrl = Application.Current.MainWindow.FindChildByName<SelectionControl>("SelectionCtrl");
            var control = GetQRCTControl(currentMacro.UniqueName);
            if (control == null)
            {
                control = selectionCtrl.LoadedIQRCTControls.FirstOrDefault(_ctrl => _ctrl.DisplayName == currentMacro.Alias);
            }
            return control;
        }

        /// <summary>
        /// Builds "category,technology,displayName": category Cmd, technology T1 and name Reset
        /// give "Cmd,T1,Reset". GetQRCTControl splits this back apart.
        /// </summary>
        private string GenrateUniqueName(IQRCTControl control)
        {
            var uniqueName = string.Format("{0},{1},{2}", ModuleFactory.ModuleController.FindControlCategory(control), control.Technology, control.DisplayName);
            return uniqueName; 
        }

        private IQRCTControl GetQRCTControl(string uniqueName)
        {
            // Only exactly three parts are accepted, so a display name containing a comma, as in
            // "Cmd,T1,Re,set", splits into four and returns null.
            var info = uniqueName.Split(',');
            if (info.Length == 3)
            {
                return ModuleFactory.ModuleController.GetQRCTControl(info[0], info[1], info[2]);
            }
            return null;
        }

        private void MacroEngine_ErrorMessageEvent(string errorMessage, EventArgs e)
        {
            LoggerFactory.Logger.LogMessage(errorMessage, LogCategory.Error);
        }

        private void MacroEngine_LogMessageEvent(string message, EventArgs e)
        {
            LoggerFactory.Logger.LogMessage(message, LogCategory.Info);
        }

        private void MacroEngine_WarningMessageEvent(string warningMessage, EventArgs e)
        {
            LoggerFactory.Logger.LogMessage(warningMessage, LogCategory.Warning);
        }

        /// <summary>
        /// Engine events map to logger categories: log messages to Info, errors to Error, warnings
        /// to Warning.
        /// </summary>
        private IMacroEngine InitializeNewMacroEngine(FrameworkElement frameworkElement)
        {
            var macroEngine = MacroFactory.GetMacroEngine(frameworkElement);
            macroEngine.LogMessageEvent += MacroEngine_LogMessageEvent;
            macroEngine.ErrorMessageEvent += MacroEngine_ErrorMessageEvent;
            macroEngine.WarningMessageEvent += MacroEngine_WarningMessageEvent;

            return macroEngine;
        }

        private IMacroEngine InitializeNewMacroEngine()
        {
            // Engines for recording and for opening macros are bound to the command tabs control.
            return InitializeNewMacroEngine(CommandCtrl.CommandTabsControl);
        }
    }
}
