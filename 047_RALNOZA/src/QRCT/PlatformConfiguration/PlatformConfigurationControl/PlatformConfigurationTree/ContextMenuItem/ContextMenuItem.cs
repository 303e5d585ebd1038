/*
 * Bindable context-menu entry pairing a header text with a command. CommandName and IsEnabled
 * raise change notifications through the base class's OnPropertyChanged.
 */
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Windows;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.ContextMenuItem
{
    public class ContextMenuItem :ViewModelBase
    {
        #region Private Members
        string commandName;
        Visibility isEnabled;
        #endregion

        #region Constructor
        public ContextMenuItem(string Header, ICommand Action, bool isEnabled)
        {
            // Assigning through the property rather than the field means a notification for
            // CommandName is raised during construction.
            CommandName = Header;
            CommandAction = Action;
        }
        #endregion

        #region Public Property
        public string CommandName
        {
            get { return commandName; }
            set 
            {
                commandName = value;     
                OnPropertyChanged("CommandName");
            }
        }

        /// <summary>
        /// An auto-property that raises no change notification, so replacing the command after
        /// binding does not refresh the UI.
        /// </summary>
        public ICommand CommandAction
        {
            get;
            set;
        }

        /// <summary>
        /// Despite its name, this holds a Visibility value, not a bool.
        /// </summary>
        public Visibility IsEnabled 
        {
            get { return isEnabled; }
            set 
            {
                isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }
        #endregion
    }
}
