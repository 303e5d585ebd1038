/*
 * Exposes the macro toolbar's six commands and the visibility and info properties that the view
 * binds to. Each command is a RelayCommand created on first access that forwards execution and
 * CanExecute to MacroToolbarCommands. The CanExecute callbacks for stop recording, play and stop
 * playback also raise PropertyChanged for the matching visibility property. That way button
 * visibility is re-read whenever WPF re-queries command availability. Most commands then call
 * UpdateView, which re-raises the info text and all three visibility properties.
 */
using System.Windows.Input;
using RALNOZA.QRCT.UI.Common;
using RALNOZA.QRCT.UI.Mvvm;
using System;
using System.Threading.Tasks;
using System.Threading;

namespace RALNOZA.QRCT.UI.Macro
{
    public class MacroToolbarVM : ViewModelBase
    {
        private readonly MacroEngineController _macroEngineController;
        private readonly MacroToolbarCommands _macroToolbarCommands;

        private RelayCommand startRecording;
        private RelayCommand stopRecording;
        private RelayCommand playMacro;
        private RelayCommand stopPlayback;
        private RelayCommand openMacro;
        private RelayCommand saveMacro;

        /// <summary>
        /// Set only by this view model when recording starts or stops; it is not read back from the
        /// controller.
        /// </summary>
        bool isRecording = false;

        public MacroToolbarVM(MacroEngineController macroEngineController, MacroToolbarCommands macroToolbarCommands)
        {
            _macroToolbarCommands = macroToolbarCommands;
            _macroEngineController = macroEngineController;
        }

        /// <summary>
        /// Created once and cached so bindings keep the same command instance.
        /// </summary>
        public ICommand StartRecording
        {
            get {
                if (startRecording == null)
                    startRecording = new RelayCommand(parameter => OnStartRecording(), parameter => CanStartRecording());
                
                return startRecording;
            }
        }

        public ICommand StopRecording
        {
            get {
                if(stopRecording == null)
                    stopRecording = new RelayCommand(parameter => OnStopRecording(), parameter => CanStopRecording());
               
                return stopRecording;
            }
        }

        public ICommand PlayMacro
        {
            get {
                if(playMacro == null)
                    playMacro = new RelayCommand(parameter => OnPlayMacro(), parameter => CanPlayMacro());

                return playMacro;
            }
        }

        public ICommand StopPlayback
        {
            get {
                if(stopPlayback == null)
                    stopPlayback = new RelayCommand(parameter => OnStopPlayback(), parameter => CanStopPlayback());
             
                return stopPlayback;
            }
        }

        public ICommand OpenMacro
        {
            get {
                if(openMacro == null)
                    openMacro = new RelayCommand(parameter => OnOpenMacro(), parameter => CanOpenMacro());
           
                return openMacro;
            }
        }

        public ICommand SaveMacro
        {
            get {
                if(saveMacro == null)
                    saveMacro = new RelayCommand(parameter => OnSaveMacro(), parameter => CanSaveMacro());
           
                return saveMacro;
            }
        }

        #region Public Properties

        /// <summary>
        /// Raises the change notification on every set, even when the value is unchanged.
        /// </summary>
        public bool IsRecording
        {
            get
            {
                return isRecording;
            }
            set
            {
                isRecording = value;
                OnPropertyChanged("IsRecording");
            }
        }

        public bool IsStopRecordingButtonVisible
        {
            get
            {
                return _macroToolbarCommands.CanStopRecording();
            }
        }

        public bool IsStartPlaybackButtonVisible
        {
            get
            {
                return _macroToolbarCommands.CanPlayMacro();
            }
        }

        public bool IsStopPlaybackButtonVisible
        {
            get
            {
                return _macroToolbarCommands.CanStopPlayback();
            }
        }

        /// <summary>
        /// Just the loaded macro's file name, or "Un-named".
        /// </summary>
        public string MacroInfo
        {
            get {
                return string.Format("{0}", _macroEngineController.MacroFile);
            }
        }

        public string MacroInfoToolTip
        {
            get
            {
                // With nothing loaded this reads "Name: Un-named " followed by a newline and an
                // empty "Panel: ".
                return string.Format("Name: {0} \nPanel: {1}", _macroEngineController.MacroFile, _macroEngineController.PanelName);
            }
        }

        #endregion

        #region Commands CanExecute and OnCommand

        /// <summary>
        /// Raising the visibility notification here lets the button hide or show whenever
        /// CanExecute is re-evaluated, not only after UpdateView.
        /// </summary>
        private bool CanStopRecording()
        {
            OnPropertyChanged("IsStopRecordingButtonVisible");
            return _macroToolbarCommands.CanStopRecording();
        }

        private void OnStopRecording()
        {
            _macroToolbarCommands.StopRecording();
            IsRecording = false;
            // Refreshes the name, tooltip and buttons, since stopping produces a new loaded macro.
            UpdateView();
        }

        private void OnStartRecording()
        {
            // The recording flag and view update happen only if recording actually started, not
            // when the user declined the dialog.
            if (_macroToolbarCommands.StartRecording())
            {
                IsRecording = true;
                UpdateView();
            }
        }

        private bool CanStartRecording()
        {
            return _macroToolbarCommands.CanStartRecording();
        }

        private bool CanPlayMacro()
        {
            OnPropertyChanged("IsStartPlaybackButtonVisible");
            return _macroToolbarCommands.CanPlayMacro();
        }

        private void OnPlayMacro()
        {                       
            //NOTE:Issue on re-activating the Stop Playback button, the delay was achieve using a thread to activate the button.
            Task.Factory.StartNew(() => 
            {                
                // After one second on a background thread, the Stop Playback command's CanExecute
                // change is raised through the UI dispatcher, so the button re-evaluates once
                // playback is under way.
                Thread.Sleep(1000);
                System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)delegate()
                {
                    stopPlayback.RaiseCanExecuteChanged();
                });
            });
            // Playback starts right after the delayed task is queued, without waiting for it.
            _macroToolbarCommands.PlayMacro();
        }

        private bool CanStopPlayback()
        {
            OnPropertyChanged("IsStopPlaybackButtonVisible"); 
            return _macroToolbarCommands.CanStopPlayback();
        }

        private void OnStopPlayback()
        {
            _macroToolbarCommands.StopPlayback();
            UpdateView();
        }

        private bool CanOpenMacro()
        {
            return _macroToolbarCommands.CanOpenMacro();
        }

        private void OnOpenMacro()
        {
            _macroToolbarCommands.OpenMacro();
            UpdateView();
        }

        private bool CanSaveMacro()
        {
            return _macroToolbarCommands.CanSaveMacro();
        }

        private void OnSaveMacro()
        {
            _macroToolbarCommands.SaveMacro();
            UpdateView();
        }

        #endregion

        /// <summary>
        /// Re-raises every derived property at once, because each one reads live controller state
        /// rather than a stored field.
        /// </summary>
        private void UpdateView()
        {
            OnPropertyChanged("MacroInfo");
            OnPropertyChanged("MacroInfoToolTip");
            OnPropertyChanged("IsStopRecordingButtonVisible"); 
            OnPropertyChanged("IsStartPlaybackButtonVisible");
            OnPropertyChanged("IsStopPlaybackButtonVisible");
        }
    }
}
