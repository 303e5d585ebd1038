/*
 * Sits between the toolbar view model and MacroEngineController, adding confirmation dialogs and
 * the rules that decide which toolbar actions are enabled. The Can* methods combine the
 * controller's recording, playback, loaded-macro and open-tab flags. As a result, recording and
 * playback exclude each other, and opening, saving and starting a recording are disabled while a
 * recording runs.
 */
using System.Windows;

namespace RALNOZA.QRCT.UI.Macro
{
    public class MacroToolbarCommands
    {
        private readonly MacroEngineController _macroEngineController;

        public MacroToolbarCommands(MacroEngineController macroEngineController)
        {
            _macroEngineController = macroEngineController;
        }

        /// <summary>
        /// Returns true only when recording actually began. Declining the dialog over an already
        /// loaded macro returns false and leaves that macro in place.
        /// </summary>
        internal bool StartRecording()
        {
            if (_macroEngineController.IsAMacroCurrentlyLoaded)
            {
                MessageBoxResult result = MessageBox.Show("A macro is already loaded. Do you want to start recording a new Macro?", "Record new Macro", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    _macroEngineController.StartRecordingNewMacro();
                    return true;
                }
            }
            else
            {
                _macroEngineController.StartRecordingNewMacro();
                return true;
            }
            return false;
        }

        internal bool CanStartRecording()
        {
            // Recording needs an open command tab and no recording or playback already running.
            return !_macroEngineController.IsRecording && _macroEngineController.IsAnyTabOpened && !_macroEngineController.IsPlayingBack;
        }

        internal bool CanPlayMacro()
        {
            return !_macroEngineController.IsRecording && _macroEngineController.IsAMacroCurrentlyLoaded && !_macroEngineController.IsPlayingBack;
        }

        internal void PlayMacro()
        {
            _macroEngineController.PlayLoadedMacro();
        }

        internal bool StopRecording()
        {
            // Any exception from stopping is swallowed and reported only as a false result.
            try
            {
                _macroEngineController.StopRecording();
                return true;
            }
            catch
            { 
                //Do nothing
                return false;
            }
        }

        internal bool CanStopRecording()
        {
            return _macroEngineController.IsRecording;
        }

        internal bool CanStopPlayback()
        {
            return _macroEngineController.IsPlayingBack;
        }

        internal void StopPlayback()
        {
            _macroEngineController.StopPlayback();
        }

        internal bool CanOpenMacro()
        {
            return !_macroEngineController.IsRecording;
        }

        internal void OpenMacro()
        {
            // Opening over a loaded macro asks first; declining leaves the current macro and
            // engine untouched.
            if (_macroEngineController.IsAMacroCurrentlyLoaded)
            {
                MessageBoxResult result = MessageBox.Show("A macro is already loaded. Do you want to open a saved Macro?", "Open Macro", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    _macroEngineController.OpenSavedMacro();
                }
            }
            else
            {
                _macroEngineController.OpenSavedMacro();
            }
        }

        internal bool CanSaveMacro()
        {
            return !_macroEngineController.IsRecording && _macroEngineController.IsAMacroCurrentlyLoaded;
        }

        internal void SaveMacro()
        {
            _macroEngineController.SaveLoadedMacro();
        }
    }
}
